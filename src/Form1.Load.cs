/*
 * Sets up the main window when it loads and fills in a set of shared message structures held in
 * the static WriteData class. Form1_Load labels the status bar, menus and tree for the chosen
 * language and model, makes the secondary forms MDI children of this window and centres them, and
 * rebuilds the channel branch of the tree for DMR. It then shows and hides several child forms
 * once, and writes fixed header values, a 64-entry colour code table and a sample text entry into
 * the WriteData request structures. Four static helpers scan WriteData.channels up to a
 * model-dependent limit and each counts the entries whose ChType equals one value (1, 2, 3 or 4).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        //初始化窗体
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // The D703 model gets a status label with no model prefix; every other model puts
            // WriteData.IntercomModel in front.
            if(WriteData.IntercomModel == "D703")
            {
                this.toolStripStatusLabel2.Text = "Cpsc" + " 编程软件";
            }
            else
            {
                this.toolStripStatusLabel2.Text = WriteData.IntercomModel + "_Cpsc" + " 编程软件";
            }

            // The tree indexing below expects the designer tree to have one root with at least
            // seven children, with three children under Nodes[2] and under Nodes[3]; a smaller
            // tree throws ArgumentOutOfRangeException.
            if (WriteData.language == "English")
            {
                this.toolStripMenuItem1.Text = "File";
                this.打开ToolStripMenuItem.Text = "Open ...";
                this.保存ToolStripMenuItem.Text = "Save";
                this.退出ToolStripMenuItem.Text = "Exit";
                // In English mode this overwrites the label set just above, so even D703 gets the
                // model prefix here.
                this.toolStripStatusLabel2.Text = WriteData.IntercomModel + "_Cpsc" + " Programming software";
                this.中文ToolStripMenuItem.Text = "中文版本";
                this.英文ToolStripMenuItem.Text = "English Version";
                this.机型信息ToolStripMenuItem.Text = "Model";
                this.机型选择ToolStripMenuItem1.Text = "Model Choose";

                this.编程ToolStripMenuItem.Text = "Program";
                this.toolStripMenuItem3.Text = "Read data";
                this.toolStripMenuItem4.Text = "Write data";
                this.读写频密码更改ToolStripMenuItem.Text = "New Password";
                this.设置ToolStripMenuItem.Text = "Setting";
                this.toolStripMenuItem2.Text = "Select SerialPort";
                this.设置语音增益ToolStripMenuItem.Text = "Set voice gain";
                this.关于ToolStripMenuItem.Text = "About";
                this.toolStripButton4.Text = "Read Data";
                this.toolStripButton5.Text = "Write Data";


                //更改treeview的text样式
                treeView1.Nodes[0].Text = "No Screen No Keypad Series";
                treeView1.Nodes[0].Nodes[0].Text = "Radio Information";
                this.关于ToolStripMenuItem1.Text = "About";
                this.帮助主题ToolStripMenuItem.Text = "Help";
                treeView1.Nodes[0].Nodes[1].Text = "Channel Information";
                // Clearing first keeps a second load from doubling the list; for DMR these 16
                // entries are replaced again further down.
                treeView1.Nodes[0].Nodes[1].Nodes.Clear();

                // The count is fixed at 16 here whatever the model, so CH 1 to CH 16 are always
                // listed.
                for (int i = 0; (i < 16); i++)
                {
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("CH " + (i + 1).ToString());
                }

                treeView1.Nodes[0].Nodes[2].Text = "General Settings";
                treeView1.Nodes[0].Nodes[2].Nodes[0].Text = "Settings";
                treeView1.Nodes[0].Nodes[2].Nodes[1].Text = "Keys Setting";
                treeView1.Nodes[0].Nodes[2].Nodes[2].Text = "Misc."; 

                // Any system value other than exactly "DMR" labels this branch as dPMR.
                if (WriteData.system == "DMR")
                {
                   treeView1.Nodes[0].Nodes[3].Text = "DMR Service";
                }
                else
                {
                   treeView1.Nodes[0].Nodes[3].Text = "dPMR Service";
                }


                treeView1.Nodes[0].Nodes[3].Nodes[0].Text = "Basic Settings"; 
                
                treeView1.Nodes[0].Nodes[3].Nodes[1].Text = "Contact";         //联系人
                // Only D644 and D643 get the Rx List label; other models get Group Call for the
                // same node.
                if ((WriteData.IntercomModel == "D644")||(WriteData.IntercomModel == "D643"))
                {
                    treeView1.Nodes[0].Nodes[3].Nodes[2].Text = "Rx List";       //接收信息组
                }
                else
                {
                    treeView1.Nodes[0].Nodes[3].Nodes[2].Text = "Group Call";       //接收信息组
                }
                // The group branch is reduced to a single "List 1" child, dropping whatever the
                // designer put there.
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Clear();
                treeView1.Nodes[0].Nodes[3].Nodes[2].Nodes.Add("List 1");

                treeView1.Nodes[0].Nodes[4].Text = "Scan Information";             
                // The scan branch is likewise reset to one "Scan 1" child.
                treeView1.Nodes[0].Nodes[4].Nodes.Clear();
                treeView1.Nodes[0].Nodes[4].Nodes.Add("Scan 1");

                treeView1.Nodes[0].Nodes[5].Text = "Digit Emergency System";             //数显应急
                
                treeView1.Nodes[0].Nodes[6].Text = "Voice Encrypt";             //语音加密

                // Icon assignment runs only in the English branch, after the node texts have been
                // changed.
                showIcoOfTreeNode();

            }


            //初始化所有form的MdiParent
            frm2.MdiParent = this;
            // Once MdiParent is set, a later Show call opens each of these forms inside this
            // window rather than as a separate top-level window.
            frm3.MdiParent = this;
            frm4.MdiParent = this;
            frm5.MdiParent = this;
            frm7.MdiParent = this;
            frm8.MdiParent = this;
            frm9.MdiParent = this;
            frm10.MdiParent = this;
            frm11.MdiParent = this;
            frm12.MdiParent = this;
            refreshForm.MdiParent = this;
            menusetform.MdiParent = this;
            textform.MdiParent = this;
            channelInfoForm.MdiParent = this;
            DigChannelInfo.MdiParent = this;
            AnaChannelInfo.MdiParent = this;
            zonelistForm.MdiParent = this;
            MixChannel.MdiParent = this;

            zaxian.MdiParent = this;
            frm14.MdiParent = this;
            setup.MdiParent = this;

            // Only nodes that exist now are expanded; nodes added later, such as the DMR channel
            // entries, are new TreeNode objects and start collapsed.
            this.treeView1.ExpandAll();

            //窗体居中弹出
            frm2.StartPosition = FormStartPosition.CenterScreen;
            frm3.StartPosition = FormStartPosition.CenterScreen;
            frm4.StartPosition = FormStartPosition.CenterScreen;
            frm5.StartPosition = FormStartPosition.CenterScreen;
            frm7.StartPosition = FormStartPosition.CenterScreen;
            frm8.StartPosition = FormStartPosition.CenterScreen;
            frm9.StartPosition = FormStartPosition.CenterScreen;
            frm10.StartPosition = FormStartPosition.CenterScreen;
            frm11.StartPosition = FormStartPosition.CenterScreen;
            frm12.StartPosition = FormStartPosition.CenterScreen;

            // chooseform, changePassWord, setmicspkform, setmicspkgain2, testMode and
            // setmicspkgain_ok get no MdiParent in this method, so they open as top-level windows
            // centred on the screen.
            chooseform.StartPosition = FormStartPosition.CenterScreen;
            changePassWord.StartPosition = FormStartPosition.CenterScreen;
            // refreshForm uses Manual placement, so its Location property decides where it appears.
            refreshForm.StartPosition = FormStartPosition.Manual;
            menusetform.StartPosition = FormStartPosition.CenterScreen;
            textform.StartPosition = FormStartPosition.CenterScreen;
            setmicspkform.StartPosition = FormStartPosition.CenterScreen;
            setmicspkgain2.StartPosition = FormStartPosition.CenterScreen;
            testMode.StartPosition = FormStartPosition.CenterScreen;
            channelInfoForm.StartPosition = FormStartPosition.CenterScreen;
            DigChannelInfo.StartPosition = FormStartPosition.CenterScreen;
            AnaChannelInfo.StartPosition = FormStartPosition.CenterScreen;
            zonelistForm.StartPosition = FormStartPosition.CenterScreen;

            zaxian.StartPosition = FormStartPosition.CenterScreen;
            frm14.StartPosition = FormStartPosition.CenterScreen;
            setmicspkgain_ok.StartPosition = FormStartPosition.CenterScreen;
            setup.StartPosition = FormStartPosition.CenterScreen;
            MixChannel.StartPosition = FormStartPosition.CenterScreen;
            

            string str;

            // The D703 title takes 11 characters of softName starting at index 1, so softName must
            // have at least 12 characters or Substring throws ArgumentOutOfRangeException.
            if(WriteData.IntercomModel== "D703")
            {
                str = WriteData.softName.Substring(1 , 11);
                this.Text = str + " - " + WriteData.fileName;             //设置窗口标题
            }
            else
            {
               // For other models the title is the model, the full softName, a dash and the
               // current file name.
               this.Text = WriteData.IntercomModel + WriteData.softName + " - " + WriteData.fileName;
            }
            
            if (WriteData.SetMicSpK == "Open")
            {
                this.设置语音增益ToolStripMenuItem.Visible = true;
            }
            else
            {
                this.设置语音增益ToolStripMenuItem.Visible = false;
            }
            this.设置语音增益ToolStripMenuItem.Visible = false;

            if (WriteData.SetTestMode == "Open")
            {
                this.测试模式ToolStripMenuItem.Visible = true;
            }
            else
            {
                this.测试模式ToolStripMenuItem.Visible = false;
            }
            this.测试模式ToolStripMenuItem.Visible = false;

            // The password change menu is hidden in every case, whatever the language or model.
            this.读写频密码更改ToolStripMenuItem.Visible = false;

            // For DMR the channel branch is rebuilt from scratch, replacing the CH 1 to CH 16 list
            // made above in English mode.
            if (WriteData.system == "DMR")
            {
                if (WriteData.language == "English")
                {
                    // Child indexes are fixed by the order of Add calls: digital is 0, analog is
                    // 1, and the two priority groups are 2 and 3.
                    treeView1.Nodes[0].Nodes[1].Nodes.Clear();
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("Digital channel");
                    treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Add("DCH1");
                    // Analog nodes appear only when AnaChannelEd is "Open". The priority nodes sit
                    // inside that test, so they need both flags set.
                    if (WriteData.AnaChannelEd == "Open")
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes.Add("Analog channel");
                        treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add("ACH1");
                        if (WriteData.DigAnaPri == "OpEn")
                        {
                            treeView1.Nodes[0].Nodes[1].Nodes.Add("DCHP");
                            treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add("DCHP1");
                            treeView1.Nodes[0].Nodes[1].Nodes.Add("ACHP");
                            treeView1.Nodes[0].Nodes[1].Nodes[3].Nodes.Add("ACHP1");
                        }
                    }
                    
                    // The zone node is appended last, so it ends up at index 1, 2 or 4 depending
                    // on which channel groups were added.
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("Zone setting");

                    // In DMR mode the third General Settings child is relabelled, replacing the
                    // Misc. label set earlier.
                    treeView1.Nodes[0].Nodes[2].Nodes[2].Text = "Prompt tone";


                    // The first Show raises each form's Load event and creates its controls.
                    // Hiding at once means the channel and zone forms are set up before the user
                    // opens them from the tree.
                    DigChannelInfo.Show();
                    DigChannelInfo.Hide();
                    AnaChannelInfo.Show();
                    AnaChannelInfo.Hide();
                    zonelistForm.Show();
                    zonelistForm.Hide();
                }
                else
                {
                    // Same structure as the English branch, with Chinese node texts, so the node
                    // indexes are the same.
                    treeView1.Nodes[0].Nodes[1].Nodes.Clear();
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("数字信道");
                    treeView1.Nodes[0].Nodes[1].Nodes[0].Nodes.Add("数字信道1");
                    if (WriteData.AnaChannelEd == "Open")
                    {
                        treeView1.Nodes[0].Nodes[1].Nodes.Add("模拟信道");
                        treeView1.Nodes[0].Nodes[1].Nodes[1].Nodes.Add("模拟信道1");
                        if (WriteData.DigAnaPri == "OpEn")
                        {
                            treeView1.Nodes[0].Nodes[1].Nodes.Add("混合数字优先信道");
                            treeView1.Nodes[0].Nodes[1].Nodes[2].Nodes.Add("数字优先1");
                            treeView1.Nodes[0].Nodes[1].Nodes.Add("混合模拟优先信道");
                            treeView1.Nodes[0].Nodes[1].Nodes[3].Nodes.Add("模拟优先1");
                        }
                    }
                    
                    treeView1.Nodes[0].Nodes[1].Nodes.Add("区域设置");

                    treeView1.Nodes[0].Nodes[2].Nodes[2].Text = "提示音";
                    

                    // Same show-then-hide setup of the channel and zone forms as in the English
                    // branch.
                    DigChannelInfo.Show();
                    DigChannelInfo.Hide();
                    AnaChannelInfo.Show();
                    AnaChannelInfo.Hide();
                    zonelistForm.Show();
                    zonelistForm.Hide();
                }

            }
            // menusetform is set up this way only for the screen-and-keypad DMR choice.
            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                menusetform.Show();
                menusetform.Hide();
            }
            
            //编程软件一打开就让这些文件夹界面全部打开然后关闭一次，保证这些界面的data是可用的
            frm10.Show();
            frm10.Hide();
            channelInfoForm.Show();
            channelInfoForm.Hide();
            frm3.Show();
            frm3.Hide();
            frm12.Show();
            frm12.Hide();
            // frm2 is shown and left visible, so it is the child window open when the main form
            // first appears.
            frm2.Show();

            // In every header filled below, len is msgLen plus 12, for example 16 = 4 + 12 here
            // and 400 = 388 + 12 for the colour code request.
            WriteData.psConnectReq.msgHead.len = 16;
            WriteData.psConnectReq.msgHead.msgID = 4495;
            WriteData.psConnectReq.msgHead.msgLen = 4;
            WriteData.psConnectReq.connect = 119932710;
            // Only the connect request is turned into a byte array in this method; the other
            // requests below are only filled in.
            WriteData.PCSPConnectReq = StructureToByteArray(WriteData.psConnectReq);


            WriteData.psWTCCReq.msgHead.len = 400;
            WriteData.psWTCCReq.msgHead.msgID = 4524;
            WriteData.psWTCCReq.msgHead.msgLen = 388;

            // The table must hold at least 64 entries, and all 64 are marked valid before their
            // codes are assigned.
            for (int i = 0; i < 64; i++)
            {
                WriteData.psWTCCReq.gSYSCC[i].CcValid = 1;
                
            }
            // Each of the 64 entries gets its own fixed colorCode value, set one by one in index
            // order.
            WriteData.psWTCCReq.gSYSCC[0].colorCode = 5726071;
            WriteData.psWTCCReq.gSYSCC[1].colorCode = 5731703;
            WriteData.psWTCCReq.gSYSCC[2].colorCode = 5758325;
            WriteData.psWTCCReq.gSYSCC[3].colorCode = 5764981;
            WriteData.psWTCCReq.gSYSCC[4].colorCode = 5592957;
            WriteData.psWTCCReq.gSYSCC[5].colorCode = 5602685;
            WriteData.psWTCCReq.gSYSCC[6].colorCode = 5625215;
            WriteData.psWTCCReq.gSYSCC[7].colorCode = 5635967;    
            WriteData.psWTCCReq.gSYSCC[8].colorCode = 6247775;
            WriteData.psWTCCReq.gSYSCC[9].colorCode = 6258527;
            WriteData.psWTCCReq.gSYSCC[10].colorCode = 6281053;
            WriteData.psWTCCReq.gSYSCC[11].colorCode = 6290781;
            WriteData.psWTCCReq.gSYSCC[12].colorCode = 6118741;
            WriteData.psWTCCReq.gSYSCC[13].colorCode = 6125397;
            WriteData.psWTCCReq.gSYSCC[14].colorCode = 6152023;
            WriteData.psWTCCReq.gSYSCC[15].colorCode = 6157655;
            WriteData.psWTCCReq.gSYSCC[16].colorCode = 7822807;
            WriteData.psWTCCReq.gSYSCC[17].colorCode = 7829463;
            WriteData.psWTCCReq.gSYSCC[18].colorCode = 7856085;
            WriteData.psWTCCReq.gSYSCC[19].colorCode = 7861717;
            WriteData.psWTCCReq.gSYSCC[20].colorCode = 7689693;
            WriteData.psWTCCReq.gSYSCC[21].colorCode = 7700445;
            WriteData.psWTCCReq.gSYSCC[22].colorCode = 7722975;
            WriteData.psWTCCReq.gSYSCC[23].colorCode = 7732703;
            WriteData.psWTCCReq.gSYSCC[24].colorCode = 8345599;
            WriteData.psWTCCReq.gSYSCC[25].colorCode = 8355327;
            WriteData.psWTCCReq.gSYSCC[26].colorCode = 8377853;
            WriteData.psWTCCReq.gSYSCC[27].colorCode = 8388605;
            WriteData.psWTCCReq.gSYSCC[28].colorCode = 8216565;
            WriteData.psWTCCReq.gSYSCC[29].colorCode = 8222197;
            WriteData.psWTCCReq.gSYSCC[30].colorCode = 8248823;
            WriteData.psWTCCReq.gSYSCC[31].colorCode = 8255479;
            WriteData.psWTCCReq.gSYSCC[32].colorCode = 14112247;
            WriteData.psWTCCReq.gSYSCC[33].colorCode = 14122999;
            WriteData.psWTCCReq.gSYSCC[34].colorCode = 14145525;
            WriteData.psWTCCReq.gSYSCC[35].colorCode = 14155253;
            WriteData.psWTCCReq.gSYSCC[36].colorCode = 13983229;
            WriteData.psWTCCReq.gSYSCC[37].colorCode = 13989885;
            WriteData.psWTCCReq.gSYSCC[38].colorCode = 14016511;
            WriteData.psWTCCReq.gSYSCC[39].colorCode = 14022143; 
            WriteData.psWTCCReq.gSYSCC[40].colorCode = 14639071;
            WriteData.psWTCCReq.gSYSCC[41].colorCode = 14644703;
            WriteData.psWTCCReq.gSYSCC[42].colorCode = 14671325;
            WriteData.psWTCCReq.gSYSCC[43].colorCode = 14677981;
            WriteData.psWTCCReq.gSYSCC[44].colorCode = 14505941;
            WriteData.psWTCCReq.gSYSCC[45].colorCode = 14515669;
            WriteData.psWTCCReq.gSYSCC[46].colorCode = 14538199;
            WriteData.psWTCCReq.gSYSCC[47].colorCode = 14548951;
            WriteData.psWTCCReq.gSYSCC[48].colorCode = 16209751;
            WriteData.psWTCCReq.gSYSCC[49].colorCode = 16219479;
            WriteData.psWTCCReq.gSYSCC[50].colorCode = 16242005;
            WriteData.psWTCCReq.gSYSCC[51].colorCode = 16252757;
            WriteData.psWTCCReq.gSYSCC[52].colorCode = 16080733;
            WriteData.psWTCCReq.gSYSCC[53].colorCode = 16086365;
            WriteData.psWTCCReq.gSYSCC[54].colorCode = 16112991;
            WriteData.psWTCCReq.gSYSCC[55].colorCode = 16119647;
            WriteData.psWTCCReq.gSYSCC[56].colorCode = 16735615;
            WriteData.psWTCCReq.gSYSCC[57].colorCode = 16742271;
            WriteData.psWTCCReq.gSYSCC[58].colorCode = 16768893;
            WriteData.psWTCCReq.gSYSCC[59].colorCode = 16774525;
            WriteData.psWTCCReq.gSYSCC[60].colorCode = 16602485;
            WriteData.psWTCCReq.gSYSCC[61].colorCode = 16613237;
            WriteData.psWTCCReq.gSYSCC[62].colorCode = 16635767;
            WriteData.psWTCCReq.gSYSCC[63].colorCode = 16645495;

            // The key request and key update request get only length and ID values here; their
            // module and type fields are not set in this method.
            WriteData.psKeyReq.msgHead.len = 14;
            WriteData.psKeyReq.msgHead.msgLen = 2;
            WriteData.psKeyReq.msgHead.msgID = 4497;
            WriteData.psUpDateKey.msgHead.len = 24;
            WriteData.psUpDateKey.msgHead.msgLen = 12;
            WriteData.psUpDateKey.msgHead.msgID = 4499;

            // This is the first request here that also gets receiverMID 0x0300, senderMID 0x2B00
            // and msgType 2, the same trio used for the version, effect and disconnect requests
            // below.
            WriteData.psWTZoneReq.msgHead.len = 592;
            WriteData.psWTZoneReq.msgHead.msgLen = 580;
            WriteData.psWTZoneReq.msgHead.msgID = 4505;
            WriteData.psWTZoneReq.msgHead.receiverMID = 0x0300;
            WriteData.psWTZoneReq.msgHead.senderMID = 0x2B00;
            WriteData.psWTZoneReq.msgHead.msgType = 0x0002;

            // Only text entry 0 is filled; 3256 = 3244 + 12 follows the same len rule.
            WriteData.psWTTextReq.msgHead.len = 3256;
            WriteData.psWTTextReq.msgHead.msgID = 4511;
            WriteData.psWTTextReq.msgHead.msgLen = 3244;
            WriteData.psWTTextReq.text[0].Textnum = 1;
            // "hello" padded with '0' to 160 characters becomes 320 bytes in UTF-16 little-endian,
            // which fills the content buffer.
            WriteData.psWTTextReq.text[0].Textcontent = System.Text.Encoding.Unicode.GetBytes("hello".PadRight(160, '0'));
            // Textlen counts only the real text in bytes: 5 characters times 2 gives 10.
            // Convert.ToByte throws OverflowException above 255, which would be any text longer
            // than 127 characters.
            WriteData.psWTTextReq.text[0].Textlen = Convert.ToByte("hello".Length * 2);

            WriteData.psReadReq.msgHead.len = 20;
            WriteData.psReadReq.msgHead.msgID = 4513;
            WriteData.psReadReq.msgHead.msgLen = 8;
            // The version request is the only one here that also gets its head, crc and tail
            // fields set; 74 = 62 + 12.
            WriteData.psWTVERReq.msgHead.head = 0x5F5F;
            WriteData.psWTVERReq.msgHead.len = 74;
            WriteData.psWTVERReq.msgHead.receiverMID = 0x0300;
            WriteData.psWTVERReq.msgHead.senderMID = 0x2B00;
            WriteData.psWTVERReq.msgHead.msgType = 0x0002;
            WriteData.psWTVERReq.msgHead.msgID = 4503;
            WriteData.psWTVERReq.msgHead.msgLen = 62;
            WriteData.psWTVERReq.Freqscope = 0x03;
            WriteData.psWTVERReq.msgTail.crc = 0xFFFF;
            WriteData.psWTVERReq.msgTail.tail = 0xAA55;

            // The effect request carries a fixed Reset value with msgID 4501; 18 = 6 + 12.
            WriteData.psEffectReq.msgHead.receiverMID = 0x0300;
            WriteData.psEffectReq.msgHead.senderMID = 0x2B00;
            WriteData.psEffectReq.msgHead.msgType = 0x0002;
            WriteData.psEffectReq.msgHead.msgID = 4501;
            WriteData.psEffectReq.msgHead.len = 18;
            WriteData.psEffectReq.msgHead.msgLen = 6;
            WriteData.psEffectReq.Reset = 0x12201220;   
 
            
            // The disconnect request adds a fixed flag, Opt 0 and Reset 1 after the usual module
            // and type fields.
            WriteData.pcDisconnectReq.msgHead.receiverMID = 0x0300;
            WriteData.pcDisconnectReq.msgHead.senderMID = 0x2B00;
            WriteData.pcDisconnectReq.msgHead.msgType = 0x0002;
            WriteData.pcDisconnectReq.msgHead.msgID = 4440;//0x1158
            WriteData.pcDisconnectReq.msgHead.len = 18;
            WriteData.pcDisconnectReq.msgHead.msgLen = 6;
            WriteData.pcDisconnectReq.DisconnectFlag = 0x5FF50AA0;
            WriteData.pcDisconnectReq.Opt = 0;
            WriteData.pcDisconnectReq.Reset = 1;

            // pcEffectReq uses the same Reset value as psEffectReq but the msgID 4440 of
            // pcDisconnectReq.
            WriteData.pcEffectReq.msgHead.receiverMID = 0x0300;
            WriteData.pcEffectReq.msgHead.senderMID = 0x2B00;
            WriteData.pcEffectReq.msgHead.msgType = 0x0002;
            WriteData.pcEffectReq.msgHead.msgID = 4440;
            WriteData.pcEffectReq.msgHead.len = 18;
            WriteData.pcEffectReq.msgHead.msgLen = 6;
            WriteData.pcEffectReq.Reset = 0x12201220;
        }
        

        /// <summary>
        /// Counts the entries of WriteData.channels with ChType 2. The number of entries scanned
        /// depends on the model choice; entries past that limit are ignored.
        /// </summary>
        public static int AnachannelC()  //计算模拟信道个数
        {
            // The limit is 256 for the screen-and-keypad DMR choice, 32 for D644, D643, D632 and
            // D641, and 16 otherwise. For example, a D641 scans entries 0 to 31.
            int channelCount = 16;

            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                channelCount = 256;
            }
            else
            {
                if ((WriteData.IntercomModel == "D644") || (WriteData.IntercomModel == "D643") || (WriteData.IntercomModel == "D632") || (WriteData.IntercomModel == "D641"))
                {
                    channelCount = 32;
                }

            }

            int num = 0;

            // WriteData.channels must hold at least channelCount entries, or the loop throws
            // IndexOutOfRangeException. If 5 of the first 16 entries have ChType 2 on a 16-channel
            // model, the method returns 5.
            for( int j = 0 ; j < channelCount ; j++)
            {
                if(WriteData.channels[j].ChType == 2)
                {
                    num++;
                }
            }          
            return num;
        }

        /// <summary>
        /// Uses the same model-dependent limit as AnachannelC but counts entries with ChType 1.
        /// </summary>
        public static int DigchannelC()   //计算数字信道数量
        {

            int channelCount = 16;

            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                channelCount = 256;
            }
            else
            {
                if ((WriteData.IntercomModel == "D644") || (WriteData.IntercomModel == "D643") || (WriteData.IntercomModel == "D632") || (WriteData.IntercomModel == "D641"))
                {
                    channelCount = 32;
                }

            }

            int num = 0;

            // For example, on a D643 with 20 of the first 32 entries set to ChType 1, the method
            // returns 20, whatever lies beyond index 31.
            for (int j = 0; j < channelCount; j++)
            {
                if (WriteData.channels[j].ChType == 1)
                {
                    num++;
                }

            }

            return num;
        }

        /// <summary>
        /// Uses the same limit rule but counts entries with ChType 3.
        /// </summary>
        public static int DigPrichannelC()   //计算数字优先信道数量
        {

            int channelCount = 16;

            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                channelCount = 256;
            }
            else
            {
                if ((WriteData.IntercomModel == "D644") || (WriteData.IntercomModel == "D643") || (WriteData.IntercomModel == "D632") || (WriteData.IntercomModel == "D641"))
                {
                    channelCount = 32;
                }

            }

            int num = 0;

            // Returns 0 when no scanned entry has ChType 3; this method never changes the array.
            for (int j = 0; j < channelCount; j++)
            {
                if (WriteData.channels[j].ChType == 3)
                {
                    num++;
                }
            }

            return num;
        }

        /// <summary>
        /// Uses the same limit rule again but counts entries with ChType 4.
        /// </summary>
        public static int AnaPrichannelC()  //计算模拟优先信道数量
        {

            int channelCount = 16;

            if (WriteData.chooseModel == "DMR有屏有键盘")
            {
                channelCount = 256;
            }
            else
            {
                if ((WriteData.IntercomModel == "D644") || (WriteData.IntercomModel == "D643") || (WriteData.IntercomModel == "D632") || (WriteData.IntercomModel == "D641"))
                {
                    channelCount = 32;
                }


            }

            int num = 0;

            // Like the other three counters, this reads the shared static array at call time, so
            // the result follows any edits made to the channels since the last call.
            for (int j = 0; j < channelCount; j++)
            {
                if (WriteData.channels[j].ChType == 4)
                {
                    num++;
                }
            }

            return num;


        }

    }
}
