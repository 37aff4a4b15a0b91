/*
 * Loads and saves the radio's settings as a binary .dat file, keeps the tree view in step with
 * added or removed channels, zones, groups and scan lists, and reports read/write failures.
 * Opening reads a version block first, then a system-info block whose model text must fit the
 * current model. Only after both checks pass does it read the remaining blocks into the static
 * WriteData fields. Saving writes the same blocks in the same order with the same element counts,
 * so the two handlers must change together. The error prompts all end in exitRW, which resets the
 * step counters shared by the read/write process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        //open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  open.Click  
        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //	首先声明变量	
            byte[] datas;
            //  打开文件对话框
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(*.dat)|*.dat|(*.*)|*.*";
            openFileDialog.RestoreDirectory = true;
            // Starts true and becomes false only when the file's model text differs from
            // WriteData.IntercomModel; the alias checks further down can set it back to true.
            bool IsSameProtype = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //	定义流  
                //读
                FileStream openStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(openStream);

                openFileDialog.OpenFile().Close();

                // The version block is read with a fixed count of 34 bytes, while every later
                // block uses Marshal.SizeOf. These are the first bytes the save handler writes,
                // from dataLimit3.
                datas = reader.ReadBytes(34);
                object versionBlock = new sDARALIMIT3(1);

                // The struct is boxed into an object passed by ref so the helper's result comes
                // back through versionBlock, which is unboxed on the next line.
                ByteArrayToStructure(datas, ref versionBlock, 0);

                // dataLimit3 is overwritten here, before the version check, so it keeps the file's
                // version block even when the file is then rejected.
                WriteData.dataLimit3 = (sDARALIMIT3)versionBlock;
                // secretKey holds UTF-16 text. Save writes "V1.0.4" padded to 8 characters (16
                // bytes), so trimming trailing NULs gives back "V1.0.4" for the comparison below.
                String secKey = Encoding.Unicode.GetString(WriteData.dataLimit3.secretKey);
                String readDataVersion = secKey.TrimEnd('\0');

                //数据版本验证
                if (readDataVersion != WriteData.intercomSoftDataVersion_ok)
                {
                    // On a version mismatch both streams are closed and no block after the version
                    // block is read.
                    reader.Close();
                    openStream.Close();
                    if (WriteData.language == "English")
                    {
                        MessageBox_show("save the data version as" + readDataVersion + ",mismatch", "error");
                    }
                    else
                    {
                        MessageBox.Show("保存文件的数据版本为 " + readDataVersion + ",结构不匹配，请检查", "错误");
                    }
                }
                else
                {
                    // Each later block's length comes from the marshalled size of the matching
                    // WriteData field, so the file layout follows the struct definitions; changing
                    // a struct changes where every following block starts.
                    datas = reader.ReadBytes(Marshal.SizeOf(WriteData.sysInfo));
                    object sysInfo = new sSYSInfo(1);
                    ByteArrayToStructure(datas, ref sysInfo, 0);
                    // The model name is stored as NUL-padded ASCII; the padding is trimmed before
                    // comparing with IntercomModel.
                    string protypeText = Encoding.ASCII.GetString(((sSYSInfo)sysInfo).Protype);
                    string openFileType = protypeText.TrimEnd('\0');

                    //机型不兼容时不能打开
                    if (openFileType != WriteData.IntercomModel)
                    {
                        IsSameProtype = false;
                    }

                    // Aliases accept a file from a related model. For example, a "D702" file
                    // opened while the model is "PD628S" is first marked false and then set true
                    // below. The mapping goes one way only: a "PD628S" file opened under "D702"
                    // stays rejected, because only the file types listed here get aliases.
                    if (openFileType == "D750")
                    {
                        if (WriteData.IntercomModel == "DM900" || WriteData.IntercomModel == "D750")
                        {
                            IsSameProtype = true;
                        }
                    }
                    else if (openFileType == "D702")
                    {
                        if (WriteData.IntercomModel == "D702" || WriteData.IntercomModel == "PD628S")
                        {
                            IsSameProtype = true;
                        }
                    }
                    else if (openFileType == "D320")
                    {
                        if (WriteData.IntercomModel == "D320" || WriteData.IntercomModel == "500DMR")
                        {
                            IsSameProtype = true;
                        }
                    }
                    else if (openFileType == "D644")
                    {
                        if (WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "APD Series")
                        {
                            IsSameProtype = true;
                        }
                    }

                    // Returning here leaves the settings in memory untouched: the file's sysInfo
                    // is stored only once its model is accepted.
                    if (!IsSameProtype) //型号保存错误的情况
                    {
                        reader.Close();
                        openStream.Close();
                        if (WriteData.language == "English")
                        {
                            MessageBox_show("model for saving data is " + openFileType + ",please check", "prompt");
                        }
                        else
                        {
                            MessageBox.Show("保存数据的机型不匹配，该保存文件的机型为" + openFileType + ", 请重新检查", "错误");
                        }
                        return;
                    }
                    else
                    {
                        // sysInfo is stored only here, after the model has been accepted.
                        WriteData.sysInfo = (sSYSInfo)sysInfo;
                        datas = reader.ReadBytes(Marshal.SizeOf(WriteData.sysSet));
                        object sysSet = new sSYSSet(1);
                        ByteArrayToStructure(datas, ref sysSet, 0);
                        WriteData.sysSet = (sSYSSet)sysSet;
                        // The file's write key is kept in fileWriteKey; in the Chinese-language
                        // branch it is copied back into sysSet after the data reload.
                        WriteData.fileWriteKey = WriteData.sysSet.CPWriteKey;

                        datas = reader.ReadBytes(Marshal.SizeOf(WriteData.button));
                        object button = new sButton(1);
                        ByteArrayToStructure(datas, ref button, 0);
                        WriteData.button = (sButton)button;

                        datas = reader.ReadBytes(Marshal.SizeOf(WriteData.digEme));
                        object digEme = new sDigEmergency(1);
                        ByteArrayToStructure(datas, ref digEme, 0);
                        WriteData.digEme = (sDigEmergency)digEme;

                        datas = reader.ReadBytes(Marshal.SizeOf(WriteData.scanset));
                        object scanset = new sScanSet(1);
                        ByteArrayToStructure(datas, ref scanset, 0);
                        WriteData.scanset = (sScanSet)scanset;

                        // The counts 64, 1024, 200, 32, 32, 30 and 20 must match the save loops
                        // exactly. BinaryReader.ReadBytes returns a shorter array at end of stream
                        // rather than throwing, so a truncated file passes short arrays to
                        // ByteArrayToStructure.
                        for (int i = 0; i < 64; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.zone));
                            object test = new sZone(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.zones[i] = (sZone)test;
                        }

                        for (int i = 0; i < 1024; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.channel));
                            object test = new sChannel(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.channels[i] = (sChannel)test;
                        }

                        for (int i = 0; i < 200; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.contact));
                            object test = new sContact(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.contacts[i] = (sContact)test;
                        }

                        for (int i = 0; i < 32; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.groupList));
                            object test = new sGrouplist(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.groupLists[i] = (sGrouplist)test;
                        }

                        for (int i = 0; i < 32; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.scanlist1_210));
                            object test = new sScanlist_210(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.scanlist2_210[i] = (sScanlist_210)test;
                        }

                        for (int i = 0; i < 30; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.vockey));
                            object test = new sVockey(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.vockeys[i] = (sVockey)test;
                        }

                        for (int i = 0; i < 20; i++)
                        {
                            datas = reader.ReadBytes(Marshal.SizeOf(WriteData.text));
                            object test = new sText(1);
                            ByteArrayToStructure(datas, ref test, 0);
                            WriteData.texts[i] = (sText)test;
                        }

                        WriteData.fileName = openFileDialog.FileName;
                        // The window title becomes the model, the software name and the full path
                        // of the opened file.
                        this.Text = WriteData.IntercomModel + WriteData.softName + " - " + WriteData.fileName;

                        reader.Close();
                        openStream.Close();
                        refreshForm.Show();
                        refreshForm.Hide();
                        // judgeChmode runs after dataReload and rewrites ChMode for the leading
                        // channels from their frequencies.
                        dataReload();
                        judgeChmode();
                        if (WriteData.language == "English")
                        {
                            MessageBox_show("Open successfully", "prompt");
                        }
                        else
                        {
                            MessageBox.Show("打开成功", "提示");
                            // Only this branch copies the saved write key back and calls
                            // reloadChannels; the English branch shows its prompt and does
                            // neither.
                            WriteData.sysSet.CPWriteKey = WriteData.fileWriteKey;
                            reloadChannels();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets ChMode for the first chnum channels: 0 when receive and transmit frequencies are
        /// equal, 1 otherwise. chnum is 256 when chooseModel is "DMR有屏有键盘", 32 for D644, D643, D632
        /// or D641, and 16 for anything else. Example: a D643 channel with equal frequencies gets
        /// mode 0. Channels past chnum keep the mode they had.
        /// </summary>
        private void judgeChmode()
        {
            int chnum = 16;

            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                chnum = 256;
            }
            else
            {
                if ((WriteData.IntercomModel == "D644" || WriteData.IntercomModel == "D643" || WriteData.IntercomModel == "D632" || WriteData.IntercomModel == "D641"))
                {
                    chnum = 32;
                }
            }

            for (int i = 0; i < chnum; i++)
            {
                if (WriteData.channels[i].ChRxFreq == WriteData.channels[i].ChTxFreq) //rx if same with tx?
                {
                    WriteData.channels[i].ChMode = 0;
                }
                else
                {
                    WriteData.channels[i].ChMode = 1;
                }
            }
        }

        //save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  save.Click  
        //function WRITEDATA
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saving happens only when system is "DMR"; for any other value the menu item does
            // nothing.
            if (WriteData.system == "DMR")
            {
                setChModes();

                string dataVer = "V1.0.4";
                // The version text is padded to 8 characters, giving 16 UTF-16 bytes. Open accepts
                // a file only when the trimmed text equals intercomSoftDataVersion_ok, so that
                // value must be "V1.0.4" for files saved here to load.
                WriteData.dataLimit3.secretKey = Encoding.Unicode.GetBytes(dataVer.PadRight(8, '\0'));
                // Blocks are turned into bytes before the dialog opens, so these WriteData arrays
                // are updated even if the user cancels.
                WriteData.DATAVERSION3 = StructureToByteArray(WriteData.dataLimit3);
                WriteData.SYSINFO = StructureToByteArray(WriteData.sysInfo);
                WriteData.SYSSET = StructureToByteArray(WriteData.sysSet);
                WriteData.BUTTON = StructureToByteArray(WriteData.button);
                WriteData.DIGEME = StructureToByteArray(WriteData.digEme);
                WriteData.SCANSET = StructureToByteArray(WriteData.scanset);
                WriteData.ZONES = StructureToByteArray(WriteData.zones[0]);
                SaveFileDialog savefiledialog = new SaveFileDialog();
                savefiledialog.Filter = "(*.dat)|*.dat|(*.*)|*.*";
                savefiledialog.AddExtension = true;
                savefiledialog.RestoreDirectory = true;
                if (savefiledialog.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create truncates an existing file of the same name.
                    FileStream SaveStream = new FileStream(savefiledialog.FileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(SaveStream);
                    // Any exception while writing is shown only as its message. The finally block
                    // still closes the writer and the stream, so a failed save can leave a partial
                    // file.
                    try
                    {
                        // This write order is the same as the read order in the open handler; any
                        // added, removed or reordered block must change in both places.
                        writer.Write(WriteData.DATAVERSION3);
                        writer.Write(WriteData.SYSINFO);
                        writer.Write(WriteData.SYSSET);
                        writer.Write(WriteData.BUTTON);
                        writer.Write(WriteData.DIGEME);
                        writer.Write(WriteData.SCANSET);

                        //64 zones
                        for (int i = 0; i < 64; i++)
                        {
                            WriteData.ZONES = StructureToByteArray(WriteData.zones[i]);
                            writer.Write(WriteData.ZONES);
                        }

                        //1024 channels
                        for (int i = 0; i < 1024; i++)
                        {
                            WriteData.CHANNELS = StructureToByteArray(WriteData.channels[i]);
                            writer.Write(WriteData.CHANNELS);
                        }
                        //200
                        for (int i = 0; i < 200; i++)
                        {
                            WriteData.CONTACTS = StructureToByteArray(WriteData.contacts[i]);
                            writer.Write(WriteData.CONTACTS);
                        }
                        //32
                        for (int i = 0; i < 32; i++)
                        {
                            WriteData.GROUPLISTS = StructureToByteArray(WriteData.groupLists[i]);
                            writer.Write(WriteData.GROUPLISTS);
                        }
                        //32 scanlists
                        for (int i = 0; i < 32; i++)
                        {
                            WriteData.SCANLIST2 = StructureToByteArray(WriteData.scanlist2_210[i]);
                            writer.Write(WriteData.SCANLIST2);
                        }
                        //30
                        for (int i = 0; i < 30; i++)
                        {
                            WriteData.VOCKEYS = StructureToByteArray(WriteData.vockeys[i]);
                            writer.Write(WriteData.VOCKEYS);
                        }
                        //20
                        for (int i = 0; i < 20; i++)
                        {
                            // Text entries use a local array rather than a WriteData field; the
                            // bytes written are the same either way.
                            byte[] text = StructureToByteArray(WriteData.texts[i]);
                            writer.Write(text);
                        }
                        writer.Flush();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        writer.Close();
                        SaveStream.Close();
                    }
                }
            }
        }

        //exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   exit.Click   
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     Ctrl + R     
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl + R
            if (e.Control && (e.KeyCode == Keys.R))
            {
                // Ctrl+R calls databyread and Ctrl+W calls databywrite. The two checks are
                // separate, so each key combination triggers only its own call.
                this.databyread();
            }

            //Ctrl + W
            if (e.Control && (e.KeyCode == Keys.W))
            {
                this.databywrite();
            }

        }

        //setMicSpkGain.Click   setMicSpkGain.Click   setMicSpkGain.Click   setMicSpkGain.Click   setMicSpkGain.Click   
        //小对话框界面
        private void setMicSpkGainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so the main form waits until this dialog closes.
            setmicspkform.ShowDialog();
        }

        //测试模式.Click    测试模式.Click    测试模式.Click    测试模式.Click    测试模式.Click    测试模式.Click    
        private void 测试模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            testMode.ShowDialog();
        }

        /// <summary>
        /// Appends the active channel's name, decoded from UTF-16 with trailing NULs trimmed. For
        /// DMR it goes under child 0 of the channel branch; for other systems it goes under the
        /// node of the active zone, using psWTChannelReqs.
        /// </summary>
        private void addChannel()
        {
            if (WriteData.system == "DMR")
            {
                treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[WriteData.actchn].ChName).TrimEnd('\0'));
            }
            else
            {
                treeView1.Nodes[0].Nodes[1].Nodes[WriteData.actZone].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTChannelReqs[WriteData.actZone].chwf[WriteData.actchn].chname).TrimEnd('\0'));
            }
        }

        private void addAnaChannel()
        {
            // Always uses child 1 of the channel branch and the DMR channel array, whatever the
            // system.
            treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.channels[WriteData.actchn].ChName).TrimEnd('\0'));
        }

        /// <summary>
        /// For DMR, removes at most one node whose text equals delChannelName from child 0 and at
        /// most one from child 1. The break is needed because RemoveAt shifts later nodes down
        /// while the loop bound tempdelchn stays at the old count, so continuing could index past
        /// the end.
        /// </summary>
        private void delChannel()
        {
            if (WriteData.system == "DMR")
            {
                int tempdelchn = treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Count;
                for (int i = 0; i < tempdelchn; i++)
                {
                    if (treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes[i].Text == WriteData.delChannelName)
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.RemoveAt(i);
                        break;
                    }
                }

                tempdelchn = treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Count;
                for (int i = 0; i < tempdelchn; i++)
                {
                    if (treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes[i].Text == WriteData.delChannelName)
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                // Other systems remove by index delchn inside the active zone's node, so delchn
                // must be a valid index there or RemoveAt throws.
                treeView1.Nodes[0].Nodes[1].Nodes[WriteData.actZone].Nodes.RemoveAt(WriteData.delchn);
            }
        }

        /// <summary>
        /// For DMR the zone goes under child 4 when DigAnaPri is "OpEn" and child 2 otherwise. The
        /// name is decoded as ASCII in English and as UTF-16 in any other language.
        /// </summary>
        private void addZone()
        {
            if (WriteData.system == "DMR" )
            {
                if (WriteData.language == "English")
                {
                    if (WriteData.DigAnaPri == "OpEn")
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[WriteData.actZone].ZoneName));
                    }
                    else
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.ASCII.GetString(WriteData.zones[WriteData.actZone].ZoneName));
                    }

                }
                else
                {
                    if (WriteData.DigAnaPri == "OpEn")
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[WriteData.actZone].ZoneName));
                    }
                    else
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.zones[WriteData.actZone].ZoneName));
                    }

                }
            }
            else
            {
                // The new zone node is appended to the end of the channel branch, and the next
                // line indexes that branch by actZone. So the channel lands under the new zone
                // only when actZone equals that node's index.
                treeView1.Nodes[0].Nodes[1].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTZoneReq.zonewf[WriteData.actZone].ZoneName));
                treeView1.Nodes[0].Nodes[1].Nodes[WriteData.actZone].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTChannelReqs[WriteData.actZone].chwf[WriteData.actchn].chname));
            }
            
        }

        private void delZone()
        {
            if (WriteData.system == "DMR")
            {
                // The DMR delete uses the node addZone adds to: child 4 when DigAnaPri is "OpEn",
                // otherwise child 2.
                if (WriteData.DigAnaPri == "OpEn")
                    treeView1.Nodes[0].Nodes[1].Nodes[4].Nodes[WriteData.delZoneDMR].Remove();
                else
                    treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes[WriteData.delZoneDMR].Remove();
            }
            else
            {
                // Other systems remove the zone by index delZone directly under the channel
                // branch.
                treeView1.Nodes[0].Nodes[1].Nodes[WriteData.delZone].Remove();
            }

        }

        private void addGroup()
        {
            if (WriteData.system == "DMR")
            {
                // Both systems put groups under child 2 of node 3; only the non-DMR name is
                // trimmed of trailing NULs.
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.groupLists[WriteData.curGroup].GroupListName));
            }
            else
            {
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTGroupReq.group[WriteData.curGroup].Grpname).TrimEnd('\0'));
            }
        }

        private void delGroup()
        {
            // Removes by index delGroup in either system; an index outside the node list throws
            // ArgumentOutOfRangeException.
            treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes[WriteData.delGroup].Remove();
        }

        private void addScan()
        {
            if (WriteData.system == "DMR")
            {
                // Scan lists sit directly under node 4. DMR takes names from scanlist2_210 and
                // other systems from psWTScanReq.
                treeView1.Nodes[0].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.scanlist2_210[WriteData.curScanList].ScanListName).TrimEnd('\0'));
            }
            else
            {
                treeView1.Nodes[0].Nodes[4].Nodes.Add(Encoding.Unicode.GetString(WriteData.psWTScanReq.scanlist[WriteData.curScanList].Scanname).TrimEnd('\0'));
            }
        }

        private void delScan()
        {
            // Removes by index delScanList whatever the system, so the index must match the order
            // in which addScan appended the nodes.
            treeView1.Nodes[0].Nodes[4].Nodes[WriteData.delScanList].Remove();
        }


        // 结束读写频：停止计时、关闭串口、取消后台任务并复位计数
        private void exitRW()
        {
            notifyFormClose();
            resetRWCount();
        }

        // 复位读写频计数，下一次从第0步开始
        private void resetRWCount()
        {
            WriteData.readModel = 0;
            WriteData.channelModel = 0;
            WriteData.ChArrarNum = 0;
            WriteData.modelFlag = 0;
        }

        private void exit()
        {
            // Does nothing besides calling exitRW.
            exitRW();
        }

        // 5秒通讯超时
        private void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes each start of the timer give at most one tick. The failure
            // prompt appears only if either background worker is still busy; otherwise the tick
            // passes silently.
            timer.Stop();
            if (bkWorker.IsBusy || bkWorkerbywrite.IsBusy)
            {
                ConnectfailRemind();
            }
        }

        //消息提示 提示.Remind
        private void ConnectfailRemind()
        {
            if (WriteData.language == "English")
            {
                MessageBox_show("Connection failed,please try again", "error");
            }
            else
            {
                MessageBox.Show("连接失败，请重试", "错误");
            }

            // Every failure prompt ends the same way, so after any of them the next read or write
            // starts again from step 0.
            this.exitRW();
        }

        private void CrcerrorRemind()
        {
            if (WriteData.language == "English")
            {
                MessageBox_show("CRC Validation error，Please try again", "Error");
            }
            else
            {
                MessageBox.Show("CRC验证错误，请重试", "错误");
            }

            this.exitRW();
        }

        private void ConnectAbnormal()
        {
            if (WriteData.language == "English")
            {
                MessageBox_show("Connection abnormal,Please try again", "Error");
            }
            else
            {
                MessageBox.Show("连接异常，请重试", "错误");
            }

            this.exitRW();
        }

        /// <summary>
        /// Computes the CRC over a copy of the first bufferlength bytes, passing offset 4 and
        /// length bufferlength - 8. For bufferlength 40 that means bytes 4 to 35, leaving out the
        /// first 4 and last 4 bytes. The result goes into WriteData.Crc, and sendReadReq follows
        /// straight away; no comparison is made here. Array.Copy throws if buffer_ex holds fewer
        /// than bufferlength bytes.
        /// </summary>
        private void crcVerification(byte[] buffer_ex, int bufferlength, ushort moduleID, ushort items = 1)
        {
            byte[] crcbuffer = new byte[bufferlength];

            Array.Copy(buffer_ex, crcbuffer, bufferlength);
            WriteData.Crc = BLCrc16CcittEncode(crcbuffer, 4, bufferlength - 8);

            sendReadReq(moduleID, items);
        }


        /// <summary>
        /// CRC校验 数组 用于校验COM发来的数据
        /// </summary>
        /// <param name="buffer_ex"></param>
        /// <param name="bufferlength"></param>
        private byte[] crcyanzheng_write(byte[] buffer_ex, int bufferlength)
        {
            // Same range as crcVerification: the first 4 and last 4 bytes of the copied buffer
            // stay outside the CRC.
            byte[] crcbuffer = new byte[bufferlength];

            Array.Copy(buffer_ex, crcbuffer, bufferlength);

            //只计算正文部分crc
            WriteData.Crc = BLCrc16CcittEncode(crcbuffer, 4, bufferlength - 8);

            // The CRC is also left in WriteData.Crc. BitConverter uses the machine's byte order,
            // which is little-endian on x86 and x64.
            return System.BitConverter.GetBytes(WriteData.Crc);
        }

    }
}
