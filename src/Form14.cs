/*
 * Prompt tone window shell whose only behavior is an English title on Load and turning a user
 * close into a hide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form14 : Form
    {
        private IContainer components = null;

        public Form14()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title changes only on an exact "English" match; any other value keeps 提示音.
        /// </summary>
        private void Form14_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Prompt tone";
            }
        }

        private void Form14_FormClosing(object sender, FormClosingEventArgs e)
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
        /// Wires FormClosing and Load here, so both handlers run without any other registration.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form14
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form14";
            this.Text = "提示音";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form14_FormClosing);
            this.Load += new System.EventHandler(this.Form14_Load);
            this.ResumeLayout(false);
        }
    }
}
