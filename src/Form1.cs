/*
 * Main window of a programming tool that reads and writes channel, zone, group, scan and contact
 * data to a device on the serial port. The constructor reads the device model from data.ini next
 * to the executable and derives the protocol identifier, monitor version, layout label, frequency
 * scope and channel group count into the shared static WriteData. It then connects the child
 * editor forms' add and delete events to handlers on this form, and fans this form's own events
 * out to those forms. It also sets up two BackgroundWorkers, one for reading and one for writing,
 * each paired with a progress form. The error helpers send one fixed request, close the port, show
 * a message and cancel the matching worker.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;

namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        // Event
        public event EventHandler AddAnaChannelData;
        public event EventHandler AddDigChannelData;
        public event EventHandler AddPriChannelData;
        public event EventHandler AddGroupData;
        public event EventHandler AddScanData;
        public event EventHandler AddZoneData;
        public event EventHandler addid;
        public event EventHandler channelChange;
        public event EventHandler readVersion;
        public event EventHandler readCnf;
        public event EventHandler close;
        public event EventHandler pswadd;
        public event EventHandler displayPSW;

        /// <summary>
        /// This nested parameterless delegate hides System.EventHandler inside Form1, so every
        /// event declared above takes no sender or event arguments and is raised as a plain call.
        /// </summary>
        public delegate void EventHandler();

        /// <summary>
        /// The kernel32 INI-file functions are used to read settings from data.ini by section and
        /// key.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        // 用于刷新MDI子窗体
        private Form refreshForm = new Form();
        /// <summary>
        /// These delegate fields are each bound once near the end of the constructor to a method on
        /// this form, so a fixed callable can be held for judgeAsingleslot, Channel_flush,
        /// notifyFormClose and judgeChmode.
        /// </summary>
        private Form1.EventHandler channelInfoShown;
        private Form1.EventHandler continueWrite;
        private Form1.EventHandler reloadChannels;
        private Form1.EventHandler closeSession;
        private Form1.EventHandler setChModes;


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The read worker: progress and cancellation are switched on in the constructor, and
        /// errorHandleOfRead cancels it.
        /// </summary>
        private BackgroundWorker bkWorker = new BackgroundWorker();
        public ProgessbarForm notifyForm = new ProgessbarForm();

        /// <summary>
        /// The write worker, with its own progress form; errorHandle cancels it only while it is
        /// busy.
        /// </summary>
        private BackgroundWorker bkWorkerbywrite = new BackgroundWorker();
        private ProgessbarFormbywrite notifyFormbywrite = new ProgessbarFormbywrite();

        /// <summary>
        /// The INI path is the application base directory plus data.ini, so settings follow the
        /// executable rather than the working directory.
        /// </summary>
        private string FileName = AppDomain.CurrentDomain.BaseDirectory + "data.ini";
        /// <summary>
        /// One shared buffer receives every GetPrivateProfileString result, so each value must be
        /// copied out with ToString before the next read overwrites it.
        /// </summary>
        private StringBuilder temp = new StringBuilder(255);

        /// <summary>
        /// Every child window is created once with this form and kept, so later calls can hide and
        /// show the same instance.
        /// </summary>
        private Form2 frm2 = new Form2();
        private Form3 frm3 = new Form3();
        private Form4 frm4 = new Form4();
        private Form5 frm5 = new Form5();
        private Form7 frm7 = new Form7();
        private Form8 frm8 = new Form8();
        private Form9 frm9 = new Form9();
        private Form10 frm10 = new Form10();
        private Form11 frm11 = new Form11();
        private Form12 frm12 = new Form12();
        private ChangePassWord changePassWord = new ChangePassWord();
        private chooseport chooseform = new chooseport();
        private menuSetForm menusetform = new menuSetForm();
        private textForm textform = new textForm();
        private SetMicSpkGain setmicspkform = new SetMicSpkGain();
        private SetMicSpkGain2 setmicspkgain2 = new SetMicSpkGain2();
        private Form13 setmicspkgain_ok = new Form13();
        private zaxiang zaxian = new zaxiang();
        private Form14 frm14 = new Form14();
        private Setup setup = new Setup();
        inputPassWordOfWrite inputPW = new inputPassWordOfWrite();
        private ChooseMode_2 chooseModeForm = new ChooseMode_2();
        private TestMode testMode = new TestMode();
        // 后续完成界面的面板
        private ChannelInfoForm channelInfoForm = new ChannelInfoForm();
        private DMRDigChannelInfo DigChannelInfo = new DMRDigChannelInfo();
        private DMRAnaChannelInfo AnaChannelInfo = new DMRAnaChannelInfo();
        private zoneListForm zonelistForm = new zoneListForm();
        private MixedChannelEdit MixChannel = new MixedChannelEdit();

        /// <summary>
        /// A System.Timers.Timer, whose Elapsed handler is set in the constructor to timer1_Tick.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// The order matters here: InitializeComponent must run first because the constructor
        /// touches treeView1 and the menu items, and showIcoOfTreeNode runs last.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // The current WriteData.IntercomModel is passed as the default, so if data.ini lacks
            // the key the model stays unchanged.
            GetPrivateProfileString("IntercomInfo", "IntercomModel", WriteData.IntercomModel, temp, 256, FileName);
            WriteData.IntercomModel = temp.ToString();

            // Protype is a fixed 8-byte field: the ASCII bytes of the chosen identifier fill the
            // first positions and the rest stay zero; for example DM900 maps to D750, giving four
            // bytes followed by four zeros.
            byte[] protype;
            WriteData.sysInfo.Protype = new byte[8];
            if (WriteData.IntercomModel == "DM900" || WriteData.IntercomModel == "DM668D")
            {
                protype = Encoding.ASCII.GetBytes("D750");
            }
            else if (WriteData.IntercomModel == "APD Series")
            {
                protype = Encoding.ASCII.GetBytes("D644");//根据一期工程协议文档说明设定
                中文ToolStripMenuItem.Visible = false;
            }
            else if (WriteData.IntercomModel == "PD628S")
            {
                protype = Encoding.ASCII.GetBytes("D702");//根据一期工程协议文档说明设定
            }
            else if (WriteData.IntercomModel == "500DMR")
            {
                protype = Encoding.ASCII.GetBytes("D320");//根据一期工程协议文档说明设定
            }
            else { protype = Encoding.ASCII.GetBytes(WriteData.IntercomModel); }

            // Only D641 through D644 get MonitorVersion 0; every other model, mapped names
            // included, gets 1.
            if (WriteData.IntercomModel == "D641" || WriteData.IntercomModel == "D642" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D644")
            { WriteData.sysSet.MonitorVersion = 0; }
            else { WriteData.sysSet.MonitorVersion = 1; }

            // The copy runs over the identifier's length, not over the 8-byte array, so the bytes
            // past the identifier keep their zero value.
            for (int h = 0; h < protype.Length; h++)
            {
                WriteData.sysInfo.Protype[h] = protype[h];
            }

            // These eight models get the first layout label and all others the second; the
            // ChannelGroupNum choice below is based on this label.
            if (WriteData.IntercomModel == "D210"   || WriteData.IntercomModel == "D781" || 
                WriteData.IntercomModel == "D763"   || WriteData.IntercomModel == "D710" || 
                WriteData.IntercomModel == "D642"   || WriteData.IntercomModel == "D320" || 
                WriteData.IntercomModel == "DM322"  || WriteData.IntercomModel == "DM322T")
            {
                WriteData.chooseModel = "DMR有屏有键盘";
            }
            else
            {
                WriteData.chooseModel = "无屏无键盘";
            }


            // FreqScope is 4 for D702, D703 and PD628S, 6 for D700P and 3 for every other model.
            if (WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "D703" || WriteData.IntercomModel == "PD628S") WriteData.sysInfo.FreqScope = 4;
            else if (WriteData.IntercomModel == "D700P") WriteData.sysInfo.FreqScope = 6;
            else WriteData.sysInfo.FreqScope = 3;
            // 信道分组数（每组16个信道）：256信道16组，D644/D643/D632/D641的32信道2组，其余1组
            if (WriteData.chooseModel == "DMR有屏有键盘") WriteData.sysInfo.ChannelGroupNum = 16;
            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641") WriteData.sysInfo.ChannelGroupNum = 2;
            else WriteData.sysInfo.ChannelGroupNum = 1;

                // For D644 and D643 the text of the third child under the fourth branch is
                // replaced, so this relies on the designer tree holding that node at that
                // position.
                if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643")
                {
                treeView1.Nodes[0].Nodes[3].Nodes[2].Text = "接收组列表";
            }

            // This check uses whatever WriteData.language holds at this point; the Setup/Language
            // key is read from data.ini near the end of the constructor.
            if (WriteData.language == "English")
            {
                添加ToolStripMenuItem.Text = ("Add");
            }
            // Substring(1, 11) takes the 11 characters starting at index 1, which needs softName
            // to be at least 12 characters long or the call throws ArgumentOutOfRangeException.
            toolStripStatusLabel3.Text = WriteData.softName.Substring(1, 11);
            // The serial port's receive handler shows the key dialog from its own thread. This
            // switch stops WinForms from raising the cross-thread exception for that call.
            Control.CheckForIllegalCrossThreadCalls = false;

            // WorkerSupportsCancellation must be true, or the CancelAsync calls in the error
            // helpers would throw InvalidOperationException.
            bkWorker.WorkerReportsProgress = true;
            bkWorker.WorkerSupportsCancellation = true;
            bkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);
            bkWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgressChanged);
            bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CompleteWork);

            bkWorkerbywrite.WorkerReportsProgress = true;
            bkWorkerbywrite.WorkerSupportsCancellation = true;
            bkWorkerbywrite.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWorkbywrite);
            bkWorkerbywrite.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ProgessChangedbywrite);
            bkWorkerbywrite.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CompleteWorkbywrite);

            // 独立线程1-信道
            channelInfoForm.addChannelBtnClick += new ChannelInfoForm.EventHandler(addChannel);
            // Adding and deleting zones is handled by the same addZone and delZone methods whether
            // the request comes from channelInfoForm or from zonelistForm below.
            channelInfoForm.delChannelBtnClick += new ChannelInfoForm.EventHandler(delChannel);
            channelInfoForm.addZoneBtnClick += new ChannelInfoForm.EventHandler(addZone);
            channelInfoForm.delZoneBtnClick += new ChannelInfoForm.EventHandler(delZone);
            //信道编辑界面
            DigChannelInfo.addDIGChannelBtnClick += new DMRDigChannelInfo.EventHandler(addChannel);
            DigChannelInfo.delDIGChannelBtnClick += new DMRDigChannelInfo.EventHandler(delChannel);
            AnaChannelInfo.addANAChannelBtnClick += new DMRAnaChannelInfo.EventHandler(addAnaChannel);
            AnaChannelInfo.delANAChannelBtnClick += new DMRAnaChannelInfo.EventHandler(delChannel);
            //更改Form4～Form8的频率
            DigChannelInfo.modifyfreqevent += new DMRDigChannelInfo.EventHandler(Channel_flush);
            AnaChannelInfo.modifyfreqevent += new DMRAnaChannelInfo.EventHandler(Channel_flush);
            MixChannel.modifyfreqevent += new MixedChannelEdit.EventHandler(Channel_flush);
            //独立线程2-通讯录
            frm10.addContactBtnClick += new Form10.EventHandler(channelInfoForm.addContact);
            frm10.delContactBtnClick += new Form10.EventHandler(channelInfoForm.delContact);
            //独立线程3-组呼列表
            frm11.addGroupBtnClick += new Form11.EventHandler(addGroup);
            frm11.delGroupBtnClick += new Form11.EventHandler(delGroup);
            //独立线程4-扫描列表
            frm7.addScanBtnClick += new Form7.EventHandler(addScan);
            frm7.delScanBtnClick += new Form7.EventHandler(delScan);

            //事件
            channelChange += new Form1.EventHandler(channelInfoForm.channelChange);
            // Raising readVersion or readCnf here calls straight into frm2 or frm12, so those
            // forms react to data this form received.
            readVersion += new Form1.EventHandler(frm2.acceptVersionCnf);
            readCnf += new Form1.EventHandler(frm12.readCnf);
            // Elapsed is raised on the UI thread, through the form.
            timer.SynchronizingObject = this;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Tick);
            close += new Form1.EventHandler(frm3.onClose);
            pswadd += new Form1.EventHandler(frm3.addindata_psw);
            displayPSW += new Form1.EventHandler(frm3.activatePSW);
            // frm12 and frm3 ask this form to show them through psw12 and psw3.
            frm12.pswplay += new Form12.EventHandler(psw12);
            frm3.psw3play += new Form3.EventHandler(psw3);

            // Raising addid calls frm9.addnum.
            addid += new Form1.EventHandler(frm9.addnum);


            //Zone编辑界面
            zonelistForm.addzonebtnclick += new zoneListForm.EventHandler(addZone);
            zonelistForm.delzonebtnclick += new zoneListForm.EventHandler(delZone);

            //完成写入
            inputPW.closereadw += new inputPassWordOfWrite.EventHandler(exit);

            //combobox note update,2014-3-14
            AddAnaChannelData += new Form1.EventHandler(AnaChannelInfo.AddChannelButton_ANA);

            // Each Add*Data event forwards to the matching editor's refresh method, so one raise
            // updates that editor's lists.
            AddDigChannelData += new Form1.EventHandler(DigChannelInfo.AddChannelButton_DIG);

            AddPriChannelData += new Form1.EventHandler(MixChannel.AddChannelButton_DIG);

            AddGroupData += new Form1.EventHandler(frm11.AddGroupData);

            AddScanData += new Form1.EventHandler(frm7.AddScanButtonData);

            AddZoneData += new Form1.EventHandler(zonelistForm.addZoneAlldata);


            continueWrite = new Form1.EventHandler(judgeAsingleslot);
            reloadChannels = new Form1.EventHandler(Channel_flush);
            closeSession = new Form1.EventHandler(notifyFormClose);
            setChModes = new Form1.EventHandler(judgeChmode);

            // Both progress forms report closing through the same notifyFormClose handler, which
            // is also what closeSession is bound to.
            notifyForm.formClose+=new ProgessbarForm.EventHandler(notifyFormClose);
            notifyFormbywrite.formClose += new ProgessbarFormbywrite.EventHandler(notifyFormClose);

            // 初始化语言信息和公司名称
            GetPrivateProfileString("Setup", "Language", WriteData.language, temp, 256, FileName);
            // Each setting takes its current WriteData value as the default, so a missing key in
            // data.ini leaves that default in place.
            WriteData.language = temp.ToString();
            GetPrivateProfileString("CompanyName", "Company", WriteData.companyName, temp, 256, FileName);
            WriteData.companyName = temp.ToString();
            GetPrivateProfileString("SetMicSpk", "MicSpk", WriteData.SetMicSpK, temp, 256, FileName);
            WriteData.SetMicSpK = temp.ToString();
            GetPrivateProfileString("SetTestMode", "TestMode", WriteData.SetTestMode, temp, 256, FileName);
            WriteData.SetTestMode = temp.ToString();
            GetPrivateProfileString("MixChannelDigAna", "MixChTypeVisible", WriteData.DigAnaPri, temp, 256, FileName);
            WriteData.DigAnaPri = temp.ToString();
            // Icons are set last, after any renaming of tree nodes above.
            showIcoOfTreeNode();
        }

        // 清理接受串口缓存区
        private void cleanSerialportData()
        {
            // DiscardInBuffer and DiscardOutBuffer throw InvalidOperationException on a closed
            // port, hence the IsOpen guard.
            if (serialPort1.IsOpen)
            {
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
            }
        }

        // 界面显示-密码管理
        private void psw12()
        {
            // Hiding, activating and then showing the same instance brings an already open window
            // back to the front instead of creating a new one.
            frm12.Hide();
            frm12.Activate();
            frm12.Show();
        }

        // 界面显示-机身信息查询
        private void psw3()
        {
            frm3.Hide();
            frm3.Activate();
            frm3.Show();
        }

        // 错误处理--写入
        private void errorHandle(int err)
        {
            // Before closing, the first 24 bytes of WriteData.PCSPEffectReq are sent to the
            // device; the second IsOpen check stays separate because the write happens between the
            // two checks.
            if (serialPort1.IsOpen) serialPort1.Write(WriteData.PCSPEffectReq, 0, 24);
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            // English text goes through the custom MessageBox_show dialog without the error code,
            // while the other path uses the standard MessageBox and appends the numeric code, for
            // example 3 gives the message followed by 3.
            if (WriteData.language == "English")
            { MessageBox_show("error，please retry", "error"); }
            else
            {
                MessageBox.Show("写入出错，请重试" + err.ToString(), "注意");
            }
            // The write worker is cancelled only while busy; CancelAsync just sets
            // CancellationPending, so DoWorkbywrite must check that flag itself to stop.
            if(bkWorkerbywrite.IsBusy)bkWorkerbywrite.CancelAsync();
        }

        // 错误处理--读取
        private void errorHandleOfRead(int err)
        {
            // Same sequence as errorHandle, but this one cancels the read worker without first
            // checking IsBusy.
            if (serialPort1.IsOpen) serialPort1.Write(WriteData.PCSPEffectReq, 0, 24);
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            if (WriteData.language == "English")
            {  MessageBox_show("read error，please retry", "NOTICE"); }
            else
            {
                MessageBox.Show("读取出错，请重试"+err.ToString(), "注意");
            }
            bkWorker.CancelAsync();
        }

        /// <summary>
        /// Image indexes follow the tree layout under the root: children 0 to 6 get 1, 2, 4, 8, 13,
        /// 15 and 16, and their subnodes get the indexes in between, so adding or reordering
        /// designer nodes means changing these numbers.
        /// </summary>
        private void showIcoOfTreeNode()
        {
            treeView1.Nodes[0].ImageIndex = 0;
            treeView1.Nodes[0].SelectedImageIndex = 0;
            treeView1.Nodes[0].Nodes[0].ImageIndex = 1;
            treeView1.Nodes[0].Nodes[0].SelectedImageIndex = 1;
            treeView1.Nodes[0].Nodes[1].ImageIndex = 2;
            treeView1.Nodes[0].Nodes[1].SelectedImageIndex = 2;
            // Every child of the second branch shares image 3; the same pattern holds for the
            // receive list's children (12) and the fifth branch's children (14).
            foreach (TreeNode child in treeView1.Nodes[0].Nodes[1].Nodes)
            {
                child.ImageIndex = 3;
                child.SelectedImageIndex = 3;
            }
            treeView1.Nodes[0].Nodes[2].ImageIndex = 4;
            treeView1.Nodes[0].Nodes[2].SelectedImageIndex = 4;
            treeView1.Nodes[0].Nodes[2].Nodes[0].ImageIndex = 5;
            treeView1.Nodes[0].Nodes[2].Nodes[0].SelectedImageIndex = 5;
            treeView1.Nodes[0].Nodes[2].Nodes[1].ImageIndex = 6;
            treeView1.Nodes[0].Nodes[2].Nodes[1].SelectedImageIndex = 6;
            treeView1.Nodes[0].Nodes[2].Nodes[2].ImageIndex = 7;
            treeView1.Nodes[0].Nodes[2].Nodes[2].SelectedImageIndex = 7;
            treeView1.Nodes[0].Nodes[3].ImageIndex = 8;
            treeView1.Nodes[0].Nodes[3].SelectedImageIndex = 8;
            treeView1.Nodes[0].Nodes[3].Nodes[0].ImageIndex = 9;
            treeView1.Nodes[0].Nodes[3].Nodes[0].SelectedImageIndex = 9;
            treeView1.Nodes[0].Nodes[3].Nodes[1].ImageIndex = 10;
            treeView1.Nodes[0].Nodes[3].Nodes[1].SelectedImageIndex = 10;
            treeView1.Nodes[0].Nodes[3].Nodes[2].ImageIndex = 11;
            treeView1.Nodes[0].Nodes[3].Nodes[2].SelectedImageIndex = 11;
            foreach (TreeNode child in treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes)
            {
                child.ImageIndex = 12;
                child.SelectedImageIndex = 12;
            }
            treeView1.Nodes[0].Nodes[4].ImageIndex = 13;
            treeView1.Nodes[0].Nodes[4].SelectedImageIndex = 13;
            foreach (TreeNode child in treeView1.Nodes[0].Nodes[4].Nodes)
            {
                child.ImageIndex = 14;
                child.SelectedImageIndex = 14;
            }
            treeView1.Nodes[0].Nodes[5].ImageIndex = 15;
            treeView1.Nodes[0].Nodes[5].SelectedImageIndex = 15;
            treeView1.Nodes[0].Nodes[6].ImageIndex = 16;
            treeView1.Nodes[0].Nodes[6].SelectedImageIndex = 16;

        }
        //全局图片展示函数。 将要显示的提示写入WriteData.promes里（'\n'换行等使用）2014-05-16
        public static void MessageBox_show(string text, string caption)
        {
            // The text and caption are put into WriteData because the dialog is built with no
            // arguments; ShowDialog is modal, so the caller waits until it is closed.
            WriteData.promes = text;
            WriteData.maintext = caption;
            MSG_Show msg = new MSG_Show();
            msg.ShowDialog();
        }
    }
}
