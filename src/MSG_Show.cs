/*
 * A fixed-size modal message box that reads its title and text from WriteData rather than from
 * arguments, grows its height to fit the wrapped text, and closes on its one button or on Enter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class MSG_Show : Form
    {
        private IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        public MSG_Show()
        {
            InitializeComponent();
            // Form1.MessageBox_show sets promes and maintext before it creates this dialog.
            this.Text = WriteData.maintext;
            label1.Text = WriteData.promes;
            // Runs after InitializeComponent and replaces the designer height of 140; label1 wraps
            // at 340 pixels, so a label 36 pixels high gives 36 + 80 = 116, and the bottom-right
            // anchored button follows the bottom edge.
            this.ClientSize = new System.Drawing.Size(380, label1.PreferredSize.Height + 80);
        }

        private void MSG_Show_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                button1.Text = "OK";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.MaximumSize = new System.Drawing.Size(340, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(293, 105);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MSG_Show
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MSG_Show";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MSG_Show_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
