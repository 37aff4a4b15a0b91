/*
 * Settings window shell that raises nothing: it declares the psw3play event, provides three empty
 * public handlers, sets an English title on Load and turns a user close into a hide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form3 : Form
    {
        /// <summary>
        /// Parameterless delegate that shadows System.EventHandler inside this class, so psw3play
        /// handlers take no arguments.
        /// </summary>
        public delegate void EventHandler();

        // Form1 subscribes psw3 to it; nothing raises it.
        public event EventHandler psw3play;

        private IContainer components = null;

        public Form3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title changes only on an exact "English" value.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Settings";
            }
        }

        private void Form3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1 keeps one instance as an MDI child and shows it again, so closing only hides it.
            e.Cancel = true;
            this.Hide();
        }

        // Subscribed to Form1.close, pswadd and displayPSW, which nothing raises.
        public void onClose()
        {

        }

        /// <summary>
        /// Empty like onClose, so calling any of the three has no effect.
        /// </summary>
        public void addindata_psw()
        {

        }

        public void activatePSW()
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
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Name = "Form3";
            this.Text = "系统设定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form3_FormClosing);
            this.Load += new System.EventHandler(this.Form3_Load);
            this.ResumeLayout(false);
        }
    }
}
