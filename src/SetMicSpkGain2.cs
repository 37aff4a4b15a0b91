/*
 * The same as SetMicSpkGain apart from its name: a 300 by 150 window without controls, whose title
 * is Chinese unless WriteData.language is "English" on load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class SetMicSpkGain2 : Form
    {
        private IContainer components = null;

        public SetMicSpkGain2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing here cancels closing, unlike the windows that hide themselves.
        /// </summary>
        private void SetMicSpkGain2_Load(object sender, EventArgs e)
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
            // SetMicSpkGain2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "SetMicSpkGain2";
            this.Text = "设置语音增益";
            this.Load += new System.EventHandler(this.SetMicSpkGain2_Load);
            this.ResumeLayout(false);
        }
    }
}
