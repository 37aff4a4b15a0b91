/*
 * Channel information window that stays alive between showings, because closing is turned into a
 * hide; its only other behavior is an English title on Load. It exposes four parameterless events
 * for adding and deleting channels and zones, and three public notification methods with empty
 * bodies, so callers can invoke those methods at any time without effect.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 信道信息. Form1 shows it for the channel node and subscribes its events; the contact and
    /// channel notifications have nothing to update here.
    /// </summary>
    public class ChannelInfoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Parameterless delegate that shadows System.EventHandler inside this class, so handlers
        /// of the events below take no sender or arguments.
        /// </summary>
        public delegate void EventHandler();

        public event EventHandler addChannelBtnClick;
        public event EventHandler delChannelBtnClick;
        public event EventHandler addZoneBtnClick;
        public event EventHandler delZoneBtnClick;

        private IContainer components = null;

        public ChannelInfoForm()
        {
            InitializeComponent();
        }

        // 联系人增加（Form10.addContactBtnClick）
        public void addContact()
        {
        }

        // 联系人删除（Form10.delContactBtnClick）
        public void delContact()
        {
        }

        // 信道改变（Form1.channelChange）
        public void channelChange()
        {
        }

        private void ChannelInfoForm_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Channel information";
            }
        }

        /// <summary>
        /// Cancelling the close keeps this instance and its event subscriptions intact, and the
        /// form is not disposed by a user close.
        /// </summary>
        private void ChannelInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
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
            // ChannelInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChannelInfoForm";
            this.ShowIcon = false;
            this.Text = "信道信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChannelInfoForm_FormClosing);
            this.Load += new System.EventHandler(this.ChannelInfoForm_Load);
            this.ResumeLayout(false);

        }
    }
}
