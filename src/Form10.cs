/*
 * Keeps a DMR radio contact table in a DataGridView in step with the shared static arrays in
 * WriteData. The constructor reads the UI language from data.ini, resets all 200 contact slots and
 * seeds an All Call contact and one group contact. Each time the form is activated, the grid is
 * rebuilt from WriteData.contacts. CellEndEdit checks each edit and writes it back, and the Add
 * and Del buttons add or remove grid rows. The RowsAdded and RowsRemoved handlers set
 * WriteData.addCurContact and raise events for subscribers, and a removal first renumbers the
 * channel and group-list references held in the shared arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IntercomProgramSoft
{
    public class Form10 : Form
    {
        /// <summary>
        /// Path of the INI file in the application's base directory; the constructor reads the
        /// Setup/Language key from it.
        /// </summary>
        string FileName = AppDomain.CurrentDomain.BaseDirectory + "data.ini";
        /// <summary>
        /// Buffer that GetPrivateProfileString fills with the value it reads; its text then becomes
        /// WriteData.language.
        /// </summary>
        StringBuilder temp = new StringBuilder(255);

        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Win32 INI reader: copies the value of section/key from filePath into retVal, or copies
        /// def when the key or file is missing.
        /// </summary>
        [DllImport("kernel32")]
        static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Parameterless handler type, so subscribers read WriteData.addCurContact to learn which
        /// row changed.
        /// </summary>
        public delegate void EventHandler();

        /// <summary>
        /// Raised from dataGridView1_RowsAdded after WriteData.addCurContact is set to the first
        /// new row's index; rows added by Form10_Activated raise it too.
        /// </summary>
        public event EventHandler addContactBtnClick;
        /// <summary>
        /// Raised from dataGridView1_RowsRemoved after delContactData has already shifted the
        /// contact data, so subscribers see the renumbered arrays.
        /// </summary>
        public event EventHandler delContactBtnClick;

        static public List<string> groupContact = new List<string>();

        static public List<string> allContact = new List<string>();

        /// <summary>
        /// Editing text box of the Call ID column, captured in EditingControlShowing so that
        /// Cells_KeyPress can be attached to it.
        /// </summary>
        public DataGridViewTextBoxEditingControl CellEdit = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Runs once per instance; because FormClosing only hides the form, this reset happens only
        /// when a new Form10 is created.
        /// </summary>
        public Form10()
        {
            InitializeComponent();
            // The current WriteData.language is passed as the default, so a missing key or file
            // keeps the language that is already set.
            GetPrivateProfileString("Setup", "Language", WriteData.language, temp, 256, FileName);
            WriteData.language = temp.ToString();

            // 初始化空联系人
            WriteData.psWTContactReq.msgHead.len = 4416;
            WriteData.psWTContactReq.msgHead.msgID = 4509;
            WriteData.psWTContactReq.msgHead.msgLen = 4404;

            // Every one of the 200 slots gets a fresh sContact(1) before the two defaults are
            // written, which drops any contacts held before.
            for (int i = 0; i < 200; i++)
            {
                WriteData.contacts[i] = new sContact(1);

            }
            // Only the exact text "English" selects the English names; any other value, including
            // an empty one, gives the Chinese names.
            if (WriteData.language == "English")
            {
                // 初始化DMR联系人
                addContact(1, 3, "All Call", "AAAAAAAA");              
                // ID "1" is left-padded to "00000001" in addContact and parsed as hex, so this
                // contact gets CallID 1.
                addContact(2, 2, "user 1", "1");
            }
            else
            {
                // 初始化DMR联系人
                addContact(1, 3, "全呼联系人", "AAAAAAAA");
                addContact(2, 2, "联系人 1", "1");
                

            }
        }
        /// <summary>
        /// Writes the 1-based slot ConNum into array index ConNum-1, so ConNum must be between 1
        /// and 200; when WriteData.system is not "DMR" nothing is stored.
        /// </summary>
        void addContact(int ConNum, int type, string conname, string ID)
        {
            if (WriteData.system == "DMR")
            {
                WriteData.contacts[ConNum - 1].ContactNum = (byte)(ConNum);
                WriteData.contacts[ConNum - 1].CallType = (byte)(type);
                // The name is padded with NULs to 8 characters and UTF-16 encoded, giving 16 bytes
                // for names of up to 8 characters; longer names are not cut here.
                WriteData.contacts[ConNum - 1].ContactName = Encoding.Unicode.GetBytes(conname.PadRight(8, '\0'));

                // Left-pads ID with zeros to 8 characters and parses it as hex; for example "012"
                // becomes "00000012", which is 0x12, or 18.
                switch (ID.Length)
                {
                    case 8:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("" + ID, 16);
                        break;
                    case 7:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("0" + ID, 16);
                        break;
                    case 6:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("00" + ID, 16);
                        break;
                    case 5:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("000" + ID, 16);
                        break;
                    case 4:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("0000" + ID, 16);
                        break;
                    case 3:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("00000" + ID, 16);
                        break;
                    case 2:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("000000" + ID, 16);
                        break;
                    case 1:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("0000000" + ID, 16);
                        break;
                    // An empty ID, like one longer than 8 characters in the default case, is
                    // stored as 0x01234567 instead of being parsed.
                    case 0:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("01234567", 16);
                        break;
                    default:
                        WriteData.contacts[ConNum - 1].CallID = Convert.ToUInt32("01234567", 16);
                        break;
                }

            }
        }
        /// <summary>
        /// Cancelling the close and hiding the form keeps this instance and its grid alive, so
        /// showing it again reuses the same state.
        /// </summary>
        private void Form10_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Only relabels for English; the Chinese labels come from InitializeComponent.
        /// </summary>
        private void Form10_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Contact";

                dataGridView1.Columns[0].HeaderText = "Call Alias";
                dataGridView1.Columns[1].HeaderText = "Call Type.";
                dataGridView1.Columns[2].HeaderText = "Call ID";

                // The English items replace the Chinese ones in the same order, so the item index
                // still maps to the type: 0 individual, 1 group, 2 all.
                Column2.Items.Clear();
                Column2.Items.Add("Individual Call");
                Column2.Items.Add("Group Call");
                Column2.Items.Add("All Call");

                button1.Text = "Add";
                button3.Text = "Del";
            }

        }

        /// <summary>
        /// Picks an unused numeric ID and the first free "user n" (or "联系人 n") name, stores a
        /// group-call contact in the slot right after the last row, and then adds the matching grid
        /// row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (WriteData.system == "DMR")
            {
                int RowCount = dataGridView1.RowCount;
                int index = 1; int k = 1;

                // idUsed marks a clash for the current newId; setting neednum to -10 ends the
                // search.
                int idUsed = 0;
                int neednum = 1;
                int newId = 1;
                // Tries newId = 1, 2, 3, … until no contact in slots 1 to 199 matches it; slot 0,
                // the All Call contact, is never compared.
                while (neednum > 0)
                {
                    for (int i = 1; i < 200; i++)
                    {
                        // The stored CallID is written as hex and the digits are read back as
                        // decimal; for example CallID 0x12 gives "12", which is 12, so it matches
                        // newId 12.
                        if (int.Parse(Convert.ToString(WriteData.contacts[i].CallID, 16)) == newId)
                        {
                            idUsed = 1;
                            break;
                        }
                    }
                    if (idUsed == 0)
                    {
                        neednum = -10;
                    }
                    else
                    {
                        newId++;
                        idUsed = 0;
                    }
                }
                // Tries name numbers from 1 upward; when a free name is used, index is set to -10,
                // and the index++ that follows leaves it at -9, which ends the loop.
                while (index > 0)
                    {
                        k = 1;
                        if (WriteData.language == "English")
                        {
                            for (int j = 0; j < RowCount; j++)
                            {
                                // Compares the candidate name with the text in column 0 of each
                                // existing row, with trailing NULs trimmed from both.
                                if (("user " + index + "").TrimEnd('\0') == dataGridView1.Rows[j].Cells[0].Value.ToString().TrimEnd('\0'))
                                {
                                    k = 0;
                                    break;
                                }
                            }
                            
                            if (k == 1)
                            {

                                string[] str = { "user " + index.ToString(), "Group Call", newId.ToString() };
                                // Slot number RowCount+1 lands at array index RowCount, just after
                                // the last row, and is written before the row exists; "0"+newId
                                // parsed as hex stores newId 12 as 0x12, which Form10_Activated
                                // later shows as "12".
                                addContact(dataGridView1.RowCount + 1, 2, "user " + index.ToString(), "0" + newId.ToString());
                                // Adding the row raises RowsAdded, which sets
                                // WriteData.addCurContact and raises addContactBtnClick.
                                dataGridView1.Rows.Add(str);
                                index = -10;
                            }
                            index++;
                        }// 用于英文版
                        else  // 用于中文版
                        {
                            for (int j = 0; j < RowCount; j++)
                            {
                                if (("联系人 " + index + "").TrimEnd('\0') == dataGridView1.Rows[j].Cells[0].Value.ToString().TrimEnd('\0'))
                                {
                                    k = 0;
                                    break;
                                }
                            }
                            if (k == 1)
                            {

                                string[] str = { "联系人 " + index.ToString(), "组呼", newId.ToString() };
                                addContact(dataGridView1.RowCount + 1, 2, "联系人 " + index.ToString(), "0" + newId.ToString());
                                dataGridView1.Rows.Add(str);
                                index = -10;
                            }
                            index++;
                        }
                    }
               
                button3.Enabled = true;
                // Once the last of the 200 slots holds a contact, Add is disabled until something
                // is deleted.
                if (WriteData.contacts[199].ContactNum != 0)
                {
                    button1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Removes the selected rows one at a time; each removal raises RowsRemoved, which deletes
        /// the contact data and renumbers its references.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (WriteData.system == "DMR")
            {
                foreach (DataGridViewRow item in this.dataGridView1.SelectedRows)
                {
                    // Row 0 is the All Call contact and can't be deleted; the method returns at
                    // once, so any selected rows already removed stay removed and the rest are
                    // left.
                    if (item.Index == 0)
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("Need to a ALL Call user !", "Warning");
                        }
                        else
                        {
                            MessageBox.Show("需要有一个全呼联系人 !", "警告");
                        }
                        return;
                    }
                    dataGridView1.Rows.Remove(item);
                }
                button1.Enabled = true;
                // When slot 1 is empty after the deletes, only the All Call contact is left, so
                // Del is disabled.
                if (WriteData.contacts[1].ContactNum == 0)
                {
                    button3.Enabled = false;
                }
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // For a batch of rows, e.RowIndex is the index of the first added row.
            WriteData.addCurContact = e.RowIndex;
            if (addContactBtnClick != null)
            {
                addContactBtnClick();
            }
        }
        //用于联系人列表中删除了联系人
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // The data is shifted before the event is raised, so WriteData.addCurContact holds the
            // index the removed row had, and the contacts after it have already moved down into
            // it.
            delContactData(e.RowIndex);

            WriteData.addCurContact = e.RowIndex;
            if (delContactBtnClick != null)
            {
                delContactBtnClick();
            }
        }
        //该功能用于对其他数据进行联动操作，如果删除联系人，相关列表以及频道里的联系人应该进行对应的删除操作
        private void delContactData(int index)
        {
            // Removes the contact at array index `index` and renumbers every reference to later
            // contacts so that contact numbers stay consecutive.
            int delContactNum, k;
            if (WriteData.system == "DMR")
            {
                // The deleted contact's number is read before the slot is cleared and the array
                // shifts.
                delContactNum = WriteData.contacts[index].ContactNum;

                // Channels are scanned in order up to 1024 and the scan stops at the first channel
                // with ChNum 0; deleting contact 5 turns a TX contact of 5 into 1 and a TX contact
                // of 7 into 6.
                for (k = 0; k < 1024; k++)
                {
                    if (WriteData.channels[k].ChNum == 0)
                    {
                        break;
                    }

                    if (WriteData.channels[k].ChTxContact == delContactNum)
                    {
                        WriteData.channels[k].ChTxContact = 1;
                    }
                    else if (WriteData.channels[k].ChTxContact > delContactNum)
                    {
                        // Contacts above the deleted one move down by one, as the group-list members do.
                        WriteData.channels[k].ChTxContact--;
                    }
                }
                // Group lists are scanned in the same way, at most 32 of them, and the scan stops
                // at the first GroupListNum of 0.
                for (k = 0; k < 32; k++)
                {
                    if (WriteData.groupLists[k].GroupListNum == 0)
                    {
                        break;
                    }

                    // A matching member is removed by sliding the later members left and zeroing
                    // the last of the 16 slots, and the member count is reduced by one.
                    for (int i = 0; i < 16; i++)
                    {
                        if (WriteData.groupLists[k].ConNum[i] == delContactNum)
                        {
                            WriteData.groupLists[k].ConNum[i] = 0;
                            WriteData.groupLists[k].GroupListMenNum--;
                            for (int j = i; j < 16 - 1; j++)
                            {
                                WriteData.groupLists[k].ConNum[j] = WriteData.groupLists[k].ConNum[j + 1];
                            }
                            WriteData.groupLists[k].ConNum[16 - 1] = (ushort)(0);
                        }
                    }
                    // A second pass renumbers the members above the deleted contact; deleting
                    // contact 5 turns members [2,5,7,0,…] into [2,7,0,…] and then into [2,6,0,…].
                    for (int i = 0; i < 16; i++)
                    {
                        if (WriteData.groupLists[k].ConNum[i] > delContactNum)
                        {
                            WriteData.groupLists[k].ConNum[i]--;
                        }
                    }
                }

                WriteData.contacts[index].CallID = 0;
                WriteData.contacts[index].CallType = 0;
                WriteData.contacts[index].ContactNum = 0;
                // The later filled slots are renumbered first and then moved down by one; deleting
                // index 3 turns slot 4's number 5 into 4 before it moves into slot 3.
                for (k = index + 1; k < 200; k++)
                {
                    if (WriteData.contacts[k].ContactNum != 0)
                    {
                        WriteData.contacts[k].ContactNum--;

                    }
                }
                for (k = index; k < 200 - 1; k++)
                {
                    WriteData.contacts[k] = WriteData.contacts[k + 1];
                }
                // After the shift, the last slot is cleared so that it reads as empty.
                WriteData.contacts[199].ContactNum = 0;
                WriteData.contacts[199].CallID = 0;
                WriteData.contacts[199].CallType = 0;
            }
            else
            {
                // Other systems keep contacts in psWTContactReq; RowCount has already dropped by
                // one, so with 4 rows and index 1 removed, entries 2 and 3 move into 1 and 2, and
                // entry 3 is cleared.
                if (index < this.dataGridView1.RowCount)
                {
                    for (int i = index; i < this.dataGridView1.RowCount; i++)
                    {
                        WriteData.psWTContactReq.contact[i].contactnum = WriteData.psWTContactReq.contact[i + 1].contactnum;
                        WriteData.psWTContactReq.contact[i].type = WriteData.psWTContactReq.contact[i + 1].type;
                        WriteData.psWTContactReq.contact[i].conname = WriteData.psWTContactReq.contact[i + 1].conname;
                        WriteData.psWTContactReq.contact[i].ID = WriteData.psWTContactReq.contact[i + 1].ID;
                    }
                }
                WriteData.psWTContactReq.contact[this.dataGridView1.RowCount].contactnum = 0;
                WriteData.psWTContactReq.contact[this.dataGridView1.RowCount].type = 0;
            }
        }

        /// <summary>
        /// Rebuilds the grid from WriteData.contacts on each activation, stopping at the first
        /// empty slot, and then calls readCnf2 to drop any grid rows past the last valid contact.
        /// </summary>
        private void Form10_Activated(object sender, EventArgs e)
        {
            if (WriteData.system == "DMR")
            {
                for (int i = 0; i < 200; i++)
                {
                    if (WriteData.contacts[i].ContactNum == 0)
                    {
                        break;
                    }
                    // Adds a row only when the grid is too short; each such row raises RowsAdded
                    // and so addContactBtnClick.
                    if (dataGridView1.Rows.Count <= i)
                    {
                        dataGridView1.Rows.Add();
                        // Mono begins an edit of the first cell as the first row is added, before its
                        // value is set; ending it uncommitted keeps its empty text out of the contact.
                        dataGridView1.CancelEdit();
                    }
                    dataGridView1.Rows[i].Cells[0].Value = Encoding.Unicode.GetString(WriteData.contacts[i].ContactName).TrimEnd('\0');
                    // CallType 1, 2 and 3 map to the localized labels of Column2; any other value
                    // shows an empty-contact label.
                    if (WriteData.contacts[i].CallType == 1)
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "Individual Call";
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "个呼";
                        }

                    }
                    else if (WriteData.contacts[i].CallType == 2)
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "Group Call";
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "组呼";
                        }


                    }
                    else if (WriteData.contacts[i].CallType == 3)
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "All Call";
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "全呼";
                        }
                    }
                    else
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "Empty Call";
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "空联系人";
                        }
                    }
                    // The All Call contact shows a label instead of a number; types 1 and 2 show
                    // their ID as hex digits.
                    if (WriteData.contacts[i].CallType == 3)
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[2].Value = "All Call";
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[2].Value = "全呼联系人";
                        }
                    }
                    else if (WriteData.contacts[i].CallType < 3 && WriteData.contacts[i].CallType >= 1)
                    {
                        try
                        {
                            // Convert.ToString with base 16 gives lowercase hex without leading
                            // zeros; the uppercasing below only affects the zero test.
                            string hexId = Convert.ToString(WriteData.contacts[i].CallID, 16);

                            char[] hexChars = hexId.ToCharArray();
                            int start = 0;
                            for(int k = 0;k < hexChars.Length; k++)
                            {
                                string digit = hexChars[k].ToString().ToUpper();
                                if (digit != "0")
                                {
                                    start = k;
                                    break;
                                }
                            }
                            // Substring(start, 8 - start) works only for an 8-digit value; a
                            // shorter one such as CallID 0x12 ("12") throws here, and the catch
                            // shows "12" as it is.
                            dataGridView1.Rows[i].Cells[2].Value = hexId.Substring(start, 8 - start);
                        }
                        catch
                        {
                            dataGridView1.Rows[i].Cells[2].Value = Convert.ToString(WriteData.contacts[i].CallID, 16);
                        }
                    }
                    else
                    {
                        if (WriteData.language == "English")
                        {
                            dataGridView1.Rows[i].Cells[2].Value = "Empty Call";
                        }
                        else
                        { dataGridView1.Rows[i].Cells[2].Value = "空联系人"; }
                    }


                }
                // Makes the All Call row read-only, so its name, type and ID can't be edited.
                dataGridView1.Rows[0].ReadOnly = true;
                readCnf2();//重新从内部数据读取显示数据，用于每次显示；
            }
      
        }


        /// <summary>
        /// Keeps the row headers numbered from 1, matching the 1-based contact numbers.
        /// </summary>
        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }


        //编辑事件
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Checks each edit and writes it back to the shared data; a rejected edit puts back
            // the value that CellBeginEdit saved.
            int k;
            string columna3data,columna1data;
            string temp;
            if (WriteData.system == "DMR")
            {
                if (e.ColumnIndex == 0)  //显示的第一列
                {
                    k = 0;
                    // An empty name is refused, and both the stored contact and the cell go back
                    // to the name held before the edit.
                    if (string.IsNullOrEmpty(Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)))
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("Alias prohibition is set to null characters", "Error");
                        }
                        else
                        {
                            MessageBox.Show("别名禁止设为空字符", "警告");
                        }
                        WriteData.contacts[e.RowIndex].ContactName = Encoding.Unicode.GetBytes(WriteData.contactNameBeforeEdit.PadRight(8, '\0'));
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Encoding.Unicode.GetString(WriteData.contacts[e.RowIndex].ContactName).TrimEnd('\0');
                    }
                    else
                    {
                        columna1data = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();// Gets set in the first DataGridView control
                        // Checks the name against slots 1 onward and stops at the first empty
                        // slot; slot 0 and the edited row itself never count as duplicates.
                        for (int i = 1; i < 200; i++)
                        {
                            temp = Encoding.Unicode.GetString(WriteData.contacts[i].ContactName).TrimEnd('\0');
                            if (WriteData.contacts[i].ContactNum == 0)
                            {
                                break;
                            }
                            if (temp == columna1data)
                            {
                                if (i != e.RowIndex)
                                {
                                    if (WriteData.language == "English")
                                    {
                                        Form1.MessageBox_show("Contact name is duplicate ,please re-enter", "Error");
                                    }
                                    else
                                    {
                                        MessageBox.Show("联系人名称重复，请重新输入", "警告");
                                    }
                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = WriteData.contactNameBeforeEdit;
                                    k = 1;
                                    break;
                                }
                            }
                        }
                        if (k == 0)
                        {
                            WriteData.contacts[e.RowIndex].ContactName = System.Text.Encoding.Unicode.GetBytes(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().PadRight(8, '\0'));
                                                
                        }
                    }
                }
                else if (e.ColumnIndex == 1)  //显示的第二列
                {
                    
                    // Finds the chosen label among Column2's items; index 2 is All Call, which
                    // only row 0 may hold.
                    int typeIndex = Column2.Items.IndexOf(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    if (typeIndex == 2)
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("Only one All Call is allowed", "Warning");
                        }
                        else
                        {
                            Form1.MessageBox_show("只允许有一个全呼联系人", "警告");
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = WriteData.cellTextBeforeEdit;
                    }
                    else
                    {
                        // Stores the item index plus one: 0 gives individual (1) and 1 gives group
                        // (2); a label not among the items gives IndexOf -1, which stores 0.
                        WriteData.contacts[e.RowIndex].CallType = (byte)(Column2.Items.IndexOf(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) + 1);
                    }
                }
                else if (e.ColumnIndex == 2)  //显示的第三列
                {
                    
                    // Cells_KeyPress lets only digits be typed here, so the text is a string of
                    // decimal digits.
                    k = 0;
                    if (string.IsNullOrEmpty(Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)))
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("ID not set to empty", "Error");
                        }
                        else
                        {
                            MessageBox.Show("ID禁止设为空", "警告");
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = WriteData.cellTextBeforeEdit;
                    }
                    else if (Convert.ToUInt32(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) > 0xfffcdf)
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("Value above the upper limit", "Error");
                        }
                        else
                        {
                            MessageBox.Show("超出上限的值", "警告！");
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = WriteData.cellTextBeforeEdit;
                    }
                    else
                    {
                        columna3data = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        // Compares the typed digits with each stored CallID written as lowercase
                        // hex, so "12" matches CallID 0x12; the scan covers slots 1 onward and
                        // stops at the first empty slot.
                        for (int i = 1; i < 200; i++)
                        {
                            temp = Convert.ToString(WriteData.contacts[i].CallID, 16);
                            if (WriteData.contacts[i].ContactNum == 0)
                            {
                                break;
                            }
                            if (temp == columna3data)
                            {
                                if (i != e.RowIndex)
                                {
                                    if (WriteData.language == "English")
                                    {
                                        Form1.MessageBox_show("Call ID is duplicated,please re-enter", "Error");
                                    }
                                    else
                                    {
                                        MessageBox.Show("呼叫ID重复，请重新输入", "警告");
                                    }
                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = WriteData.cellTextBeforeEdit;
                                    k = 1;
                                    break;
                                }
                            }
                        }
                        if (k == 0)
                        {
                            // Left-pads the text to 8 characters and parses it as hex, so "100" is
                            // stored as 0x100, or 256, which Form10_Activated later shows as "100"
                            // again.
                            switch (columna3data.Length)
                            {
                                case 8:
                                    // An 8-character text is longer than the padding width of 7,
                                    // so it is parsed unchanged.
                                    WriteData.contacts[e.RowIndex].CallID = System.Convert.ToUInt32(columna3data.PadLeft(7, '0'), 16);
                                    break;
                                case 7:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("0" + columna3data, 16);
                                    break;
                                case 6:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("00" + columna3data, 16);
                                    break;
                                case 5:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("000" + columna3data, 16);
                                    break;
                                case 4:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("0000" + columna3data, 16);
                                    break;
                                case 3:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("00000" + columna3data, 16);
                                    break;
                                case 2:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("000000" + columna3data, 16);
                                    break;
                                case 1:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("0000000" + columna3data, 16);
                                    break;
                                case 0:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("01234567", 16);
                                    break;
                                default:
                                    WriteData.contacts[e.RowIndex].CallID = Convert.ToUInt32("01234567", 16);
                                    break;
                            }
                        }
                        
                        
                    }
                }
            }
            else
            {
                // Other systems write straight into psWTContactReq; the name is padded to 16
                // characters before UTF-16 encoding.
                if (e.ColumnIndex == 0)
                {
                    WriteData.psWTContactReq.contact[e.RowIndex].conname = Encoding.Unicode.GetBytes(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().PadRight(16, '\0'));
                }
                else if (e.ColumnIndex == 1)
                {
                    // In this branch the item index is stored as it is, without the +1 used for
                    // DMR, and index 0 is refused.
                    int typeIndex = Column2.Items.IndexOf(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    if (typeIndex == 0)
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("can not set null contact", "error");
                        }
                        else
                        {
                            MessageBox.Show("不能设置空联系人", "警告");
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Column2.Items[2];
                    }
                    else if (typeIndex == 3)
                    {
                        if (WriteData.language == "English")
                        {
                            Form1.MessageBox_show("Only one allCall contact", "Error");
                        }
                        else
                        {
                            MessageBox.Show("只允许有一个全呼联系人", "警告");
                        }
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Column2.Items[2];
                    }
                    else
                    {
                        WriteData.psWTContactReq.contact[e.RowIndex].type = (byte)(Column2.Items.IndexOf(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                    }
                }
                else if (e.ColumnIndex == 2)
                {
                    // Padding to 7 characters and adding "0" gives 8 hex digits for input of up to
                    // 7 digits; for example "12" becomes "00000012".
                    WriteData.psWTContactReq.contact[e.RowIndex].ID = Convert.ToUInt32("0" + dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().PadLeft(7, '0'), 16);
                }
            }
        }
        //编辑开始时保存单元格的值，用于判断是否有变化
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Saves the contact's name from the data and the cell's text, so that CellEndEdit can
            // restore either one when an edit is refused.
            WriteData.contactNameBeforeEdit = Encoding.Unicode.GetString(WriteData.contacts[e.RowIndex].ContactName).TrimEnd('\0');
            WriteData.cellTextBeforeEdit = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        /// <summary>
        /// Counts the leading valid contacts (number above 0, type 1 to 3) and deletes the grid
        /// rows past that count.
        /// </summary>
        public void readCnf2()
        {
            if (WriteData.system == "DMR")
            {
                int i;
                for (i = 0; i < 200; i++)
                {
                    if (WriteData.contacts[i].ContactNum <= 0 || WriteData.contacts[i].CallType < 1 || WriteData.contacts[i].CallType > 3)
                    {
                        break;
                    }
                }
                if (dataGridView1.RowCount > i)
                {
                    // Removes from the end so earlier row indexes stay valid while deleting.
                    // These rows only follow the data: the delete's linkage (dataGridView1_RowsRemoved) is not run.
                    dataGridView1.RowsRemoved -= dataGridView1_RowsRemoved;
                    // Removes rows from the last one down to index i, so with 5 rows and i = 3 it
                    // removes rows 4 and then 3.
                    for (int j = dataGridView1.RowCount - 1; j > i - 1; j--)
                    {
                        dataGridView1.Rows.RemoveAt(j);
                    }
                    dataGridView1.RowsRemoved += dataGridView1_RowsRemoved;
                }

            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Agregar el evento KeyPress al mostrarse el control del Cell 
            if (dataGridView1.CurrentCellAddress.X == 2)
            {
                // Only the Call ID column gets the key filter; the editor is reused, so the handler
                // is removed before it is added again.
                CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
                // Selecting all the text lets typing replace the whole ID.
                CellEdit.SelectAll();
                CellEdit.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);
                CellEdit.KeyPress += new KeyPressEventHandler(Cells_KeyPress); 
            }
        }

        // Método que se dispara al presionar las teclas en el Cell

        private void Cells_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // The check is repeated here because the grid can reuse the same editing text box for
            // the name column while this handler is still attached.
            if (dataGridView1.CurrentCellAddress.X == 2)
            {
                // Any key other than 0 to 9 is swallowed, and Backspace is let through again so
                // that digits can be deleted.
                if (e.KeyChar < '0' || e.KeyChar > '9') e.Handled = true;
                // permitir la introducción de la retroceso
                if (e.KeyChar == (char)Keys.Back) e.Handled = false;
            }
        }

        /// <summary>
        /// Handler of the hidden test button; it packs each contact as its number shifted left 8
        /// bits OR its type, so contact 3 of type 2 gives 0x0302, or 770.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)  
        {

            ushort[] ConNums = new ushort[200];
            // Packing stops at the first empty slot, so the later entries stay 0.
            for (int i = 0; i < 200; i++)
            {
                if (WriteData.contacts[i].ContactNum == 0)
                {
                    break;
                }
                ConNums[i] = (ushort)(WriteData.contacts[i].ContactNum << 8 | WriteData.contacts[i].CallType);
            }
            ConNums[199] = 0;

            byte[] ListNums = new byte[32];
            // Copies group list numbers up to the first empty list.
            for (int i = 0; i < 32; i++)
            {
                if (WriteData.groupLists[i].GroupListNum == 0)
                {
                    break;
                }
                ListNums[i] = WriteData.groupLists[i].GroupListNum;
            }
            ListNums[31] = 255;
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, whose users can't add or delete rows directly, so rows change only
        /// through code; names and IDs are capped at 8 characters, cells start editing on entry,
        /// and the type column is a combo box whose items are in individual, group, all order.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(85, 345);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "添加";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(26, 26);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(501, 289);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            this.dataGridView1.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridView1_RowStateChanged);
            // 
            // Column1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.FillWeight = 44.56067F;
            this.Column1.HeaderText = "联系人名称";
            this.Column1.MaxInputLength = 8;
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column2.FillWeight = 86.82137F;
            this.Column2.HeaderText = "呼叫类型";
            this.Column2.Items.AddRange(new object[] {
            "个呼",
            "组呼",
            "全呼"});
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.Width = 150;
            // 
            // Column3
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column3.FillWeight = 168.618F;
            this.Column3.HeaderText = "呼叫ID";
            this.Column3.MaxInputLength = 8;
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 150;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(369, 345);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "删除";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(242, 345);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "test";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 394);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form10";
            this.ShowIcon = false;
            this.Text = "联系人";
            this.Activated += new System.EventHandler(this.Form10_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form10_FormClosing);
            this.Load += new System.EventHandler(this.Form10_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
