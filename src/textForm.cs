/*
 * An empty 640×423 window titled 快捷文本 that is retitled "Quick text" on load when
 * WriteData.language is "English", and whose close request is cancelled so that it is only hidden
 * and can be shown again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class textForm : Form
    {
        private IContainer components = null;

        public textForm()
        {
            InitializeComponent();
        }

        private void textForm_Load(object sender, EventArgs e)
        {
            // InitializeComponent sets the Chinese title before Load runs, so any other value,
            // null included, keeps that title.
            if (WriteData.language == "English")
            {
                this.Text = "Quick text";
            }
        }

        private void textForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1 keeps one instance as an MDI child and shows it again, so closing only hides it.
            e.Cancel = true;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // textForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "textForm";
            this.Text = "快捷文本";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.textForm_FormClosing);
            this.Load += new System.EventHandler(this.textForm_Load);
            this.ResumeLayout(false);
        }
    }
}
