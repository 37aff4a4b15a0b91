/*
 * Adds an analog channel to the shared WriteData.channels table and hosts static helpers for
 * capacity, free slot, free channel number and starting frequency. AddChannelButton_ANA first
 * picks the slot into WriteData.actchn. Only when addANAChannelBtnClick has a subscriber does it
 * fill that slot through addNewChannelData, which names it via channelName, and then raise
 * modifyfreqevent. All state lives in WriteData: model strings set the capacity, sysInfo.FreqScope
 * sets the frequency, and language sets the name encoding.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 模拟信道. Form1 only uses it to add an analog channel (right-click 添加) and to refresh
    /// the channel nodes afterwards.
    /// </summary>
    public class DMRAnaChannelInfo : System.Windows.Forms.Form
    {
        public delegate void EventHandler();

        /// <summary>
        /// Not raised here; a subscriber is the switch that lets AddChannelButton_ANA fill the
        /// new channel, as addDIGChannelBtnClick does for the digital form.
        /// </summary>
        public event EventHandler addANAChannelBtnClick;
        public event EventHandler delANAChannelBtnClick;
        // Form1.Channel_flush, rebuilds the channel nodes
        public event EventHandler modifyfreqevent;

        private IContainer components = null;

        public DMRAnaChannelInfo()
        {
            InitializeComponent();
        }

        private void DMRAnaChannelInfo_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Analog channel";
            }
        }

        private void DMRAnaChannelInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
        }

        // 信道容量（混合信道界面同用）
        internal static int channelCapacity()
        {
            // Capacity rules are checked in order: chooseModel "DMR有屏有键盘" gives 256 whatever
            // IntercomModel is, then D644, D643, D632 or D641 give 32, and anything else gives 16.
            // The helpers below use the result as the exclusive upper index into
            // WriteData.channels.
            int len = 16;
            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                len = 256;
            }
            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
            {
                len = 32;
            }
            return len;
        }

        /// <summary>
        /// Puts the new analog channel in the first slot with ChNum 0, as AddChannelButton_DIG
        /// does for a digital one. A full range gives actchn = len.
        /// </summary>
        public void AddChannelButton_ANA()
        {
            // actchn must be set first, because addNewChannelData writes slot actchn and
            // channelName only compares names in slots below it. The slot is chosen even when
            // there is no subscriber, so actchn changes either way.
            WriteData.actchn = nextChIndex();//活动信道等于新的索引
            // The subscriber check gates the whole fill; with no subscriber the table keeps its
            // contents, and only actchn has moved.
            if (addANAChannelBtnClick != null)
            {
                addNewChannelData();//新增信道
                // Raised after the slot is complete, so the handler sees the new name, number and
                // frequencies.
                modifyfreqevent();
            }
        }

        // 第一个ChNum为0的信道；已满时为容量（与 AddChannelButton_DIG 相同）
        internal static int nextChIndex()
        {
            // Scans slots 0 to len-1 for the first ChNum of 0. Example with capacity 16 and slots
            // 0 to 2 numbered: the loop stops at i = 3 and returns 3.
            int len = channelCapacity();
            //查找最新可用的信道
            int NextChIndex = 0;
            for (int i = 0; i < len; i++)
            {
                if (WriteData.channels[i].ChNum == 0)
                {
                    NextChIndex = i;
                    break;
                }
            }
            // This check overrides the loop: whenever slot len-1 holds a channel the result is
            // len, whatever the earlier slots hold. With every slot used, it also replaces the
            // loop's initial 0.
            if (WriteData.channels[len - 1].ChNum != 0) NextChIndex = len;
            return NextChIndex;
        }

        // 容量内未用的最小信道序号
        internal static ushort nextChNum()
        {
            // Finds the smallest positive number absent from ChNum in slots 0 to len-1, restarting
            // the scan after each hit. Example: with 1, 2 and 4 in use, 1 hits, then 2 hits, then
            // 3 misses every slot and is returned. The loop ends by len + 1.
            int len = channelCapacity();
            int _chNum = 1;
            bool used = true;
            while (used)
            {
                used = false;
                for (int i = 0; i < len; i++)
                {
                    if (WriteData.channels[i].ChNum == _chNum)
                    {
                        used = true;
                        _chNum++;
                        break;
                    }
                }
            }
            return (ushort)_chNum;
        }

        // Same table as DMRDigChannelInfo.getResonFreq
        internal static UInt32 getResonFreq()
        {
            // The start value comes from sysInfo.FreqScope codes 1 to 9. Codes 3, 4, 5 and any
            // unlisted code share 400125000, so FreqScope 6 gives 320125000 and FreqScope 0 gives
            // 400125000.
            UInt32 loFRx = 400125000;
            if (WriteData.sysInfo.FreqScope == 1) loFRx = 136125000;
            else if (WriteData.sysInfo.FreqScope == 2) loFRx = 350125000;
            else if (WriteData.sysInfo.FreqScope == 3) loFRx = 400125000;
            else if (WriteData.sysInfo.FreqScope == 4) loFRx = 400125000;
            else if (WriteData.sysInfo.FreqScope == 5) loFRx = 400125000;
            else if (WriteData.sysInfo.FreqScope == 6) loFRx = 320125000;
            else if (WriteData.sysInfo.FreqScope == 7) loFRx = 350125000;
            else if (WriteData.sysInfo.FreqScope == 8) loFRx = 136125000;
            else if (WriteData.sysInfo.FreqScope == 9) loFRx = 150125000;
            else loFRx = 400125000;
            return loFRx;
        }

        /// <summary>
        /// Fills channel actchn with the analog defaults of LoadChdata's channel 1. ChNum gets the
        /// smallest number not used by any slot in range.
        /// </summary>
        private void addNewChannelData()
        {
            // Every field below goes to this slot; channelName reads the same WriteData.actchn
            // directly.
            int actIndex = WriteData.actchn;
            UInt32 loFRx = getResonFreq();
            channelName();
            // nextChNum scans this slot too, but nextChIndex picked it for its ChNum of 0, so it
            // blocks no number. Example: with 1 and 2 taken, the new channel gets 3.
            WriteData.channels[actIndex].ChNum = nextChNum();//信道序号
            WriteData.channels[actIndex].ChType = 2;//新增为模拟信道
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
            WriteData.channels[actIndex].ChRssiThrd = 0;
            WriteData.channels[actIndex].ChDcdm = 0;
            WriteData.channels[actIndex].ChTimingleaderPrefer = 0;
            // Receive and transmit both start at the FreqScope value, so both directions begin on
            // the same value.
            WriteData.channels[actIndex].ChRxFreq = loFRx;
            WriteData.channels[actIndex].ChTxFreq = loFRx;
            // D644/D643 模拟信道间隔为3
            if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643")
            {
                WriteData.channels[actIndex].ChInterval = 3;
            }
            else
            {
                WriteData.channels[actIndex].ChInterval = 1;
            }
            WriteData.channels[actIndex].ChAnaSpeechEnhanceLevel = 0;
            WriteData.channels[actIndex].ChTxSignalType = 0;
            WriteData.channels[actIndex].ChTxSignal = 0;
            WriteData.channels[actIndex].ChRxSignalType = 0;
            WriteData.channels[actIndex].ChRxSignal = 0;
            WriteData.channels[actIndex].ChTailPhase = 0;
            WriteData.channels[actIndex].ChTxTail = 0;
            WriteData.channels[actIndex].ChPolite = 0;
            WriteData.channels[actIndex].ChCC = 0;
            WriteData.channels[actIndex].ChSlot = 1;
            WriteData.channels[actIndex].ChRxGroupList = 0;
            WriteData.channels[actIndex].ChTxContact = 0;
            WriteData.channels[actIndex].ChP2PDataConfirm = 0;
            WriteData.channels[actIndex].ChP2PCallConfirm = 0;
            WriteData.channels[actIndex].ChVoiceEncryption = 0;
            WriteData.channels[actIndex].ChDigPoliteInCall = 1;
            WriteData.channels[actIndex].ChEmergency = 1;
            WriteData.channels[actIndex].ChAlarmACK = 0;
            WriteData.channels[actIndex].ChEmgAlamInd = 0;
            WriteData.channels[actIndex].ChEmgCallInd = 0;
        }

        /// <summary>
        /// Picks the first "Analog n" / "模拟信道n" not used by a channel before actchn.
        /// </summary>
        private void channelName()//设置模拟信道名字
        {
            // Tries loN = 1, 2 and so on, and takes the first candidate that no slot below actchn
            // carries; slots at or above actchn are not checked. Example: slots 0 and 1 named
            // Analog 1 and Analog 3 give Analog 2.
            int loN = 1;
            while (true)
            {
                bool iFind = false;
                if (WriteData.language == "English")
                {
                    string name = "Analog " + loN.ToString();
                    for (int i = 0; i < WriteData.actchn; i++)
                    {
                        // Stored names are decoded and stripped of trailing NULs, so the padded
                        // bytes compare equal to the plain candidate.
                        if (name == Encoding.ASCII.GetString(WriteData.channels[i].ChName).TrimEnd('\0'))
                        {
                            iFind = true;
                            break;
                        }
                    }
                    if (!iFind)
                    {
                        // English names are ASCII padded to 16 characters, which is 16 bytes.
                        // PadRight never truncates, so a longer name gives more bytes.
                        WriteData.channels[WriteData.actchn].ChName = Encoding.ASCII.GetBytes(name.PadRight(16, '\0'));
                        return;
                    }
                }
                else
                {
                    string name = "模拟信道" + loN.ToString();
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
                        // Chinese names are UTF-16 padded to 8 characters, also 16 bytes; 模拟信道
                        // plus up to four digits fits in that width.
                        WriteData.channels[WriteData.actchn].ChName = Encoding.Unicode.GetBytes(name.PadRight(8, '\0'));
                        return;
                    }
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
            // DMRAnaChannelInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DMRAnaChannelInfo";
            this.ShowIcon = false;
            this.Text = "模拟信道";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DMRAnaChannelInfo_FormClosing);
            this.Load += new System.EventHandler(this.DMRAnaChannelInfo_Load);
            this.ResumeLayout(false);

        }
    }
}
