/*
 * Key settings window shell whose only behavior is an English title on Load and turning a user
 * close into a hide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form4 : Form
    {
        private IContainer components = null;

        public Form4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent, so "Keys Setting" replaces the designer's 按键设置 when
        /// WriteData.language is exactly "English".
        /// </summary>
        private void Form4_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Keys Setting";
            }
        }

        private void Form4_FormClosing(object sender, FormClosingEventArgs e)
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
        /// Registers both handlers itself, so no caller has to attach them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form4";
            this.Text = "按键设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form4_FormClosing);
            this.Load += new System.EventHandler(this.Form4_Load);
            this.ResumeLayout(false);
        }
    }
}
