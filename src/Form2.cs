/*
 * Radio information window shell with an English title on Load, a user close turned into a hide,
 * and an empty acceptVersionCnf handler that any caller can invoke without effect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form2 : Form
    {
        private IContainer components = null;

        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exact match on "English"; any other value leaves 机身信息.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Radio Information";
            }
        }

        /// <summary>
        /// Because the close is cancelled, the close button never disposes the window.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1 keeps one instance as an MDI child and shows it again, so closing only hides it.
            e.Cancel = true;
            this.Hide();
        }

        // Subscribed to Form1.readVersion, which nothing raises.
        public void acceptVersionCnf()
        {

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
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form2";
            this.Text = "机身信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
        }
    }
}
