/*
 * Edits, in a grid, the list of up to 30 voice-encryption keys held in the shared
 * WriteData.vockeys array, converting between cell text and each entry's name and key bytes. The
 * constructor loads the encryption type from data.ini and resets all 30 entries. Load seeds one
 * default row and copies the grid into the array, and Activated reads the array back into the
 * grid, with readCnf2 trimming surplus rows. Adding, removing and editing rows keep the array in
 * step through addVoiceKeyDMR, updataviewDMR and CellEndEdit, mostly only when WriteData.system is
 * "DMR". Closing only hides the form, so one instance and its grid are reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public class Form12 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Parameterless delegate used by pswplay; inside Form12 it hides System.EventHandler,
        /// which is why the designer code below names System.EventHandler in full.
        /// </summary>
        public delegate void EventHandler();

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
        string val, string filePath);

        /// <summary>
        /// Reads a key from an INI file into retVal, copying def instead when the section or key is
        /// absent; the constructor uses it to load the encryption type.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key,
        string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Path of data.ini in the application's base directory, read by the constructor.
        /// </summary>
        string FileName = AppDomain.CurrentDomain.BaseDirectory + "data.ini";
        /// <summary>
        /// Buffer that GetPrivateProfileString fills; its text is then parsed as the encryption
        /// type.
        /// </summary>
        System.Text.StringBuilder temp = new System.Text.StringBuilder(255);

        private IContainer components = null;
        //密码显示
        private CheckBox checkBox1;
        //add delet按键
        private Button button1;
        private Button button3;
        //表格
        private DataGridView dataGridView1;
        //表名
        private DataGridViewTextBoxColumn Column1; //名字
        private DataGridViewTextBoxColumn Column2; //密钥
        private Label label1;//语音加密

        /// <summary>
        /// Raised with no arguments each time the show-password box changes.
        /// </summary>
        public event EventHandler pswplay;

        private void OnMonitorEvent()
        {
            pswplay();//密码显示委托
        }


        public Form12()
        {
            InitializeComponent();
            // Loads Encryption/VoiceEncryptType from data.ini, with the current
            // WriteData.voiceEncrypt as text as the default, so a missing file or key leaves the
            // value unchanged.
            GetPrivateProfileString("Encryption", "VoiceEncryptType", WriteData.voiceEncrypt.ToString(), temp, 256, FileName);
            // Convert.ToInt32 throws FormatException if the stored text is not an integer.
            WriteData.voiceEncrypt = System.Convert.ToInt32(temp.ToString());

            #region 区分加密密匙长度
            // Type 1 keys are at most 8 decimal digits, one per nibble of a 4-byte key; other
            // types keep the designer limit of 32 characters.
            if (WriteData.voiceEncrypt == 1)
            {
                Column2.MaxInputLength = 8;
            }
            // All 30 shared entries are replaced, so keys held there before this form is built are
            // dropped; Load then refills them from the grid.
            for (int i = 0; i < 30; i++)
            {
                WriteData.vockeys[i] = new sVockey(1);
            }
            // Every entry gets the loaded type; updataviewDMR later sets it to 0 for entries
            // beyond the grid's rows.
            for (int i = 0; i < 30; i++)
            {
                WriteData.vockeys[i].Type = (byte)WriteData.voiceEncrypt;
            }
            #endregion
        }

        #region DMR
        /// <summary>
        /// Fills entry index for a row added by button1, with num as its 1-based number. The name
        /// is stored as UTF-16 padded with NULs to 8 characters, 16 bytes for names up to 8
        /// characters. The key text is parsed as hexadecimal and its 4 bytes taken in machine
        /// order, so on a little-endian machine "12345678" gives 0x12345678 and bytes 78 56 34 12,
        /// the layout Form12_Activated reads back. Key bytes are written only when the text is
        /// exactly 8 characters.
        /// </summary>
        private void addVoiceKeyDMR(int index, int num, string name, string key)
        {
            /*标识*/
            WriteData.vockeys[index].Voicekeynum = (byte)num;
            WriteData.vockeys[index].Type = (byte)WriteData.voiceEncrypt;
            WriteData.vockeys[index].Voicekeyname = System.Text.Encoding.Unicode.GetBytes(name.PadRight(8, '\0'));

            uint keyValue = Convert.ToUInt32(key, 16);
            byte[] keyBytes = BitConverter.GetBytes(keyValue);
            if (key.Length == 8)
            {
                WriteData.vockeys[index].Voicekeykey[0] = keyBytes[0];
                WriteData.vockeys[index].Voicekeykey[1] = keyBytes[1];
                WriteData.vockeys[index].Voicekeykey[2] = keyBytes[2];
                WriteData.vockeys[index].Voicekeykey[3] = keyBytes[3];
                if (WriteData.voiceEncrypt == 1)
                {
                }
                else if (WriteData.voiceEncrypt == 2)
                {
                    // Type 2 fills key bytes 4 to 7 with 0xFF after the 4 parsed bytes.
                    for (int j = 4; j < 8; j++)
                    {
                        WriteData.vockeys[index].Voicekeykey[j] = 255;
                    }
                }
                else if (WriteData.voiceEncrypt == 3)
                {
                    // Type 3 fills bytes 4 to 15 with 0xFF, as the bound is 8 * 2 = 16.
                    for (int j = 4; j < 8 * 2; j++)
                    {
                        WriteData.vockeys[index].Voicekeykey[j] = 255;
                    }
                }
            }
        }
        #endregion

        private void Form12_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance and its grid alive, so the next
            // Show reuses the same rows and fires Activated again, while Load does not run again.
            e.Cancel = true;
            this.Hide();

        }

        /// <summary>
        /// Runs once per instance, before the first Activated. It seeds the grid with one key named
        /// for the UI language with key 12345678, then updataviewDMR copies the grid into
        /// WriteData.vockeys so Activated has an entry to read back.
        /// </summary>
        private void Form12_Load(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                this.Text = "Voice Encrypt";

                checkBox1.Text = "Password display";
                dataGridView1.Columns[0].HeaderText = "Key Alias";
                dataGridView1.Columns[1].HeaderText = "Key ID";
                button1.Text = "Add";
                button3.Text = "Remove";

                dataGridView1.Rows.Clear();
                // The Unicode round trip returns "Key 1" padded to 16 characters with NULs, and
                // that padded string is what goes into the cell.
                string keyName = Encoding.Unicode.GetString(Encoding.Unicode.GetBytes("Key 1".PadRight(16, '\0')));
                string keyText = "12345678";
                string[] row = { keyName, keyText };
                dataGridView1.Rows.Add(row);
                updataviewDMR();
            }
            else
            {
                string keyName = "加密 1";
                string keyText = "12345678";
                string[] row = { keyName, keyText };
                dataGridView1.Rows.Add(row);
                updataviewDMR();
            }
        }

        /// <summary>
        /// Adds a row with the lowest free default name and key 12345678 unless 30 rows exist.
        /// Example: with rows "Key 1" and "Key 3", num 1 is taken and num 2 is free, so "Key 2" is
        /// added at index 2 with key number 3.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Row count before the add: it is the new row's index, and rowcount + 1 its 1-based
            // key number.
            int rowcount = dataGridView1.RowCount;       //原来的行数

            int num = 1;
            if (rowcount >= 30)
            {
                //最多30个
            }
            else
            {
                while (num > 0)
                {
                    int nameFree = 1;
                    // A name counts as taken when any existing row's first cell text matches it
                    // exactly.
                    for (int i = 0; i < dataGridView1.RowCount; i++)
                    {
                        if (WriteData.language == "English")
                        {
                            if ("Key " + num.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString())
                            {
                                nameFree = 0;
                                break;
                            }
                        }
                        else
                        {
                            if ("加密 " + num.ToString() == dataGridView1.Rows[i].Cells[0].Value.ToString())
                            {
                                nameFree = 0;
                                break;
                            }
                        }

                    }
                    if (nameFree == 1)
                    {
                        if (WriteData.language == "English")
                        {
                            string keyName = "Key " + num.ToString();
                            string keyText = "12345678";
                            string[] row = { keyName, keyText };
                            dataGridView1.Rows.Add(row);
                            // Only the DMR system mirrors the new row into WriteData.vockeys here.
                            if (WriteData.system == "DMR") { addVoiceKeyDMR(rowcount, rowcount + 1, keyName, keyText); }
                            else { }
                        }
                        else
                        {
                            string keyName = "加密 " + num.ToString();
                            string keyText = "12345678";
                            string[] row = { keyName, keyText };
                            dataGridView1.Rows.Add(row);
                            if (WriteData.system == "DMR") { addVoiceKeyDMR(rowcount, rowcount + 1, keyName, keyText); }
                            else { }
                        }

                        // Setting num to -10 makes the following num++ give -9, which ends the
                        // while loop; when the name was taken, num++ simply tries the next number.
                        num = -10;
                    }
                    num++;
                }

            }
        }

        /// <summary>
        /// Removes the selected rows but never the last one, then rewrites all 30 shared entries
        /// from the grid, so the remaining keys are renumbered from 1 and entries past the grid are
        /// cleared.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount <= 1)
            {
                //只有一条则无法删除
            }
            else
            {
                // The selection is taken once, as removing rows changes it; the last key left is
                // not removed.
                DataGridViewSelectedRowCollection selected = dataGridView1.SelectedRows;
                for (int i = 0; i < selected.Count && dataGridView1.RowCount > 1; i++)
                {
                    dataGridView1.Rows.Remove(selected[i]);
                }
                updataviewDMR();
            }
        }

        /// <summary>
        /// On every activation under DMR, reloads the grid from WriteData.vockeys: names for every
        /// entry, key digits only for type 1. Reading stops at the first entry whose number or type
        /// is 0, which updataviewDMR writes for each index past the last row.
        /// </summary>
        private void Form12_Activated(object sender, EventArgs e)
        {
            #region  13/3255版本
            if (WriteData.system == "DMR")
            {
                // A type of 1 in the first entry switches the whole form to type 1, with the
                // 8-digit limit and voiceEncrypt 1.
                if (WriteData.vockeys[0].Type == 1)
                {
                    Column2.MaxInputLength = 8;
                    WriteData.voiceEncrypt = 1;
                }
                for (int i = 0; i < 30; i++)
                {
                    if (WriteData.vockeys[i].Voicekeynum == 0 || WriteData.vockeys[i].Type == 0)
                    {
                        break;
                    }
                    else
                    {
                        // Rows are only added here, never removed; rows beyond the valid entries
                        // are trimmed by readCnf2 afterwards.
                        if (!(dataGridView1.Rows.Count > i))
                        {
                            dataGridView1.Rows.Add();
                        }
                        // Names were padded with NUL characters when stored, so trailing NULs are
                        // cut off for display.
                        dataGridView1.Rows[i].Cells[0].Value = (Encoding.Unicode.GetString(WriteData.vockeys[i].Voicekeyname)).TrimEnd('\0');
                        string digits = "";
                        if (WriteData.voiceEncrypt == 1)
                        {

                            // Splits the 4 key bytes into 8 nibbles, the high nibble at the even
                            // index and the low nibble at the odd index.
                            byte[] voicekeykeyArray = new byte[8];
                            for (int j = 0; j < 8; j++)
                            {
                                if (j % 2 == 1)
                                {
                                    voicekeykeyArray[j] = (byte)(WriteData.vockeys[i].Voicekeykey[j / 2] & 0x0f);
                                }
                                else
                                {
                                    voicekeykeyArray[j] = (byte)((WriteData.vockeys[i].Voicekeykey[j / 2] >> 4) & 0x0f);
                                }
                            }
                            // Bytes are walked from last to first, matching the low-byte-first
                            // order written by updataviewDMR, and 0xF nibbles are skipped as
                            // padding. Example: bytes 23 F1 FF FF give nibbles 2,3,F,1,F,F,F,F;
                            // bytes 3 and 2 add nothing, byte 1 adds "1" and byte 0 adds "23", so
                            // the cell shows "123".
                            for (int j = 3; j >= 0; j--)
                            {
                                if (voicekeykeyArray[j * 2] != 0x0f)
                                {
                                    digits += voicekeykeyArray[j * 2].ToString();
                                }
                                if (voicekeykeyArray[j * 2 + 1] != 0x0f)
                                {
                                    digits += voicekeykeyArray[j * 2 + 1].ToString();
                                }
                            }
                            dataGridView1.Rows[i].Cells[1].Value = digits;
                        }

                    }

                }
                // Drops grid rows beyond the valid entries, which the loop above leaves in place.
                readCnf2();
            }
            #endregion

        }

        /// <summary>
        /// Fires for rows added in code too, so Load and Activated also update the buttons. Removal
        /// is enabled after any add, even with one row, since button3_Click itself refuses to
        /// remove the last row; at 30 rows adding is disabled.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)//增加行时检测事件方法
        {
            button3.Enabled = true;
            if (dataGridView1.RowCount >= 30)
            {
                button1.Enabled = false;
            }
        }

        /// <summary>
        /// Any removal re-enables adding; at one row or fewer removal is disabled.
        /// </summary>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)//删除行时检测事件方法
        {
            button1.Enabled = true;
            if (dataGridView1.RowCount <= 1)
            {
                button3.Enabled = false;
            }
        }

        /// <summary>
        /// Rewrites WriteData.vockeys from the grid: row i becomes entry i with number i + 1 and
        /// the form's type, and each index from RowCount to 29 is zeroed, so the first entry with
        /// number 0 marks the end of the list. Key bytes start as zeros and only type 1 writes
        /// digits into them.
        /// </summary>
        public void updataviewDMR()//更新信息
        {
            uint keyValue;
            int j;
            byte[] keyBytes;
            for (int i = 0; i < dataGridView1.RowCount; i++)/*赋值,将dataGridView数据写入结构体*/
            {
                WriteData.vockeys[i].Voicekeynum = (byte)(i + 1);
                WriteData.vockeys[i].Type = (byte)WriteData.voiceEncrypt;
                // Names are padded to 8 characters, 16 bytes; Column1 limits typed names to 8
                // characters.
                WriteData.vockeys[i].Voicekeyname = Encoding.Unicode.GetBytes(dataGridView1.Rows[i].Cells[0].Value.ToString().PadRight(8, '\0'));
                // Eight NUL characters in UTF-16 give 16 zero bytes, clearing the previous key.
                WriteData.vockeys[i].Voicekeykey = Encoding.Unicode.GetBytes("".PadRight(8, '\0'));
                // For type 1 each decimal digit becomes one nibble: odd lengths get an "F" prefix
                // to fill the top nibble, the text is parsed as hexadecimal, the low bytes are
                // copied and the rest of the first 4 bytes set to 0xFF. Example: "12345" becomes
                // "F12345", 0xF12345, bytes 45 23 F1 00 low byte first; 3 are copied and byte 3
                // set to FF, giving 45 23 F1 FF. Length 0 or above 8 matches no case and leaves
                // the key zeroed.
                switch (dataGridView1.Rows[i].Cells[1].Value.ToString().Length)
                {
                    case 1:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            for (j = 1; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 2:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            for (j = 1; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 3:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            for (j = 2; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 4:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            for (j = 2; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 5:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                            for (j = 3; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 6:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                            for (j = 3; j < 4; j++)
                            {
                                WriteData.vockeys[i].Voicekeykey[j] = 255;
                            }
                        }
                        break;
                    case 7:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                            WriteData.vockeys[i].Voicekeykey[3] = keyBytes[3];
                        }
                        break;
                    case 8:
                        if (WriteData.voiceEncrypt == 1)
                        {
                            keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                            keyBytes = BitConverter.GetBytes(keyValue);
                            WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                            WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                            WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                            WriteData.vockeys[i].Voicekeykey[3] = keyBytes[3];
                        }
                        break;
                    default:
                        break;
                }
            }
            // Type 0 here also makes Form12_Activated stop reading at this index.
            for (int i = dataGridView1.RowCount; i < 30; i++)
            {         //数值初始化，防止修改后，原数据影响
                WriteData.vockeys[i].Voicekeynum = 0;
                WriteData.vockeys[i].Type = 0;
                WriteData.vockeys[i].Voicekeyname = System.Text.Encoding.Unicode.GetBytes("".PadRight(8, '\0'));
                WriteData.vockeys[i].Voicekeykey = System.Text.Encoding.Unicode.GetBytes("".PadRight(8, '\0'));
            }
        }

        #region dataGridView1密码显示事件
        /*dataGridView1表格，格式判断*/
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Unless the box is checked, key cells are drawn as eight asterisks whatever their
            // length, but only while the 8-digit limit of type 1 is set; other types show the key
            // in clear. The cell's value itself is unchanged.
            if (!checkBox1.Checked)
            {
                if (e.ColumnIndex == 1)
                {//第二列使用掩码; 这样，不管此格的所有何文本值，用户只能看到掩码  
                    if (Column2.MaxInputLength == 8)
                    {
                        e.Value = new string('*', 8);
                    }

                }
            }

        }
        /*dataGridView1表格，格式判断*/
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // The editing TextBox masks input only in the key column while the box is unchecked;
            // the name column always gets PasswordChar reset to none.
            TextBox tb = e.Control as TextBox;
            if (tb != null)
            {
                if (this.dataGridView1.CurrentCell.ColumnIndex == 1)//判断是否在第二列输入
                {
                    if (!checkBox1.Checked)
                    {
                        tb.PasswordChar = '*';
                    }
                    else
                    {
                        tb.PasswordChar = '\0';
                    }
                }
                else
                {
                    tb.PasswordChar = '\0';
                }
            }
            // The grid reuses one editing control across cells, so the digit filter is detached
            // first; otherwise each edit would add another handler and name edits would stay
            // filtered.
            e.Control.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);
            if (this.dataGridView1.CurrentCell.ColumnIndex == 1)//判断是否在第二列输入
            {
                //第二列作限制
                e.Control.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);
            }


        }
        #endregion
        /// <summary>
        /// Shows the 1-based row index in the row header each time a row's state changes, such as
        /// on selection.
        /// </summary>
        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", (e.Row.Index + 1));
        }

        /*dataGridView1添加或者修改动作*/
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Writes an edited cell straight into the matching entry of WriteData.vockeys, for DMR
            // only.
            if (WriteData.system == "DMR")
            {
                uint keyValue;
                byte[] keyBytes;
                if (e.ColumnIndex == 0)
                {
                    // Edited names are padded to 16 characters, 32 bytes, unlike the 8 characters
                    // used by updataviewDMR and addVoiceKeyDMR.
                    WriteData.vockeys[e.RowIndex].Voicekeyname = System.Text.Encoding.Unicode.GetBytes(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().PadRight(16, '\0'));
                }
                else if (e.ColumnIndex == 1)
                {
                    #region  区分格式
                    int i = e.RowIndex;
                    // Same digit-per-nibble encoding as updataviewDMR, but the entry's type is set
                    // to 1 and the key is not cleared first; bytes 0 to 3 are all written for
                    // lengths 1 to 8. Other lengths, or a type other than 1, leave the stored key
                    // as it was.
                    switch (dataGridView1.Rows[i].Cells[1].Value.ToString().Length)
                    {
                        case 1:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                for (int j = 1; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }

                            break;
                        case 2:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                for (int j = 1; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }
                            break;
                        case 3:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                for (int j = 2; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }
                            break;
                        case 4:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                for (int j = 2; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }
                            break;
                        case 5:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                                for (int j = 3; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }

                            break;
                        case 6:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                                for (int j = 3; j < 4; j++)
                                {
                                    WriteData.vockeys[i].Voicekeykey[j] = 255;
                                }
                            }

                            break;
                        case 7:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32("F" + dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                                WriteData.vockeys[i].Voicekeykey[3] = keyBytes[3];
                            }
                            break;
                        case 8:
                            if (WriteData.voiceEncrypt == 1)
                            {
                                keyValue = Convert.ToUInt32(dataGridView1.Rows[i].Cells[1].Value.ToString(), 16);
                                WriteData.vockeys[i].Type = 1;
                                keyBytes = BitConverter.GetBytes(keyValue);
                                WriteData.vockeys[i].Voicekeykey[0] = keyBytes[0];
                                WriteData.vockeys[i].Voicekeykey[1] = keyBytes[1];
                                WriteData.vockeys[i].Voicekeykey[2] = keyBytes[2];
                                WriteData.vockeys[i].Voicekeykey[3] = keyBytes[3];
                            }
                            break;
                        default:
                            break;
                    }
                    #endregion

                }
            }
        }

        public void readCnf()
        {

        }

        /// <summary>
        /// m is the index of the first entry that fails the test, or 30 if every entry passes; grid
        /// rows are then removed from the end down to m. Example: with entries 0 to 2 passing and 5
        /// rows, rows at indices 4 and 3 are removed, leaving 3.
        /// </summary>
        public void readCnf2()
        {
            #region 13/3255版本写入

            if (WriteData.system == "DMR")
            {
                int m = 30;         //用于dataGridView1.RowCount的循环
                for (int i = 0; i < 30; i++)
                {
                    if (WriteData.vockeys[i].Voicekeynum > 0 && WriteData.vockeys[i].Type >= 0)
                    {
                        continue;
                    }
                    else
                    {
                        m = i;
                        break;
                    }
                }
                if (dataGridView1.RowCount > m)
                {
                    for (int i = dataGridView1.RowCount - 1; i > m - 1; i--)
                    {
                        dataGridView1.Rows.RemoveAt(i);
                    }

                }
            }
            #endregion
        }
        #region 密码显示
        /// <summary>
        /// Only raises pswplay; the grid reads checkBox1.Checked itself when cells are next
        /// formatted or edited.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            OnMonitorEvent();
        }
        #endregion

        #region  DataGridView控件限制输入
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only backspace (8) and digits get through, so key nibbles are decimal digits.
            if ((e.KeyChar != 8) && (!char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. AllowUserToAddRows is off, so RowCount counts only real keys with
        /// no blank new row, which the loops treating RowCount as the key count rely on;
        /// FullRowSelect makes clicks select whole rows for button3; Column2's limit of 32 is
        /// lowered to 8 for type 1 by the constructor and Activated.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(148, 363);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "添加";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(392, 363);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "删除";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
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
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(38, 26);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(559, 318);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            this.dataGridView1.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridView1_RowStateChanged);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "语音加密名称";
            this.Column1.MaxInputLength = 8;
            this.Column1.Name = "Column1";
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "语音加密密匙";
            this.Column2.MaxInputLength = 32;
            this.Column2.Name = "Column2";
            this.Column2.Width = 300;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.Location = new System.Drawing.Point(508, 387);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "密码显示";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(657, 303);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "加密算法";
            this.label1.Visible = false;
            // 
            // Form12
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 423);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form12";
            this.ShowIcon = false;
            this.Text = "语音加密";
            this.Activated += new System.EventHandler(this.Form12_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form12_FormClosing);
            this.Load += new System.EventHandler(this.Form12_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
