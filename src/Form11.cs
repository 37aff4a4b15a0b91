/*
 * Keeps the 32-slot group list table in WriteData.groupLists. Construction writes list 1 into slot
 * 0. AddGroupData fills the next free slot, records it in WriteData.curGroup and raises
 * addGroupBtnClick. Closing only hides the window, so the instance and its subscriptions persist.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 组呼列表. Keeps WriteData.groupLists (32 slots); list 1 is made here to match the tree's
    /// default child.
    /// </summary>
    public class Form11 : System.Windows.Forms.Form
    {
        public delegate void EventHandler();

        // Form1.addGroup adds the node from groupLists[curGroup]
        public event EventHandler addGroupBtnClick;
        public event EventHandler delGroupBtnClick;

        private IContainer components = null;

        public Form11()
        {
            InitializeComponent();
            // 默认列表 1
            WriteData.groupLists[0].GroupListNum = 1;
            if (WriteData.language == "English")
            {
                // Both names are UTF-16 padded to 8 characters, which is 16 bytes.
                WriteData.groupLists[0].GroupListName = Encoding.Unicode.GetBytes("List 1".PadRight(8, '\0'));
            }
            else
            {
                WriteData.groupLists[0].GroupListName = Encoding.Unicode.GetBytes("列表 1".PadRight(8, '\0'));
            }
        }

        private void Form11_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Group list";
            }
        }

        private void Form11_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只隐藏，Form1 还会再显示
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Fills the first slot with GroupListNum 0 with the next number n and the
        /// name 列表 n / "List n", then raises addGroupBtnClick. Nothing happens when all 32
        /// slots are used.
        /// </summary>
        public void AddGroupData()
        {
            // Free slots are those with GroupListNum 0; -1 marks that none was found.
            int index = -1;
            for (int i = 0; i < 32; i++)
            {
                if (WriteData.groupLists[i].GroupListNum == 0)
                {
                    index = i;
                    break;
                }
            }
            if (index < 0) return;//列表已满

            // 列表连续存放，序号即位置加一
            int num = index + 1;

            // Example: with slots 0 and 1 used, index 2 gives number 3 and the name List 3. If
            // slot 1 were freed instead, index 1 would reuse number 2.
            string name;
            if (WriteData.language == "English")
            {
                name = "List " + num.ToString();
            }
            else
            {
                name = "列表 " + num.ToString();
            }
            // The byte cast holds because num is at most 32.
            WriteData.groupLists[index].GroupListNum = (byte)num;
            WriteData.groupLists[index].GroupListName = Encoding.Unicode.GetBytes(name.PadRight(8, '\0'));
            // Must come before the event, whose handlers get no arguments and can only find the
            // new list through this index.
            WriteData.curGroup = index;
            if (addGroupBtnClick != null)
            {
                addGroupBtnClick();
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
            // Form11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form11";
            this.ShowIcon = false;
            this.Text = "组呼列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form11_FormClosing);
            this.Load += new System.EventHandler(this.Form11_Load);
            this.ResumeLayout(false);

        }
    }
}
