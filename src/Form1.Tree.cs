/*
 * Rebuilds the left-hand settings tree from the radio data held in WriteData each time the form is
 * activated, and handles right-click adding of channels, group lists, scan lists and zones.
 * Form1_Activated picks one of two layouts by WriteData.system. In the DMR layout it calls
 * Channel_flush to list channels by type, then fills group, scan and zone names. In the other
 * layout it builds zones with their channels, groups and scans from the psWT request structures.
 * Right-clicking stores the target kind in WriteData.AddNodeType, and the 添加 menu item later reads
 * it to decide which add handler to raise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        private void Form1_Activated(object sender, EventArgs e)
        {
            // The system string is compared exactly, so any value other than "DMR" takes the
            // second layout, which reads the psWT structures instead of channels, zones and
            // groupLists.
            if (WriteData.system == "DMR")
            {
                // Reads the SingleCall key of the SingleCallVisible section from the profile file
                // named by FileName into the 256-character temp buffer, with the current
                // WriteData.SingleCall as the default, so the stored value wins when the key
                // exists.
                Form1.GetPrivateProfileString("SingleCallVisible", "SingleCall", WriteData.SingleCall, this.temp, 256, this.FileName);
                WriteData.SingleCall = this.temp.ToString();
                // Channel capacity by model: 256 for D210, D781, D763, D710 and D642; 32 for D644,
                // D643, D632 and D641; 16 for any other model.
                int channelCount = 16;
                if (WriteData.IntercomModel == "D210" || WriteData.IntercomModel == "D781" || WriteData.IntercomModel == "D763" || WriteData.IntercomModel == "D710" || WriteData.IntercomModel == "D642")
                    channelCount = 256;
                else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                    channelCount = 32;
                // Unless single call is exactly "Open", the point-to-point call confirm flag is
                // cleared on every slot up to the capacity, including slots that hold no channel.
                if (WriteData.SingleCall != "Open")
                {
                    for (int index = 0; index < channelCount; ++index)
                        WriteData.channels[index].ChP2PCallConfirm = 0;
                }
                if (WriteData.language == "English")
                    this.treeView1.Nodes[0].Text = WriteData.englishRootNodeText;
                else
                    this.treeView1.Nodes[0].Text = WriteData.chooseModel;
                // With the DMR screen-and-keypad choice, a 快捷文本 node is appended under DMR
                // services unless the model is DM322, D320 or DM322T. The count test keeps
                // repeated activations from adding it twice. Any other choice removes the fourth
                // child, if present, from general settings and from DMR services.
                if (WriteData.chooseModel == "DMR有屏有键盘")
                {
                    if (WriteData.IntercomModel != "DM322" && WriteData.IntercomModel != "D320" && WriteData.IntercomModel != "DM322T")
                    {
                        if (this.treeView1.Nodes[0].Nodes[3].Nodes.Count <= 3)
                            this.treeView1.Nodes[0].Nodes[3].Nodes.Add("快捷文本");
                    }
                }
                else
                {
                    if (this.treeView1.Nodes[0].Nodes[2].Nodes.Count > 3)
                        this.treeView1.Nodes[0].Nodes[2].Nodes[3].Remove();
                    if (this.treeView1.Nodes[0].Nodes[3].Nodes.Count > 3)
                        this.treeView1.Nodes[0].Nodes[3].Nodes[3].Remove();
                }
                // Channel_flush clears and refills the channel-type sub-nodes before the zone loop
                // below writes zone names under the sub-node that follows them.
                this.Channel_flush();
                // Group lists are packed from index 0, so the first entry with GroupListNum 0 ends
                // the scan. Existing nodes are renamed in place and a node is appended only when
                // none exists at that index.
                for (int index = 0; index < 32; ++index)
                {
                    if (WriteData.groupLists[index].GroupListNum == 0)
                        break;
                    string groupName = Encoding.Unicode.GetString(WriteData.groupLists[index].GroupListName).TrimEnd('\0');
                    // The name is trimmed of trailing NULs and padded back to 8 UTF-16 characters,
                    // which is 16 bytes. For example, "组1" becomes "组1" plus six NULs. The node
                    // text is decoded from these padded bytes.
                    WriteData.groupLists[index].GroupListName = Encoding.Unicode.GetBytes(groupName.PadRight(8, '\0'));
                    if (this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.groupLists[index].GroupListName));
                    this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes[index].Text = Encoding.Unicode.GetString(WriteData.groupLists[index].GroupListName);
                }
                for (int index = 0; index < 32; ++index)
                {
                    if (WriteData.scanlist2_210[index].ScanListNum == 0)
                        break;
                    string scanName = Encoding.Unicode.GetString(WriteData.scanlist2_210[index].ScanListName).TrimEnd('\0');
                    // Scan names are localised by their first three characters. In English, a name
                    // starting "扫描 " with ScanListNum 2 becomes "Scan 2". In Chinese, a name
                    // starting "Sca" becomes "扫描 2". Names shorter than three characters are
                    // compared whole.
                    string prefix = scanName.Length >= 3 ? scanName.Substring(0, 3) : scanName;
                    if (WriteData.language == "English")
                    {
                        if (prefix == "扫描 ")
                            scanName = "Scan " + WriteData.scanlist2_210[index].ScanListNum.ToString();
                    }
                    else if (prefix == "Sca")
                        scanName = "扫描 " + WriteData.scanlist2_210[index].ScanListNum.ToString();
                    // Padded to 16 UTF-16 characters, which is 32 bytes.
                    WriteData.scanlist2_210[index].ScanListName = Encoding.Unicode.GetBytes(scanName.PadRight(16, '\0'));
                    // Trace with one scan node already present: at index 0 the count is 1, so the
                    // children are cleared and entry 0 is re-added with image 14. At index 1 the
                    // count is 1, which is not above 1, so entry 1 is appended. The list is
                    // therefore rebuilt from the first entry on each activation.
                    if (this.treeView1.Nodes[0].Nodes[4].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.scanlist2_210[index].ScanListName));
                    else
                    {
                        this.treeView1.Nodes[0].Nodes[4].Nodes.Clear();
                        this.treeView1.Nodes[0].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.scanlist2_210[index].ScanListName));
                        this.treeView1.Nodes[0].Nodes[4].Nodes[0].ImageIndex = 14;
                        this.treeView1.Nodes[0].Nodes[4].Nodes[0].SelectedImageIndex = 14;
                    }
                }
                // Up to 16 zones, ending at the first ZoneNum of 0. The zone node sits under
                // channel info at index 4 when both AnaChannelEd is "Open" and DigAnaPri is
                // exactly "OpEn". It sits at index 2 when only AnaChannelEd is "Open", and at
                // index 1 otherwise. This matches the channel-type nodes that Channel_flush fills
                // before it.
                for (int index = 0; index < 16; ++index)
                {
                    if (WriteData.zones[index].ZoneNum == 0)
                        break;
                    // English names are decoded as ASCII and trimmed of NULs. Chinese names are
                    // decoded as UTF-16 without trimming.
                    if (WriteData.language == "English")
                    {
                        if (WriteData.AnaChannelEd == "Open")
                        {
                            if (WriteData.DigAnaPri == "OpEn")
                            {
                                if (this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Count <= index)
                                    this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                                else
                                {
                                    // As with scans, an existing zone list is cleared and
                                    // restarted from this entry, and later entries are appended.
                                    this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Clear();
                                    this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                                }
                            }
                            else if (this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Count <= index)
                                this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                            else
                            {
                                this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Clear();
                                this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Count <= index)
                            this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                        else
                        {
                            this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Clear();
                            this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[index].ZoneName).TrimEnd('\0'));
                        }
                    }
                    else if (WriteData.AnaChannelEd == "Open")
                    {
                        if (WriteData.DigAnaPri == "OpEn")
                        {
                            if (this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Count <= index)
                                this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                            else
                            {
                                this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Clear();
                                this.treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Count <= index)
                            this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                        else
                        {
                            this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Clear();
                            this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                        }
                    }
                    else if (this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                    else
                    {
                        this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Clear();
                        this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[index].ZoneName));
                    }
                }
            }
            else
            {
                // In the second layout the root always shows chooseModel, whatever the language.
                this.treeView1.Nodes[0].Text = WriteData.chooseModel;
                // Only the "有屏有键盘" choice keeps a fourth child under general settings (菜单设定) and
                // under the fourth top-level node (快捷文本). Each is added only when missing. Every
                // other choice removes both.
                if (WriteData.chooseModel != "有屏有键盘")
                {
                    if (this.treeView1.Nodes[0].Nodes[2].Nodes.Count > 3)
                        this.treeView1.Nodes[0].Nodes[2].Nodes[3].Remove();
                    if (this.treeView1.Nodes[0].Nodes[3].Nodes.Count > 3)
                        this.treeView1.Nodes[0].Nodes[3].Nodes[3].Remove();
                }
                else
                {
                    if (this.treeView1.Nodes[0].Nodes[2].Nodes.Count <= 3)
                        this.treeView1.Nodes[0].Nodes[2].Nodes.Add("菜单设定");
                    if (this.treeView1.Nodes[0].Nodes[3].Nodes.Count <= 3)
                        this.treeView1.Nodes[0].Nodes[3].Nodes.Add("快捷文本");
                }
                // Zones here sit directly under channel info. Zonecharlnum gives how many channels
                // a zone holds, and a zone with 0 ends the loop. The channels of zone index come
                // from psWTChannelReqs at the same index.
                for (int index = 0; index < 16; ++index)
                {
                    int zoneChannelCount = (int)WriteData.psWTZoneReq.zonewf[index].Zonecharlnum;
                    if (zoneChannelCount == 0)
                        break;
                    if (this.treeView1.Nodes[0].Nodes[1].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTZoneReq.zonewf[index].ZoneName).TrimEnd('\0'));
                    this.treeView1.Nodes[0].Nodes[1].Nodes[index].Text = Encoding.Unicode.GetString(WriteData.psWTZoneReq.zonewf[index].ZoneName).TrimEnd('\0');
                    // Each channel node is reused or appended, then renamed. The channel info node
                    // is expanded so the zones and their channels show.
                    for (int index1 = 0; index1 < zoneChannelCount; ++index1)
                    {
                        if (this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes.Count <= index1)
                            this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTChannelReqs[index].chwf[index1].chname).TrimEnd('\0'));
                        this.treeView1.Nodes[0].Nodes[1].Nodes[index].Nodes[index1].Text = Encoding.Unicode.GetString(WriteData.psWTChannelReqs[index].chwf[index1].chname).TrimEnd('\0');
                        this.treeView1.Nodes[0].Nodes[1].Expand();
                    }
                }
                // Up to 32 group entries, stopping at the first Grpnum of 0. Names are decoded
                // without trimming.
                for (int index = 0; index < 32; ++index)
                {
                    if (WriteData.psWTGroupReq.group[index].Grpnum == 0)
                        break;
                    if (this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTGroupReq.group[index].Grpname));
                    this.treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes[index].Text = Encoding.Unicode.GetString(WriteData.psWTGroupReq.group[index].Grpname);
                }
                // Up to 16 scan lists, stopping at the first Listnum of 0, reusing or appending
                // nodes as for groups.
                for (int index = 0; index < 16; ++index)
                {
                    if (WriteData.psWTScanReq.scanlist[index].Listnum == 0)
                        break;
                    if (this.treeView1.Nodes[0].Nodes[4].Nodes.Count <= index)
                        this.treeView1.Nodes[0].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTScanReq.scanlist[index].Scanname));
                    this.treeView1.Nodes[0].Nodes[4].Nodes[index].Text = Encoding.Unicode.GetString(WriteData.psWTScanReq.scanlist[index].Scanname);
                }
            }
            // The window title is changed only for the two no-screen no-keypad model names. For
            // every other model the title is left as it was.
            if (!(WriteData.chooseModel == "No Screen No Keypad Series") && !(WriteData.chooseModel == "无屏无键盘系列"))
                return;
            this.Text = "JalveLin Ultimate Series Radio Programming Software V1.0";
        }

        /// <summary>
        /// Empties the channel-type sub-nodes of channel info and refills them from
        /// WriteData.channels, placing ChType n under sub-node n-1 for n from 1 to 4. Sub-nodes 1
        /// to 3 are cleared only when the settings in use show them, so a zone node at index 1 or 2
        /// is not wiped.
        /// </summary>
        public void Channel_flush()
        {
            this.treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Clear();
            if (WriteData.AnaChannelEd == "Open")
            {
                this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Clear();
                if (WriteData.DigAnaPri == "OpEn")
                {
                    this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Clear();
                    this.treeView1.Nodes[0].Nodes[1].Nodes[3].Nodes.Clear();
                }
            }
            // Capacity here is 256 for the "DMR有屏有键盘" choice, 32 for D644, D643, D632 and D641,
            // and 16 otherwise. This test differs from the model list in Form1_Activated.
            int channelCount = 16;
            if (WriteData.chooseModel == "DMR有屏有键盘")
                channelCount = 256;
            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                channelCount = 32;
            for (int index = 0; index < channelCount; ++index)
            {
                // Channels are packed from index 0, so the first ChNum of 0 ends the listing.
                if (WriteData.channels[index].ChNum == 0)
                    break;
                // For types 1 and 2, English names are decoded as ASCII and Chinese names as
                // UTF-16. Types 3 and 4 are always UTF-16.
                if (WriteData.channels[index].ChType == 1)
                {
                    if (WriteData.language == "English")
                        this.treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Add(Encoding.ASCII.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                    else
                        this.treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                }
                else if (WriteData.channels[index].ChType == 2)
                {
                    if (WriteData.language == "English")
                        this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.ASCII.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                    else
                        this.treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                }
                else if (WriteData.channels[index].ChType == 3)
                {
                    string str = Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0');
                    // The stored name is normalised to 8 UTF-16 characters (16 bytes) before it is
                    // shown. For example, a 3-character name gains five NULs, which the TrimEnd
                    // then drops from the node text.
                    WriteData.channels[index].ChName = Encoding.Unicode.GetBytes(str.PadRight(8, '\0'));
                    this.treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                }
                else if (WriteData.channels[index].ChType == 4)
                {
                    string str = Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0');
                    WriteData.channels[index].ChName = Encoding.Unicode.GetBytes(str.PadRight(8, '\0'));
                    this.treeView1.Nodes[0].Nodes[1].Nodes[3].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[index].ChName).TrimEnd('\0'));
                }
                else
                    MessageBox.Show(index.ToString());
            }
        }

        /// <summary>
        /// On a right click over a node, the Chinese or English label of the node decides whether
        /// it can take an add. A match attaches contextMenuStrip1 to that node and records the kind
        /// in AddNodeType: 1 digital channel, 2 analog channel, 3 group list, 4 scan information, 5
        /// and 6 the two mixed-priority channel kinds, 7 zone setting. Nodes with any other text
        /// get no menu and leave AddNodeType unchanged.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode nodeAt = this.treeView1.GetNodeAt(new Point(e.X, e.Y));
            if (nodeAt == null || e.Button != MouseButtons.Right)
                return;
            switch (nodeAt.Text)
            {
                case "数字信道":
                case "Digital channel":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 1;
                    break;
                case "Analog channel":
                case "模拟信道":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 2;
                    break;
                case "接收组列表":
                case "组呼":
                case "Group Call":
                case "Rx List":
                case "RegroupL":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 3;
                    break;
                case "扫描信息":
                case "Scan Information":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 4;
                    break;
                case "混合数字优先信道":
                case "DCHP":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 5;
                    break;
                case "混合模拟优先信道":
                case "ACHP":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 6;
                    break;
                case "区域设置":
                case "Zone setting":
                    nodeAt.ContextMenuStrip = this.contextMenuStrip1;
                    WriteData.AddNodeType = 7;
                    break;
            }
        }

        /// <summary>
        /// Handles the 添加 item using the kind stored by the last right click. Each channel kind is
        /// refused when the last slot within the model capacity already holds a channel; since
        /// channels are packed, that means the table is full. For example, a D644 checks
        /// channels[31]. The actual add is done by whatever subscribed to the matching Add event.
        /// </summary>
        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int channelCount = 16;
            if (WriteData.IntercomModel == "D210" || WriteData.IntercomModel == "D781" || WriteData.IntercomModel == "D763" || WriteData.IntercomModel == "D710" || WriteData.IntercomModel == "D642")
                channelCount = 256;
            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                channelCount = 32;
            if (WriteData.AddNodeType == 1)
            {
                if (WriteData.channels[channelCount - 1].ChNum != 0)
                {
                    if (WriteData.language == "English")
                        MessageBox_show("channel already added,no added", "warning");
                    else
                        MessageBox.Show("信道添加已满，禁止添加", "警告");
                    // Returning here skips the reset at the end, so AddNodeType keeps its value
                    // until the next right click or add.
                    return;
                }
                this.OnAddDigChannelData();
            }
            else if (WriteData.AddNodeType == 2)
            {
                if (WriteData.channels[channelCount - 1].ChNum != 0)
                {
                    if (WriteData.language == "English")
                        MessageBox_show("channel already added,no added", "warning");
                    else
                        MessageBox.Show("信道添加已满，禁止添加", "警告");
                    return;
                }
                this.OnAddAnaChannelData();
            }
            else if (WriteData.AddNodeType == 5)
            {
                if (WriteData.channels[channelCount - 1].ChNum != 0)
                {
                    if (WriteData.language == "English")
                        MessageBox_show("channel already added,no added", "warning");
                    else
                        MessageBox.Show("信道添加已满，禁止添加", "警告");
                    return;
                }
                // AddPriChType tells OnAddPriChannelData which mixed-priority type to create: 3 for
                // digital-priority and 4 for analog-priority, matching the ChType values in
                // Channel_flush.
                WriteData.AddPriChType = 3;
                this.OnAddPriChannelData();
            }
            else if (WriteData.AddNodeType == 6)
            {
                if (WriteData.channels[channelCount - 1].ChNum != 0)
                {
                    if (WriteData.language == "English")
                        MessageBox_show("channel already added,no added", "warning");
                    else
                        MessageBox.Show("信道添加已满，禁止添加", "警告");
                    return;
                }
                WriteData.AddPriChType = 4;
                this.OnAddPriChannelData();
            }
            else if (WriteData.AddNodeType == 3)
                this.OnAddGroupData();
            else if (WriteData.AddNodeType == 4)
                this.OnAddScanData();
            else if (WriteData.AddNodeType == 7)
            {
                // One zone is allowed, or two for D644, D643, D632 and D641. When the last allowed
                // slot is taken, the click does nothing and AddNodeType is not reset.
                int zoneLimit = 1;
                if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                    zoneLimit = 2;
                if (WriteData.zones[zoneLimit - 1].ZoneNum != 0)
                    return;
                this.OnAddZoneData();
            }
            // Resetting to 0 makes a later click without a new right click do nothing, since 0
            // matches no branch.
            WriteData.AddNodeType = 0;
        }

        // 右键添加：由各编辑界面完成添加
        private void OnAddDigChannelData()
        {
            // The null test raises the handler only when something has subscribed, so an add with
            // no listener is a silent no-op instead of a NullReferenceException. The five methods
            // below follow the same rule.
            if (AddDigChannelData != null) AddDigChannelData();
        }

        private void OnAddAnaChannelData()
        {
            if (AddAnaChannelData != null) AddAnaChannelData();
        }

        private void OnAddPriChannelData()
        {
            if (AddPriChannelData != null) AddPriChannelData();
        }

        private void OnAddGroupData()
        {
            if (AddGroupData != null) AddGroupData();
        }

        private void OnAddScanData()
        {
            if (AddScanData != null) AddScanData();
        }

        private void OnAddZoneData()
        {
            if (AddZoneData != null) AddZoneData();
        }

        /// <summary>
        /// Moves the selection to the right-clicked node, which a TreeView does not do on its own
        /// for right clicks. Over empty space nodeAt is null, which clears the selection.
        /// </summary>
        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode nodeAt = this.treeView1.GetNodeAt(e.X, e.Y);
            if (e.Button != MouseButtons.Right)
                return;
            this.treeView1.SelectedNode = nodeAt;
        }
    }
}
