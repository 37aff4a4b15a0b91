/*
 * Model selection dialog shell, 300 by 150, whose only behavior is replacing its Chinese title
 * with an English one on Load when WriteData.language is "English".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class ChooseMode_2 : Form
    {
        private IContainer components = null;

        public ChooseMode_2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The check is an exact string match, so any other language value keeps the designer
        /// title.
        /// </summary>
        private void ChooseMode_2_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Model Choose";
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
            // ChooseMode_2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "ChooseMode_2";
            this.Text = "机型选择";
            this.Load += new System.EventHandler(this.ChooseMode_2_Load);
            this.ResumeLayout(false);
        }
    }
}
