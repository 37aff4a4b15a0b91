/*
 * Modal key-entry dialog: OK parses the text as an unsigned decimal number, stores it in the
 * shared connect request and closes, while any other way of closing raises closereadw instead.
 * FormClosing then resets the flag and clears the box, so one instance can be shown again and
 * again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class inputPassWordOfWrite : Form
    {
        /// <summary>
        /// This nested delegate type hides System.EventHandler inside the class, which is why
        /// InitializeComponent spells out System.EventHandler in full.
        /// </summary>
        public delegate void EventHandler();

        // Raised when the dialog is closed without a key; Form1 subscribes exit() to it.
        public event EventHandler closereadw;

        // Set by OK, so FormClosing can tell a close with a key from one without.
        private bool keyEntered = false;

        private IContainer components = null;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;

        public inputPassWordOfWrite()
        {
            InitializeComponent();
        }

        private void inputPassWordOfWrite_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Input key";
                button1.Text = "OK";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The key is a decimal number; the caller re-sends the connect request with it.
            uint key;
            // TryParse fails on empty text, letters, or values above 4294967295; in that case
            // nothing happens and the dialog stays open.
            if (uint.TryParse(textBox1.Text.Trim(), out key))
            {
                WriteData.pcConnectReq.readKey = key;
                keyEntered = true;
                this.Close();
            }
        }

        private void inputPassWordOfWrite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!keyEntered && closereadw != null)
            {
                closereadw();
            }
            // Ready for the next ShowDialog on the same instance.
            keyEntered = false;
            textBox1.Text = "";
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(20, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            this.textBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(145, 55);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // inputPassWordOfWrite
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 92);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "inputPassWordOfWrite";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "请输入密钥";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.inputPassWordOfWrite_FormClosing);
            this.Load += new System.EventHandler(this.inputPassWordOfWrite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
