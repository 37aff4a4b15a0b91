using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class ProgessbarFormbywrite : Form
    {
        public delegate void EventHandler();

        // Raised when the user closes the window, so Form1 cancels the session.
        public event EventHandler formClose;

        // Form1 sets this to false before it closes the window itself.
        public bool isClickClose = true;

        private IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        public ProgessbarFormbywrite()
        {
            InitializeComponent();
        }

        private void ProgessbarFormbywrite_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Write";
            }
        }

        // Called from the worker's ProgressChanged, which runs on the UI thread.
        public void SetNotifyInfo(int percent, string text)
        {
            progressBar1.Value = percent;
            label1.Text = text;
        }

        private void ProgessbarFormbywrite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isClickClose)
            {
                // The user closed the window: Form1 cancels the session, and the worker's completion
                // handler then closes the window with isClickClose false. The window stays open
                // until then, because that Close on an already hidden window would dispose this
                // instance, which Form1 shows again for the next session.
                if (formClose != null)
                {
                    formClose();
                }
                e.Cancel = true;
                return;
            }
            // Ready for the next ShowDialog on the same instance.
            isClickClose = true;
            progressBar1.Value = 0;
            label1.Text = "";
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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Maximum = 100;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(296, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 1;
            // 
            // ProgessbarFormbywrite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 72);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgessbarFormbywrite";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "写频";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgessbarFormbywrite_FormClosing);
            this.Load += new System.EventHandler(this.ProgessbarFormbywrite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
