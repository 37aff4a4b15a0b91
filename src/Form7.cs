/*
 * Keeps the 32-slot scan list table in WriteData.scanlist2_210. Construction writes scan list 1
 * into slot 0. AddScanButtonData fills the next free slot, records it in WriteData.curScanList and
 * raises addScanBtnClick. Closing only hides the window.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 扫描列表. Keeps WriteData.scanlist2_210 (32 slots); scan list 1 is made here, and
    /// Form1_Activated switches its default name to the UI language.
    /// </summary>
    public class Form7 : System.Windows.Forms.Form
    {
        public delegate void EventHandler();

        // Form1.addScan adds the node from scanlist2_210[curScanList]
        public event EventHandler addScanBtnClick;
        public event EventHandler delScanBtnClick;

        private IContainer components = null;

        public Form7()
        {
            InitializeComponent();
            // 默认扫描 1
            WriteData.scanlist2_210[0].ScanListNum = 1;
            // Always the Chinese name, padded to 16 characters, which is 32 UTF-16 bytes; slot 0
            // is overwritten on every construction.
            WriteData.scanlist2_210[0].ScanListName = Encoding.Unicode.GetBytes("扫描 1".PadRight(16, '\0'));
        }

        private void Form7_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Scan list";
            }
        }

        private void Form7_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Fills the first slot with ScanListNum 0 with the next number n and the
        /// name 扫描 n / "Scan n", then raises addScanBtnClick. Nothing happens when all 32
        /// slots are used.
        /// </summary>
        public void AddScanButtonData()
        {
            // Free slots have ScanListNum 0; -1 means all 32 are in use.
            int index = -1;
            for (int i = 0; i < 32; i++)
            {
                if (WriteData.scanlist2_210[i].ScanListNum == 0)
                {
                    index = i;
                    break;
                }
            }
            if (index < 0) return;//扫描列表已满

            // 列表连续存放，序号即位置加一
            int num = index + 1;

            // Example: with slots 0 to 2 used, index 3 gives number 4 and the name 扫描 4. A freed
            // slot 1 would be reused with number 2.
            string name;
            if (WriteData.language == "English")
            {
                name = "Scan " + num.ToString();
            }
            else
            {
                name = "扫描 " + num.ToString();
            }
            WriteData.scanlist2_210[index].ScanListNum = (byte)num;
            // Padded to 16 characters, which is 32 bytes, twice the group list name width.
            WriteData.scanlist2_210[index].ScanListName = Encoding.Unicode.GetBytes(name.PadRight(16, '\0'));
            // Set before the event, whose handlers receive no arguments and read the new list
            // through this index.
            WriteData.curScanList = index;
            if (addScanBtnClick != null)
            {
                addScanBtnClick();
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
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form7";
            this.ShowIcon = false;
            this.Text = "扫描列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form7_FormClosing);
            this.Load += new System.EventHandler(this.Form7_Load);
            this.ResumeLayout(false);

        }
    }
}
