/*
 * A 300 by 150 window with no controls that only sets its title: Chinese by default, or English on
 * load when WriteData.language is "English".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class SetMicSpkGain : Form
    {
        private IContainer components = null;

        public SetMicSpkGain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No FormClosing handler exists here, so a close is not cancelled as it is in the windows
        /// that only hide.
        /// </summary>
        private void SetMicSpkGain_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Set voice gain";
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
            // SetMicSpkGain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "SetMicSpkGain";
            this.Text = "设置语音增益";
            this.Load += new System.EventHandler(this.SetMicSpkGain_Load);
            this.ResumeLayout(false);
        }
    }
}
