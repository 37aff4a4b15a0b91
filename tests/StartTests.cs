/*
 * Starts Form1 through Ui.Run from a rewritten data.ini and checks the tree and model it shows,
 * then saves .dat files through the save dialog and opens them again. Opening is checked for
 * restored values, for the refresh of the tree and of the contacts grid, for refusal of files
 * whose leading version text or model bytes were altered, and for the contact editor's renumbering
 * on delete after an open. The last test checks that the exit item disposes the main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace IntercomProgramSoft.Tests
{
    // 启动、文件保存与打开、退出
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTreeAndTheModelFromDataIni()
        {
            // With model D643 in data.ini, the title and sysInfo.Protype below must both take that
            // model.
            Ui.WriteIni(model: "D643");
            Ui.Run(form =>
            {
                TreeView tree = Ui.Field<TreeView>(form, "treeView1");
                TreeNode root = tree.Nodes[0];
                Assert.Equal("无屏无键盘", root.Text);
                Assert.Equal(new[] { "机身信息", "信道信息", "常规设置", "DMR业务", "扫描信息", "数显应急", "语音加密" }, Ui.Texts(root));
                Assert.Equal(new[] { "数字信道", "模拟信道", "区域设置" }, Ui.Texts(root.Nodes[1]));
                Assert.Equal(new[] { "数字信道1", "模拟信道1" }, new[] { Ui.Texts(root.Nodes[1].Nodes[0])[0], Ui.Texts(root.Nodes[1].Nodes[1])[0] });
                Assert.Equal(new[] { "系统设定", "按键设置", "提示音" }, Ui.Texts(root.Nodes[2]));
                Assert.Equal(new[] { "基本设置", "联系人", "接收组列表" }, Ui.Texts(root.Nodes[3]));
                Assert.Equal(new[] { "列表 1" }, Ui.Texts(root.Nodes[3].Nodes[2]));
                Assert.Equal(new[] { "扫描 1" }, Ui.Texts(root.Nodes[4]));
                Assert.StartsWith("D643", form.Text);
                Assert.Equal("D643", Encoding.ASCII.GetString(WriteData.sysInfo.Protype).TrimEnd('\0'));
                Assert.Equal(2, WriteData.sysInfo.ChannelGroupNum);
            });
        }

        [Fact]
        public void SaveWritesADatFileThatOpenReadsBack()
        {
            Ui.WriteIni();
            // A fixed temp path is deleted first, so a file left by an earlier run cannot satisfy
            // the size check.
            string path = Path.Combine(Path.GetTempPath(), "roundtrip.dat");
            File.Delete(path);
            Ui.Run(form =>
            {
                WriteData.channels[0].ChRxFreq = 410125000;
                WriteData.contacts[1].CallID = 0x4321;
                WriteData.zones[0].ZoneNum = 1;
                WriteData.zones[0].ZoneName = Encoding.Unicode.GetBytes("区域1".PadRight(8, '\0'));
                WriteData.groupLists[1].GroupListNum = 2;
                WriteData.groupLists[1].GroupListName = Encoding.Unicode.GetBytes("列表 2".PadRight(8, '\0'));
                Ui.OnFile(path);
                Ui.Click(form, "保存ToolStripMenuItem");
                // The expected length is the sum of fixed-size blocks and record counts times
                // record sizes; changing any record's size or count changes the file length.
                Assert.Equal(34 + 50 + Marshal.SizeOf(typeof(sSYSSet)) + 14 + 26 + 4 + 64 * 50 + 1024 * Marshal.SizeOf(typeof(sChannel))
                    + 200 * 22 + 32 * Marshal.SizeOf(typeof(sGrouplist)) + 32 * Marshal.SizeOf(typeof(sScanlist_210)) + 30 * 34 + 20 * 162,
                    new FileInfo(path).Length);

                // Cleared so that only the open can restore them.
                WriteData.channels[0].ChRxFreq = 0;
                WriteData.contacts[1].CallID = 0;
                WriteData.zones[0] = new sZone(1);
                Ui.OnFile(path);
                Ui.Dialog done = Ui.OnMessage();
                Ui.Click(form, "打开ToolStripMenuItem");
                Assert.Equal("打开成功", done.Text);
                Assert.Equal(410125000u, WriteData.channels[0].ChRxFreq);
                // After the open, the first channel's ChMode is 1 as well.
                Assert.Equal(1, WriteData.channels[0].ChMode);
                Assert.Equal(0x4321u, WriteData.contacts[1].CallID);
                Assert.Equal("区域1", Encoding.Unicode.GetString(WriteData.zones[0].ZoneName).TrimEnd('\0'));
                // After opening, the window title ends with the opened path.
                Assert.EndsWith(path, form.Text);
                TreeView tree = Ui.Field<TreeView>(form, "treeView1");
                Assert.Equal("数字信道1", tree.Nodes[0].Nodes[1].Nodes[0].Nodes[0].Text);
                // Polled for up to 5 s: the group list node must show both lists after the open.
                Assert.True(Ui.Until(() => Ui.Texts(tree.Nodes[0].Nodes[3].Nodes[2]).SequenceEqual(new[] { "列表 1", "列表 2" }), 5));
            });
        }

        [Fact]
        public void OpenWithMoreContactRowsShownKeepsTheListsAndChannelContactsAndDeleteStillRenumbers()
        {
            Ui.WriteIni();
            string path = Path.Combine(Path.GetTempPath(), "contacts.dat");
            File.Delete(path);
            Ui.Run(form =>
            {
                // Group list 0 holds one member, contact number 2.
                WriteData.groupLists[0].ConNum[0] = 2;
                WriteData.groupLists[0].GroupListMenNum = 1;
                // The first two channels' transmit contacts are kept so the open can be shown to
                // leave them unchanged.
                int[] txContacts = WriteData.channels.Take(2).Select(c => (int)c.ChTxContact).ToArray();
                Ui.OnFile(path);
                Ui.Click(form, "保存ToolStripMenuItem");

                TreeView tree = Ui.Field<TreeView>(form, "treeView1");
                tree.Focus();
                // The node click handler is called directly on the contacts node, which creates
                // the contacts editor kept in frm10.
                Ui.Call(form, "treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[3].Nodes[1], MouseButtons.Left, 1, 0, 0));
                Form10 contacts = Ui.Field<Form10>(form, "frm10");
                DataGridView grid = contacts.dataGridView1;
                // Each click adds one row, taking the grid from 2 rows to 4.
                Ui.Field<Button>(contacts, "button1").PerformClick();
                Ui.Field<Button>(contacts, "button1").PerformClick();
                Assert.Equal(4, grid.RowCount);

                Ui.OnFile(path);
                Ui.OnMessage();
                Ui.Click(form, "打开ToolStripMenuItem");
                // The open brings the grid back to the saved 2 rows; it is polled because the
                // update is not checked as done right after the click.
                Assert.True(Ui.Until(() => grid.RowCount == 2, 5));
                Assert.Equal(new object[] { 1, 2, 0 }, new object[] { (int)WriteData.groupLists[0].GroupListMenNum, (int)WriteData.groupLists[0].ConNum[0], (int)WriteData.groupLists[0].ConNum[1] });
                Assert.Equal(txContacts, WriteData.channels.Take(2).Select(c => (int)c.ChTxContact).ToArray());

                // 用户的“删除”照旧：列表里用到它的成员被删去，信道仍指向原来的联系人
                Ui.Field<Button>(contacts, "button1").PerformClick();
                // The channel points at contact 3 so the delete below must shift it.
                WriteData.channels[0].ChTxContact = 3;
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Deleting the row at index 1 removes contact 2: the list loses its only member,
                // and contact 3 moves down, so the channel ends at 2.
                Ui.Field<Button>(contacts, "button3").PerformClick();
                Assert.Equal(new object[] { 0, 0, 2 }, new object[] { (int)WriteData.groupLists[0].GroupListMenNum, (int)WriteData.groupLists[0].ConNum[0], (int)WriteData.channels[0].ChTxContact });
            });
        }

        [Fact]
        public void OpenRefusesAFileOfAnotherDataVersionOrModel()
        {
            Ui.WriteIni();
            string path = Path.Combine(Path.GetTempPath(), "refused.dat");
            File.Delete(path);
            Ui.Run(form =>
            {
                Ui.OnFile(path);
                Ui.Click(form, "保存ToolStripMenuItem");
                byte[] saved = File.ReadAllBytes(path);
                WriteData.contacts[1].CallID = 0x999;

                byte[] version = (byte[])saved.Clone();
                // The data version sits at offset 0 as UTF-16 text.
                Encoding.Unicode.GetBytes("V9.9.9").CopyTo(version, 0);
                File.WriteAllBytes(path, version);
                Ui.OnFile(path);
                Ui.Dialog refused = Ui.OnMessage();
                Ui.Click(form, "打开ToolStripMenuItem");
                Assert.StartsWith("保存文件的数据版本为 V9.9.9,", refused.Text);

                byte[] model = (byte[])saved.Clone();
                // The model sits at offset 34 as ASCII.
                Encoding.ASCII.GetBytes("D750").CopyTo(model, 34);
                File.WriteAllBytes(path, model);
                Ui.OnFile(path);
                refused = Ui.OnMessage();
                Ui.Click(form, "打开ToolStripMenuItem");
                Assert.Equal("保存数据的机型不匹配，该保存文件的机型为D750, 请重新检查", refused.Text);
                // Both refused opens leave the program's data untouched, including this value
                // changed after saving.
                Assert.Equal(0x999u, WriteData.contacts[1].CallID);
                // The model stays D644, as WriteIni set it.
                Assert.Equal("D644", Encoding.ASCII.GetString(WriteData.sysInfo.Protype).TrimEnd('\0'));
            });
        }

        [Fact]
        public void FileExitClosesTheMainWindow()
        {
            Ui.WriteIni();
            Ui.Run(form =>
            {
                // Exit must dispose the main form while its body is still running.
                Ui.Click(form, "退出ToolStripMenuItem");
                Assert.True(form.IsDisposed);
            });
        }
    }
}
