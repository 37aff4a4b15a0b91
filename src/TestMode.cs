/*
 * Shows an empty 300×150 window whose Chinese title becomes "Test mode" on Load when the shared
 * language setting is exactly "English".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class TestMode : Form
    {
        private IContainer components = null;

        public TestMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load is raised after InitializeComponent has set the Chinese title, so this assignment
        /// replaces it.
        /// </summary>
        private void TestMode_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Test mode";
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
            // TestMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Name = "TestMode";
            this.Text = "测试模式";
            this.Load += new System.EventHandler(this.TestMode_Load);
            this.ResumeLayout(false);
        }
    }
}
