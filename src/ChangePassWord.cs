/*
 * Dialog shell with a fixed 300 by 150 client area whose only behavior is replacing its Chinese
 * designer title with an English one when the UI language is English.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class ChangePassWord : Form
    {
        private IContainer components = null;

        public ChangePassWord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent has set the Chinese title, so the English text
        /// overwrites it.
        /// </summary>
        private void ChangePassWord_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "New Password";
            }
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
            // ChangePassWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "ChangePassWord";
            this.Text = "读写频密码更改";
            this.Load += new System.EventHandler(this.ChangePassWord_Load);
            this.ResumeLayout(false);
        }
    }
}
