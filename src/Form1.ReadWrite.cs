/*
 * Drives the main window's settings tree and the serial read and write of radio settings. A tree
 * click turns the clicked node's position into a WriteData index (channel, zone, scan list or
 * group) and then shows the matching editor form, which works from that shared WriteData state.
 * Reading and writing start the same way: databyread or databywrite checks and opens serialPort1,
 * fills connect-request structures in WriteData, turns them into byte arrays with
 * StructureToByteArray and stamps a checksum from BLCrc16CcittEncode, then starts a
 * BackgroundWorker and shows a modal progress form. The worker sends the connect request until
 * WriteData.serialFlag reads 1 and then waits for cancellation, which notifyFormClose requests for
 * both workers. When the read worker ends, the tree is rebuilt through dataReload.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;

namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        #region load
        /// <summary>
        /// Each branch compares the clicked node by identity against fixed positions under
        /// treeView1.Nodes[0], so reordering or inserting tree nodes changes which form a click
        /// opens. The branches are tested in order, and the first match wins.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == this.treeView1.Nodes[0])
            {
                this.treeView1.Nodes[0].Expand();
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[0])    /*生产信息*/
            {
                if (WriteData.system == "DMR")
                {
                    frm2.Show();
                    frm2.Activate();
                }
                else
                {
                    frm2.Show();
                    frm2.Activate();
                }       
            }
            else if (e.Node.Parent == this.treeView1.Nodes[0].Nodes[1])    /*频道联系人组*/
            {
            }
            else if (e.Node.Parent.Parent == this.treeView1.Nodes[0].Nodes[1])    /*频道联系人组*/
            {
                // Set for every click on a node two levels under the channel group, whatever the
                // system or sub-branch.
                WriteData.loadchname = 1;
                if (WriteData.system == "DMR")
                {
                    if (e.Node.Parent == this.treeView1.Nodes[0].Nodes[1].Nodes[0])    /*数字*/
                    {
                        // Upper bound of the channel scan: 256 for the keypad-and-screen model
                        // string, 32 for the four listed models, otherwise 16. WriteData.channels
                        // must hold at least this many entries, or the loop below runs past its
                        // end.
                        int tempMAXCHN = 16;
                        int index = 0;
                        if (WriteData.chooseModel == "DMR有屏有键盘")
                        {
                            tempMAXCHN = 256;
                        }
                        else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                        {
                            tempMAXCHN = 32;
                        }
                        // The clicked node's Index counts only channels of this ChType, so the
                        // loop counts matches until it reaches it. Example: types 1,2,1,1 in slots
                        // 0 to 3 and node Index 2: slot 0 is match 0, slot 2 is match 1, slot 3 is
                        // match 2, so actchn becomes 3. If no match is found, actchn keeps its old
                        // value.
                        for (int i = 0; i < tempMAXCHN; i++)
                        {
                            if (WriteData.channels[i].ChType == 1)
                            {
                                if (index == e.Node.Index)
                                {
                                    WriteData.actchn = i;
                                    break;
                                }
                                index++;
                            }
                        }                  
                        // refreshForm is shown and hidden at once, after actchn is set and before
                        // any editor appears, so whatever it does when made visible sees the new
                        // index without the form staying on screen.
                        refreshForm.Show();
                        refreshForm.Hide();
                        AnaChannelInfo.Hide();
                        frm2.Hide();
                        frm3.Hide();
                        frm4.Hide();
                        frm5.Hide();
                        frm7.Hide();
                        frm8.Hide();
                        frm9.Hide();
                        frm10.Hide();
                        frm11.Hide();
                        frm12.Hide();
                        frm14.Hide();
                        zonelistForm.Hide();
                        MixChannel.Hide();

                        // The other editors were hidden first, so the digital channel editor is
                        // the only one of these left showing.
                        DigChannelInfo.Show();
                    }
                    else if (e.Node.Parent == this.treeView1.Nodes[0].Nodes[1].Nodes[1])    /*模拟*/
                    {
                        // With AnaChannelEd other than "Open", nodes under this branch are treated
                        // as zones: their Index goes to actZone and the zone list form opens
                        // instead of the analog editor.
                        if (WriteData.AnaChannelEd == "Open")
                        {
                            int tempMAXCHN = 16;
                            int index = 0;
                            if (WriteData.chooseModel == "DMR有屏有键盘")
                            {
                                tempMAXCHN = 256;
                            }
                            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                            {
                                tempMAXCHN = 32;
                            }
                            for (int i = 0; i < tempMAXCHN; i++)
                            {
                                if (WriteData.channels[i].ChType == 2)
                                {
                                    if (index == e.Node.Index)
                                    {
                                        WriteData.actchn = i;
                                        break;
                                    }
                                    index++;
                                }
                            }
                            refreshForm.Show();
                            refreshForm.Hide();
                            DigChannelInfo.Hide();
                            frm2.Hide();
                            frm3.Hide();
                            frm4.Hide();
                            frm5.Hide();
                            frm7.Hide();
                            frm8.Hide();
                            frm9.Hide();
                            frm10.Hide();
                            frm11.Hide();
                            frm12.Hide();
                            frm14.Hide();
                            zonelistForm.Hide();
                            MixChannel.Hide();
                            AnaChannelInfo.Show();
                            AnaChannelInfo.Activate();
                        }
                        else
                        {
                            // The node's position under the analog branch is used directly as the
                            // zone number.
                            WriteData.actZone = e.Node.Index;
                            refreshForm.Show();
                            refreshForm.Hide();
                            zonelistForm.Show();
                            zonelistForm.Activate(); 
                        }
                    }
                    else if(e.Node.Parent == this.treeView1.Nodes[0].Nodes[1].Nodes[2])    /*数字模拟*/
                    {
                        // DigAnaPri set to "Close" makes this branch act as a zone list, as with
                        // the analog branch; any other value opens the mixed channel editor for a
                        // ChType 3 channel.
                        if (WriteData.DigAnaPri == "Close")
                        {
                            WriteData.actZone = e.Node.Index;
                            refreshForm.Show();
                            refreshForm.Hide();
                            zonelistForm.Show();
                            zonelistForm.Activate(); 
                        }
                        else
                        {
                            int tempMAXCHN = 16;
                            int index = 0;
                            if (WriteData.chooseModel == "DMR有屏有键盘")
                            {
                                tempMAXCHN = 256;
                            }
                            else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                            {
                                tempMAXCHN = 32;
                            }
                            for (int i = 0; i < tempMAXCHN; i++)
                            {
                                if (WriteData.channels[i].ChType == 3)
                                {
                                    if (index == e.Node.Index)
                                    {
                                        WriteData.actchn = i;
                                        break;
                                    }
                                    index++;
                                }
                            }

                            refreshForm.Show();
                            refreshForm.Hide();
                            AnaChannelInfo.Hide();
                            frm2.Hide();
                            frm3.Hide();
                            frm4.Hide();
                            frm5.Hide();
                            frm7.Hide();
                            frm8.Hide();
                            frm9.Hide();
                            frm10.Hide();
                            frm11.Hide();
                            frm12.Hide();
                            frm14.Hide();

                            zonelistForm.Hide();
                            DigChannelInfo.Hide();
                            MixChannel.Show();
                            MixChannel.Activate();
                        }                    
                    }
                    else if(e.Node.Parent == this.treeView1.Nodes[0].Nodes[1].Nodes[3])    /*跳频*/
                    {
                        // Frequency-hop channels use ChType 4 and share the mixed channel editor
                        // with the ChType 3 branch.
                        int tempMAXCHN = 16;
                        int index = 0;
                        if (WriteData.chooseModel == "DMR有屏有键盘")
                        {
                            tempMAXCHN = 256;
                        }
                        else if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641")
                        {
                            tempMAXCHN = 32;
                        }
                        for (int i = 0; i < tempMAXCHN; i++)
                        {
                            if (WriteData.channels[i].ChType == 4)
                            {
                                if (index == e.Node.Index)
                                {
                                    WriteData.actchn = i;
                                    break;
                                }
                                index++;
                            }
                        }
                        refreshForm.Show();
                        refreshForm.Hide();
                        AnaChannelInfo.Hide();
                        
                        frm2.Hide();
                        frm3.Hide();
                        frm4.Hide();
                        frm5.Hide();
                        frm7.Hide();
                        frm8.Hide();
                        frm9.Hide();
                        frm10.Hide();
                        frm11.Hide();
                        frm12.Hide();

                        frm14.Hide();

                        zonelistForm.Hide();
                        DigChannelInfo.Hide();
                        MixChannel.Show();
                        MixChannel.Activate();
                    }
                    else if(e.Node.Parent == this.treeView1.Nodes[0].Nodes[1].Nodes[4])    /*自由*/
                    {
                        // Nodes under this last branch always select a zone; no channel lookup is
                        // made.
                        WriteData.actZone = e.Node.Index;
                        refreshForm.Show();
                        refreshForm.Hide();
                        zonelistForm.Show();
                        zonelistForm.Activate(); 
                    }
                }
                else
                {
                    // Outside DMR the tree holds zones with channels beneath them, so both indexes
                    // come straight from node positions. Example: the third channel under the
                    // second zone gives actchn 2 and actZone 1.
                    WriteData.actchn = e.Node.Index;
                    WriteData.actZone = e.Node.Parent.Index;
                    refreshForm.Show();
                    refreshForm.Hide();
                    channelInfoForm.Show();
                    channelInfoForm.Activate();                    
                    // channelInfoShown is invoked only when it has been assigned.
                    if (channelInfoShown != null)
                    {
                        channelInfoShown.Invoke();
                    }                	
                }
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[2].Nodes[0])   /*系统设定*/
            {
                if (WriteData.system == "DMR")
                {
                    frm3.Show();
                    frm3.Activate();
                }
                else
                {
                    frm3.Show();
                    frm3.Activate();
                }       
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[2].Nodes[1])   /*密钥设置*/
            {
                if (WriteData.system == "DMR")
                {
                    frm4.Show();
                    frm4.Activate();
                }
                else
                {
                    frm4.Show();
                    frm4.Activate();
                }       
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[2].Nodes[2])   /*修改密码V3*/
            {
                if (WriteData.system == "DMR")
                {
                    frm14.Show();
                    frm14.Activate();
                }
                else
                { 
                    frm5.Show();
                    frm5.Activate();
                }       
            }
            else if (e.Node.Parent == this.treeView1.Nodes[0].Nodes[4])     /*扫描*/
            {
                if (WriteData.system == "DMR")
                {
                    // The node's position under the scan branch selects the scan list that frm7
                    // edits.
                    WriteData.curScanList = e.Node.Index;
                    refreshForm.Show();
                    refreshForm.Hide();
                    frm7.Show();
                    frm7.Activate();
                }
                else
                {
                    WriteData.curScanList = e.Node.Index;
                    refreshForm.Show();
                    refreshForm.Hide();
                    frm7.Show();
                    frm7.Activate();
                }       
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[5])            /*声码器*/
            {
                if (WriteData.system == "DMR")
                {
                    frm8.Show();
                    frm8.Activate();
                }
                else
                {
                    frm8.Show();
                    frm8.Activate();
                }       
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[3].Nodes[0])   /*联系人*/
            {
                if (WriteData.system == "DMR")
                {
                    frm9.Show();
                    frm9.Activate();
                }
                else
                {
                    frm9.Show();
                    frm9.Activate();
                }       
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[3].Nodes[1])   /*组*/
            {
                frm10.Show();
                frm10.Activate();
            }
            else if (e.Node.Parent == this.treeView1.Nodes[0].Nodes[3].Nodes[2])   /*区域管理*/
            {
                // The node's position under area management selects the group that frm11 edits.
                WriteData.curGroup = e.Node.Index;
                refreshForm.Show();
                refreshForm.Hide();
                frm11.Show();
                frm11.Activate();
            }
            else if (e.Node == this.treeView1.Nodes[0].Nodes[6])            /*快捷文本*/
            { 
                if (WriteData.system == "DMR")
                {
                    frm12.Show();
                    frm12.Activate();
                }
                else
                {
                    frm12.Show();
                    frm12.Activate();
                }
        
            }
            #region 1003
            // Runs after the if/else chain on every click, matched on node text, so a node that
            // matched above and also carries one of these texts opens both forms.
            switch (e.Node.Text)
            {
                case "菜单设定":
                    menusetform.Show();
                    menusetform.Activate();
                    break;
                case "快捷文本":
                    textform.Show();
                    textform.Activate();
                    break;

            }
            #endregion
        }

        /// <summary>
        /// Closing this form ends the whole application once closeSession has been invoked.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // closeSession runs before the application exits, so it is called on every close of
            // this form.
            closeSession.Invoke();
            e.Cancel = false;
            // Mono raises FormClosing again from inside Application.Exit; only the first call exits.
            if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit();
        }

        /// <summary>
        /// The toolbar button and toolStripMenuItem3 both start the same read.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            databyread();
 
        }

        /// <summary>
        /// The toolbar button and toolStripMenuItem4 both start the same write.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            databywrite();
        }

        /// <summary>
        /// Returns the structure's marshaled layout: the array length is Marshal.SizeOf(obj), not
        /// its managed size. The unmanaged buffer is freed once the bytes are copied out.
        /// </summary>
        public static byte[] StructureToByteArray(object obj)
        {
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            Marshal.StructureToPtr(obj, ptr, true);
            Marshal.Copy(ptr, arr, 0, len);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// obj must be a boxed struct of the wire type; it is replaced with a new boxed value. len
        /// bytes are copied from startoffset. A failed copy is written to the console and not
        /// rethrown; obj then keeps the value passed in.
        /// </summary>
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj, int startoffset)
        {
            int len = System.Runtime.InteropServices.Marshal.SizeOf(obj);
            IntPtr i = System.Runtime.InteropServices.Marshal.AllocHGlobal(len);
            // Copying obj into the buffer first means that, if the array copy below fails, the
            // buffer still holds obj's old fields and the read-back returns them.
            System.Runtime.InteropServices.Marshal.StructureToPtr(obj, i, false);

            obj = System.Runtime.InteropServices.Marshal.PtrToStructure(i, obj.GetType());

            try
            {
                // Needs at least startoffset + len bytes in bytearray; for a 20-byte structure at
                // startoffset 6 the array must be 26 bytes or longer, or the copy throws and the
                // catch below takes over.
                System.Runtime.InteropServices.Marshal.Copy(bytearray, startoffset, i, len);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("ByteArrayToStructure FAIL: error " + e.ToString());   
            }
            obj = System.Runtime.InteropServices.Marshal.PtrToStructure(i, obj.GetType());

            System.Runtime.InteropServices.Marshal.FreeHGlobal(i);
        }

        /// <summary>
        /// index counts from 1: index 1 reads bit 0 and index 8 reads bit 7. Zero and negative
        /// indexes also read bit 0, and indexes of 9 or more give 0 because the byte is shifted
        /// out. Example: input 4 (binary 100) and index 3 gives 4 &gt;&gt; 2 = 1.
        /// </summary>
        public static int GetbitValue(byte input, int index)
        {
            int temp= index > 0 ? (input >> (index - 1)) : input;
            return temp & 1;
        }

        public void addNode()
        {
            // Adds a child node under the fifth top-level node of treeView1, which must exist or
            // the indexer throws.
            treeView1.Nodes[4].Nodes.Add(new TreeNode("yezi"));
        }
        #endregion 
        #region 读写频
        #region 串口通讯部分
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Opened modally, so the caller waits here until chooseform closes.
            chooseform.ShowDialog();
        }

        private void 读写频密码更改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            changePassWord.ShowDialog();
        }
        #endregion
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            databyread();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            databywrite();

        }

        /// <summary>
        /// Read entry point: validates and opens the port, prepares the connect requests with their
        /// checksums, then runs bkWorker behind the modal notifyForm.
        /// </summary>
        private void databyread()
        {
            // An empty port name stops the read before the port is touched; the message language
            // follows WriteData.language.
            if (WriteData.portname == "")
            {

                if (WriteData.language == "English")
                {
                    MessageBox_show("please check port", "error");
                }
                else
                {
                    MessageBox.Show("请检查串口", "错误");
                }
                return;
            }
            // PortName and BaudRate are only assigned while the port is closed, because SerialPort
            // does not allow the port name to change on an open port.
            if (!serialPort1.IsOpen)
            {
                serialPort1.PortName = WriteData.portname;
                serialPort1.BaudRate = WriteData.BaudRate;
                Thread.Sleep(100);
            }
            try
            {
                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();
                }
            }
            catch
            {
                if (WriteData.language == "English")
                {
                    MessageBox_show("Please Check Serial Port", "ERROR");
                }
                else
                {
                    MessageBox.Show("请检查串口", "错误");
                }
                serialPort1.Close();
            }
            // Connect request header. receiverMID 0x300, senderMID 0x2B00 and msgType 2 are the
            // same values that databywrite puts in every write request; msgID tells the requests
            // apart.
            WriteData.pcConnectReq.msgHead.len              = 34;
            WriteData.pcConnectReq.msgHead.receiverMID      = 0x300;
            WriteData.pcConnectReq.msgHead.senderMID        = 0x2B00;
            WriteData.pcConnectReq.msgHead.msgType          = 0x2;
            WriteData.pcConnectReq.msgHead.msgID            = 0x1140;
            WriteData.pcConnectReq.msgHead.msgLen           = 0x16;
            WriteData.pcConnectReq.connectFlag              = 0x0AA05FF5;
            // connectType 0 asks for a read; databywrite sends the same request with 1.
            WriteData.pcConnectReq.connectType              = 0x0;
            // Copies the eight Protype bytes from the system info into the request.
            for (int i = 0; i < 8; i++)
            {
                WriteData.pcConnectReq.Protype[i] = WriteData.sysInfo.Protype[i];
            }
            WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
            // The checksum covers the serialized bytes from offset 4 up to the last four; for a
            // 34-byte array that is bytes 4 to 29. It is stored only in the structure here:
            // PCCPConnectReq is rebuilt from pcConnectReq inside ProcessProgress, so the array
            // actually sent carries it.
            WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);

            /*PS指令都是数组*/
            WriteData.PCSPConnectReq        = StructureToByteArray(WriteData.psConnectReq);
            // Checksum over bytes 4 to 17 of the PS connect request. ProcessProgress serializes
            // psConnectReq again before sending, which puts this value into the 22 bytes written.
            WriteData.psConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPConnectReq, 4, 14); 
            /*PS读频密钥*/
            WriteData.psKeyReq.keyType      = 0x0;
            WriteData.PCSPKeyReq            = StructureToByteArray(WriteData.psKeyReq);
            // keyType 0 here and 1 in databywrite; the checksum covers bytes 4 to 15.
            WriteData.psKeyReq.msgTail.crc  = BLCrc16CcittEncode(WriteData.PCSPKeyReq, 4, 12);
            /*PS灯光音量编码*/
            WriteData.psEffectReq.Opt       = 1;
            WriteData.PCSPEffectReq         = StructureToByteArray(WriteData.psEffectReq);
            WriteData.psEffectReq.msgTail.crc       = BLCrc16CcittEncode(WriteData.PCSPEffectReq, 4, 16);
            // Serialized a second time so that PCSPEffectReq holds the checksum just computed over
            // bytes 4 to 19.
            WriteData.PCSPEffectReq         = StructureToByteArray(WriteData.psEffectReq);

            // bkWorker is started before ShowDialog because ShowDialog blocks until notifyForm
            // closes, which completeWorkWithRead does when the worker ends.
            if (serialPort1.IsOpen)
            {
                notifyForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                bkWorker.RunWorkerAsync();
                notifyForm.ShowDialog();
            }
        }

        /// <summary>
        /// Write entry point: same checks and connect setup as databyread with connectType 1, plus
        /// the headers of every write request and the programming timestamp, then runs
        /// bkWorkerbywrite behind notifyFormbywrite.
        /// </summary>
        private void databywrite()
        {
            refreshForm.Show();
            // When pswnull is 1, this call only resets it to 0 and writes nothing; the next call
            // goes through normally.
            if (WriteData.pswnull == 1)
            {
                refreshForm.Hide();
                WriteData.pswnull = 0;
            }
            else
            {
                refreshForm.Hide();
                if (WriteData.portname == "")
                {
                    if (WriteData.language == "English")
                    {
                        MessageBox_show("please check port", "error");
                    }
                    else
                    {
                        MessageBox.Show("请检查串口", "错误");
                    }

                    return;
                }
                /******************************对应析构对应数据通讯数组******************************/
                if (!serialPort1.IsOpen)
                {
                    serialPort1.PortName = WriteData.portname;
                    serialPort1.BaudRate = WriteData.BaudRate;
                }
                WriteData.pcConnectReq.msgHead.len = 34;
                WriteData.pcConnectReq.msgHead.receiverMID = 0x300;
                WriteData.pcConnectReq.msgHead.senderMID = 0x2B00;
                WriteData.pcConnectReq.msgHead.msgType = 0x2;
                WriteData.pcConnectReq.msgHead.msgID = 0x1140;
                WriteData.pcConnectReq.msgHead.msgLen = 0x16;
                WriteData.pcConnectReq.connectFlag = 0x0AA05FF5;
                // connectType 1 marks the connect request as a write; the rest of the header
                // matches the read request.
                WriteData.pcConnectReq.connectType = 0x1;   //write mode
                {
                    for (int i = 0; i < 8; i++)
                    {
                        WriteData.pcConnectReq.Protype[i] = WriteData.sysInfo.Protype[i];
                    }
                }
                WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);

                WriteData.PCSPConnectReq = StructureToByteArray(WriteData.psConnectReq);
                WriteData.psConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPConnectReq, 4, 14);
                WriteData.psKeyReq.keyType = 0x01;
                WriteData.PCSPKeyReq = StructureToByteArray(WriteData.psKeyReq);
                WriteData.psKeyReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPKeyReq, 4, 12);

                // Each write request gets the same receiver, sender and message type; msgID runs
                // 0x1197 to 0x119F across the version, system, zone, channel, vocoder key, scan,
                // contact, group and text requests.
                WriteData.psWTVERReq.msgHead.receiverMID = 0x300;
                WriteData.psWTVERReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTVERReq.msgHead.msgType = 0x2;
                WriteData.psWTVERReq.msgHead.msgID = 0x1197;
                WriteData.psWTVERReq.WriteKey = 0x0;

                WriteData.pcWriteReq.msgHead.receiverMID = 0x300;
                WriteData.pcWriteReq.msgHead.senderMID = 0x2B00;
                WriteData.pcWriteReq.msgHead.msgType = 0x2;
                WriteData.pcWriteReq.msgHead.msgID = 0x1144;

                // The decimal digits are parsed as hexadecimal, so each digit lands in its own
                // four-bit nibble: minute 45 becomes 0x45 (69) and month 9 becomes 0x09. Every
                // field except the year has at most two digits, so it fits in a byte.
                WriteData.psWTSYSSETReq.CPYear = Convert.ToUInt16(DateTime.Now.Year.ToString(), 16);
                WriteData.psWTSYSSETReq.CPMonth = Convert.ToByte(DateTime.Now.Month.ToString(), 16);
                WriteData.psWTSYSSETReq.CPDay = Convert.ToByte(DateTime.Now.Day.ToString(), 16);
                WriteData.psWTSYSSETReq.CPHour = Convert.ToByte(DateTime.Now.Hour.ToString(), 16);
                WriteData.psWTSYSSETReq.CPMinute = Convert.ToByte(DateTime.Now.Minute.ToString(), 16);
                WriteData.psWTSYSSETReq.CPSecond = Convert.ToByte(DateTime.Now.Second.ToString(), 16);

                WriteData.psWTSYSSETReq.msgHead.receiverMID = 0x300;
                WriteData.psWTSYSSETReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTSYSSETReq.msgHead.msgType = 0x2;
                WriteData.psWTSYSSETReq.msgHead.msgID = 0x1198;
                WriteData.psWTSYSSETReq.WriteKey = 0x0;

                WriteData.psWTZoneReq.msgHead.msgID = 0x1199;
                WriteData.psWTZoneReq.msgHead.receiverMID = 0x300;
                WriteData.psWTZoneReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTZoneReq.msgHead.msgType = 0x2;
                WriteData.psWTChannelReq.msgHead.receiverMID = 0x300;
                WriteData.psWTChannelReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTChannelReq.msgHead.msgType = 0x2;
                WriteData.psWTChannelReq.msgHead.msgID = 0x119A;
                WriteData.psWTChannelReq.WriteKey = 0x0;

                WriteData.psWTScanReq.msgHead.receiverMID = 0x300;
                WriteData.psWTScanReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTScanReq.msgHead.msgType = 0x2;
                WriteData.psWTScanReq.msgHead.msgID = 0x119C;
                WriteData.psWTScanReq.WriteKey = 0x0;

                WriteData.psWTContactReq.msgHead.receiverMID = 0x300;
                WriteData.psWTContactReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTContactReq.msgHead.msgType = 0x2;
                WriteData.psWTContactReq.msgHead.msgID = 0x119D;
                WriteData.psWTContactReq.WriteKey = 0x0;

                WriteData.psWTGroupReq.msgHead.receiverMID = 0x300;
                WriteData.psWTGroupReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTGroupReq.msgHead.msgType = 0x2;
                WriteData.psWTGroupReq.msgHead.msgID = 0x119E;
                WriteData.psWTGroupReq.WriteKey = 0x0;

                WriteData.psWTTextReq.msgHead.receiverMID = 0x300;
                WriteData.psWTTextReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTTextReq.msgHead.msgType = 0x2;
                WriteData.psWTTextReq.msgHead.msgID = 0x119F;
                WriteData.psWTVockeyReq.msgHead.receiverMID = 0x300;
                WriteData.psWTVockeyReq.msgHead.senderMID = 0x2B00;
                WriteData.psWTVockeyReq.msgHead.msgType = 0x2;
                WriteData.psWTVockeyReq.msgHead.msgID = 0x119B;
                WriteData.psWTVockeyReq.WriteKey = 0x0;

                // Opt is 3 for a write and 1 for a read. The checksum covers bytes 4 to 19.
                WriteData.psEffectReq.Opt = 3;
                WriteData.PCSPEffectReq = StructureToByteArray(WriteData.psEffectReq);
                WriteData.psEffectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPEffectReq, 4, 16);
                // Here the open and the worker start share one try, so any failure shows the port
                // message, closes the port and returns without showing the dialog.
                try
                {
                    if (!serialPort1.IsOpen)
                    {
                        serialPort1.Open();  //open serialporr
                        Thread.Sleep(100);
                    }
                    notifyFormbywrite.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    bkWorkerbywrite.RunWorkerAsync();
                    notifyFormbywrite.ShowDialog();
                }
                catch
                {
                    if (WriteData.language == "English")
                    {
                        MessageBox_show("please check port", "error");
                    }
                    else
                    {
                        MessageBox.Show("请检查串口", "错误");
                    }
                    serialPort1.Close();
                    return;
                }
            }
        }

        /*对应读频*/
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the int from ProcessProgress becomes the worker's result.
            e.Result = ProcessProgress(bkWorker, e);
        }

        /// <summary>
        /// Turns each reported percentage into the progress text and bar value of notifyForm.
        /// </summary>
        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (WriteData.language == "English")
            {
                notifyForm.SetNotifyInfo(e.ProgressPercentage, "Read Progress  " + Convert.ToString(e.ProgressPercentage) + "%");
            }
            else
            {
                notifyForm.SetNotifyInfo(e.ProgressPercentage, "读频进度  " + Convert.ToString(e.ProgressPercentage) + "%");
            }
        }
        
        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
            completeWorkWithRead();
        }

        /// <summary>
        /// Runs when the read worker ends, whether it returned or was cancelled; closing notifyForm
        /// lets databyread's ShowDialog return, and the tree is then rebuilt.
        /// </summary>
        private void completeWorkWithRead()
        {
            notifyForm.isClickClose = false;
            notifyForm.Close();
            dataReload();
        }
        
        /// <summary>
        /// Child nodes are cleared before reloadChannels is invoked. DMR clears the digital and analog channel
        /// lists and area management; otherwise all channel groups and the scan lists are cleared.
        /// </summary>
        public void dataReload()
        {
            if (WriteData.system == "DMR")
            {
                treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Clear();
                treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Clear();
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Clear();
            }
            else
            {
                treeView1.Nodes[0].Nodes[1].Nodes.Clear();
                treeView1.Nodes[0].Nodes[4].Nodes.Clear();
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Clear();
            }
            // The child nodes are cleared first so that reloadChannels rebuilds them instead of
            // adding to the old ones, which would shift the node indexes the click handler relies
            // on.
            reloadChannels.Invoke();
            refreshForm.Show();
            refreshForm.Hide();
        }
        
        /// <summary>
        /// Sends the read connect request until serialFlag reads 1, then waits until the worker is
        /// cancelled. Returns -1 on cancellation, and also at once if the port is closed.
        /// </summary>
        private int ProcessProgress(object sender, DoWorkEventArgs e)
        {
            int i;

            // passWord is reset before each read session.
            WriteData.passWord = 0;
            if (serialPort1.IsOpen)
            {
                bkWorker.ReportProgress(0);
                // Sets a 5000 ms interval on timer; it is started just before the connect request
                // is sent.
                timer.Interval = 5000;
                if (WriteData.system == "DMR")
                {
                    // When CPKey is 1, the stored CPWriteKey goes into the request's readKey
                    // field; otherwise readKey is 0.
                    if (WriteData.sysSet.CPKey == 1)
                    {
                        WriteData.pcConnectReq.readKey = WriteData.sysSet.CPWriteKey;
                    }
                    else
                    {
                        WriteData.pcConnectReq.readKey = 0;
                    }
                    WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                    WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);
                    // Serialized again after the checksum is stored so that the bytes sent include
                    // it.
                    WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                    timer.Start();
                    WriteData.serialFlag = 0;
                    WriteData.bufferOffset = 0;                            
                    // At most 10 sends, 500 ms apart. serialFlag is checked before each send, so
                    // at least one request always goes out.
                    for (i = 0; i < 10; i++)
                    {
                        if (WriteData.serialFlag == 1)
                        {
                            break;
                        }

                        serialPort1.Write(WriteData.PCCPConnectReq, 0, WriteData.PCCPConnectReq.Length);
                        Thread.Sleep(500);
                    }
                    // After the send loop, the DMR path waits here and never reaches the PS
                    // section below; its only exit is the cancellation return in this loop.
                    Thread.Sleep(1000);
                    while (true)
                    {
                        if (bkWorker.CancellationPending == true)
                        {
                            e.Cancel = true;

                            if (serialPort1.IsOpen)
                            {
                                serialPort1.Close();
                            }
                            return -1;
                        }
                    }
                }

                // Rebuilt from psConnectReq so the array holds the checksum stored on it in
                // databyread or databywrite.
                WriteData.PCSPConnectReq = StructureToByteArray(WriteData.psConnectReq);
                timer.Start();
                WriteData.serialFlag = 0;
                WriteData.bufferOffset = 0;
                // Up to 16 tries: the receive data is cleared, the first 22 bytes are written,
                // then after 200 ms serialFlag is checked.
                for (i = 0; i < 16; ++i)
                {
                    cleanSerialportData();
                    serialPort1.Write(WriteData.PCSPConnectReq, 0, 22);
                    Thread.Sleep(200);
                    if (WriteData.serialFlag == 1)
                    {
                        break;
                    }
                }
                // Polls CancellationPending until CancelAsync is called, then closes the port and
                // returns -1.
                while (true)
                {
                    if (bkWorker.CancellationPending == true)
                    {
                        e.Cancel = true;

                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Close();
                        }
                        return -1;
                    }

                }
            }               
            return -1;
        }

        /// <summary>
        /// Stops the timer, closes the port and cancels both workers. Cancelling is what lets the
        /// wait loops in ProcessProgress and ProcessProgressbywrite return, since they poll
        /// CancellationPending.
        /// </summary>
        private void notifyFormClose()
        {
            timer.Stop();
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            bkWorker.CancelAsync();
            bkWorkerbywrite.CancelAsync();
        }
        /*对应写频数据通讯时数组*/
        public void DoWorkbywrite(object sender, DoWorkEventArgs e)
        {
            // Runs on the write worker's thread; the int from ProcessProgressbywrite becomes the
            // worker's result.
            e.Result = ProcessProgressbywrite(bkWorkerbywrite, e);
        }

        public void ProgessChangedbywrite(object sender, ProgressChangedEventArgs e)
        {
            if (WriteData.language == "English")
            {
                notifyFormbywrite.SetNotifyInfo(e.ProgressPercentage, "Write Progress:  " + Convert.ToString(e.ProgressPercentage) + "%");
            }
            else
            {
                notifyFormbywrite.SetNotifyInfo(e.ProgressPercentage, "写频进度:  " + Convert.ToString(e.ProgressPercentage) + "%");
            }
        }

        /// <summary>
        /// Closing notifyFormbywrite lets databywrite's ShowDialog return. Unlike a read, no tree
        /// reload follows.
        /// </summary>
        public void CompleteWorkbywrite(object sender, RunWorkerCompletedEventArgs e)
        {
            notifyFormbywrite.isClickClose = false;
            notifyFormbywrite.Close();
        }

        /// <summary>
        /// Same sequence as ProcessProgress for the write session: the DMR path sends the CP
        /// connect request and the other path sends the PS one, and both then wait for cancellation
        /// and return -1.
        /// </summary>
        private int ProcessProgressbywrite(object sender, DoWorkEventArgs e)
        {
            WriteData.passWord = 0;
            if (serialPort1.IsOpen)
            {
                timer.Interval = 5000;
                bkWorkerbywrite.ReportProgress(0);
                if (WriteData.system == "DMR")
                {
                    if (WriteData.sysSet.CPKey == 1)
                    {
                        WriteData.pcConnectReq.readKey = WriteData.sysSet.CPWriteKey;
                    }
                    else
                    {
                        WriteData.pcConnectReq.readKey = 0;
                    }
                    WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                    WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);
                    WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                    WriteData.serialFlag = 0;
                    WriteData.bufferOffset = 0;
                    timer.Start();
                    // Up to 16 sends, 300 ms apart, stopping early once serialFlag reads 1 before
                    // a send.
                    for (int i = 0; i < 16; i++)
                    {
                        if (WriteData.serialFlag == 1)
                        {
                            break;
                        }

                        serialPort1.Write(WriteData.PCCPConnectReq, 0, WriteData.PCCPConnectReq.Length);
                        Thread.Sleep(300);
                    }
                    Thread.Sleep(1000);
                    while (true)
                    {
                        if (bkWorkerbywrite.CancellationPending == true)
                        {
                            e.Cancel = true;
                            if (serialPort1.IsOpen)
                            {
                                serialPort1.Close();
                            }
                            return -1;
                        }
                    }
                }
                // Rebuilt so the 22 bytes sent include the checksum stored on psConnectReq in
                // databywrite.
                WriteData.PCSPConnectReq = StructureToByteArray(WriteData.psConnectReq);
                WriteData.serialFlag = 0;
                WriteData.bufferOffset = 0;
                timer.Interval = 5000;
                timer.Start();
                // Same retry pattern as the read path, but with 300 ms between tries instead of
                // 200 ms.
                for (int i = 0; i < 16; i++)
                {
                    cleanSerialportData();
                    serialPort1.Write(WriteData.PCSPConnectReq, 0, 22);
                    Thread.Sleep(300);
                    if (WriteData.serialFlag == 1)
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (bkWorkerbywrite.CancellationPending == true)
                    {
                        e.Cancel = true;
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Close();
                        }
                        return -1;
                    }

                }
            }
            return -1;
        }
        
        /// <summary>
        /// Table-driven CRC over datalength bytes starting at offset: starts at 0xFFFF and shifts
        /// right with no final XOR. A datalength of zero or less returns 0xFFFF unchanged. offset +
        /// datalength must stay within data.
        /// </summary>
        public static ushort BLCrc16CcittEncode(byte[] data, int offset, int datalength)
        {
            ushort Crc16CcittInitVal = 0xFFFF;
            ushort crc = Crc16CcittInitVal;
            while (datalength > 0)
            {
                // The table index is the low byte of crc XOR the data byte, so
                // WriteData.gDllCrc16ccittTable must have 256 entries.
                crc = (ushort)((crc >> 8) ^ WriteData.gDllCrc16ccittTable[(crc ^ data[offset]) & 0xff]); //防止溢出
                datalength--;
                offset++;
            }
            return crc;
        }
        #endregion

        #region  language //1107

        /// <summary>
        /// Does nothing if Chinese is already active. Otherwise the choice is saved under the Setup
        /// section's Language key, a new instance starts and this process exits, so the new
        /// language takes effect only on restart.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WriteData.language == "English")
            {
                WriteData.language = "Chinese";
                WritePrivateProfileString("Setup", "Language", WriteData.language, FileName);
                // Restart starts the new instance and Environment.Exit(0) ends this one at once,
                // without going on through the rest of the click handling.
                Application.Restart(); 
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Does nothing if English is already active. Otherwise it saves the choice and restarts
        /// the application in the same way as the Chinese menu item.
        /// </summary>
        private void 英文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WriteData.language == "Chinese")
            {
                WriteData.language = "English";
                WritePrivateProfileString("Setup", "Language", WriteData.language, FileName);
                Application.Restart(); 
                System.Environment.Exit(0);
            }
        }
        #endregion
    }
}
