/*
 * Edits the digital channels in the shared WriteData.channels table, one at a time.
 * WriteData.actchn selects the channel, reloadData2Form copies its fields into the controls, and
 * each control's change handler writes the new value straight back into that same channel. The
 * constructor reads switches from data.ini, creates 1024 channel records and seeds defaults
 * through LoadChdata, and Activated reloads the form whenever it comes to the front. Add and
 * delete keep the table packed from slot 0, with a usable length of 16, 32 or 256 set by the
 * model, and delete also patches the scan lists and the active zone. The navigation buttons move
 * actchn among channels whose ChType is 1, and closing the form only hides it.
 */
#define TRACE

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;


namespace IntercomProgramSoft
{
	public class DMRDigChannelInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox TalkAroundCheckBox;
		private System.Windows.Forms.TextBox TxFreqTextBox;
		private System.Windows.Forms.TextBox RxFreqTextBox;
		private System.Windows.Forms.TextBox ChnameTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ModeComboBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox PowerlevelComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox ScanlistcomboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox DigGroupBox;
		private System.Windows.Forms.ComboBox DigCCIndexComboBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox DigSlotComboBox;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ComboBox PoliteComboBox;
		private System.Windows.Forms.ComboBox RevGrpComboBox;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox ResidComboBox;
		private System.Windows.Forms.GroupBox AnaGroupBox;
		private System.Windows.Forms.Button delChannelButton;
		private System.Windows.Forms.Button AddChannelButton;
		private System.Windows.Forms.CheckBox VoxCheckBox;
		private System.Windows.Forms.CheckBox AutoScanCheckBox;
		private System.Windows.Forms.CheckBox TxAuthortyCheckBox;
		private System.Windows.Forms.CheckBox AlarmACKCheckBox;
		private System.Windows.Forms.CheckBox EmgAlamIndCheckBox;
		private System.Windows.Forms.CheckBox EmgCallIndCheckBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox VoiceEncComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox P2PCallConfirmCheckBox;
		private System.Windows.Forms.ComboBox EmergencyComboBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown TOTResetNumericUpDown;
		private System.Windows.Forms.NumericUpDown TOTRekeyDelayNumericUpDown;
		private System.Windows.Forms.NumericUpDown PreTOTTimeNumericUpDown;
		private System.Windows.Forms.NumericUpDown TOTTimeNumericUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Win32 profile (INI) calls from kernel32. GetPrivateProfileString copies the value of key
		/// under section in filePath into retVal, or the def string if the key is absent. That is
		/// why the constructor passes each current WriteData value as the default.
		/// </summary>
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section,string key,string val,string filePath);
		[DllImport("kernel32")]
		private static extern long GetPrivateProfileString(string section,string key,string def,StringBuilder retVal,int size,string filePath);

		/// <summary>
		/// data.ini is looked up beside the executable, in the AppDomain base directory, not in the
		/// current working directory.
		/// </summary>
		private string FileName = AppDomain.CurrentDomain.BaseDirectory + "data.ini";
		/// <summary>
		/// Shared buffer for every INI read. Each GetPrivateProfileString call overwrites it, so
		/// its ToString must be taken right after the call and before the next read.
		/// </summary>
		private StringBuilder temp = new StringBuilder(255);
		// The scan list number behind each item of ScanlistcomboBox (item 0, "none", is 0).
		private byte[] ScanListNumOfItem = new byte[33];
		/// <summary>
		/// The three events use the parameterless EventHandler delegate declared at the bottom of
		/// this class, not System.EventHandler, because the nested name hides the System one inside
		/// the class. That is why they are invoked with no arguments. Add and delete only test
		/// their events for null to decide whether to change the data, and modifyfreqevent is the
		/// one invoked after each change.
		/// </summary>
		public event EventHandler addDIGChannelBtnClick;

		public event EventHandler delDIGChannelBtnClick;

		public event EventHandler modifyfreqevent;

		/// <summary>
		/// Order matters here. The combo boxes are filled before any reload indexes into them, and
		/// the INI switches are read before LoadChdata and before the visibility choices that
		/// depend on them. The 1024 channel records must exist before LoadChdata writes slots 0 to
		/// 3.
		/// </summary>
		public DMRDigChannelInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The talkaround box starts disabled. ModeComboBox_SelectedIndexChanged and
			// reloadData2Form enable it only for a mode index other than 0.
			TalkAroundCheckBox.Enabled = false;
			// Mode items are added in index order, so an item's position equals the stored ChMode
			// value (0, 1 or 2).
			ModeComboBox.Items.Add("直通模式");
			ModeComboBox.Items.Add("中转模式");
			ModeComboBox.Items.Add("中转脱网模式");
			button3.Enabled = false;
			button4.Enabled = false;
			button5.Enabled = false;
			button6.Enabled = false;
			// Slot items "1" and "2" sit at indexes 0 and 1.
			// DigSlotComboBox_SelectionChangeCommitted adds 1 to the index, and reloadData2Form
			// selects by the text of ChSlot.
			DigSlotComboBox.Items.Add("1");
			DigSlotComboBox.Items.Add("2");
			int i = 0;
			// Color code items run from 0 to 15, so an item's index equals ChCC, which
			// DigCCIndexComboBox_SelectionChangeCommitted stores directly.
			for(i=0;i<16;i++){
				DigCCIndexComboBox.Items.Add(i.ToString());
			}
			// Each read passes the current WriteData field as the default and then copies the
			// buffer back, so a key absent from data.ini leaves the field unchanged.
			GetPrivateProfileString("SingleCallVisible", "SingleCall", WriteData.SingleCall, temp, 256, FileName);
			WriteData.SingleCall = temp.ToString();//是否开启单呼确认功能
			GetPrivateProfileString("IntercomInfo", "IntercomModel", WriteData.IntercomModel, temp, 256,FileName);
			WriteData.IntercomModel = temp.ToString();
			GetPrivateProfileString("MixChannelDigAna", "MixChTypeVisible",WriteData.DigAnaPri, temp,256,FileName);
			WriteData.DigAnaPri=temp.ToString();
			// The D700P model forces frequency band 6, which is 320 to 400 MHz in the limit tables
			// below, whatever band was loaded.
			if(WriteData.IntercomModel == "D700P")
				WriteData.sysInfo.FreqScope = 6;
			// The point-to-point call confirm box is shown only when data.ini holds exactly
			// "SINGLECALL".
			if(WriteData.SingleCall == "SINGLECALL"){
				P2PCallConfirmCheckBox.Visible = true;
			}
			else{
				P2PCallConfirmCheckBox.Visible = false;
			}
			// All 1024 records are replaced with new sChannel(1) objects before the defaults are
			// seeded, so whatever the table held before is discarded each time this form is
			// constructed.
			for(i=0;i<1024;i++){
				WriteData.channels[i] = new sChannel(1);
			}
			LoadChdata();
			// The direct dual-slot check box is shown only when ChDcdm reads "CHDCDM". Otherwise
			// it is hidden along with label14, comboBox2, label15 and comboBox1.
			GetPrivateProfileString("ChDcdmVisible", "ChDcdm",WriteData.ChDcdm , temp,256,FileName);
			WriteData.ChDcdm = temp.ToString();
			if(WriteData.ChDcdm == "CHDCDM") {
				checkBox1.Visible = true;
			}
			else {
				label14.Visible=false;
				comboBox2.Visible=false;
				label15.Visible=false;
				comboBox1.Visible=false;
				checkBox1.Visible=false;
			}
			// Items are added in index order because the stored bytes are indexes: ChPolite is 0
			// to 2, ChTxPower is 0 for low and 1 for high, and ChEmergency is 0 for none and 1 for
			// the single system. Only the display text differs by language.
			if(WriteData.language == "English"){
				PoliteComboBox.Items.Add("Allow launch");
				PoliteComboBox.Items.Add("Channel free");
				PoliteComboBox.Items.Add("Color code idle");
				PowerlevelComboBox.Items.Add("Low power");
				PowerlevelComboBox.Items.Add("High power");
				EmergencyComboBox.Items.Add("none");
				EmergencyComboBox.Items.Add("DigiSys1");
			}
			else{
				PoliteComboBox.Items.Add("允许发射");
				PoliteComboBox.Items.Add("信道空闲");
				PoliteComboBox.Items.Add("色码空闲");
				PowerlevelComboBox.Items.Add("低功率");
				PowerlevelComboBox.Items.Add("高功率");
				EmergencyComboBox.Items.Add("无");
				EmergencyComboBox.Items.Add("紧急报警系统");
			}
		}
		/// <summary>
		/// Seeds the default channels. Slot 0 is always a digital channel (ChType 1, number 1).
		/// Slot 1 becomes an analog channel (type 2, number 2) only when AnaChannelEd is "Open",
		/// and slots 2 and 3 (types 3 and 4) only if DigAnaPri is also "OpEn". All start on the
		/// band default from getResonFreq, with Tx equal to Rx.
		/// </summary>
		private void LoadChdata()
		{
			uint ResonFreq = getResonFreq();
			
			//初始化第一个信道
			if(WriteData.language == "English"){
				// English names are ASCII padded to 16 characters, which gives 16 bytes. The other
				// branch pads to 8 characters in UTF-16, which is also 16 bytes. reloadData2Form
				// decodes with the encoding that matches the current language.
				WriteData.channels[0].ChName = System.Text.Encoding.ASCII.GetBytes("Digital 1".PadRight(16, '\0'));
			}
			else{
				WriteData.channels[0].ChName = Encoding.Unicode.GetBytes("数字信道1".PadRight(8 ,'\0'));
			}
			WriteData.channels[0].ChNum = 1;
			WriteData.channels[0].ChType = 1;
			WriteData.channels[0].ChScanList = 0;
			WriteData.channels[0].ChAutoScan = 0;
			WriteData.channels[0].ChTxAuthorty = 1;
			WriteData.channels[0].ChTalkaround = 0;
			WriteData.channels[0].ChMode = 0;
			WriteData.channels[0].ChTxPower = 1;
			// ChTOTTime is kept in tens of seconds, so 18 shows as 180 in TOTTimeNumericUpDown.
			WriteData.channels[0].ChTOTTime = 18;
			WriteData.channels[0].ChTOTRekeyDelay = 0;
			WriteData.channels[0].ChPreTOTtime = 0;
			WriteData.channels[0].ChResettime = 0;
			WriteData.channels[0].CHVox = 0;
			WriteData.channels[0].ChRssiThrd = 0;
			WriteData.channels[0].ChDcdm = 0;
			WriteData.channels[0].ChTimingleaderPrefer = 0;
			// Frequencies are stored in Hz as unsigned integers. With band 3 the default is
			// 400125000, which the boxes show as 400.125000 MHz.
			WriteData.channels[0].ChTxFreq = ResonFreq;
			WriteData.channels[0].ChRxFreq = ResonFreq;
			WriteData.channels[0].ChInterval = 1;
			WriteData.channels[0].ChAnaSpeechEnhanceLevel = 0;
			WriteData.channels[0].ChTxSignalType = 0;
			WriteData.channels[0].ChTxSignal = 0;
			WriteData.channels[0].ChRxSignalType = 0;
			WriteData.channels[0].ChRxSignal = 0;	
			WriteData.channels[0].ChTailPhase = 0;
			WriteData.channels[0].ChTxTail = 0;
			WriteData.channels[0].ChPolite = 0;
			WriteData.channels[0].ChCC = 1;
			WriteData.channels[0].ChSlot = 1;
			WriteData.channels[0].ChRxGroupList = 0;
			WriteData.channels[0].ChTxContact = 1;
			WriteData.channels[0].ChP2PDataConfirm = 1;
			WriteData.channels[0].ChP2PCallConfirm = 0;
			WriteData.channels[0].ChVoiceEncryption = 0;
			WriteData.channels[0].ChDigPoliteInCall = 1;
			WriteData.channels[0].ChEmergency = 1;
			WriteData.channels[0].ChAlarmACK = 1;
			WriteData.channels[0].ChEmgAlamInd = 1;
			WriteData.channels[0].ChEmgCallInd = 1;
			if(WriteData.AnaChannelEd == "Open"){
				if(WriteData.language == "English"){
					WriteData.channels[1].ChName = System.Text.Encoding.ASCII.GetBytes("Analog 1".PadRight(16, '\0'));
				}
				else{
					WriteData.channels[1].ChName = Encoding.Unicode.GetBytes("模拟信道1".PadRight(8 ,'\0'));
				}
				WriteData.channels[1].ChNum = 2;
				WriteData.channels[1].ChType = 2;
				WriteData.channels[1].ChScanList = 0;
				WriteData.channels[1].ChAutoScan = 0;
				WriteData.channels[1].ChTxAuthorty = 1;
				WriteData.channels[1].ChTalkaround = 0;
				WriteData.channels[1].ChMode = 0;
				WriteData.channels[1].ChTxPower = 1;
				WriteData.channels[1].ChTOTTime = 18;
				WriteData.channels[1].ChTOTRekeyDelay = 0;
				WriteData.channels[1].ChPreTOTtime = 0;
				WriteData.channels[1].ChResettime = 0;
				WriteData.channels[1].CHVox = 0;
				WriteData.channels[1].ChRssiThrd = 0;
				WriteData.channels[1].ChDcdm = 0;
				WriteData.channels[1].ChTimingleaderPrefer = 0;
				WriteData.channels[1].ChRxFreq = ResonFreq;
				WriteData.channels[1].ChTxFreq = ResonFreq;
				// Only the D644 and D643 get ChInterval 3 for the default analog channel. All
				// other models use 1.
				if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643"){
					WriteData.channels[1].ChInterval = 3;
				}
				else{
					WriteData.channels[1].ChInterval = 1;
				}
				WriteData.channels[1].ChAnaSpeechEnhanceLevel = 0;
				WriteData.channels[1].ChTxSignalType = 0;
				WriteData.channels[1].ChTxSignal = 0;
				WriteData.channels[1].ChRxSignalType = 0;
				WriteData.channels[1].ChRxSignal = 0;	
				WriteData.channels[1].ChTailPhase = 0;
				WriteData.channels[1].ChTxTail = 0;
				WriteData.channels[1].ChPolite = 0;
				WriteData.channels[1].ChCC = 0;
				WriteData.channels[1].ChSlot = 1;
				WriteData.channels[1].ChRxGroupList = 0;
				WriteData.channels[1].ChTxContact = 0;
				WriteData.channels[1].ChP2PDataConfirm = 0;
				WriteData.channels[1].ChP2PCallConfirm = 0;
				WriteData.channels[1].ChVoiceEncryption = 0;
				WriteData.channels[1].ChDigPoliteInCall = 1;
				WriteData.channels[1].ChEmergency = 1;
				WriteData.channels[1].ChAlarmACK = 0;
				WriteData.channels[1].ChEmgAlamInd = 0;
				WriteData.channels[1].ChEmgCallInd = 0;
				// The comparison is exact and case-sensitive, so this switch needs "OpEn" in the
				// INI, unlike the "Open" test on AnaChannelEd above.
				if(WriteData.DigAnaPri == "OpEn"){
					if(WriteData.language == "English"){
						WriteData.channels[2].ChName = System.Text.Encoding.Unicode.GetBytes("DigPro 1".PadRight(8, '\0'));
					}
					else{
						WriteData.channels[2].ChName = Encoding.Unicode.GetBytes("数字优先1".PadRight(8 ,'\0'));
					}
					WriteData.channels[2].ChNum = 3;
					WriteData.channels[2].ChType = 3;
					WriteData.channels[2].ChScanList = 0;
					WriteData.channels[2].ChAutoScan = 0;
					WriteData.channels[2].ChTxAuthorty = 1;
					WriteData.channels[2].ChTalkaround = 0;
					WriteData.channels[2].ChMode = 0;
					WriteData.channels[2].ChTxPower = 1;
					WriteData.channels[2].ChTOTTime = 18;
					WriteData.channels[2].ChTOTRekeyDelay = 0;
					WriteData.channels[2].ChPreTOTtime = 0;
					WriteData.channels[2].ChResettime = 0;
					WriteData.channels[2].CHVox = 0;
					WriteData.channels[2].ChPolite = 0;
					WriteData.channels[2].ChRssiThrd = 0;
					WriteData.channels[2].ChTxFreq = ResonFreq;
					WriteData.channels[2].ChRxFreq = ResonFreq;
					WriteData.channels[2].ChInterval = 1;
					WriteData.channels[2].ChSqlLevel = 3;
					WriteData.channels[2].ChAnaSpeechEnhanceLevel = 0;
					WriteData.channels[2].ChTxSignalType = 1;
					WriteData.channels[2].ChTxSignal = 1;
					WriteData.channels[2].ChRxSignalType = 1;
					WriteData.channels[2].ChRxSignal = 1;	
					WriteData.channels[2].ChTailPhase = 1;
					WriteData.channels[2].ChTxTail = 1;
					WriteData.channels[2].ChCC = 1;
					WriteData.channels[2].ChDcdm = 0;
					WriteData.channels[2].ChTimingleaderPrefer = 0;
					WriteData.channels[2].ChSlot = 1;
					WriteData.channels[2].ChRxGroupList = 0;
					WriteData.channels[2].ChTxContact = 1;
					WriteData.channels[2].ChP2PDataConfirm = 1;
					WriteData.channels[2].ChP2PCallConfirm = 0;
					WriteData.channels[2].ChVoiceEncryption = 0;
					WriteData.channels[2].ChDigPoliteInCall = 1;
					WriteData.channels[2].ChEmergency = 1;
					WriteData.channels[2].ChAlarmACK = 1;
					WriteData.channels[2].ChEmgAlamInd = 1;
					WriteData.channels[2].ChEmgCallInd = 1;
					if(WriteData.language == "English"){
						WriteData.channels[3].ChName = System.Text.Encoding.Unicode.GetBytes("AnaPro 1".PadRight(8, '\0'));
					}
					else{
						WriteData.channels[3].ChName = Encoding.Unicode.GetBytes("模拟优先1".PadRight(8 ,'\0'));
					}
					WriteData.channels[3].ChNum = 4;
					WriteData.channels[3].ChType = 4;
					WriteData.channels[3].ChScanList = 0;
					WriteData.channels[3].ChAutoScan = 0;
					WriteData.channels[3].ChTxAuthorty = 1;
					WriteData.channels[3].ChTalkaround = 0;
					WriteData.channels[3].ChMode = 0;
					WriteData.channels[3].ChTxPower = 1;
					WriteData.channels[3].ChTOTTime = 18;
					WriteData.channels[3].ChTOTRekeyDelay = 0;
					WriteData.channels[3].ChPreTOTtime = 0;
					WriteData.channels[3].ChResettime = 0;
					WriteData.channels[3].CHVox = 0;
					WriteData.channels[3].ChPolite = 0;
					WriteData.channels[3].ChRssiThrd = 0;
					WriteData.channels[3].ChTxFreq = ResonFreq;
					WriteData.channels[3].ChRxFreq = ResonFreq;
					WriteData.channels[3].ChInterval = 1;
					WriteData.channels[3].ChSqlLevel = 3;
					WriteData.channels[3].ChAnaSpeechEnhanceLevel = 0;
					WriteData.channels[3].ChTxSignalType = 1;
					WriteData.channels[3].ChTxSignal = 1;
					WriteData.channels[3].ChRxSignalType = 1;
					WriteData.channels[3].ChRxSignal = 1;	
					WriteData.channels[3].ChTailPhase = 1;
					WriteData.channels[3].ChTxTail = 1;
					WriteData.channels[3].ChCC = 1;
					WriteData.channels[3].ChDcdm = 0;
					WriteData.channels[3].ChTimingleaderPrefer = 0;
					WriteData.channels[3].ChSlot = 1;
					WriteData.channels[3].ChRxGroupList = 0;
					WriteData.channels[3].ChTxContact = 1;
					WriteData.channels[3].ChP2PDataConfirm = 1;
					WriteData.channels[3].ChP2PCallConfirm = 0;
					WriteData.channels[3].ChVoiceEncryption = 0;
					WriteData.channels[3].ChDigPoliteInCall = 1;
					WriteData.channels[3].ChEmergency = 1;
					WriteData.channels[3].ChAlarmACK = 1;
					WriteData.channels[3].ChEmgAlamInd = 1;
					WriteData.channels[3].ChEmgCallInd = 1;
				}
			}
			
			
		}

		/// <summary>
		/// Disposes the designer container, and with it the tooltip registered in it, before the
		/// base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TalkAroundCheckBox = new System.Windows.Forms.CheckBox();
			this.TxFreqTextBox = new System.Windows.Forms.TextBox();
			this.RxFreqTextBox = new System.Windows.Forms.TextBox();
			this.ChnameTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.ModeComboBox = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.PowerlevelComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ScanlistcomboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.DigGroupBox = new System.Windows.Forms.GroupBox();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.P2PCallConfirmCheckBox = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.PoliteComboBox = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.ResidComboBox = new System.Windows.Forms.ComboBox();
			this.EmergencyComboBox = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.TOTResetNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.TOTRekeyDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.PreTOTTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.TOTTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.DigCCIndexComboBox = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.DigSlotComboBox = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.RevGrpComboBox = new System.Windows.Forms.ComboBox();
			this.AnaGroupBox = new System.Windows.Forms.GroupBox();
			this.AlarmACKCheckBox = new System.Windows.Forms.CheckBox();
			this.EmgAlamIndCheckBox = new System.Windows.Forms.CheckBox();
			this.EmgCallIndCheckBox = new System.Windows.Forms.CheckBox();
			this.delChannelButton = new System.Windows.Forms.Button();
			this.AddChannelButton = new System.Windows.Forms.Button();
			this.VoxCheckBox = new System.Windows.Forms.CheckBox();
			this.AutoScanCheckBox = new System.Windows.Forms.CheckBox();
			this.TxAuthortyCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.VoiceEncComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.DigGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TOTResetNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TOTRekeyDelayNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PreTOTTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TOTTimeNumericUpDown)).BeginInit();
			this.AnaGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// TalkAroundCheckBox
			// 
			this.TalkAroundCheckBox.AutoSize = true;
			this.TalkAroundCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.TalkAroundCheckBox.Location = new System.Drawing.Point(882, 171);
			this.TalkAroundCheckBox.Name = "TalkAroundCheckBox";
			this.TalkAroundCheckBox.Size = new System.Drawing.Size(48, 16);
			this.TalkAroundCheckBox.TabIndex = 38;
			this.TalkAroundCheckBox.Text = "脱网";
			this.TalkAroundCheckBox.UseVisualStyleBackColor = true;
			this.TalkAroundCheckBox.Visible = false;
			this.TalkAroundCheckBox.CheckedChanged += new System.EventHandler(this.TalkAroundCheckBox_CheckedChanged);
			// 
			// TxFreqTextBox
			// 
			this.TxFreqTextBox.Location = new System.Drawing.Point(129, 27);
			this.TxFreqTextBox.MaxLength = 10;
			this.TxFreqTextBox.Name = "TxFreqTextBox";
			this.TxFreqTextBox.Size = new System.Drawing.Size(121, 21);
			this.TxFreqTextBox.TabIndex = 37;
			this.TxFreqTextBox.TextChanged += new System.EventHandler(this.TxFreqTextBox_TextChanged);
			this.TxFreqTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxFreqTextBox_KeyPress);
			this.TxFreqTextBox.Leave += new System.EventHandler(this.TxFreqTextBox_Leave);
			// 
			// RxFreqTextBox
			// 
			this.RxFreqTextBox.Location = new System.Drawing.Point(137, 27);
			this.RxFreqTextBox.MaxLength = 10;
			this.RxFreqTextBox.Name = "RxFreqTextBox";
			this.RxFreqTextBox.Size = new System.Drawing.Size(121, 21);
			this.RxFreqTextBox.TabIndex = 36;
			this.RxFreqTextBox.TextChanged += new System.EventHandler(this.RxFreqTextBox_TextChanged);
			this.RxFreqTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RxFreqTextBox_KeyPress);
			this.RxFreqTextBox.Leave += new System.EventHandler(this.RxFreqTextBox_Leave);
			// 
			// ChnameTextBox
			// 
			this.ChnameTextBox.Location = new System.Drawing.Point(146, 29);
			this.ChnameTextBox.MaxLength = 8;
			this.ChnameTextBox.Name = "ChnameTextBox";
			this.ChnameTextBox.Size = new System.Drawing.Size(121, 21);
			this.ChnameTextBox.TabIndex = 23;
			this.ChnameTextBox.TextChanged += new System.EventHandler(this.ChnameTextBox_TextChanged);
			this.ChnameTextBox.Leave += new System.EventHandler(this.ChnameTextBox_Leave);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(29, 31);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(83, 12);
			this.label7.TabIndex = 33;
			this.label7.Text = "发射频率(MHz)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(23, 30);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(83, 12);
			this.label8.TabIndex = 32;
			this.label8.Text = "接收频率(MHz)";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(59, 34);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 31;
			this.label9.Text = "信道别名";
			// 
			// ModeComboBox
			// 
			this.ModeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModeComboBox.FormattingEnabled = true;
			this.ModeComboBox.ItemHeight = 20;
			this.ModeComboBox.Location = new System.Drawing.Point(240, 157);
			this.ModeComboBox.Name = "ModeComboBox";
			this.ModeComboBox.Size = new System.Drawing.Size(121, 26);
			this.ModeComboBox.TabIndex = 30;
			this.ModeComboBox.Visible = false;
			this.ModeComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ModeComboBox_DrawItem);
			this.ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ModeComboBox_SelectedIndexChanged);
			this.ModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.ModeComboBox_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(144, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 12);
			this.label5.TabIndex = 29;
			this.label5.Text = "信道工作模式";
			this.label5.Visible = false;
			// 
			// PowerlevelComboBox
			// 
			this.PowerlevelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.PowerlevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PowerlevelComboBox.FormattingEnabled = true;
			this.PowerlevelComboBox.ItemHeight = 20;
			this.PowerlevelComboBox.Location = new System.Drawing.Point(129, 95);
			this.PowerlevelComboBox.Name = "PowerlevelComboBox";
			this.PowerlevelComboBox.Size = new System.Drawing.Size(121, 26);
			this.PowerlevelComboBox.TabIndex = 28;
			this.PowerlevelComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PowerlevelComboBox_DrawItem);
			this.PowerlevelComboBox.SelectionChangeCommitted += new System.EventHandler(this.PowerlevelComboBox_SelectionChangeCommitted);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(50, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 27;
			this.label4.Text = "发射功率";
			// 
			// ScanlistcomboBox
			// 
			this.ScanlistcomboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.ScanlistcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ScanlistcomboBox.FormattingEnabled = true;
			this.ScanlistcomboBox.ItemHeight = 20;
			this.ScanlistcomboBox.Location = new System.Drawing.Point(146, 71);
			this.ScanlistcomboBox.Name = "ScanlistcomboBox";
			this.ScanlistcomboBox.Size = new System.Drawing.Size(121, 26);
			this.ScanlistcomboBox.TabIndex = 26;
			this.ScanlistcomboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ScanlistcomboBox_DrawItem);
			this.ScanlistcomboBox.SelectedIndexChanged += new System.EventHandler(this.ScanlistcomboBox_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(59, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 25;
			this.label3.Text = "扫描列表";
			// 
			// DigGroupBox
			// 
			this.DigGroupBox.Controls.Add(this.comboBox3);
			this.DigGroupBox.Controls.Add(this.label17);
			this.DigGroupBox.Controls.Add(this.P2PCallConfirmCheckBox);
			this.DigGroupBox.Controls.Add(this.label18);
			this.DigGroupBox.Controls.Add(this.PoliteComboBox);
			this.DigGroupBox.Controls.Add(this.label21);
			this.DigGroupBox.Controls.Add(this.ResidComboBox);
			this.DigGroupBox.Controls.Add(this.TxFreqTextBox);
			this.DigGroupBox.Controls.Add(this.label7);
			this.DigGroupBox.Controls.Add(this.label4);
			this.DigGroupBox.Controls.Add(this.PowerlevelComboBox);
			this.DigGroupBox.Location = new System.Drawing.Point(442, 195);
			this.DigGroupBox.Name = "DigGroupBox";
			this.DigGroupBox.Size = new System.Drawing.Size(280, 204);
			this.DigGroupBox.TabIndex = 40;
			this.DigGroupBox.TabStop = false;
			this.DigGroupBox.Text = "发射";
			// 
			// comboBox3
			// 
			this.comboBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.FormattingEnabled = true;
			this.comboBox3.ItemHeight = 20;
			this.comboBox3.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
			this.comboBox3.Location = new System.Drawing.Point(129, 165);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(121, 26);
			this.comboBox3.TabIndex = 70;
			this.comboBox3.Visible = false;
			this.comboBox3.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox3_DrawItem);
			this.comboBox3.SelectionChangeCommitted += new System.EventHandler(this.comboBox3_SelectionChangeCommitted);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(59, 170);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(53, 12);
			this.label17.TabIndex = 69;
			this.label17.Text = "静噪级别";
			this.label17.Visible = false;
			// 
			// P2PCallConfirmCheckBox
			// 
			this.P2PCallConfirmCheckBox.AutoSize = true;
			this.P2PCallConfirmCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.P2PCallConfirmCheckBox.Location = new System.Drawing.Point(25, 165);
			this.P2PCallConfirmCheckBox.Name = "P2PCallConfirmCheckBox";
			this.P2PCallConfirmCheckBox.Size = new System.Drawing.Size(72, 16);
			this.P2PCallConfirmCheckBox.TabIndex = 51;
			this.P2PCallConfirmCheckBox.Text = "个呼确认";
			this.P2PCallConfirmCheckBox.UseVisualStyleBackColor = true;
			this.P2PCallConfirmCheckBox.Visible = false;
			this.P2PCallConfirmCheckBox.CheckedChanged += new System.EventHandler(this.P2PCallConfirmCheckBox_CheckedChanged);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(23, 69);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(89, 12);
			this.label18.TabIndex = 24;
			this.label18.Text = "发射默认联系人";
			// 
			// PoliteComboBox
			// 
			this.PoliteComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.PoliteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PoliteComboBox.FormattingEnabled = true;
			this.PoliteComboBox.ItemHeight = 20;
			this.PoliteComboBox.Location = new System.Drawing.Point(129, 127);
			this.PoliteComboBox.Name = "PoliteComboBox";
			this.PoliteComboBox.Size = new System.Drawing.Size(121, 26);
			this.PoliteComboBox.TabIndex = 27;
			this.PoliteComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.PoliteComboBox_DrawItem);
			this.PoliteComboBox.SelectionChangeCommitted += new System.EventHandler(this.PoliteComboBox_SelectionChangeCommitted);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(50, 132);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(53, 12);
			this.label21.TabIndex = 26;
			this.label21.Text = "发射权限";
			// 
			// ResidComboBox
			// 
			this.ResidComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.ResidComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ResidComboBox.FormattingEnabled = true;
			this.ResidComboBox.ItemHeight = 20;
			this.ResidComboBox.Location = new System.Drawing.Point(129, 61);
			this.ResidComboBox.Name = "ResidComboBox";
			this.ResidComboBox.Size = new System.Drawing.Size(121, 26);
			this.ResidComboBox.TabIndex = 25;
			this.ResidComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ResidComboBox_DrawItem);
			this.ResidComboBox.SelectionChangeCommitted += new System.EventHandler(this.ResidComboBox_SelectionChangeCommitted);
			// 
			// EmergencyComboBox
			// 
			this.EmergencyComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.EmergencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EmergencyComboBox.FormattingEnabled = true;
			this.EmergencyComboBox.ItemHeight = 20;
			this.EmergencyComboBox.Location = new System.Drawing.Point(129, 59);
			this.EmergencyComboBox.Name = "EmergencyComboBox";
			this.EmergencyComboBox.Size = new System.Drawing.Size(121, 26);
			this.EmergencyComboBox.TabIndex = 52;
			this.EmergencyComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.EmergencyComboBox_DrawItem);
			this.EmergencyComboBox.SelectionChangeCommitted += new System.EventHandler(this.EmergencyComboBox_SelectionChangeCommitted);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(39, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(77, 12);
			this.label12.TabIndex = 51;
			this.label12.Text = "紧急报警系统";
			// 
			// TOTResetNumericUpDown
			// 
			this.TOTResetNumericUpDown.Location = new System.Drawing.Point(137, 145);
			this.TOTResetNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.TOTResetNumericUpDown.Name = "TOTResetNumericUpDown";
			this.TOTResetNumericUpDown.Size = new System.Drawing.Size(121, 21);
			this.TOTResetNumericUpDown.TabIndex = 45;
			this.TOTResetNumericUpDown.ValueChanged += new System.EventHandler(this.TOTResetNumericUpDown_ValueChanged);
			// 
			// TOTRekeyDelayNumericUpDown
			// 
			this.TOTRekeyDelayNumericUpDown.Location = new System.Drawing.Point(138, 104);
			this.TOTRekeyDelayNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.TOTRekeyDelayNumericUpDown.Name = "TOTRekeyDelayNumericUpDown";
			this.TOTRekeyDelayNumericUpDown.Size = new System.Drawing.Size(120, 21);
			this.TOTRekeyDelayNumericUpDown.TabIndex = 44;
			this.TOTRekeyDelayNumericUpDown.ValueChanged += new System.EventHandler(this.TOTRekeyDelayNumericUpDown_ValueChanged);
			// 
			// PreTOTTimeNumericUpDown
			// 
			this.PreTOTTimeNumericUpDown.Location = new System.Drawing.Point(137, 63);
			this.PreTOTTimeNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.PreTOTTimeNumericUpDown.Name = "PreTOTTimeNumericUpDown";
			this.PreTOTTimeNumericUpDown.Size = new System.Drawing.Size(121, 21);
			this.PreTOTTimeNumericUpDown.TabIndex = 43;
			this.PreTOTTimeNumericUpDown.ValueChanged += new System.EventHandler(this.PreTOTTimeNumericUpDown_ValueChanged);
			// 
			// TOTTimeNumericUpDown
			// 
			this.TOTTimeNumericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TOTTimeNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.TOTTimeNumericUpDown.Location = new System.Drawing.Point(138, 23);
			this.TOTTimeNumericUpDown.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.TOTTimeNumericUpDown.Name = "TOTTimeNumericUpDown";
			this.TOTTimeNumericUpDown.Size = new System.Drawing.Size(120, 21);
			this.TOTTimeNumericUpDown.TabIndex = 42;
			this.TOTTimeNumericUpDown.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.TOTTimeNumericUpDown.ValueChanged += new System.EventHandler(this.TOTTimeNumericUpDown_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 147);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 12);
			this.label1.TabIndex = 41;
			this.label1.Text = "超时复位时间[秒]";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(5, 106);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(113, 12);
			this.label6.TabIndex = 40;
			this.label6.Text = "超时再按键时间[秒]";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 65);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(113, 12);
			this.label10.TabIndex = 39;
			this.label10.Text = "超时预告警时间[秒]";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(27, 25);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(89, 12);
			this.label11.TabIndex = 38;
			this.label11.Text = "超时定时器[秒]";
			// 
			// DigCCIndexComboBox
			// 
			this.DigCCIndexComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.DigCCIndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DigCCIndexComboBox.FormattingEnabled = true;
			this.DigCCIndexComboBox.ItemHeight = 20;
			this.DigCCIndexComboBox.Location = new System.Drawing.Point(542, 71);
			this.DigCCIndexComboBox.Name = "DigCCIndexComboBox";
			this.DigCCIndexComboBox.Size = new System.Drawing.Size(121, 26);
			this.DigCCIndexComboBox.TabIndex = 33;
			this.DigCCIndexComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DigCCIndexComboBox_DrawItem);
			this.DigCCIndexComboBox.SelectionChangeCommitted += new System.EventHandler(this.DigCCIndexComboBox_SelectionChangeCommitted);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(501, 75);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(29, 12);
			this.label16.TabIndex = 32;
			this.label16.Text = "色码";
			// 
			// DigSlotComboBox
			// 
			this.DigSlotComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.DigSlotComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DigSlotComboBox.FormattingEnabled = true;
			this.DigSlotComboBox.ItemHeight = 20;
			this.DigSlotComboBox.Location = new System.Drawing.Point(542, 29);
			this.DigSlotComboBox.Name = "DigSlotComboBox";
			this.DigSlotComboBox.Size = new System.Drawing.Size(121, 26);
			this.DigSlotComboBox.TabIndex = 29;
			this.DigSlotComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DigSlotComboBox_DrawItem);
			this.DigSlotComboBox.SelectionChangeCommitted += new System.EventHandler(this.DigSlotComboBox_SelectionChangeCommitted);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(501, 34);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(29, 12);
			this.label19.TabIndex = 28;
			this.label19.Text = "时隙";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(38, 75);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(65, 12);
			this.label20.TabIndex = 22;
			this.label20.Text = "接收组列表";
			// 
			// RevGrpComboBox
			// 
			this.RevGrpComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.RevGrpComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RevGrpComboBox.FormattingEnabled = true;
			this.RevGrpComboBox.ItemHeight = 20;
			this.RevGrpComboBox.Location = new System.Drawing.Point(137, 70);
			this.RevGrpComboBox.Name = "RevGrpComboBox";
			this.RevGrpComboBox.Size = new System.Drawing.Size(121, 26);
			this.RevGrpComboBox.TabIndex = 23;
			this.RevGrpComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.RevGrpComboBox_DrawItem);
			this.RevGrpComboBox.SelectionChangeCommitted += new System.EventHandler(this.RevGrpComboBox_SelectionChangeCommitted);
			// 
			// AnaGroupBox
			// 
			this.AnaGroupBox.Controls.Add(this.RxFreqTextBox);
			this.AnaGroupBox.Controls.Add(this.label8);
			this.AnaGroupBox.Controls.Add(this.RevGrpComboBox);
			this.AnaGroupBox.Controls.Add(this.label20);
			this.AnaGroupBox.Location = new System.Drawing.Point(33, 195);
			this.AnaGroupBox.Name = "AnaGroupBox";
			this.AnaGroupBox.Size = new System.Drawing.Size(290, 121);
			this.AnaGroupBox.TabIndex = 39;
			this.AnaGroupBox.TabStop = false;
			this.AnaGroupBox.Text = "接收";
			// 
			// AlarmACKCheckBox
			// 
			this.AlarmACKCheckBox.AutoSize = true;
			this.AlarmACKCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AlarmACKCheckBox.Location = new System.Drawing.Point(866, 147);
			this.AlarmACKCheckBox.Name = "AlarmACKCheckBox";
			this.AlarmACKCheckBox.Size = new System.Drawing.Size(96, 16);
			this.AlarmACKCheckBox.TabIndex = 49;
			this.AlarmACKCheckBox.Text = "紧急警报回复";
			this.AlarmACKCheckBox.UseVisualStyleBackColor = true;
			this.AlarmACKCheckBox.Visible = false;
			this.AlarmACKCheckBox.CheckedChanged += new System.EventHandler(this.AlarmACKCheckBox_CheckedChanged);
			// 
			// EmgAlamIndCheckBox
			// 
			this.EmgAlamIndCheckBox.AutoSize = true;
			this.EmgAlamIndCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.EmgAlamIndCheckBox.Location = new System.Drawing.Point(866, 114);
			this.EmgAlamIndCheckBox.Name = "EmgAlamIndCheckBox";
			this.EmgAlamIndCheckBox.Size = new System.Drawing.Size(96, 16);
			this.EmgAlamIndCheckBox.TabIndex = 48;
			this.EmgAlamIndCheckBox.Text = "紧急警报指示";
			this.EmgAlamIndCheckBox.UseVisualStyleBackColor = true;
			this.EmgAlamIndCheckBox.Visible = false;
			this.EmgAlamIndCheckBox.CheckedChanged += new System.EventHandler(this.EmgAlamIndCheckBox_CheckedChanged);
			// 
			// EmgCallIndCheckBox
			// 
			this.EmgCallIndCheckBox.AutoSize = true;
			this.EmgCallIndCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.EmgCallIndCheckBox.Location = new System.Drawing.Point(866, 81);
			this.EmgCallIndCheckBox.Name = "EmgCallIndCheckBox";
			this.EmgCallIndCheckBox.Size = new System.Drawing.Size(96, 16);
			this.EmgCallIndCheckBox.TabIndex = 47;
			this.EmgCallIndCheckBox.Text = "紧急呼叫指示";
			this.EmgCallIndCheckBox.UseVisualStyleBackColor = true;
			this.EmgCallIndCheckBox.Visible = false;
			this.EmgCallIndCheckBox.CheckedChanged += new System.EventHandler(this.EmgCallIndCheckBox_CheckedChanged);
			// 
			// delChannelButton
			// 
			this.delChannelButton.Location = new System.Drawing.Point(536, 540);
			this.delChannelButton.Name = "delChannelButton";
			this.delChannelButton.Size = new System.Drawing.Size(75, 23);
			this.delChannelButton.TabIndex = 43;
			this.delChannelButton.Text = "删除";
			this.delChannelButton.UseVisualStyleBackColor = true;
			this.delChannelButton.Click += new System.EventHandler(this.delChannelButton_Click);
			// 
			// AddChannelButton
			// 
			this.AddChannelButton.Location = new System.Drawing.Point(455, 540);
			this.AddChannelButton.Name = "AddChannelButton";
			this.AddChannelButton.Size = new System.Drawing.Size(75, 23);
			this.AddChannelButton.TabIndex = 42;
			this.AddChannelButton.Text = "添加";
			this.AddChannelButton.UseVisualStyleBackColor = true;
			this.AddChannelButton.Click += new System.EventHandler(this.AddChannelButton_Click);
			// 
			// VoxCheckBox
			// 
			this.VoxCheckBox.AutoSize = true;
			this.VoxCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.VoxCheckBox.Location = new System.Drawing.Point(866, 227);
			this.VoxCheckBox.Name = "VoxCheckBox";
			this.VoxCheckBox.Size = new System.Drawing.Size(48, 16);
			this.VoxCheckBox.TabIndex = 44;
			this.VoxCheckBox.Text = "耳语";
			this.VoxCheckBox.UseVisualStyleBackColor = true;
			this.VoxCheckBox.Visible = false;
			this.VoxCheckBox.CheckedChanged += new System.EventHandler(this.VoxCheckBox_CheckedChanged);
			// 
			// AutoScanCheckBox
			// 
			this.AutoScanCheckBox.AutoSize = true;
			this.AutoScanCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AutoScanCheckBox.Location = new System.Drawing.Point(495, 173);
			this.AutoScanCheckBox.Name = "AutoScanCheckBox";
			this.AutoScanCheckBox.Size = new System.Drawing.Size(72, 16);
			this.AutoScanCheckBox.TabIndex = 45;
			this.AutoScanCheckBox.Text = "自动扫描";
			this.AutoScanCheckBox.UseVisualStyleBackColor = true;
			this.AutoScanCheckBox.CheckedChanged += new System.EventHandler(this.AutoScanCheckBox_CheckedChanged);
			// 
			// TxAuthortyCheckBox
			// 
			this.TxAuthortyCheckBox.AutoSize = true;
			this.TxAuthortyCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.TxAuthortyCheckBox.Location = new System.Drawing.Point(73, 159);
			this.TxAuthortyCheckBox.Name = "TxAuthortyCheckBox";
			this.TxAuthortyCheckBox.Size = new System.Drawing.Size(60, 16);
			this.TxAuthortyCheckBox.TabIndex = 46;
			this.TxAuthortyCheckBox.Text = "只接收";
			this.TxAuthortyCheckBox.UseVisualStyleBackColor = true;
			this.TxAuthortyCheckBox.CheckedChanged += new System.EventHandler(this.TxAuthortyCheckBox_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.VoiceEncComboBox);
			this.groupBox1.Controls.Add(this.EmergencyComboBox);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(442, 405);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 103);
			this.groupBox1.TabIndex = 50;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "其他";
			// 
			// VoiceEncComboBox
			// 
			this.VoiceEncComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.VoiceEncComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.VoiceEncComboBox.FormattingEnabled = true;
			this.VoiceEncComboBox.ItemHeight = 20;
			this.VoiceEncComboBox.Location = new System.Drawing.Point(129, 20);
			this.VoiceEncComboBox.Name = "VoiceEncComboBox";
			this.VoiceEncComboBox.Size = new System.Drawing.Size(121, 26);
			this.VoiceEncComboBox.TabIndex = 23;
			this.VoiceEncComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.VoiceEncComboBox_DrawItem);
			this.VoiceEncComboBox.SelectedIndexChanged += new System.EventHandler(this.VoiceEncComboBox_SelectedIndexChanged);
            this.VoiceEncComboBox.SelectionChangeCommitted += new System.EventHandler(this.VoiceEncComboBox_SelectionChangeCommitted);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(50, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 22;
			this.label2.Text = "语音加密";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.TOTResetNumericUpDown);
			this.groupBox2.Controls.Add(this.TOTTimeNumericUpDown);
			this.groupBox2.Controls.Add(this.PreTOTTimeNumericUpDown);
			this.groupBox2.Controls.Add(this.TOTRekeyDelayNumericUpDown);
			this.groupBox2.Location = new System.Drawing.Point(33, 322);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(290, 197);
			this.groupBox2.TabIndex = 51;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "设置";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(368, 250);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(35, 23);
			this.button1.TabIndex = 52;
			this.button1.Text = "->";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(355, 195);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(59, 12);
			this.label13.TabIndex = 53;
			this.label13.Text = "偏移(MHz)";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(348, 222);
			this.textBox1.MaxLength = 8;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(70, 21);
			this.textBox1.TabIndex = 54;
			this.textBox1.Text = "0.000000";
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(56, 120);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(53, 12);
			this.label14.TabIndex = 61;
			this.label14.Text = "接听条件";
			this.label14.Visible = false;
			// 
			// comboBox2
			// 
			this.comboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.ItemHeight = 20;
			this.comboBox2.Items.AddRange(new object[] {
            "始终呼叫",
            "接听标准"});
			this.comboBox2.Location = new System.Drawing.Point(146, 113);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(121, 26);
			this.comboBox2.TabIndex = 60;
			this.comboBox2.Visible = false;
			this.comboBox2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox2_DrawItem);
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(456, 112);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(77, 12);
			this.label15.TabIndex = 65;
			this.label15.Text = "主时序优先级";
			this.label15.Visible = false;
			// 
			// comboBox1
			// 
			this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.ItemHeight = 20;
			this.comboBox1.Items.AddRange(new object[] {
            "不合格",
            "合格",
            "首选"});
			this.comboBox1.Location = new System.Drawing.Point(542, 106);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 26);
			this.comboBox1.TabIndex = 64;
			this.comboBox1.Visible = false;
			this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox1_DrawItem);
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox1.Location = new System.Drawing.Point(459, 148);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(120, 16);
			this.checkBox1.TabIndex = 63;
			this.checkBox1.Text = "双倍容量直通模式";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.button2.Location = new System.Drawing.Point(284, 31);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(15, 15);
			this.button2.TabIndex = 66;
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.button2.MouseEnter += new System.EventHandler(this.button2_MouseEnter);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(357, 540);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 23);
			this.button6.TabIndex = 70;
			this.button6.Text = "->|";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(276, 540);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 23);
			this.button5.TabIndex = 69;
			this.button5.Text = "->>";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(195, 540);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 68;
			this.button4.Text = "<<-";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(114, 540);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 67;
			this.button3.Text = "|<-";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// DMRDigChannelInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(758, 584);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.AlarmACKCheckBox);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.EmgAlamIndCheckBox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.EmgCallIndCheckBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.TxAuthortyCheckBox);
			this.Controls.Add(this.AutoScanCheckBox);
			this.Controls.Add(this.VoxCheckBox);
			this.Controls.Add(this.DigCCIndexComboBox);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.delChannelButton);
			this.Controls.Add(this.AddChannelButton);
			this.Controls.Add(this.DigSlotComboBox);
			this.Controls.Add(this.DigGroupBox);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.AnaGroupBox);
			this.Controls.Add(this.TalkAroundCheckBox);
			this.Controls.Add(this.ChnameTextBox);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.ModeComboBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ScanlistcomboBox);
			this.Controls.Add(this.label3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DMRDigChannelInfo";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DMRDigChannelInfo";
			this.Activated += new System.EventHandler(this.DMRDigChannelInfo_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DMRDigChannelInfo_FormClosing);
			this.Load += new System.EventHandler(this.DMRDigChannelInfo_Load);
			this.Leave += new System.EventHandler(this.DMRDigChannelInfo_Leave);
			this.DigGroupBox.ResumeLayout(false);
			this.DigGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TOTResetNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TOTRekeyDelayNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PreTOTTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TOTTimeNumericUpDown)).EndInit();
			this.AnaGroupBox.ResumeLayout(false);
			this.AnaGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills the transmit box once from the active channel. In English mode it then replaces
		/// the designer's Chinese captions and moves several labels. comboBox1 and comboBox2 are
		/// refilled in the same item order, so their stored indexes keep their meaning.
		/// </summary>
		private void DMRDigChannelInfo_Load(object sender, System.EventArgs e)
		{
			// ChTxFreq in Hz is divided by 1e6 and formatted with six decimals, so 400125000 gives
			// "400.125000". PadRight(10) only changes values under 100 MHz.
			TxFreqTextBox.Text = (WriteData.channels[WriteData.actchn].ChTxFreq/1000000.0).ToString("F6").PadRight(10, '0');		
			if(WriteData.language == "English"){
				label9.Text = "Channel name";
				label9.Location = new System.Drawing.Point(45, 32);
				label3.Text = "ScanList";
				label14.Text = "Answer term";
				TxAuthortyCheckBox.Text =  "Only Rx";
				comboBox2.Items.Clear();
				comboBox2.Items.Add("always call");
				comboBox2.Items.Add("normal answer");
				label8.Text = "Receive Freq[MHz]";
				label20.Text = "Receive List";
				label11.Text = "Timeout timer";
				label10.Text = "Timeout pre-alert";
				label6.Text = "Timeout re-key";
				label1.Text = "Timeout reset";
				AnaGroupBox.Text = "RX";
				DigGroupBox.Text = "TX";
				groupBox2.Text = "Timeout set";
				groupBox1.Text = "Encryption";
				label13.Text = "Offset[MHz]";
				label13.Location = new System.Drawing.Point(349, 195);
				label19.Text = "Timeslot";
				label19.Location = new System.Drawing.Point(470, 34);
				label16.Text = "Color code";
				label16.Location = new System.Drawing.Point(460, 75);
				label15.Text = "Timing priority";
				label15.Location = new System.Drawing.Point(435, 112);
				checkBox1.Text = "Direct dual-slot enable";
				checkBox1.Location = new System.Drawing.Point(450, 148);
				comboBox1.Items.Clear();
				comboBox1.Items.Add("failed");
				comboBox1.Items.Add("qualified");
				comboBox1.Items.Add("preferred");
				AddChannelButton.Text = "Add_C";
				delChannelButton.Text = "Del_C";
				AutoScanCheckBox.Text = "AutoScan";
				label7.Text = "Transmit Freq[MHz]";
				label7.Location = new System.Drawing.Point(12, 30);
				label18.Text = "Default contact";
				label21.Text = "Polite way";
				label4.Text = "Transmit power";
				label4.Location = new System.Drawing.Point(40, 103);
				label12.Text = "alarm system";
				label2.Text = "Voice encryption";
				label2.Location = new System.Drawing.Point(30, 34);
			}
		}

		/// <summary>
		/// Reloads on every activation, so any change made to WriteData while the form was inactive
		/// shows as soon as it comes to the front.
		/// </summary>
		private void DMRDigChannelInfo_Activated(object sender, System.EventArgs e)
		{
			reloadData2Form();
		}
		/// <summary>
		/// Compares two byte arrays element by element. It returns false if either array is null or
		/// the lengths differ, and true for two empty arrays.
		/// </summary>
		private bool PasswordEquals(byte[] b1, byte[] b2)
		{
			if(b1 == null || b2 == null)return false;
			if(b1.Length != b2.Length)return false;
			for(int i=0;i<b1.Length;i++)
			{
				if(b1[i] != b2[i])
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Copies every field of channel actchn into the controls and rebuilds the lists that
		/// depend on other tables: scan lists, group lists, contacts and voice keys. Setting
		/// Checked, a NumericUpDown Value, or the Text of a combo box with a SelectedIndexChanged
		/// handler fires the handlers below, which write the values back into the channel. Handlers
		/// bound to SelectionChangeCommitted fire only on a user choice and are not triggered here.
		/// </summary>
		private void reloadData2Form()
		{
			int chIndex = WriteData.actchn;//当前信道
			// The last usable slot index is 255, 31 or 15 depending on the model, and Add is
			// disabled at or past it. The check on the last slot's ChNum further down overrides
			// this test.
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				if(!(WriteData.actchn < 255))AddChannelButton.Enabled = false;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				if(!(WriteData.actchn < 31))AddChannelButton.Enabled = false;
			}
			else{
				if(!(WriteData.actchn < 15))AddChannelButton.Enabled = false;//最多16个信道
			}
			// Del is enabled for any slot except 0.
			if(WriteData.actchn != 0){
				delChannelButton.Enabled = true;
			}

			// ChTxAuthorty 1 allows transmit. The receive-only box shows the inverse, and the
			// whole transmit group is disabled when the value is 0.
			DigGroupBox.Enabled = (WriteData.channels[chIndex].ChTxAuthorty == 1);
			TxAuthortyCheckBox.Checked = (WriteData.channels[chIndex].ChTxAuthorty == 0);//只接收
			// Decoding errors are ignored, which leaves the previous name in the box.
			try{
				if(WriteData.language == "English"){
					ChnameTextBox.Text = Encoding.ASCII.GetString(WriteData.channels[chIndex].ChName).TrimEnd('\0');
				}
				else{
					ChnameTextBox.Text = Encoding.Unicode.GetString(WriteData.channels[chIndex].ChName).TrimEnd('\0');
				}
			}
			catch{}
			// comboBox3 holds the items "0" to "9", so ChSqlLevel is used directly as an index
			// into them.
			comboBox3.Text = comboBox3.Items[WriteData.channels[WriteData.actchn].ChSqlLevel].ToString();
			checkBox1.Checked = (WriteData.channels[chIndex].ChDcdm == 1);//判断是否为双倍容量
			comboBox1.Text = comboBox1.Items[WriteData.channels[WriteData.actchn].ChTimingleaderPrefer].ToString();
			// Timing priority is editable only while the direct dual-slot flag is 1.
			comboBox1.Enabled=(WriteData.channels[WriteData.actchn].ChDcdm == 1);
			comboBox2.Text = comboBox2.Items[WriteData.channels[chIndex].ChDigPoliteInCall].ToString();//接听条件
			Byte[] loBytes = WriteData.channels[WriteData.actchn].ChName;
			// The name is decoded as it was stored: ASCII in English mode, UTF-16 otherwise.
			// channelname is what the name box reverts to on an invalid entry.
			String loStr = (WriteData.language == "English") ? Encoding.ASCII.GetString(loBytes) : Encoding.Unicode.GetString(loBytes);
			WriteData.channelname = loStr.TrimEnd('\0');//保存当前信道名字
			// The window title follows the name box, and ChnameTextBox_Leave sets it again after
			// an edit.
			this.Text = ChnameTextBox.Text;//设置当前窗口标题
			TalkAroundCheckBox.Enabled = (WriteData.channels[WriteData.actchn].ChMode != 0);
			ScanlistcomboBox.Items.Clear();
			if(WriteData.language == "English"){
				ScanlistcomboBox.Items.Add("none");
			}
			else{
				ScanlistcomboBox.Items.Add("无");
			}
			int i;
			for(i=0;i<32;i++){
				// The list ends at the first entry whose ScanListNum is 0. Lists with no channels
				// are skipped, so an item's position can differ from its list number; the number
				// is kept in ScanListNumOfItem.
				if(WriteData.scanlist2_210[i].ScanListNum == 0)break;				
				// For example, lists numbered 1 (3 channels), 2 (no channels) and 3 (2 channels),
				// followed by an entry numbered 0, give the items none, list 1 and list 3, with
				// ScanListNumOfItem holding 0, 1 and 3. This loop never writes entry 0, so "none"
				// maps to 0.
				if(WriteData.scanlist2_210[i].ScanChnum > 0){
					ScanListNumOfItem[ScanlistcomboBox.Items.Count] = WriteData.scanlist2_210[i].ScanListNum;
					ScanlistcomboBox.Items.Add(Encoding.Unicode.GetString(WriteData.scanlist2_210[i].ScanListName));//扫描列表
				}
			}
			// If the stored scan list is not in the rebuilt list, the channel is reset to
			// "none" (0).
			try{
				ScanlistcomboBox.Text = ScanlistcomboBox.Items[Array.IndexOf(ScanListNumOfItem, WriteData.channels[WriteData.actchn].ChScanList, 0, ScanlistcomboBox.Items.Count)].ToString();//扫描列表
			}
			catch{
				WriteData.channels[WriteData.actchn].ChScanList = 0;
				ScanlistcomboBox.Text = ScanlistcomboBox.Items[0].ToString();//扫描列表
			}
			// ChMode indexes the three mode items directly.
			ModeComboBox.Text = ModeComboBox.Items[WriteData.channels[chIndex].ChMode].ToString();
			DigSlotComboBox.Text = WriteData.channels[chIndex].ChSlot.ToString();
			DigCCIndexComboBox.Text = DigCCIndexComboBox.Items[WriteData.channels[chIndex].ChCC].ToString();
			
			TalkAroundCheckBox.Checked = (WriteData.channels[chIndex].ChTalkaround == 1);//脱网
			AutoScanCheckBox.Checked = (WriteData.channels[chIndex].ChAutoScan == 1);
			VoxCheckBox.Checked = (WriteData.channels[chIndex].CHVox == 1);

			RxFreqTextBox.Text = (WriteData.channels[chIndex].ChRxFreq/1000000.0).ToString("F6").PadRight(10, '0');
			TxFreqTextBox.Text = (WriteData.channels[chIndex].ChTxFreq/1000000.0).ToString("F6").PadRight(10, '0');
			
			// While direct dual-slot is on, the transmit box is disabled, and RxFreqTextBoxUI2Data
			// copies the receive text into it.
			TxFreqTextBox.Enabled = (WriteData.channels[WriteData.actchn].ChDcdm == 0);

			RevGrpComboBox.Items.Clear();
			if(WriteData.language == "English"){
				RevGrpComboBox.Items.Add("none");
			}
			else{
				RevGrpComboBox.Items.Add("无");
			}
			// Group list items end at the first entry whose number and member count are both 0.
			// ChRxGroupList is the item index, with 0 meaning none.
			for(i=0;i<32;i++){
				if(WriteData.groupLists[i].GroupListNum == 0 && WriteData.groupLists[i].GroupListMenNum == 0)break;				
				RevGrpComboBox.Items.Add(Encoding.Unicode.GetString(WriteData.groupLists[i].GroupListName));//接收组列表
			}			
			RevGrpComboBox.Text = RevGrpComboBox.Items[WriteData.channels[chIndex].ChRxGroupList].ToString() ;//接收组列表
			
			EmgCallIndCheckBox.Checked = (WriteData.channels[chIndex].ChEmgCallInd == 1);
			EmgAlamIndCheckBox.Checked = (WriteData.channels[chIndex].ChEmgAlamInd == 1);
			AlarmACKCheckBox.Checked = (WriteData.channels[chIndex].ChAlarmACK == 1);
			ResidComboBox.Items.Clear();
			if(WriteData.language == "English"){
				ResidComboBox.Items.Add("None");
			}
			else{
				ResidComboBox.Items.Add("无");
			}
			// Up to 200 contacts are listed, stopping at the first with a ContactNum of 0 or less.
			// ChTxContact is the item position, with 0 for None.
			for(i=0;i<200;i++){
				if(WriteData.contacts[i].ContactNum <= 0)break;	
				ResidComboBox.Items.Add(Encoding.Unicode.GetString(WriteData.contacts[i].ContactName));//联系人
			}
			// A contact index past the list falls back to 1, or to "None" (0) if no contacts
			// exist.
			try{
				ResidComboBox.Text = ResidComboBox.Items[WriteData.channels[chIndex].ChTxContact].ToString() ;//通话联系人
			}
			catch{
				WriteData.channels[chIndex].ChTxContact = (byte)((ResidComboBox.Items.Count > 1) ? 1 : 0);
				ResidComboBox.Text = ResidComboBox.Items[WriteData.channels[chIndex].ChTxContact].ToString() ;//通话联系人
			}

			// ChPolite and ChTxPower index the items the constructor added, in the order it added
			// them.
			PoliteComboBox.Text = PoliteComboBox.Items[WriteData.channels[chIndex].ChPolite].ToString() ;//发射功能
			PowerlevelComboBox.Text = PowerlevelComboBox.Items[WriteData.channels[chIndex].ChTxPower].ToString() ;//功率级别
			
			try{
				// The stored byte is multiplied back into seconds. A stored value above 60 gives
				// more than the 600 maximum, so the setter throws and the catch shows 180.
				// LoadChdata and addNewChannelData store 18, i.e. 180 s.
				TOTTimeNumericUpDown.Value = WriteData.channels[chIndex].ChTOTTime*10;
			}
			catch{
				TOTTimeNumericUpDown.Value = 180;
			}
			// Pre-alert and rekey delay allow 0 to 60, and reset allows 0 to 30. A stored byte out
			// of range makes the setter throw, so the box shows 0 while the channel keeps its
			// byte.
			try{
				PreTOTTimeNumericUpDown.Value = WriteData.channels[chIndex].ChPreTOTtime;
			}
			catch{
				PreTOTTimeNumericUpDown.Value = 0;
			}
			try{
				TOTRekeyDelayNumericUpDown.Value = WriteData.channels[chIndex].ChTOTRekeyDelay;
			}
			catch{
				TOTRekeyDelayNumericUpDown.Value = 0;
			}
			try{
				TOTResetNumericUpDown.Value = WriteData.channels[chIndex].ChResettime;
			}
			catch{
				TOTResetNumericUpDown.Value = 0;
			}
			
			P2PCallConfirmCheckBox.Checked = (WriteData.channels[chIndex].ChP2PCallConfirm == 1);
			VoiceEncComboBox.Items.Clear();
			VoiceEncComboBox.Items.Add("无");
			// ChEmergency indexes none (0) or the single alarm system (1).
			EmergencyComboBox.Text = EmergencyComboBox.Items[WriteData.channels[WriteData.actchn].ChEmergency].ToString() ;//应急报警系统
			// Index of the last usable slot. Add stays enabled only while that slot is still empty
			// (ChNum 0), so a full table disables it whatever actchn is.
			int TotalCh = 15;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				TotalCh = 255;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				TotalCh = 31;
			}
			if(WriteData.channels[TotalCh].ChNum == 0){
				AddChannelButton.Enabled = true;
			}
			else{
				AddChannelButton.Enabled = false;
			}
			VoiceEncComboBox.Items.Clear();
			if(WriteData.language == "English"){
				VoiceEncComboBox.Items.Add("none");
			}
			else{
				VoiceEncComboBox.Items.Add("无");
			}
			// Up to 30 keys, stopping at the first with Voicekeynum 0. A stored index past the
			// list is reset to "none" (0).
			for(i=0;i<30;i++){
				if(WriteData.vockeys[i].Voicekeynum == 0)break;
				VoiceEncComboBox.Items.Add(Encoding.Unicode.GetString(WriteData.vockeys[i].Voicekeyname));//语音加密
			}
			try{
				VoiceEncComboBox.Text = VoiceEncComboBox.Items[WriteData.channels[WriteData.actchn].ChVoiceEncryption].ToString() ;//语音加密
			}
			catch{
				WriteData.channels[WriteData.actchn].ChVoiceEncryption = 0;
				VoiceEncComboBox.Text = VoiceEncComboBox.Items[0].ToString();
			}

			// Auto scan can be enabled only when a scan list other than none is selected.
			if(ScanlistcomboBox.Text != ScanlistcomboBox.Items[0].ToString()){				
				AutoScanCheckBox.Enabled = true;
			}
			else{
				AutoScanCheckBox.Enabled = false;
			}	

			// The slot choice is editable unless the channel is in mode 0 without direct
			// dual-slot.
			if(!(WriteData.channels[WriteData.actchn].ChMode == 0 && WriteData.channels[WriteData.actchn].ChDcdm == 0))
			{
				DigSlotComboBox.Enabled = true;
			}
			else
			{
				DigSlotComboBox.Enabled = false;
			}

			// Both boxes are parsed again into Hz and compared. The direct dual-slot box is
			// offered only when transmit and receive are the same frequency.
			uint loRx,loTx;
			loRx = (uint)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
			loTx = (uint)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
			if(loRx == loTx)
			{
				checkBox1.Enabled = true;
			}
			else
			{
				checkBox1.Enabled = false;
			}
			int chlength= 15;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				chlength = 255;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				chlength = 31;
			}
			// Index of the first digital slot among the first chlength slots, which stays 0 if
			// none is found. The last digital slot comes from getlastDig, and only when
			// Form1.DigchannelC reports more than one digital channel.
			int loFindFirstDigChannelNum = 0;
			int loFindLastDigChannelnum = 0;
			int loI;
			for(loI = 0 ; loI < chlength; loI ++)
			{
				if(WriteData.channels[loI].ChType == 1)
				{
					loFindFirstDigChannelNum = loI;
					break;
				}
			}
			int loDigNum = Form1.DigchannelC();
			if(loDigNum > 1)
			{
				loFindLastDigChannelnum = getlastDig();
			}
			// button3 and button4 move back and button5 and button6 move forward. With a single
			// digital channel all four are off. At the first digital channel only forward is on,
			// at the last only back is on, and otherwise all four are on.
			if(loDigNum == 1)
			{
				button3.Enabled = false;
				button4.Enabled = false;
				button5.Enabled = false;
				button6.Enabled = false;
			}
			else if(WriteData.actchn == loFindFirstDigChannelNum)
			{
				button3.Enabled = false;
				button4.Enabled = false;
				button5.Enabled = true;
				button6.Enabled = true;
			}
			else if(WriteData.actchn == loFindLastDigChannelnum)
			{
				button3.Enabled = true;
				button4.Enabled = true;
				button5.Enabled = false;
				button6.Enabled = false;
			}
			else
			{
				button3.Enabled = true;
				button4.Enabled = true;
				button5.Enabled = true;
				button6.Enabled = true;
			}
		}
		/// <summary>
		/// Fires on user and programmatic changes alike. Mode 0 clears and disables talkaround, and
		/// clearing the box runs TalkAroundCheckBox_CheckedChanged, which stores ChTalkaround 0.
		/// </summary>
		private void ModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ModeComboBox.SelectedIndex != 0)
			{
				TalkAroundCheckBox.Enabled = true;
			}
			else
			{
				TalkAroundCheckBox.Checked = false;
				TalkAroundCheckBox.Enabled = false;
			}
		}
		/// <summary>
		/// Stored only on a user choice, with the item index as the mode byte.
		/// </summary>
		private void ModeComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChMode = (Byte)ModeComboBox.SelectedIndex;
		}

		/// <summary>
		/// CheckState casts to 0 for unchecked and 1 for checked, which is the stored flag. The
		/// other flag check boxes below use the same cast.
		/// </summary>
		private void TalkAroundCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTalkaround = (Byte)TalkAroundCheckBox.CheckState;	
		}

		/// <summary>
		/// The mapping is inverted: checking receive-only stores ChTxAuthorty 0 and disables the
		/// transmit group, and unchecking it stores 1.
		/// </summary>
		private void TxAuthortyCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{		
			if(TxAuthortyCheckBox.CheckState == CheckState.Checked)
			{
				WriteData.channels[WriteData.actchn].ChTxAuthorty = 0;
				DigGroupBox.Enabled = false;
			}		
			else
			{
				WriteData.channels[WriteData.actchn].ChTxAuthorty = 1;
				DigGroupBox.Enabled = true;
			}
		}

		/// <summary>
		/// Indexes 0 and 1 become slots 1 and 2.
		/// </summary>
		private void DigSlotComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChSlot = (byte)(DigSlotComboBox.SelectedIndex + 1);
		}

		private void DigCCIndexComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChCC = (byte)DigCCIndexComboBox.SelectedIndex;
		}

		private void AutoScanCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChAutoScan = (byte)AutoScanCheckBox.CheckState;	
		}

		private void VoxCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].CHVox = (Byte)VoxCheckBox.CheckState;	
		}

		/// <summary>
		/// Stores the value on every keystroke: the text in MHz times 1e6, truncated to whole Hz.
		/// Text that does not parse, such as "" or "4..", is ignored, so the channel keeps its last
		/// value. Range checks happen only when the box is left.
		/// </summary>
		private void RxFreqTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try{
				WriteData.channels[WriteData.actchn].ChRxFreq = (UInt32)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);	
			}
			catch{
			}
		}

		/// <summary>
		/// Backspace (0x08) always passes, and otherwise only digits and '.' reach the box. Enter
		/// is swallowed by the first test but still triggers the commit below.
		/// </summary>
		private void RxFreqTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar != 0x00008)
			{
				if((e.KeyChar < '0' || e.KeyChar >'9') && e.KeyChar != '.')
				{
					e.Handled = true;
				}
			}
			// Enter commits at once, through the Leave path, which falls back to the band
			// default if the text does not parse.
			if(e.KeyChar == '\r')
			{
				RxFreqTextBox_Leave(sender, e);
			}
		}

		/// <summary>
		/// Commits the receive box. If parsing fails anywhere in RxFreqTextBoxUI2Data, the box is
		/// reset to its band's default text, and that assignment's TextChanged stores the matching
		/// value in Hz, the same value getResonFreq gives.
		/// </summary>
		private void RxFreqTextBox_Leave(object sender, System.EventArgs e)
		{
			try{
				RxFreqTextBoxUI2Data();		
			}
			catch{
				//默认400-470
				if(WriteData.sysInfo.FreqScope == 1){
					RxFreqTextBox.Text = "136.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 2){
					RxFreqTextBox.Text = "350.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 3){
					RxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 4){
					RxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 5){
					RxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 6){
					RxFreqTextBox.Text = "320.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 7){
					RxFreqTextBox.Text = "350.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 8){
					RxFreqTextBox.Text = "136.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 9){
					RxFreqTextBox.Text = "150.125000";
				}
				else{
					RxFreqTextBox.Text = "400.125000";
				}
			}
		}
		/// <summary>
		/// Range-checks and stores the receive frequency, then keeps the transmit box and the slot
		/// and dual-slot controls consistent with it. The limits come from the FreqScope chain,
		/// whose final branch gives 400 to 470. Empty text becomes "0", which lies below every band
		/// and is replaced by the band's default text.
		/// </summary>
		private void RxFreqTextBoxUI2Data(){
			double limitLow = 400.000000;
			double limitHigh = 470.000000;
			string strLimitLow = "400.125000";
			if(WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "D703" || WriteData.IntercomModel == "PD628S"){
				limitLow = 400.000000;
				limitHigh = 480.000000;
				strLimitLow = "400.125000";
			}
			if(WriteData.sysInfo.FreqScope == 1){
				limitLow = 136.000000;
				limitHigh = 174.000000;
				strLimitLow = "136.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 2){
				limitLow = 350.000000;
				limitHigh = 390.000000;
				strLimitLow = "350.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 3){
				limitLow = 400.000000;
				limitHigh = 470.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 4){
				limitLow = 400.000000;
				limitHigh = 480.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 5){
				limitLow = 400.000000;
				limitHigh = 520.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 6){
				limitLow = 320.000000;
				limitHigh = 400.000000;
				strLimitLow = "320.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 7){
				limitLow = 350.000000;
				limitHigh = 400.000000;
				strLimitLow = "350.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 8){
				limitLow = 136.000000;
				limitHigh = 150.000000;
				strLimitLow = "136.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 9){
				limitLow = 150.000000;
				limitHigh = 174.000000;
				strLimitLow = "150.125000";
			}
			else{
				limitLow = 400.000000;
				limitHigh = 470.000000;
				strLimitLow = "400.125000";
			}
			if(RxFreqTextBox.Text == ""){
				RxFreqTextBox.Text = 0.ToString();
			}
			// The text is parsed in the current culture. A value outside [limitLow, limitHigh] is
			// replaced by the band's lowest entry, not clamped to the nearest edge. For example,
			// 480 in band 3 (400..470) becomes 400.125000.
			double lovalue = Convert.ToDouble(RxFreqTextBox.Text);
			if(lovalue < limitLow || lovalue > limitHigh){
				RxFreqTextBox.Text = strLimitLow;
			}
			WriteData.channels[WriteData.actchn].ChRxFreq = (UInt32)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
			// With direct dual-slot on, Tx follows Rx, and setting the Tx text stores ChTxFreq
			// through its TextChanged handler.
			if(WriteData.channels[WriteData.actchn].ChDcdm == 1){
				TxFreqTextBox.Text = RxFreqTextBox.Text;
			}
			// There are three cases after comparing in Hz. The same frequency with dual-slot
			// checked keeps the slot editable. Different frequencies disable the dual-slot box and
			// enable the slot. The same frequency without dual-slot offers the box and disables
			// the slot. TxFreqTextBoxUI2Data and button1_Click repeat this.
			uint loRx,loTx;
			loRx = (uint)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
			loTx = (uint)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
			if((loRx == loTx)&&(checkBox1.Checked))
			{
				DigSlotComboBox.Enabled = true;//双倍容量时可用
			}
			else if(loRx != loTx)
			{
				checkBox1.Enabled = false;
				DigSlotComboBox.Enabled = true;
			}				
			else if((loRx == loTx)&&(!checkBox1.Checked))
			{
				checkBox1.Enabled = true;
				DigSlotComboBox.Enabled = false;
			}
		}
		/// <summary>
		/// The item index is stored, with 0 meaning none, matching how reloadData2Form rebuilds the
		/// list.
		/// </summary>
		private void RevGrpComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChRxGroupList = (Byte)RevGrpComboBox.SelectedIndex;	
		}
		
		private void EmgCallIndCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChEmgCallInd = (Byte)EmgCallIndCheckBox.CheckState;	
		}

		private void EmgAlamIndCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChEmgAlamInd = (Byte)EmgAlamIndCheckBox.CheckState;	
		}

		private void AlarmACKCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChAlarmACK = (Byte)AlarmACKCheckBox.CheckState;	
		}

		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Left empty; the voice key index is stored by VoiceEncComboBox_SelectedIndexChanged
		/// instead.
		/// </summary>
		private void VoiceEncComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Stores the transmit frequency on every keystroke in the same way as the receive box,
		/// ignoring text that does not parse.
		/// </summary>
		private void TxFreqTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try{
				WriteData.channels[WriteData.actchn].ChTxFreq = (UInt32)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);		
			}
			catch{
			}
		}

		/// <summary>
		/// Uses the same key filter and Enter commit as the receive box.
		/// </summary>
		private void TxFreqTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar != 0x00008)
			{
				if((e.KeyChar < '0' || e.KeyChar >'9') && e.KeyChar != '.')
				{
					e.Handled = true;
				}
			}
			if(e.KeyChar == '\r')
			{
				TxFreqTextBox_Leave(sender, e);
			}
		}

		/// <summary>
		/// Commits the transmit box, falling back to the same band default texts as
		/// RxFreqTextBox_Leave when parsing fails.
		/// </summary>
		private void TxFreqTextBox_Leave(object sender, System.EventArgs e)
		{
			try{
				TxFreqTextBoxUI2Data();		
			}
			catch{
				//默认400-470
				if(WriteData.sysInfo.FreqScope == 1){
					TxFreqTextBox.Text = "136.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 2){
					TxFreqTextBox.Text = "350.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 3){
					TxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 4){
					TxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 5){
					TxFreqTextBox.Text = "400.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 6){
					TxFreqTextBox.Text = "320.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 7){
					TxFreqTextBox.Text = "350.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 8){
					TxFreqTextBox.Text = "136.125000";
				}
				else if(WriteData.sysInfo.FreqScope == 9){
					TxFreqTextBox.Text = "150.125000";
				}
				else{
					TxFreqTextBox.Text = "400.125000";
				}
			}
		}

		/// <summary>
		/// Applies the band limits and the low-default replacement of RxFreqTextBoxUI2Data to the
		/// transmit box, without changing Rx, then does the same three-way control update.
		/// </summary>
		private void TxFreqTextBoxUI2Data(){
			double limitLow = 400.000000;
			double limitHigh = 470.000000;
			string strLimitLow = "400.125000";
			if(WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "D703" || WriteData.IntercomModel == "PD628S"){
				limitHigh = 480.000000;
			}
			if(WriteData.sysInfo.FreqScope == 1){
				limitLow = 136.000000;
				limitHigh = 174.000000;
				strLimitLow = "136.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 2){
				limitLow = 350.000000;
				limitHigh = 390.000000;
				strLimitLow = "350.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 3){
				limitLow = 400.000000;
				limitHigh = 470.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 4){
				limitLow = 400.000000;
				limitHigh = 480.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 5){
				limitLow = 400.000000;
				limitHigh = 520.000000;
				strLimitLow = "400.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 6){
				limitLow = 320.000000;
				limitHigh = 400.000000;
				strLimitLow = "320.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 7){
				limitLow = 350.000000;
				limitHigh = 400.000000;
				strLimitLow = "350.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 8){
				limitLow = 136.000000;
				limitHigh = 150.000000;
				strLimitLow = "136.125000";
			}
			else if(WriteData.sysInfo.FreqScope == 9){
				limitLow = 150.000000;
				limitHigh = 174.000000;
				strLimitLow = "150.125000";
			}
			else{
				limitLow = 400.000000;
				limitHigh = 470.000000;
				strLimitLow = "400.125000";
			}
			if(TxFreqTextBox.Text == ""){
				TxFreqTextBox.Text = 0.ToString();
			}
			double lovalue = Convert.ToDouble(TxFreqTextBox.Text);
			if(lovalue < limitLow || lovalue > limitHigh){
				TxFreqTextBox.Text = strLimitLow;
			}
			WriteData.channels[WriteData.actchn].ChTxFreq = (UInt32)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
			uint loRx,loTx;
			loRx = (uint)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
			loTx = (uint)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
			if((loRx == loTx)&&(checkBox1.Checked))
			{
				DigSlotComboBox.Enabled = true;//双倍容量时可用
			}
			else if(loRx != loTx)
			{
				checkBox1.Enabled = false;
				DigSlotComboBox.Enabled = true;
			}				
			else if((loRx == loTx)&&(!checkBox1.Checked))
			{
				checkBox1.Enabled = true;
				DigSlotComboBox.Enabled = false;
			}
		}
		/// <summary>
		/// The contact index is stored directly, with 0 for None.
		/// </summary>
		private void ResidComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTxContact = (byte)ResidComboBox.SelectedIndex;	
		}

		private void PoliteComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChPolite = (byte)PoliteComboBox.SelectedIndex;	
		}

		private void PowerlevelComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTxPower = (byte)PowerlevelComboBox.SelectedIndex;	
		}

		/// <summary>
		/// Choosing any system other than none also sets WriteData.digEme.AlarmType from 0 to 1.
		/// Any other AlarmType value stays as it is.
		/// </summary>
		private void EmergencyComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChEmergency = (byte)EmergencyComboBox.SelectedIndex;	
			if(WriteData.channels[WriteData.actchn].ChEmergency != 0){
				if(WriteData.digEme.AlarmType == 0){//默认报警方式为一键报警
					WriteData.digEme.AlarmType = 1;
				}
			}
		}

		/// <summary>
		/// Converts seconds to tens of seconds, so 180 stores 18. A typed 185 gives 18.5, which the
		/// decimal-to-byte cast truncates to 18, and it reloads as 180. The maximum of 600 stores
		/// 60.
		/// </summary>
		private void TOTTimeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTOTTime = (byte)(TOTTimeNumericUpDown.Value/10);	
		}

		private void PreTOTTimeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChPreTOTtime = (byte)PreTOTTimeNumericUpDown.Value;
		}

		private void TOTRekeyDelayNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTOTRekeyDelay = (byte)TOTRekeyDelayNumericUpDown.Value;
		}

		private void TOTResetNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChResettime = (byte)TOTResetNumericUpDown.Value;
		}

		private void P2PCallConfirmCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChP2PCallConfirm = (Byte)P2PCallConfirmCheckBox.CheckState;	
		}

		/// <summary>
		/// Closing is cancelled and the form hidden, so the same instance and its state are reused
		/// on the next Show. Close() in delChannelButton_Click therefore only hides the form.
		/// </summary>
		private void DMRDigChannelInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}
		/// <summary>
		/// Called by AddChannelButton_Click. Takes the first slot whose ChNum is 0 among the len
		/// usable slots and makes it active, then seeds it through addNewChannelData only when
		/// addDIGChannelBtnClick has a handler, raises modifyfreqevent and reloads. For example,
		/// with 16 slots and slots 0 to 4 in use, actchn becomes 5.
		/// </summary>
		public void AddChannelButton_DIG()
		{
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			//查找最新可用的信道
			int NextChIndex = 0;
			for(int i=0;i < len; i++){
				if(WriteData.channels[i].ChNum == 0){
					NextChIndex = i;
					break;
				}
			}
			// When the last usable slot is taken, actchn is set to len, one past the usable slots.
			if(WriteData.channels[len-1].ChNum != 0)NextChIndex = len;
			WriteData.actchn = NextChIndex;//活动信道等于新的索引
			delChannelButton.Enabled = true;
			if(addDIGChannelBtnClick != null)
			{
				addNewChannelData();//新增信道
				modifyfreqevent();
			}
			reloadData2Form();
			// Add is disabled once the new channel sits in the last usable slot.
			if(WriteData.actchn >= len - 1)AddChannelButton.Enabled = false;//达到最大个数则按键失效
		}
		private void AddChannelButton_Click(object sender, System.EventArgs e)
		{
			AddChannelButton_DIG();
		}

		/// <summary>
		/// Counts slots with ChType 2 among the first len slots, using the same model-based length
		/// as the other methods.
		/// </summary>
		private int AnaChannelCount()
		{
			int iCount = 0;
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			for(int i=0;i < len; i++){
				if(WriteData.channels[i].ChType == 2){
					iCount++;
				}
			}
			return iCount;
		}

		/// <summary>
		/// Default frequency in Hz for each FreqScope band, 125 kHz above the band's low limit.
		/// Band 1 (136 to 174 MHz) gives 136125000, and bands 3 to 5 and any unlisted value give
		/// 400125000.
		/// </summary>
		private UInt32 getResonFreq(){
			UInt32 loFRx = 400125000;
			if(WriteData.sysInfo.FreqScope == 1) loFRx = 136125000;
			else if(WriteData.sysInfo.FreqScope == 2) loFRx = 350125000;
			else if(WriteData.sysInfo.FreqScope == 3) loFRx = 400125000;
			else if(WriteData.sysInfo.FreqScope == 4) loFRx = 400125000;
			else if(WriteData.sysInfo.FreqScope == 5) loFRx = 400125000;
			else if(WriteData.sysInfo.FreqScope == 6) loFRx = 320125000;
			else if(WriteData.sysInfo.FreqScope == 7) loFRx = 350125000;
			else if(WriteData.sysInfo.FreqScope == 8) loFRx = 136125000;
			else if(WriteData.sysInfo.FreqScope == 9) loFRx = 150125000;
			else loFRx = 400125000;
			return loFRx;
		}

		/// <summary>
		/// Seeds slot actchn as a digital channel on the band default frequency, after channelName
		/// has named it. Its ChNum is the smallest positive number not used by any of the len
		/// slots. With numbers 1, 2 and 4 in use, the scan tries 1, 2 and 3 and takes 3.
		/// </summary>
		private void addNewChannelData()
		{
			int iLoop;
			int actIndex = WriteData.actchn;
			UInt32 loFRx = getResonFreq();
			channelName();
			int iFind = 0;
			int flag = 1;
			int _chNum = 1;
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			// Each pass scans every slot for _chNum. iFind is reset before the next number is
			// tried, and flag goes negative to end the loop once a free number is written.
			while(flag > 0){
				for(iLoop = 0; iLoop < len; iLoop ++)
				{
					if(WriteData.channels[iLoop].ChNum == _chNum)
					{
						iFind = 1;
						break;
					}
				}
				if(iFind == 0)
				{
					WriteData.channels[actIndex].ChNum = (ushort)_chNum;//信道序号
					flag = -10;
				}
				else 
				{
					_chNum ++;
					iFind = 0;
				}
			}					
			WriteData.channels[actIndex].ChType = 1;//新增为数字信道
			WriteData.channels[actIndex].ChScanList = 0;
			WriteData.channels[actIndex].ChAutoScan = 0;
			WriteData.channels[actIndex].ChTxAuthorty = 1;//发射权限允许
			WriteData.channels[actIndex].ChTalkaround = 0;
			WriteData.channels[actIndex].ChMode = 0;
			WriteData.channels[actIndex].ChTxPower = 1;//高功率
			WriteData.channels[actIndex].ChTOTTime = 18;
			WriteData.channels[actIndex].ChTOTRekeyDelay = 0;
			WriteData.channels[actIndex].ChPreTOTtime = 0;
			WriteData.channels[actIndex].ChResettime = 0;
			WriteData.channels[actIndex].CHVox = 0;
			WriteData.channels[actIndex].ChRssiThrd = 0;//信号阈值
			WriteData.channels[actIndex].ChDcdm = 0;//不是双倍容量直通
			WriteData.channels[actIndex].ChTimingleaderPrefer=0;
			WriteData.channels[actIndex].ChTxFreq = loFRx;
			WriteData.channels[actIndex].ChRxFreq = loFRx;
			WriteData.channels[actIndex].ChInterval = 1;
			WriteData.channels[actIndex].ChAnaSpeechEnhanceLevel = 0;
			WriteData.channels[actIndex].ChTxSignalType = 0;
			WriteData.channels[actIndex].ChTxSignal = 0;
			WriteData.channels[actIndex].ChRxSignalType = 0;
			WriteData.channels[actIndex].ChRxSignal = 0;	
			WriteData.channels[actIndex].ChTailPhase = 0;
			WriteData.channels[actIndex].ChTxTail = 0;
			WriteData.channels[actIndex].ChPolite = 0;
			WriteData.channels[actIndex].ChCC = 1;
			WriteData.channels[actIndex].ChSlot = 1;
			WriteData.channels[actIndex].ChRxGroupList = 0;
			WriteData.channels[actIndex].ChTxContact = 1;
			WriteData.channels[actIndex].ChP2PDataConfirm = 0;
			WriteData.channels[actIndex].ChP2PCallConfirm = 0;
			WriteData.channels[actIndex].ChPolite = 0;				
			WriteData.channels[actIndex].ChDigPoliteInCall = 1;
			WriteData.channels[actIndex].ChEmergency = 1;//DigiSys1	
			WriteData.channels[actIndex].ChAlarmACK = 1;
			WriteData.channels[actIndex].ChEmgAlamInd = 1;
			WriteData.channels[actIndex].ChEmgCallInd = 1;
		}

		/// <summary>
		/// Names slot actchn "Digital n" in ASCII, or the Chinese prefix plus n in UTF-16, where n
		/// is the smallest number not already used as a name by a slot below actchn. With slots 0
		/// to 2 named Digital 1, Digital 3 and Digital 2, the values 1 to 3 are taken and n becomes
		/// 4. Slots after actchn are not checked.
		/// </summary>
		private void channelName()//设置数字信道名字
		{
			int loN = 1;
			int iFind = 1;
			while(loN > 0){
				if(WriteData.language == "English"){
					iFind = 1;
					for(int i=0;i<WriteData.actchn;i++){
						if(("Digital "+loN.ToString()) == System.Text.Encoding.ASCII.GetString(WriteData.channels[i].ChName).TrimEnd('\0')){//相同
							iFind = 0;
							break;
						}
					}
					if(iFind == 1){
						WriteData.channels[WriteData.actchn].ChName = System.Text.Encoding.ASCII.GetBytes(("Digital "+loN.ToString()).PadRight(16, '\0'));
						// Setting loN to -10 and then incrementing it leaves -9, which ends the
						// while loop.
						loN = -10;
					}
					loN++;	
				}
				else{
					iFind = 1;
					for(int i=0;i<WriteData.actchn;i++){
						if(("数字信道"+loN.ToString()) == Encoding.Unicode.GetString(WriteData.channels[i].ChName).TrimEnd('\0')){//相同
							iFind = 0;
							break;
						}
					}
					if(iFind == 1){
						WriteData.channels[WriteData.actchn].ChName = Encoding.Unicode.GetBytes(("数字信道"+loN.ToString()).PadRight(16, '\0'));
						loN = -10;
					}
					loN++;	
				}
			}
		}

		/// <summary>
		/// Deletes the active channel when delDIGChannelBtnClick has a handler, raises
		/// modifyfreqevent and reloads. Add is re-enabled because a slot has been freed. When no
		/// digital channel remains the form is closed, which FormClosing turns into a hide.
		/// </summary>
		private void delChannelButton_Click(object sender, System.EventArgs e)
		{
			if(delDIGChannelBtnClick != null)
			{
				delOldChannelData();//删除当前
				modifyfreqevent();
			}

			reloadData2Form();
			int iDigCount = DigChannelCount();
			AddChannelButton.Enabled = true;
			if(iDigCount <= 0)
			{
				Close();
			}
		}
		/// <summary>
		/// Counts slots with ChType 1 among the first len slots.
		/// </summary>
		private int DigChannelCount()
		{
			int iCount = 0;
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			for(int i=0;i < len; i++){
				if(WriteData.channels[i].ChType == 1){
					iCount++;
				}
			}
			return iCount;
		}
		/// <summary>
		/// Length of the active zone's channel list: the index of the first 0 among its 16
		/// ZoneChannelNum entries, or 16 when all are set.
		/// </summary>
		private int ChannelCountInZone()//有一个区域里的信道数量
		{
			int loLen=16;
			for(int i=0;i<16;i++){
				if(WriteData.zones[WriteData.actZone].ZoneChannelNum[i] == 0){
					loLen=i;
					break;
				}
			}
			return loLen;
		}
		/// <summary>
		/// Removes channel actchn. Its number is taken out of every scan list and the active zone,
		/// its name is saved in WriteData.delChannelName, the following slots move down one place,
		/// and the last usable slot is cleared. If actchn then lands on an empty or non-digital
		/// slot, it is moved back to a digital channel.
		/// </summary>
		private void delOldChannelData()
		{
			
			int len = ChannelCountInZone();
			int iDigCount = DigChannelCount();
			int chNum = WriteData.channels[WriteData.actchn].ChNum;
			int i;
			// Checks all 32 scan lists, up to 16 entries each. Only the first match in a list is
			// removed, and that list's ScanChnum is decreased by one.
			for(i=0;i<32;i++){
				for(int j=0;j<16;j++){
					// Channel numbers sit at the odd positions of ScanListChannel, so entry j is
					// at j*2+1. The entry is removed and later ones shift left, as in the zone below.
					if(chNum == WriteData.scanlist2_210[i].ScanListChannel[(j*2)+1]){
						WriteData.scanlist2_210[i].ScanChnum = (byte)(WriteData.scanlist2_210[i].ScanChnum - 1);
						for(int k = j*2; k < 30; k ++){
							WriteData.scanlist2_210[i].ScanListChannel[k] = WriteData.scanlist2_210[i].ScanListChannel[k+2];
						}
						WriteData.scanlist2_210[i].ScanListChannel[30] = 0;
						WriteData.scanlist2_210[i].ScanListChannel[31] = 0;
						break;
					}
				}
			}
			
			// Only the active zone, WriteData.actZone, is updated. Entries after the match shift
			// left and entry 15 becomes 0, so 3, 5, 7, 0 with 5 deleted becomes 3, 7, 0, 0.
			for(i=0;i<len;i++){
				if(WriteData.zones[WriteData.actZone].ZoneChannelNum[i] == WriteData.channels[WriteData.actchn].ChNum  ){				
					for(int j = i; j < (15); j ++){
						WriteData.zones[WriteData.actZone].ZoneChannelNum[j] = WriteData.zones[WriteData.actZone].ZoneChannelNum[j+1]; //所在区域信道里放置的所有信道号均移一位
					}
					WriteData.zones[WriteData.actZone].ZoneChannelNum[15] = 0;
					break;					
				}
			}
			// Decoding errors are ignored, which leaves delChannelName as it was.
			try{
				byte[] loBytes = WriteData.channels[WriteData.actchn].ChName;
				string loStr = (WriteData.language == "English") ? Encoding.ASCII.GetString(loBytes) : Encoding.Unicode.GetString(loBytes);
				WriteData.delChannelName = loStr.TrimEnd('\0');//保存当前信道名字
			}
			catch{
			}
			int iFind=0;
			int _nMax = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				_nMax = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				_nMax = 32;
			}
			// When the channel at actchn is digital, the forward scan stops at actchn itself and
			// findCurChannel also leaves it there, so the shift below starts at the deleted slot.
			if(WriteData.actchn < (iDigCount - 1)){					
				for(i= WriteData.actchn;i< _nMax;i++){//找到删除后那一个信道
					if(WriteData.channels[i].ChType == 1){
						WriteData.actchn = i;
						iFind=1;
						break;
					}
					if(iFind==0){
						findCurChannel(WriteData.actchn);
					}
				}
			}
			else{
				findCurChannel(WriteData.actchn);
			}			
			

			// Each slot from actchn to the second-last takes the record from the slot after it,
			// closing the gap.
			for(i=WriteData.actchn ; i < (_nMax - 1) ; i ++){
				WriteData.channels[i] = WriteData.channels[i + 1];				
			}
			
			// The last usable slot is reset to an empty record (ChNum 0, ChType 0), which keeps
			// the table packed.
			clearDataOfChannel(_nMax-1);
			// If the slot now at actchn is empty or not digital (type 2, 3 or 4), actchn walks
			// back to the nearest digital slot.
			if(WriteData.channels[WriteData.actchn].ChNum == 0 || WriteData.channels[WriteData.actchn].ChType == 2 || WriteData.channels[WriteData.actchn].ChType == 3 || WriteData.channels[WriteData.actchn].ChType == 4 ){
				for(i = WriteData.actchn; i >= 0; i --){
					if(WriteData.channels[i].ChType == 1){
						WriteData.actchn = i;
						break;
					}	
				}
			}
		}

		/// <summary>
		/// Moves actchn to the nearest digital slot at or below index, without checking slot 0, and
		/// leaves actchn unchanged if none is found.
		/// </summary>
		private void findCurChannel(int index){
			for(int i = index;i > 0;i--){
				if(WriteData.channels[i].ChType == 1){
					WriteData.actchn = i;
					return;
				}	
			}
		}
		/// <summary>
		/// Marks slot index as empty: ChNum 0 and ChType 0, a blank name, zeroed flags and the band
		/// default frequency. Searches for the first ChNum of 0 then treat the slot as free.
		/// </summary>
		private void clearDataOfChannel(int index)//删除当前信道后把最后一个信道各项值默认
		{
			uint loFRx = getResonFreq();			
			WriteData.channels[index].ChName = System.Text.Encoding.Unicode.GetBytes("".PadRight(8, '\0'));
			WriteData.channels[index].ChNum = 0;
			WriteData.channels[index].ChType = 0;//清为空信道
			WriteData.channels[index].ChScanList = 0;
			WriteData.channels[index].ChAutoScan = 0;
			WriteData.channels[index].ChTalkaround = 0;
			WriteData.channels[index].ChMode = 0;
			WriteData.channels[index].ChTxPower = 0;
			WriteData.channels[index].ChTOTTime = 0;
			WriteData.channels[index].ChTOTRekeyDelay = 0;
			WriteData.channels[index].ChPreTOTtime = 0;
			WriteData.channels[index].ChResettime = 0;
			WriteData.channels[index].CHVox = 0;
			WriteData.channels[index].ChRssiThrd = 0;
			WriteData.channels[index].ChDcdm = 0;//不是双倍容量直通
			WriteData.channels[index].ChTimingleaderPrefer=0;
			
			WriteData.channels[index].ChTxFreq = loFRx;
			WriteData.channels[index].ChRxFreq = loFRx;
			WriteData.channels[index].ChInterval = 1;
			WriteData.channels[index].ChAnaSpeechEnhanceLevel = 0;
			WriteData.channels[index].ChTxSignalType = 0;
			WriteData.channels[index].ChTxSignal = 0;
			WriteData.channels[index].ChRxSignalType = 0;
			WriteData.channels[index].ChRxSignal = 0;	
			WriteData.channels[index].ChTailPhase = 0;
			WriteData.channels[index].ChTxTail = 0;
			WriteData.channels[index].ChPolite = 0;
			WriteData.channels[index].ChCC = 0;
			WriteData.channels[index].ChSlot = 1;
			WriteData.channels[index].ChRxGroupList = 0;
			WriteData.channels[index].ChTxContact = 0;
			WriteData.channels[index].ChP2PDataConfirm = 0;
			WriteData.channels[index].ChP2PCallConfirm = 0;
			WriteData.channels[index].ChVoiceEncryption = 0;
			WriteData.channels[index].ChDigPoliteInCall = 1;
			WriteData.channels[index].ChEmergency = 1;//DigiSys1	
			WriteData.channels[index].ChAlarmACK = 0;	
			WriteData.channels[index].ChEmgAlamInd = 0;
			WriteData.channels[index].ChEmgCallInd = 0;
		}
		/// <summary>
		/// Fires on programmatic changes too, so the reset in reloadData2Form is stored as well.
		/// Index 0 means none.
		/// </summary>
		private void VoiceEncComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChVoiceEncryption = (Byte)VoiceEncComboBox.SelectedIndex;

		}

		/// <summary>
		/// Maps the item position back to the list number through ScanListNumOfItem. With the items
		/// none, list 1 and list 3, choosing the third item stores 3. Choosing none also clears
		/// auto scan, whose handler stores 0.
		/// </summary>
		private void ScanlistcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChScanList = ScanListNumOfItem[ScanlistcomboBox.SelectedIndex];
			if(ScanlistcomboBox.Text == ScanlistcomboBox.Items[0].ToString())
			{
				AutoScanCheckBox.Enabled = false;
				AutoScanCheckBox.Checked = false;
			}
			else
			{
				AutoScanCheckBox.Enabled = true;
			}
		}

		/// <summary>
		/// Sets Tx to Rx plus the offset in textBox1, except for direct dual-slot channels. Only
		/// the upper band limit is applied here: with Rx 465 and an offset of 10 in band 3 (up to
		/// 470), the offset becomes 5 and Tx becomes 470.000000. Writing the Tx text stores
		/// ChTxFreq through TxFreqTextBox_TextChanged.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(WriteData.channels[WriteData.actchn].ChDcdm != 1)
			{
				double TxLimitUp = 470.0;
				if(WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "D703" || WriteData.IntercomModel == "PD628S"){
					TxLimitUp = 480.000000;
				}
				if(WriteData.sysInfo.FreqScope == 1) TxLimitUp = 174.0;
				else if(WriteData.sysInfo.FreqScope == 2) TxLimitUp = 390.0;
				else if(WriteData.sysInfo.FreqScope == 3) TxLimitUp = 470.0;
				else if(WriteData.sysInfo.FreqScope == 4) TxLimitUp = 480.0;
				else if(WriteData.sysInfo.FreqScope == 5) TxLimitUp = 520.0;
				else if(WriteData.sysInfo.FreqScope == 6) TxLimitUp = 400.0;
				else if(WriteData.sysInfo.FreqScope == 7) TxLimitUp = 400.0;
				else if(WriteData.sysInfo.FreqScope == 8) TxLimitUp =150.0;
				else if(WriteData.sysInfo.FreqScope == 9) TxLimitUp = 174.0;
				else TxLimitUp = 470.0;
				double offsetfreq = Convert.ToDouble(textBox1.Text);
				double RxFreq = Convert.ToDouble(RxFreqTextBox.Text);
				double TxUpFreq = TxLimitUp - RxFreq;
				if(offsetfreq > TxUpFreq)
				{
					offsetfreq = TxUpFreq;
				}
				double TxFreq = RxFreq + offsetfreq;
				TxFreqTextBox.Text = TxFreq.ToString("F6").PadRight(10, '0');
				uint loRx,loTx;
				loRx = (uint)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
				loTx = (uint)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
				if((loRx == loTx)&&(checkBox1.Checked))
				{
					DigSlotComboBox.Enabled = true;//双倍容量时可用
				}
				else if(loRx != loTx)
				{
					checkBox1.Enabled = false;
					DigSlotComboBox.Enabled = true;
				}				
				else if((loRx == loTx)&&(!checkBox1.Checked))
				{
					checkBox1.Enabled = true;
					DigSlotComboBox.Enabled = false;
				}
			}
			
		}

		/// <summary>
		/// These combo boxes use OwnerDrawVariable, so each item is painted here: the background,
		/// the focus rectangle, then the item text 3 pixels below the top of its 20-pixel row. A
		/// negative index draws nothing. The DrawItem handlers below do the same for their own
		/// boxes.
		/// </summary>
		private void ScanlistcomboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(ScanlistcomboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void ModeComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(ModeComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void comboBox3_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(comboBox3.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void DigSlotComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(DigSlotComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void DigCCIndexComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(DigCCIndexComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void RevGrpComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(RevGrpComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void ResidComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(ResidComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void PoliteComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(PoliteComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void PowerlevelComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(PowerlevelComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void EmergencyComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(EmergencyComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void VoiceEncComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(VoiceEncComboBox.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void comboBox2_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(comboBox2.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		private void comboBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index < 0)
			{
			}
			else
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				using(SolidBrush loBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(comboBox1.Items[e.Index].ToString(),e.Font,
					loBrush,e.Bounds.X,e.Bounds.Y+3);
			}
		}

		/// <summary>
		/// Derives the mode from the frequencies when the form loses focus. Rx equal to Tx in Hz
		/// stores mode 0, and any difference stores 1.
		/// </summary>
		private void DMRDigChannelInfo_Leave(object sender, System.EventArgs e)
		{
			uint loRx,loTx;
			loRx = (uint)(Convert.ToDouble(RxFreqTextBox.Text)*1000000.0);
			loTx = (uint)(Convert.ToDouble(TxFreqTextBox.Text)*1000000.0);
			if(loRx == loTx)
			{
				WriteData.channels[WriteData.actchn].ChMode = 0;
			}
			else
			{
				WriteData.channels[WriteData.actchn].ChMode = 1;
			}
		}

		/// <summary>
		/// Filters keys for the offset box. A key other than a digit, backspace, '.' or '-' empties
		/// the box and is dropped. '-' is accepted only in an empty box. A second '.', a leading
		/// '.', a '.' right after '-', and any key except '.' after a lone "0" also empty the box.
		/// Typing 0 then 5 empties it, while 0 then '.' gives "0.".
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar < '0' || e.KeyChar >'9') && e.KeyChar != 0x00008&& e.KeyChar != '.'&& e.KeyChar != '-')
			{
				textBox1.Text = "";
				e.Handled = true;
			}
			if(e.KeyChar == '-')
			{
				if(textBox1.Text != "")
				{
					textBox1.Text = "";
					e.Handled = true;
				}
			}
			if(e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
			{
				textBox1.Text = "";
				e.Handled = true;
			}
			if(e.KeyChar == '.' && ((TextBox)sender).Text == "")
			{
				textBox1.Text = "";
				e.Handled = true;
			}
			if(e.KeyChar != '.' && ((TextBox)sender).Text == "0")
			{
				textBox1.Text = "";
				e.Handled = true;
			}
			if(((TextBox)sender).Text == "-"&& e.KeyChar == '.')
			{
				textBox1.Text = "";
				e.Handled = true;
			}
		}

		/// <summary>
		/// Starts from 400 to 470, with 480 as the top for D702, D703 and PD628S. FreqScope values
		/// 1 to 9 replace both limits, and any other value keeps these starting limits. The result
		/// is formatted with six decimals, so 10 gives "10.000000".
		/// </summary>
		private void textBox1_Leave(object sender, System.EventArgs e)
		{
			double TxLimitUp = 470.0;
			double TxLimitDown = 400.0;
			if(WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "D703" || WriteData.IntercomModel == "PD628S"){
				TxLimitUp = 480.000000;
			}
			// The band's limits, as in RxFreqTextBoxUI2Data and button1_Click.
			if(WriteData.sysInfo.FreqScope == 1){ TxLimitDown = 136.0; TxLimitUp = 174.0; }
			else if(WriteData.sysInfo.FreqScope == 2){ TxLimitDown = 350.0; TxLimitUp = 390.0; }
			else if(WriteData.sysInfo.FreqScope == 3){ TxLimitDown = 400.0; TxLimitUp = 470.0; }
			else if(WriteData.sysInfo.FreqScope == 4){ TxLimitDown = 400.0; TxLimitUp = 480.0; }
			else if(WriteData.sysInfo.FreqScope == 5){ TxLimitDown = 400.0; TxLimitUp = 520.0; }
			else if(WriteData.sysInfo.FreqScope == 6){ TxLimitDown = 320.0; TxLimitUp = 400.0; }
			else if(WriteData.sysInfo.FreqScope == 7){ TxLimitDown = 350.0; TxLimitUp = 400.0; }
			else if(WriteData.sysInfo.FreqScope == 8){ TxLimitDown = 136.0; TxLimitUp = 150.0; }
			else if(WriteData.sysInfo.FreqScope == 9){ TxLimitDown = 150.0; TxLimitUp = 174.0; }
			// A lone '-' (the start of a negative offset) counts as empty; it does not parse.
			if(textBox1.Text == "" || textBox1.Text == "-"){
				textBox1.Text = "0.000000";
			}
			double offsetfreq = Convert.ToDouble(textBox1.Text);
			double RxFreq = Convert.ToDouble(RxFreqTextBox.Text);
			double TxUpFreq = TxLimitUp - RxFreq;
			// The offset is clamped to [TxLimitDown - Rx, TxLimitUp - Rx], the band's limits. For
			// example, with Rx 460 in 400..470 the offset is held between -60 and 10.
			double TxDownFreq = TxLimitDown - RxFreq;
			if(offsetfreq > TxUpFreq)
			{
				offsetfreq = TxUpFreq;
			}
			if(offsetfreq < TxDownFreq)
			{
				offsetfreq = TxDownFreq;
			}
			textBox1.Text = offsetfreq.ToString("F6").PadRight(8, '0');
		}


		/// <summary>
		/// Stores the comboBox2 index as ChDigPoliteInCall. The handler also fires when
		/// reloadData2Form sets the text.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChDigPoliteInCall = (byte)comboBox2.SelectedIndex;
		}

		/// <summary>
		/// Stores the comboBox1 index, 0 to 2, as ChTimingleaderPrefer.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChTimingleaderPrefer = (byte)comboBox1.SelectedIndex;
		}

		/// <summary>
		/// Toggling direct dual-slot stores ChDcdm as 0 or 1 and switches three controls together.
		/// While it is on, timing priority and slot become editable and the transmit box is locked.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChDcdm = (byte)checkBox1.CheckState;
			comboBox1.Enabled = (WriteData.channels[WriteData.actchn].ChDcdm == 1);
			DigSlotComboBox.Enabled=(WriteData.channels[WriteData.actchn].ChDcdm == 1);//双倍容量
			TxFreqTextBox.Enabled = (WriteData.channels[WriteData.actchn].ChDcdm == 0);
		}

		/// <summary>
		/// Encodes the name again on every keystroke, with the same encoding and 16-byte layout as
		/// LoadChdata. Blank and duplicate names are checked only when the box is left.
		/// </summary>
		private void ChnameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try{
					if(WriteData.language == "English"){
						WriteData.channels[WriteData.actchn].ChName = System.Text.Encoding.ASCII.GetBytes(ChnameTextBox.Text.PadRight(16 ,'\0'));
					}
					else{
						WriteData.channels[WriteData.actchn].ChName = Encoding.Unicode.GetBytes(ChnameTextBox.Text.PadRight(8 ,'\0'));
					}
			}
			catch{
			}
		}

		/// <summary>
		/// Rejects an empty name, or either default-name prefix without a number, by restoring
		/// WriteData.channelname. It then compares the name with every slot's decoded name. A match
		/// in another slot is replaced, in English by "Digital  " plus the slot index and otherwise
		/// by the saved name. modifyfreqevent is raised only while WriteData.loadchname is 0.
		/// </summary>
		private void ChnameTextBox_Leave(object sender, System.EventArgs e)
		{
			if(ChnameTextBox.Text == "" || ChnameTextBox.Text == "模拟信道" || ChnameTextBox.Text == "数字信道"){
				if(WriteData.language == "English"){
					Form1.MessageBox_show("The channel name is unreasonable","Warning");
				}
				else{
					MessageBox.Show("信道别名不合理","警告");
				}
				ChnameTextBox.Text = WriteData.channelname;
			}
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			for(int i=0;i<len;i++){
				if(WriteData.language == "English"){
					if(System.Text.Encoding.ASCII.GetString(WriteData.channels[i].ChName).TrimEnd('\0') == ChnameTextBox.Text){
						if(i == WriteData.actchn){	
						}		
						else{
							Form1.MessageBox_show("Channel name already exists, please re-edit","Warning");
							ChnameTextBox.Text = ("Digital  "+WriteData.actchn);
							break;
						}				
					}
				}
				else{
					if(Encoding.Unicode.GetString(WriteData.channels[i].ChName).TrimEnd('\0') == ChnameTextBox.Text){
						if(i == WriteData.actchn){	
						}		
						else{
							MessageBox.Show("信道名已存在，请重新修改","警告",MessageBoxButtons.OK, MessageBoxIcon.Warning);
							ChnameTextBox.Text = WriteData.channelname;
							break;
						}				
					}
				}
				
			}
			if(WriteData.loadchname == 0){modifyfreqevent();}
			this.Text = ChnameTextBox.Text;
		}

		/// <summary>
		/// Raises modifyfreqevent on demand. Its tooltip describes the button as refreshing the
		/// channel name check.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			modifyfreqevent();
		}

		/// <summary>
		/// ChSqlLevel takes the index of the items "0" to "9" directly.
		/// </summary>
		private void comboBox3_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			WriteData.channels[WriteData.actchn].ChSqlLevel = (byte)comboBox3.SelectedIndex;
		}

		/// <summary>
		/// Jumps to the first digital slot among the len usable slots and reloads, ignoring any
		/// exception.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			try{
				for(int i=0;i<len;i++){
					if(WriteData.channels[i].ChType == 1){
						WriteData.actchn = i;
						break;
					}
				}
				reloadData2Form();
			}catch{
			}
		}

		/// <summary>
		/// Steps actchn down one slot at a time until it reaches a digital channel, then reloads.
		/// The first pass decrements inside the body and later passes in the loop header, so each
		/// check follows exactly one decrement. Any exception is caught and ignored.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			try{
			for(int i=0,j=0;i==0;WriteData.actchn--,j=1){//找到前一个数字信道			
				if(j!=1)WriteData.actchn--;
				if(WriteData.channels[WriteData.actchn].ChType == 1){
					reloadData2Form();
					break;
				}
			}
			}catch{
			}
		}

		/// <summary>
		/// Makes the same walk as button4_Click, but upward, toward the next digital channel.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			try{
			for(int k=0,j=0;k==0;WriteData.actchn++,j=1){//找到后一个数字信道	
				if(j!=1)WriteData.actchn++;
				if(WriteData.channels[WriteData.actchn].ChType == 1){
					reloadData2Form();
					break;
				}
			}
			}catch{
			}
		}

		/// <summary>
		/// Starts at the slot before the first empty one, or at the last usable slot when none is
		/// empty, then walks down to the nearest digital channel and reloads.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			int len = 16;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			WriteData.actchn = len-1;	
			for(int i=0;i<len;i++){
				if(WriteData.channels[i].ChNum == 0){
					WriteData.actchn = (i-1);
					break;
				}
			}
			for(int k=0;k==0;WriteData.actchn--){//找到前一个数字信道
				if(WriteData.channels[WriteData.actchn].ChType == 1){
					reloadData2Form();
					return;
				}
			}
		}
		/// <summary>
		/// Runs the same search as button6_Click but returns the index instead of changing actchn.
		/// With slots 0 to 5 in use, slot 5 analog and slot 4 digital, the search starts at 5 and
		/// returns 4.
		/// </summary>
		private int getlastDig(){
			int len = 16;
			int loI = 0;
			if(WriteData.chooseModel == "DMR有屏有键盘"){
				len = 256;
			}
			else if(WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"){
				len = 32;
			}
			loI = len - 1;	
			for(int i=0;i<len;i++){
				if(WriteData.channels[i].ChNum == 0){
					loI = (i-1);
					break;
				}
			}
			for(int k=0;k==0;loI--){//找到前一个数字信道
				if(WriteData.channels[loI].ChType == 1){
					break;
				}
			}
			return loI;
		}

		/// <summary>
		/// Picks the tooltip text by language each time the pointer enters the button.
		/// </summary>
		private void button2_MouseEnter(object sender, System.EventArgs e)
		{
			toolTip1.ShowAlways = true;
			if(WriteData.language == "English"){
				toolTip1.SetToolTip(this.button2, "click to refresh or detect the channel name"); 
			}
			else{
				toolTip1.SetToolTip(this.button2, "单击用于刷新检测信道名称");
			}
		}

		/// <summary>
		/// Parameterless delegate behind the three public events at the top of the class.
		/// </summary>
		public delegate void EventHandler();
	}
	
}
