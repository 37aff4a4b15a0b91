/*
 * Voice gain window shell, 300 by 150, that only replaces its Chinese designer title with "Voice
 * gain" on Load when WriteData.language is "English".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form13 : Form
    {
        private IContainer components = null;

        public Form13()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent, so the English title overwrites the designer's Chinese
        /// one.
        /// </summary>
        private void Form13_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Voice gain";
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
            // Form13
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "Form13";
            this.Text = "语音增益";
            this.Load += new System.EventHandler(this.Form13_Load);
            this.ResumeLayout(false);
        }
    }
}
