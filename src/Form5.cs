/*
 * Password window shell whose only behavior is an English title on Load and turning a user close
 * into a hide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form5 : Form
    {
        private IContainer components = null;

        public Form5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent, so "Password" replaces 修改密码 only when WriteData.language
        /// is exactly "English".
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Password";
            }
        }

        private void Form5_FormClosing(object sender, FormClosingEventArgs e)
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

        /// <summary>
        /// Registers FormClosing and Load itself, so no caller has to attach them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form5";
            this.Text = "修改密码";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form5_FormClosing);
            this.Load += new System.EventHandler(this.Form5_Load);
            this.ResumeLayout(false);
        }
    }
}
