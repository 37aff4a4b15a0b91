/*
 * A window with no controls of its own that sets a Chinese title, switches to an English one on
 * load when WriteData.language is "English", and hides instead of closing so that one instance is
 * reused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form9 : Form
    {
        private IContainer components = null;

        public Form9()
        {
            InitializeComponent();
        }

        private void Form9_Load(object sender, EventArgs e)
        {
            // Load fires only before the first show and hiding keeps the instance, so a later
            // language change leaves the title chosen here.
            if (WriteData.language == "English")
            {
                this.Text = "Basic Settings";
            }
        }

        private void Form9_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1 keeps one instance as an MDI child and shows it again, so closing only hides it.
            e.Cancel = true;
            this.Hide();
        }

        // Subscribed to Form1.addid, which nothing raises.
        public void addnum()
        {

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
            // Form9
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form9";
            this.Text = "基本设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form9_FormClosing);
            this.Load += new System.EventHandler(this.Form9_Load);
            this.ResumeLayout(false);
        }
    }
}
