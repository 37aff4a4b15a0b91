/*
 * Drives Form1's tree as a user would: a helper walks to a node by an index path, another presses
 * the right button on it and then clicks the menu's add item, and a third left-clicks a node to
 * open its editor. Each test then checks both the node texts and the static WriteData arrays
 * behind them. Every test first calls Ui.WriteIni, sometimes with an English language or a mix
 * value, and does its steps in the callback handed to Ui.Run, which receives the Form1. Where a
 * message is expected, Ui.OnMessage is called before the step and the Text of its Ui.Dialog is
 * compared afterwards.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace IntercomProgramSoft.Tests
{
    // 树的右键“添加”与各编辑界面的检查
    public class EditorTests
    {
        /// <summary>
        /// Reads a UTF-16LE name and strips the NUL padding, so the 16 bytes of 区域1 padded to 8
        /// characters come back as 区域1; English names are stored as ASCII and are decoded with
        /// Encoding.ASCII instead.
        /// </summary>
        static string Name(byte[] name)
        {
            return Encoding.Unicode.GetString(name).TrimEnd('\0');
        }

        /// <summary>
        /// path[0] picks a root node and each later index a child of the node before it, so (0, 1,
        /// 0) is the first child of the second child of the first root; an empty path throws.
        /// </summary>
        static TreeNode Node(Form1 form, params int[] path)
        {
            TreeNode node = Ui.Field<TreeView>(form, "treeView1").Nodes[path[0]];
            foreach (int i in path.Skip(1)) node = node.Nodes[i];
            return node;
        }

        // 像用户一样：在节点上按下右键，再点右键菜单的“添加”
        static void RightClickAdd(Form1 form, TreeNode header)
        {
            TreeView tree = Ui.Field<TreeView>(form, "treeView1");
            // Scrolls the node into view before its Bounds are read, so that the press point 2 px
            // inside its top-left corner falls on the node itself.
            header.EnsureVisible();
            Ui.Call(form, "treeView1_MouseDown", tree, new MouseEventArgs(MouseButtons.Right, 1, header.Bounds.X + 2, header.Bounds.Y + 2, 0));
            Ui.Click(form, "添加ToolStripMenuItem");
        }

        // 像用户一样左键点击树节点（焦点先到树上），打开对应的编辑界面
        static void ClickNode(Form1 form, TreeNode node)
        {
            Ui.Field<TreeView>(form, "treeView1").Focus();
            Ui.Call(form, "treeView1_NodeMouseClick", Ui.Field<TreeView>(form, "treeView1"), new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        [Fact]
        public void DigitalChannelAddTakesTheNextFreeSlotAndNumber()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                RightClickAdd(form, Node(form, 0, 1, 0));
                // The ini starts with channels in slots 0 and 1, so the new one takes slot 2:
                // ChNum is slot+1 = 3, while the name counts digital channels only and gives
                // 数字信道2, at 400.125 MHz held in Hz.
                sChannel added = WriteData.channels[2];
                Assert.Equal(new object[] { 3, 1, "数字信道2", 400125000u }, new object[] { (int)added.ChNum, (int)added.ChType, Name(added.ChName), added.ChRxFreq });
                Assert.Equal(new[] { "数字信道1", "数字信道2" }, Ui.Texts(Node(form, 0, 1, 0)));
                // 超时时间以 10 秒为单位存放：默认的与新增的都是 180 秒
                Assert.Equal(new[] { 18, 18 }, new[] { (int)WriteData.channels[0].ChTOTTime, (int)added.ChTOTTime });
            });
        }

        [Fact]
        public void AnalogChannelAddTakesTheNextFreeSlotAndNumber()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                RightClickAdd(form, Node(form, 0, 1, 1));
                sChannel added = WriteData.channels[2];
                // The analog add takes the same slot 2 and number 3, with type 2 in place of the
                // digital type 1.
                Assert.Equal(new object[] { 3, 2, "模拟信道2", 3, 18 }, new object[] { (int)added.ChNum, (int)added.ChType, Name(added.ChName), (int)added.ChInterval, (int)added.ChTOTTime });
                Assert.Equal(new[] { "模拟信道1", "模拟信道2" }, Ui.Texts(Node(form, 0, 1, 1)));
            });
        }

        [Fact]
        public void MixedSectionsAddDigitalAndAnalogPriorityChannels()
        {
            // The mixed-case value still turns on the two mixed sections, which moves 区域设置 to
            // index 4 under the channel node.
            Ui.WriteIni(mix: "OpEn");
            Ui.Run(form =>
            {
                Assert.Equal(new[] { "数字信道", "模拟信道", "混合数字优先信道", "混合模拟优先信道", "区域设置" }, Ui.Texts(Node(form, 0, 1)));
                RightClickAdd(form, Node(form, 0, 1, 2));
                RightClickAdd(form, Node(form, 0, 1, 3));
                // With mix on, the ini fills slots 0–3, so the digital-priority add lands in slot
                // 4 (ChNum 5, type 3) and the analog-priority add in slot 5 (ChNum 6, type 4);
                // each name ends in 2 because one of its type already exists.
                Assert.Equal(new object[] { 5, 3, "数字优先2" }, new object[] { (int)WriteData.channels[4].ChNum, (int)WriteData.channels[4].ChType, Name(WriteData.channels[4].ChName) });
                Assert.Equal(new object[] { 6, 4, "模拟优先2" }, new object[] { (int)WriteData.channels[5].ChNum, (int)WriteData.channels[5].ChType, Name(WriteData.channels[5].ChName) });
                Assert.Equal(new[] { "数字优先1", "数字优先2" }, Ui.Texts(Node(form, 0, 1, 2)));
                Assert.Equal(new[] { "模拟优先1", "模拟优先2" }, Ui.Texts(Node(form, 0, 1, 3)));
            });
        }

        [Fact]
        public void EnglishMixedSectionsAddOnDchpAndReadTheirNames()
        {
            Ui.WriteIni(language: "English", mix: "OpEn");
            Ui.Run(form =>
            {
                Assert.Equal("DCHP", Node(form, 0, 1, 2).Text);
                RightClickAdd(form, Node(form, 0, 1, 2));
                Assert.Equal(new[] { "DigPro 1", "DigPro 2" }, Ui.Texts(Node(form, 0, 1, 2)));
                Assert.Equal(new[] { "AnaPro 1" }, Ui.Texts(Node(form, 0, 1, 3)));
                // 第十个起名字仍放得进 ChName（8 个字符），且与前面的都不同
                for (int i = 0; i < 8; i++) RightClickAdd(form, Node(form, 0, 1, 2));
                // A ChNum of 0 marks a free slot; type 3 is the digital-priority type seen above.
                sChannel[] dchp = WriteData.channels.Where(c => c.ChNum != 0 && c.ChType == 3).ToArray();
                Assert.Equal(10, dchp.Length);
                Assert.All(dchp, c => Assert.Equal(16, c.ChName.Length));
                Assert.Equal(10, dchp.Select(c => Name(c.ChName)).Distinct().Count());
            });
        }

        [Fact]
        public void GroupListAddMakesListTwoUnderTheRxListNode()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // Without mix, the receive group list header is the third child of the fourth node
                // under the root.
                TreeNode header = Node(form, 0, 3, 2);
                Assert.Equal("接收组列表", header.Text);
                RightClickAdd(form, header);
                // The second list is stored at index 1 with number 2, and its name has a space,
                // unlike the zone names.
                Assert.Equal(2, WriteData.groupLists[1].GroupListNum);
                Assert.Equal("列表 2", Name(WriteData.groupLists[1].GroupListName));
                Assert.Equal(new[] { "列表 1", "列表 2" }, Ui.Texts(header));
            });
        }

        [Fact]
        public void ScanAddMakesScanListTwo()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // The scan-list header is a direct child of the root, and its children are the
                // lists themselves.
                RightClickAdd(form, Node(form, 0, 4));
                Assert.Equal(2, WriteData.scanlist2_210[1].ScanListNum);
                Assert.Equal("扫描 2", Name(WriteData.scanlist2_210[1].ScanListName));
                Assert.Equal(new[] { "扫描 1", "扫描 2" }, Ui.Texts(Node(form, 0, 4)));
            });
        }

        [Fact]
        public void ZoneAddStopsAtTheTwoZonesOfTheModel()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // Without the mixed sections, the zone header sits at index 2 rather than the 4
                // seen with mix on.
                TreeNode header = Node(form, 0, 1, 2);
                Assert.Equal("区域设置", header.Text);
                RightClickAdd(form, header);
                Assert.Equal(1, WriteData.zones[0].ZoneNum);
                Assert.Equal("区域1", Name(WriteData.zones[0].ZoneName));
                Assert.Equal(new[] { "区域1" }, Ui.Texts(header));

                RightClickAdd(form, header);
                RightClickAdd(form, header);
                // Both later adds run but only one succeeds: slot 2 keeps ZoneNum 0 and the tree
                // keeps two zones.
                Assert.Equal(new[] { 1, 2, 0 }, new[] { (int)WriteData.zones[0].ZoneNum, WriteData.zones[1].ZoneNum, WriteData.zones[2].ZoneNum });
                Assert.Equal(new[] { "区域1", "区域2" }, Ui.Texts(header));
            });
        }

        [Fact]
        public void EnglishAddsUseEnglishNamesAndTheFullRefusalIsEnglish()
        {
            Ui.WriteIni(language: "English");
            Ui.Run(form =>
            {
                // 英文下名字以 ASCII 存放，空名字退回原来的名字
                ClickNode(form, Node(form, 0, 1, 0, 0));
                DMRDigChannelInfo editor = Ui.Field<DMRDigChannelInfo>(form, "DigChannelInfo");
                TextBox name = Ui.Field<TextBox>(editor, "ChnameTextBox");
                name.Text = "";
                Ui.Dialog empty = Ui.OnMessage();
                // The leave handler is called directly, as tabbing out of the box would.
                Ui.Call(editor, "ChnameTextBox_Leave", name, EventArgs.Empty);
                Assert.Equal("The channel name is unreasonable", empty.Text);
                Assert.Equal("Digital 1", name.Text);

                TreeNode analog = Node(form, 0, 1, 1);
                Assert.Equal("Analog channel", analog.Text);
                RightClickAdd(form, analog);
                // Slots 0 and 1 are taken, so the analog add takes slot 2, named by analog count:
                // "Analog 2".
                Assert.Equal("Analog 2", Encoding.ASCII.GetString(WriteData.channels[2].ChName).TrimEnd('\0'));
                Assert.Equal(new[] { "Analog 1", "Analog 2" }, Ui.Texts(analog));
                RightClickAdd(form, Node(form, 0, 1, 2));
                // A zone add uses WriteData.zones, not the channel slots, so the channel count
                // below is unaffected.
                Assert.Equal("Zone 1", Encoding.ASCII.GetString(WriteData.zones[0].ZoneName).TrimEnd('\0'));
                Assert.Equal(new[] { "Zone 1" }, Ui.Texts(Node(form, 0, 1, 2)));

                // 再添加 29 个填满 32 个信道，之后的添加被拒绝
                for (int i = 0; i < 29; i++) RightClickAdd(form, analog);
                Assert.Equal("Analog 31", Encoding.ASCII.GetString(WriteData.channels[31].ChName).TrimEnd('\0'));
                Ui.Dialog refused = Ui.OnMessage();
                RightClickAdd(form, Node(form, 0, 1, 0));
                Assert.Equal("channel already added,no added", refused.Text);
                // The refused digital add leaves both the channel tree and the slots unchanged.
                Assert.Equal(new[] { "Digital 1" }, Ui.Texts(Node(form, 0, 1, 0)));
            });
        }

        [Fact]
        public void DigitalChannelEditorFollowsTheClickedNode()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // Two adds fill slots 2 and 3, so the digital header holds three nodes, and its
                // node at index 2 is 数字信道3.
                RightClickAdd(form, Node(form, 0, 1, 0));
                RightClickAdd(form, Node(form, 0, 1, 0));
                // One text box is fetched once and then read after each click, so each click must
                // refill the same editor instance.
                TextBox name = Ui.Field<TextBox>(Ui.Field<DMRDigChannelInfo>(form, "DigChannelInfo"), "ChnameTextBox");
                ClickNode(form, Node(form, 0, 1, 0, 0));
                Assert.Equal("数字信道1", name.Text);
                ClickNode(form, Node(form, 0, 1, 0, 2));
                Assert.Equal("数字信道3", name.Text);
            });
        }

        /// <summary>
        /// Xlib's XOpenDisplay with a null name opens the display named by the DISPLAY variable.
        /// </summary>
        [DllImport("libX11")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        /// <summary>
        /// XQueryTree gives a window's root, its parent and its children, which Xlib lists from
        /// bottom to top of the stack.
        /// </summary>
        [DllImport("libX11")]
        static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        // 窗体在 X 中的叠放位置（0 在最下）。Mono 下 Handle 是客户区窗口，它的父窗口（框架）才与其他子窗体同层
        static int Stacking(IntPtr display, Form form)
        {
            IntPtr root, frame, mdiClient, children;
            int count;
            // The first query gets the parent of form.Handle, the frame; the second gets the
            // frame's parent, the MDI client.
            XQueryTree(display, form.Handle, out root, out frame, out children, out count);
            XQueryTree(display, frame, out root, out mdiClient, out children, out count);
            // mdiClient is passed in by value before the call writes its parent into the same
            // variable; only children and count are used afterwards.
            XQueryTree(display, mdiClient, out root, out mdiClient, out children, out count);
            // The frame's index among the MDI client's children is its stacking position; First
            // throws when the frame is not among them.
            return Enumerable.Range(0, count).First(i => Marshal.ReadIntPtr(children, i * IntPtr.Size) == frame);
        }

        [Fact]
        public void AFirstClickOnContactsBringsTheContactsEditorInFront()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                Form front = Ui.Field<Form>(form, "frm2"), contacts = Ui.Field<Form10>(form, "frm10");
                Assert.True(front.Visible);
                ClickNode(form, Node(form, 0, 3, 1));
                // A larger index is nearer the top, so the contacts editor must end up above frm2,
                // which is visible from the start.
                Assert.True(Ui.Until(() => Stacking(display, contacts) > Stacking(display, front), 5));
            });
        }

        [Fact]
        public void DigitalChannelEditorRejectsClashingOrEmptyNamesAndOutOfBandFrequencies()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                ClickNode(form, Node(form, 0, 1, 0, 0));
                DMRDigChannelInfo editor = Ui.Field<DMRDigChannelInfo>(form, "DigChannelInfo");
                TextBox name = Ui.Field<TextBox>(editor, "ChnameTextBox");
                Assert.True(editor.Visible);
                Assert.Equal("数字信道1", name.Text);

                name.Text = "模拟信道1";
                Ui.Dialog clash = Ui.OnMessage();
                // 模拟信道1 is the analog channel's name, so the digital channel may not take it, and
                // the box and the stored name both go back to 数字信道1.
                Ui.Call(editor, "ChnameTextBox_Leave", name, EventArgs.Empty);
                Assert.Equal("信道名已存在，请重新修改", clash.Text);
                Assert.Equal("数字信道1", name.Text);
                Assert.Equal("数字信道1", Name(WriteData.channels[0].ChName));

                name.Text = "";
                Ui.Dialog empty = Ui.OnMessage();
                Ui.Call(editor, "ChnameTextBox_Leave", name, EventArgs.Empty);
                Assert.Equal("信道别名不合理", empty.Text);
                Assert.Equal("数字信道1", Name(WriteData.channels[0].ChName));

                TextBox rx = Ui.Field<TextBox>(editor, "RxFreqTextBox");
                TextBox tx = Ui.Field<TextBox>(editor, "TxFreqTextBox");
                rx.Text = "430.5";
                Ui.Call(editor, "RxFreqTextBox_Leave", rx, EventArgs.Empty);
                // 430.5 MHz is stored as 430500000 Hz.
                Assert.Equal(430500000u, WriteData.channels[0].ChRxFreq);
                rx.Text = "480";
                Ui.Call(editor, "RxFreqTextBox_Leave", rx, EventArgs.Empty);
                // 480 MHz lies outside the band, so the box and the stored value both fall back to
                // 400.125 MHz; a transmit value of 399 falls back in the same way.
                Assert.Equal("400.125000", rx.Text);
                Assert.Equal(400125000u, WriteData.channels[0].ChRxFreq);
                tx.Text = "399";
                Ui.Call(editor, "TxFreqTextBox_Leave", tx, EventArgs.Empty);
                Assert.Equal("400.125000", tx.Text);
                Assert.Equal(400125000u, WriteData.channels[0].ChTxFreq);

                // 回车与离开一样：读不成数的文字回到频段的默认频率
                rx.Text = ".";
                Ui.Call(editor, "RxFreqTextBox_KeyPress", rx, new KeyPressEventArgs('\r'));
                Assert.Equal("400.125000", rx.Text);
                tx.Text = ".";
                Ui.Call(editor, "TxFreqTextBox_KeyPress", tx, new KeyPressEventArgs('\r'));
                Assert.Equal("400.125000", tx.Text);

                // 偏移限在所选频段之内（136-174 MHz）
                WriteData.sysInfo.FreqScope = 1;
                rx.Text = "150";
                Ui.Call(editor, "RxFreqTextBox_Leave", rx, EventArgs.Empty);
                TextBox offset = Ui.Field<TextBox>(editor, "textBox1");
                offset.Text = "-20";
                Ui.Call(editor, "textBox1_Leave", offset, EventArgs.Empty);
                Assert.Equal("-14.000000", offset.Text);
                offset.Text = "5";
                Ui.Call(editor, "textBox1_Leave", offset, EventArgs.Empty);
                Assert.Equal("5.000000", offset.Text);
                offset.Text = "-"; // 只有负号：当作空，不出错
                Ui.Call(editor, "textBox1_Leave", offset, EventArgs.Empty);
                Assert.Equal("0.000000", offset.Text);
            });
        }

        [Fact]
        public void DigitalChannelScanListsAndContactsStayInStep()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // The scan add creates list 2, and the digital add puts channel 3 in slot 2.
                RightClickAdd(form, Node(form, 0, 4));
                RightClickAdd(form, Node(form, 0, 1, 0));
                // 扫描 1 没有信道，扫描 2 有信道 3 和 1；信道 1 选扫描 2
                WriteData.scanlist2_210[1].ScanChnum = 2;
                byte[] members = WriteData.scanlist2_210[1].ScanListChannel;
                // Bytes 1 and 3 of list 2's member table receive channel numbers 3 and 1, matching
                // ScanChnum 2.
                members[1] = 3;
                members[3] = 1;
                WriteData.channels[0].ChScanList = 2;
                DMRDigChannelInfo editor = Ui.Field<DMRDigChannelInfo>(form, "DigChannelInfo");
                ComboBox scan = Ui.Field<ComboBox>(editor, "ScanlistcomboBox");
                ClickNode(form, Node(form, 0, 1, 0, 0));
                // The combo text keeps the NUL padding of the stored name, so it is trimmed before
                // comparing.
                Assert.Equal("扫描 2", scan.Text.TrimEnd('\0'));
                // Moving away and back makes the selection change twice; the value stored after
                // both is 2 again.
                scan.SelectedIndex = 0;
                scan.SelectedIndex = 1;
                Assert.Equal(2, WriteData.channels[0].ChScanList);

                // 删除信道 3：它从扫描 2 里移出
                ClickNode(form, Node(form, 0, 1, 0, 1));
                Ui.Call(editor, "delChannelButton_Click", editor, EventArgs.Empty);
                // Deleting channel 3 drops the count to 1 and moves channel 1 from byte 3 to byte
                // 1, leaving byte 3 at 0.
                Assert.Equal(new[] { 1, 1, 0 }, new[] { WriteData.scanlist2_210[1].ScanChnum, members[1], members[3] }.Select(b => (int)b));

                // 没有联系人时，信道的联系人显示为“无”
                for (int i = 0; i < 200; i++) WriteData.contacts[i] = new sContact(1);
                ClickNode(form, Node(form, 0, 1, 0, 0));
                Assert.Equal(new object[] { "无", 0 }, new object[] { Ui.Field<ComboBox>(editor, "ResidComboBox").Text, (int)WriteData.channels[0].ChTxContact });
            });
        }

        [Fact]
        public void ContactsRejectEmptyNamesAndEmptyOverTheLimitOrDuplicatedIdsAndKeepAllCall()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                ClickNode(form, Node(form, 0, 3, 1));
                Form10 contacts = Ui.Field<Form10>(form, "frm10");
                DataGridView grid = contacts.dataGridView1;
                // The grid starts with two rows, the all-call contact in row 0 and one more
                // contact.
                Assert.True(Ui.Until(() => grid.RowCount == 2));
                Assert.Equal("全呼联系人", grid.Rows[0].Cells[0].Value);
                Assert.Equal("全呼联系人", Name(WriteData.contacts[0].ContactName));
                Ui.Field<Button>(contacts, "button1").PerformClick();
                // The add takes slot 2: ContactNum 3, call type 2, and call ID 2, which grid
                // column 2 shows as "2".
                Assert.Equal(new object[] { 3, 2, "联系人 2", 0x2u }, new object[] { (int)WriteData.contacts[2].ContactNum, (int)WriteData.contacts[2].CallType, Name(WriteData.contacts[2].ContactName), WriteData.contacts[2].CallID });
                Assert.Equal("2", grid.Rows[2].Cells[2].Value.ToString());

                // 像编辑单元格那样：开始编辑、填值、结束编辑；被拒时应答消息框（Mono 下清空的单元格为 ""）
                Func<int, string, bool, string> edit = (column, text, refused) =>
                {
                    Ui.Call(contacts, "dataGridView1_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(column, 2));
                    grid.Rows[2].Cells[column].Value = text;
                    Ui.Dialog message = refused ? Ui.OnMessage() : null;
                    Ui.Call(contacts, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(column, 2));
                    return refused ? message.Text : null;
                };
                Assert.Equal("别名禁止设为空字符", edit(0, "", true));
                Assert.Equal("联系人 2", grid.Rows[2].Cells[0].Value);
                Assert.Equal("联系人 2", Name(WriteData.contacts[2].ContactName));
                Assert.Equal("ID禁止设为空", edit(2, "", true));
                Assert.Equal("2", grid.Rows[2].Cells[2].Value.ToString());
                // 16776416 is one above the largest ID the grid accepts, and the refusal keeps "2"
                // in the cell and 0x2 in CallID.
                Assert.Equal("超出上限的值", edit(2, "16776416", true));
                Assert.Equal("2", grid.Rows[2].Cells[2].Value.ToString());
                // ID 1 already belongs to another contact, so it is refused as a duplicate.
                Assert.Equal("呼叫ID重复，请重新输入", edit(2, "1", true));
                Assert.Equal("2", grid.Rows[2].Cells[2].Value.ToString());
                Assert.Equal(0x2u, WriteData.contacts[2].CallID);
                edit(2, "16776415", false);
                // The accepted decimal digits are stored as the same hex digits: typing 16776415
                // gives CallID 0x16776415.
                Assert.Equal(0x16776415u, WriteData.contacts[2].CallID);

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Ui.Dialog kept = Ui.OnMessage();
                // Row 0 is the all-call contact; its deletion is refused, the grid keeps three
                // rows and slot 0 keeps number 1 and call type 3.
                Ui.Field<Button>(contacts, "button3").PerformClick();
                Assert.Equal("需要有一个全呼联系人 !", kept.Text);
                Assert.Equal(3, grid.RowCount);
                Assert.Equal(new object[] { 1, 3 }, new object[] { (int)WriteData.contacts[0].ContactNum, (int)WriteData.contacts[0].CallType });
            });
        }

        [Fact]
        public void VoiceKeysStayBetweenOneAndThirty()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                ClickNode(form, Node(form, 0, 6));
                Form12 keys = Ui.Field<Form12>(form, "frm12");
                DataGridView grid = Ui.Field<DataGridView>(keys, "dataGridView1");
                Button add = Ui.Field<Button>(keys, "button1"), remove = Ui.Field<Button>(keys, "button3");
                Assert.Equal(1, grid.RowCount);

                grid.Rows[0].Selected = true;
                // Removing the only key is refused with no message expected, and the grid keeps
                // one row.
                remove.PerformClick();
                Assert.Equal(1, grid.RowCount);
                Assert.Equal(1, WriteData.vockeys[0].Voicekeynum);

                // Adding 29 keys to the one present reaches the 30-key limit, which disables the
                // add button.
                for (int i = 0; i < 29; i++) add.PerformClick();
                Assert.Equal(30, grid.RowCount);
                Assert.Equal(new object[] { 30, "加密 30" }, new object[] { (int)WriteData.vockeys[29].Voicekeynum, Name(WriteData.vockeys[29].Voicekeyname) });
                Assert.False(add.Enabled);
                // Calling the handler directly past the disabled button still adds nothing, so the
                // limit is also checked inside it.
                Ui.Call(keys, "button1_Click", add, EventArgs.Empty);
                Assert.Equal(30, grid.RowCount);

                grid.ClearSelection();
                grid.Rows[29].Selected = true;
                remove.PerformClick();
                Assert.Equal(29, grid.RowCount);
                // Removing the last row clears slot 29's Voicekeynum to 0 and enables the add
                // button again.
                Assert.Equal(0, WriteData.vockeys[29].Voicekeynum);
                Assert.True(add.Enabled);

                // 选中不相邻的几行一起删除：都删去；全选删除：留下一个
                grid.ClearSelection();
                foreach (int i in new[] { 1, 3, 5 }) grid.Rows[i].Selected = true;
                remove.PerformClick();
                Assert.Equal(26, grid.RowCount);
                // Rows 1, 3 and 5 held 加密 2, 4 and 6; the remaining keys move up without being
                // renamed, so the first four are 加密 1, 3, 5 and 7.
                Assert.Equal(new[] { "加密 1", "加密 3", "加密 5", "加密 7" }, Enumerable.Range(0, 4).Select(i => Name(WriteData.vockeys[i].Voicekeyname)).ToArray());
                grid.SelectAll();
                remove.PerformClick();
                // Removing every row leaves one key: slot 0 numbered 1 and slot 1 cleared to 0.
                Assert.Equal(new object[] { 1, 1, 0 }, new object[] { grid.RowCount, (int)WriteData.vockeys[0].Voicekeynum, (int)WriteData.vockeys[1].Voicekeynum });

                // 密钥栏只收数字：小数点不进（它不能按十六进制解析）
                KeyPressEventArgs dot = new KeyPressEventArgs('.'), digit = new KeyPressEventArgs('7');
                Ui.Call(keys, "dataGridView1_KeyPress", grid, dot);
                Ui.Call(keys, "dataGridView1_KeyPress", grid, digit);
                // Handled is true for the rejected dot and false for the accepted digit.
                Assert.Equal(new[] { true, false }, new[] { dot.Handled, digit.Handled });
            });
        }
    }
}
