using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 混合信道. Form1 uses it to add a digital-priority (type 3) or analog-priority (type 4)
    /// channel, chosen by WriteData.AddPriChType.
    /// </summary>
    public class MixedChannelEdit : System.Windows.Forms.Form
    {
        public delegate void EventHandler();

        // Form1.Channel_flush, rebuilds the channel nodes
        public event EventHandler modifyfreqevent;

        private IContainer components = null;

        public MixedChannelEdit()
        {
            InitializeComponent();
        }

        private void MixedChannelEdit_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Mixed channel";
            }
        }

        private void MixedChannelEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Puts the new mixed channel in the first slot with ChNum 0, as
        /// DMRDigChannelInfo.AddChannelButton_DIG does. A full range gives actchn = len.
        /// </summary>
        public void AddChannelButton_DIG()
        {
            WriteData.actchn = DMRAnaChannelInfo.nextChIndex();//活动信道等于新的索引
            addNewChannelData();//新增信道
            modifyfreqevent();
        }

        /// <summary>
        /// Fills channel actchn with LoadChdata's defaults for its channels 2 and 3 (the same for
        /// both types). ChNum gets the smallest number not used by any slot in range.
        /// </summary>
        private void addNewChannelData()
        {
            int actIndex = WriteData.actchn;
            UInt32 loFRx = DMRAnaChannelInfo.getResonFreq();
            channelName();
            WriteData.channels[actIndex].ChNum = DMRAnaChannelInfo.nextChNum();//信道序号
            WriteData.channels[actIndex].ChType = (byte)WriteData.AddPriChType;//3 数字优先, 4 模拟优先
            WriteData.channels[actIndex].ChScanList = 0;
            WriteData.channels[actIndex].ChAutoScan = 0;
            WriteData.channels[actIndex].ChTxAuthorty = 1;
            WriteData.channels[actIndex].ChTalkaround = 0;
            WriteData.channels[actIndex].ChMode = 0;
            WriteData.channels[actIndex].ChTxPower = 1;
            WriteData.channels[actIndex].ChTOTTime = 18;
            WriteData.channels[actIndex].ChTOTRekeyDelay = 0;
            WriteData.channels[actIndex].ChPreTOTtime = 0;
            WriteData.channels[actIndex].ChResettime = 0;
            WriteData.channels[actIndex].CHVox = 0;
            WriteData.channels[actIndex].ChPolite = 0;
            WriteData.channels[actIndex].ChRssiThrd = 0;
            WriteData.channels[actIndex].ChTxFreq = loFRx;
            WriteData.channels[actIndex].ChRxFreq = loFRx;
            WriteData.channels[actIndex].ChInterval = 1;
            WriteData.channels[actIndex].ChSqlLevel = 3;
            WriteData.channels[actIndex].ChAnaSpeechEnhanceLevel = 0;
            WriteData.channels[actIndex].ChTxSignalType = 1;
            WriteData.channels[actIndex].ChTxSignal = 1;
            WriteData.channels[actIndex].ChRxSignalType = 1;
            WriteData.channels[actIndex].ChRxSignal = 1;
            WriteData.channels[actIndex].ChTailPhase = 1;
            WriteData.channels[actIndex].ChTxTail = 1;
            WriteData.channels[actIndex].ChCC = 1;
            WriteData.channels[actIndex].ChDcdm = 0;
            WriteData.channels[actIndex].ChTimingleaderPrefer = 0;
            WriteData.channels[actIndex].ChSlot = 1;
            WriteData.channels[actIndex].ChRxGroupList = 0;
            WriteData.channels[actIndex].ChTxContact = 1;
            WriteData.channels[actIndex].ChP2PDataConfirm = 1;
            WriteData.channels[actIndex].ChP2PCallConfirm = 0;
            WriteData.channels[actIndex].ChVoiceEncryption = 0;
            WriteData.channels[actIndex].ChDigPoliteInCall = 1;
            WriteData.channels[actIndex].ChEmergency = 1;
            WriteData.channels[actIndex].ChAlarmACK = 1;
            WriteData.channels[actIndex].ChEmgAlamInd = 1;
            WriteData.channels[actIndex].ChEmgCallInd = 1;
        }

        /// <summary>
        /// Picks the first 数字优先n / 模拟优先n ("DigPro n" / "AnaPro n", the English prefix cut as far as the
        /// number needs to fit the 8 characters of ChName) not used by a channel before actchn. Both languages
        /// store UTF-16, since Channel_flush reads types 3 and 4 as UTF-16.
        /// </summary>
        private void channelName()//设置混合信道名字
        {
            string prefix;
            if (WriteData.language == "English")
            {
                prefix = (WriteData.AddPriChType == 3) ? "DigPro " : "AnaPro ";
            }
            else
            {
                prefix = (WriteData.AddPriChType == 3) ? "数字优先" : "模拟优先";
            }
            int loN = 1;
            while (true)
            {
                string name = prefix.Substring(0, Math.Min(prefix.Length, 8 - loN.ToString().Length)) + loN.ToString();
                bool iFind = false;
                for (int i = 0; i < WriteData.actchn; i++)
                {
                    if (name == Encoding.Unicode.GetString(WriteData.channels[i].ChName).TrimEnd('\0'))
                    {
                        iFind = true;
                        break;
                    }
                }
                if (!iFind)
                {
                    WriteData.channels[WriteData.actchn].ChName = Encoding.Unicode.GetBytes(name.PadRight(8, '\0'));
                    return;
                }
                loN++;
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
            // MixedChannelEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MixedChannelEdit";
            this.ShowIcon = false;
            this.Text = "混合信道";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MixedChannelEdit_FormClosing);
            this.Load += new System.EventHandler(this.MixedChannelEdit_Load);
            this.ResumeLayout(false);

        }
    }
}
