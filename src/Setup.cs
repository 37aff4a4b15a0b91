/*
 * A window with no controls of its own that sets a Chinese title, replaces it with an English one
 * on load when WriteData.language is "English", and cancels each close so it can be shown again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Setup : Form
    {
        private IContainer components = null;

        public Setup()
        {
            InitializeComponent();
        }

        private void Setup_Load(object sender, EventArgs e)
        {
            // Load runs only before the first show and hiding keeps the instance, so the title is
            // chosen once per instance.
            if (WriteData.language == "English")
            {
                this.Text = "Setup";
            }
        }

        private void Setup_FormClosing(object sender, FormClosingEventArgs e)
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
            // Setup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Setup";
            this.Text = "设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setup_FormClosing);
            this.Load += new System.EventHandler(this.Setup_Load);
            this.ResumeLayout(false);
        }
    }
}
