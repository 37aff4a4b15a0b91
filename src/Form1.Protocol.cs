/*
 * Builds and parses the serial-port frames that read and write a radio's stored settings. Each
 * method branches on WriteData.system. DMR reads use one generic request addressed by an NVM item,
 * and DMR writes go out as a 22-byte header, the record payload and a 4-byte tail; other systems
 * send and receive whole fixed-size request structures. Each outgoing frame is serialized once,
 * checksummed from byte 4 over all but the first and last four bytes, then serialized again so the
 * sent bytes carry the checksum. Reply handlers fill shared WriteData fields that later send
 * methods transmit, with WriteData.passWord, ChArrarNum, pcWriteReq and msgTail shared across
 * calls, and sendREADEffectReq ends a session.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        #region      一些发送框架程序的命令
        /// <summary>
        /// Sends one read request. On DMR it asks for `items` records of type `module` and gives
        /// the device the byte size of one record. On other systems it sends a fixed 26-byte
        /// request that names the module and the write key.
        /// </summary>
        private void sendReadReq(uint module,ushort items = 1)
        {
            if (WriteData.system == "DMR")
            {

                // Both length fields come from the marshalled size of the request struct. For a
                // 40-byte request, len is 34 and msgLen is 22.
                WriteData.pcReadReq.msgHead.len = (ushort)(Marshal.SizeOf(WriteData.pcReadReq) - 6);
                WriteData.pcReadReq.msgHead.msgID = 0x1145;
                WriteData.pcReadReq.msgHead.msgLen = (ushort)(Marshal.SizeOf(WriteData.pcReadReq) - 18);
                WriteData.pcReadReq.ItemNum = items;
                WriteData.pcReadReq.DataAddr = (ushort)module;

                int size = 0; // 读取项目大小
                #region 获取要读取的项目的大小，用来计算report length
                // A module that matches no case leaves size at 0, so DataLength is sent as 0. For
                // SCANLIST1_210 the size of one scan list (scanlist1_210) is used.
                switch (module)
                {
                    case NVM.SYSINFO:
                        size = Marshal.SizeOf(WriteData.sysInfo);
                        break;
                    case NVM.SYSSET:
                        size = Marshal.SizeOf(WriteData.sysSet);
                        break;
                    case NVM.BUTTON:
                        size = Marshal.SizeOf(WriteData.button);
                        break;
                    case NVM.VOCKEY:
                        size = Marshal.SizeOf(WriteData.vockey);
                        break;
                    case NVM.CONTACT:
                        size = Marshal.SizeOf(WriteData.contact);
                        break;
                    case NVM.GROUPLIST:
                        size = Marshal.SizeOf(WriteData.groupList);
                        break;
                    case NVM.DIGEME:
                        size = Marshal.SizeOf(WriteData.digEme);
                        break;
                    case NVM.SCANSET:
                        size = Marshal.SizeOf(WriteData.scanset);
                        break;
                    case NVM.SCANLIST1_210:
                        size = Marshal.SizeOf(WriteData.scanlist1_210);
                        break;
                    case NVM.ZONE:
                        size = Marshal.SizeOf(WriteData.zone);
                        break;
                    case NVM.CHANNEL:
                        size = Marshal.SizeOf(WriteData.channel);
                        break;
                    case NVM.TEXT:
                        size = Marshal.SizeOf(WriteData.text);
                        break;
                }
                #endregion

                WriteData.pcReadReq.DataLength = (ushort)size;

                // The read key is sent only when CPKey is 1; otherwise it is 0.
                if (WriteData.sysSet.CPKey == 1)
                {
                    WriteData.pcReadReq.ReadKey = WriteData.sysSet.CPWriteKey;
                }
                else
                {
                    WriteData.pcReadReq.ReadKey = 0;
                }

                #region 通道分组数
                // The current channel-group index goes into every DMR read request.
                // acceptSPPCCHANNELCnf advances it, so repeated channel reads walk through the
                // groups.
                WriteData.pcReadReq.ChArrarnum = (ushort)WriteData.ChArrarNum;
                #endregion

                // The first serialization only gives the bytes to checksum. The count
                // Marshal.SizeOf - 8 starting at offset 4 leaves out the first 4 bytes and the
                // last 4, where the crc sits. The second serialization puts the new crc into the
                // bytes that are written.
                WriteData.PCCPReadReq = StructureToByteArray(WriteData.pcReadReq);
                WriteData.pcReadReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPReadReq, 4, Marshal.SizeOf(WriteData.pcReadReq) - 8);
                WriteData.PCCPReadReq = StructureToByteArray(WriteData.pcReadReq);

                serialPort1.Write(WriteData.PCCPReadReq, 0, Marshal.SizeOf(WriteData.pcReadReq));
            }
            else
            {
                // The full uint module value is stored here. In the DMR branch it is cast to
                // ushort for DataAddr.
                WriteData.psReadReq.Module = module;
                // WriteKey is set before the first serialization, so the checksum covers the key
                // that is sent.
                WriteData.psReadReq.WriteKey = WriteData.passWord;//passworld checkbox
                WriteData.PCSPReadReq = StructureToByteArray(WriteData.psReadReq);
                WriteData.psReadReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPReadReq, 4, 18);
                WriteData.PCSPReadReq = StructureToByteArray(WriteData.psReadReq);
                // If the port is closed, the frame is built but never sent, and no error is
                // raised.
                if (serialPort1.IsOpen)
                    serialPort1.Write(WriteData.PCSPReadReq, 0, 26);
            }

        }
        #region  PCSP机器读取数据或者跟
        /// <summary>
        /// Parses a key reply from offset 0 into spKeyCnf. If keyOn is 1, the modal password dialog
        /// blocks this thread until the user closes it.
        /// </summary>
        private void acceptPCSPKeyReq(byte[] buffer)
        {
            object temp = new sSPPCKeyCnf(1);
            ByteArrayToStructure(buffer, ref temp, 0);
            WriteData.spKeyCnf = (sSPPCKeyCnf)temp;    //将结构体转化为接受答复函数

            if (WriteData.spKeyCnf.keyOn == 1)  //需要密码控制
            {
                inputPassWordOfWrite inputpassword = new inputPassWordOfWrite();
                inputpassword.StartPosition = FormStartPosition.CenterScreen;
                inputpassword.ShowDialog();
            }
        }

        /// <summary>
        /// Parses 20 text records. Record i starts at 24 + i * textSize, so the buffer must hold at
        /// least 24 + 20 * textSize bytes. The same boxed temp is refilled on each pass before it
        /// is cast into texts[i].
        /// </summary>
        private void acceptTextCnf(byte[] buffer)
        {
            object temp_text = new sText(1);
            int textSize = Marshal.SizeOf(WriteData.text);

            for (int i = 0; i < 20; i++)
            {
                ByteArrayToStructure(buffer, ref temp_text, 24 + i * textSize);
                WriteData.texts[i] = (sText)temp_text;
            }
        }
        /// <summary>
        /// Sends a key-update frame for the read key, but only when changeRead is 1. The device's
        /// current key from spKeyCnf authorizes the change.
        /// </summary>
        private void sendPCSPUPKEYDATAReq()
        {
            if (WriteData.changeRead == 1) //改变了
            {
                WriteData.psUpDateKey.writeKey = WriteData.spKeyCnf.key; //写入key
                WriteData.psUpDateKey.keyType = 0;
                // 0xFFFFFFFF in keyRead means no key, so protection is switched off. Any other
                // value turns it on with that value.
                if (WriteData.keyRead == 0xFFFFFFFF)
                    WriteData.psUpDateKey.keyOn = 0; //关闭
                else
                    WriteData.psUpDateKey.keyOn = 1;//打开
                WriteData.psUpDateKey.key = WriteData.keyRead;

                // The frame is 30 bytes; 22 bytes from offset 4 are checksummed, leaving out the
                // first 4 bytes and the 4-byte tail.
                WriteData.SPPCUpDateKeyReq = StructureToByteArray(WriteData.psUpDateKey);
                WriteData.psUpDateKey.msgTail.crc = BLCrc16CcittEncode(WriteData.SPPCUpDateKeyReq, 4, 22);
                WriteData.SPPCUpDateKeyReq = StructureToByteArray(WriteData.psUpDateKey);
                serialPort1.Write(WriteData.SPPCUpDateKeyReq, 0, 30);
            }
        }

        /// <summary>
        /// The write-key counterpart of sendPCSPUPKEYDATAReq: keyType is 1 and keyWrite supplies
        /// the value and the 0xFFFFFFFF off sentinel.
        /// </summary>
        private void sendPCSPUPKEYDATAReqOFWrite()
        {
            if (WriteData.changeWrite == 1)
            {
                WriteData.psUpDateKey.writeKey = WriteData.spKeyCnf.key; //写入key
                WriteData.psUpDateKey.keyType = 1;
                if (WriteData.keyWrite == 0xFFFFFFFF)
                    WriteData.psUpDateKey.keyOn = 0; //关闭
                else
                    WriteData.psUpDateKey.keyOn = 1;//打开

                WriteData.psUpDateKey.key = WriteData.keyWrite;

                WriteData.SPPCUpDateKeyReq = StructureToByteArray(WriteData.psUpDateKey);
                WriteData.psUpDateKey.msgTail.crc = BLCrc16CcittEncode(WriteData.SPPCUpDateKeyReq, 4, 22);
                WriteData.SPPCUpDateKeyReq = StructureToByteArray(WriteData.psUpDateKey);
                serialPort1.Write(WriteData.SPPCUpDateKeyReq, 0, 30);
            }

            // This runs even when changeWrite is not 1, so every later request that copies
            // passWord into WriteKey uses keyWrite.
            WriteData.passWord = WriteData.keyWrite;
        }
        /// <summary>
        /// Handles a key-update reply the same way acceptPCSPKeyReq handles a key reply. keyOn 1
        /// opens the modal password dialog.
        /// </summary>
        private void acceptSPPCUPDATAKeyReq(byte[] buffer) //接受解析键控开光应答的数据
        {
            object temp = new sSPPCKeyCnf(1);
            ByteArrayToStructure(buffer, ref temp, 0);
            WriteData.spKeyCnf = (sSPPCKeyCnf)temp;    //将结构体转化为接受答复函数/

            if (WriteData.spKeyCnf.keyOn == 1)  //需要密码控制
            {
                inputPassWordOfWrite inputpassword = new inputPassWordOfWrite();
                inputpassword.StartPosition = FormStartPosition.CenterScreen;
                inputpassword.ShowDialog();
            }

        }

        private void sendPCSPReadReq()
        {
            // Reads module 0 with one item. On DMR, DataLength is 0 unless one of the NVM
            // constants in sendReadReq's switch equals 0.
            sendReadReq(0); //发送对象为软件版本数据
        }

        /// <summary>
        /// Sends the version structure as an 80-byte frame, checksumming 72 bytes from offset 4.
        /// WriteKey is set before the first serialization so the checksum covers it.
        /// </summary>
        private void sendSYSVER()
        {
            WriteData.psWTVERReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTVERReq = StructureToByteArray(WriteData.psWTVERReq);
            WriteData.psWTVERReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTVERReq, 4, 72);
            WriteData.PCSPWTVERReq = StructureToByteArray(WriteData.psWTVERReq);
            serialPort1.Write(WriteData.PCSPWTVERReq, 0, 80);
        }

        private void acceptSPPCReadCnf(byte[] buffer)
        {
            #region  解析软件版本
            object temp;
            // The DMR version reply is parsed from byte 22, two bytes earlier than the 24-byte
            // offset the other DMR reply handlers use.
            if (WriteData.system == "DMR")
            {
                temp = new sSYSInfo(1);
                ByteArrayToStructure(buffer, ref temp, 22);
                WriteData.sysInfo = (sSYSInfo)temp;   
            }
            #endregion
            else
            {
                #region  解析软件版本
                // During a read session, the reply overwrites psWTVERReq, the same struct
                // sendSYSVER later transmits. What is read is what would be written back.
                if (bkWorker.IsBusy)
                {
                    temp = new sPCSPWTVERReq(1);
                    ByteArrayToStructure(buffer, ref temp, 0);
                    WriteData.psWTVERReq = (sPCSPWTVERReq)temp;
                    // Protype is decoded as ASCII and trailing NULs are trimmed, so "AB12\0\0"
                    // becomes "AB12". The model matches if this text contains AslotEnable
                    // anywhere.
                    String TEMP_Type_VER = Encoding.ASCII.GetString(WriteData.psWTVERReq.Protype);
                    String pro_type = TEMP_Type_VER.TrimEnd('\0');

                    // On a mismatch, a 24-byte effect request with Opt 3 is sent, a warning box
                    // blocks until dismissed, and the worker is asked to cancel. CancelAsync only
                    // sets CancellationPending; the worker stops only when it checks that flag.
                    if (!pro_type.Contains(WriteData.AslotEnable))
                    {
                        //机型不匹配    
                        WriteData.psEffectReq.Opt = 3;
                        WriteData.PCSPEffectReq = StructureToByteArray(WriteData.psEffectReq);
                        serialPort1.Write(WriteData.PCSPEffectReq, 0, 24);
                        MessageBox.Show("机型不匹配", "警告");
                        bkWorker.CancelAsync();
                    }
                }
                else if (bkWorkerbywrite.IsBusy)
                {
                    // During a write session, the reply goes into psWTVERCnf, so psWTVERReq keeps
                    // the values about to be written.
                    temp = new sPCSPWTVERReq(1);
                    ByteArrayToStructure(buffer, ref temp, 0);
                    WriteData.psWTVERCnf = (sPCSPWTVERReq)temp;
                    String TEMP_Type_VER = Encoding.ASCII.GetString(WriteData.psWTVERCnf.Protype);
                    String pro_type = TEMP_Type_VER.TrimEnd('\0');

                    if (!pro_type.Contains(WriteData.AslotEnable))
                    {
                        //机型不匹配    
                        WriteData.psEffectReq.Opt = 3;
                        WriteData.PCSPEffectReq = StructureToByteArray(WriteData.psEffectReq);
                        serialPort1.Write(WriteData.PCSPEffectReq, 0, 24);
                        MessageBox.Show("机型不匹配", "警告");
                        bkWorkerbywrite.CancelAsync();
                    }
                    // This runs whether or not the model matched, so the write session continues
                    // its next step through continueWrite.
                    continueWrite.Invoke();
                }
                #endregion
            }
        #endregion
        }
        /// <summary>
        /// Returns a new array holding a's bytes and then b's bytes; neither input is changed. For
        /// example, [1,2] and [3] give [1,2,3]. A null argument throws.
        /// </summary>
        public static byte[] copybyte(byte[] a, byte[] b)
        {
            byte[] sum = new byte[a.Length + b.Length];
            a.CopyTo(sum, 0);
            b.CopyTo(sum, a.Length);
            return sum;
        }
        /// <summary>
        /// Writes sysInfo as three serial writes: a 22-byte header, the data, and a 4-byte tail.
        /// The device sees header and data before the tail's checksum is computed.
        /// </summary>
        private void sendSYSVERWrite()
        {
            int size = Marshal.SizeOf(WriteData.sysInfo);
            #region 发送写入请求命令
            // len counts everything after the first 4 bytes of the header, and msgLen counts the
            // data plus 8. For a 50-byte record, len is 70 and msgLen is 58.
            WriteData.pcWriteReq.msgHead.len = (ushort)(Marshal.SizeOf(WriteData.sysInfo) + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(Marshal.SizeOf(WriteData.sysInfo) + 8);
            WriteData.pcWriteReq.ItemNum = 1;
            WriteData.pcWriteReq.DataAddr = NVM.SYSINFO;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            WriteData.PCCPWriteReq = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(WriteData.PCCPWriteReq, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            // The checksum needs header, data and tail together in one array. The tail bytes are
            // included only so the array has full frame length. The fixed count 68 equals a.Length
            // - 8 only when sysInfo marshals to 50 bytes.
            byte[] data = StructureToByteArray(WriteData.sysInfo);
            serialPort1.Write(data, 0, size); //写入数据
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] temp = copybyte(WriteData.PCCPWriteReq, data);
            byte[] b = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(b, 4, 68);

            // Re-serializing puts the new crc into the 4 tail bytes sent. WriteData.msgTail is
            // shared and keeps this crc until the next write changes it.
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }

        private void sendSYSSET()
        {
            WriteData.psWTSYSSETReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTSYSSETReq = StructureToByteArray(WriteData.psWTSYSSETReq);
            WriteData.psWTSYSSETReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTSYSSETReq, 4, 186);
            WriteData.PCSPWTSYSSETReq = StructureToByteArray(WriteData.psWTSYSSETReq);
            serialPort1.Write(WriteData.PCSPWTSYSSETReq, 0, 194);
        }

        /// <summary>
        /// The DMR reply holds sysSet at byte 24. Other systems replace the whole psWTSYSSETReq
        /// frame, which sendSYSSET later sends back.
        /// </summary>
        private void acceptSPPCSYSSETCnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                #region 系统设置
                temp = new sSYSSet(1);
                ByteArrayToStructure(buffer, ref temp, 24);
                WriteData.sysSet = (sSYSSet)temp;

                if (WriteData.sysSet.VoxLevel == 0)
                {
                    WriteData.sysSet.VoxLevel = 18; //如果硬件没有提供语音识别等级，默认为18
                }
                #endregion
            }
            else
            {
                #region  
                temp = new sPCSPWTSYSSETReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTSYSSETReq = (sPCSPWTSYSSETReq)temp;    //将结构体转化为接受答复函数/
                #endregion
            }

        }

        /// <summary>
        /// The DMR button, scan-setting, emergency and sysInfo replies all carry one record at byte
        /// 24. These handlers do not check WriteData.system.
        /// </summary>
        private void acceptSPPCBUTTONCnf(byte[] buffer)
        {
            object temp = new sButton(1);
            ByteArrayToStructure(buffer, ref temp, 24);
            WriteData.button = (sButton)temp;    //将结构体转化为接受答复函数/
        }

        private void acceptSPPCSCANSETCnf(byte[] buffer)
        {
            object temp = new sScanSet(1);
            ByteArrayToStructure(buffer, ref temp, 24);
            WriteData.scanset = (sScanSet)temp;    //将结构体转化为接受答复函数/
        }

        private void acceptSPPCEMGCnf(byte[] buffer)
        {
            object temp = new sDigEmergency(1);
            ByteArrayToStructure(buffer, ref temp, 24);
            WriteData.digEme = (sDigEmergency)temp;    //将结构体转化为接受答复函数/
        }

        private void acceptSPPCSysInfoCnf(byte[] buffer)
        {
            object temp = new sSYSInfo(1);
            ByteArrayToStructure(buffer, ref temp, 24);
            WriteData.sysInfo = (sSYSInfo)temp;    //将结构体转化为接受答复函数/
        }

        /// <summary>
        /// D200K always gets Aslotenable 1. Other models get 0 unless AslotEnable is exactly
        /// "SINGLESLOT", in which case the value already in sysSet is kept.
        /// </summary>
        private void judgeAsingleslot()
        {
            if (WriteData.IntercomModel == "D200K")
            {
                WriteData.sysSet.Aslotenable = 1;
            }
            else
            {
                if (WriteData.AslotEnable != "SINGLESLOT")//A码位置
                    WriteData.sysSet.Aslotenable = 0;
            }
        }

        /// <summary>
        /// Same three-write framing as sendSYSVERWrite, but the checksum count comes from the array
        /// length.
        /// </summary>
        private void sendSYSSETWrite()
        {
            int size = Marshal.SizeOf(WriteData.sysSet);
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size + 8);
            WriteData.pcWriteReq.ItemNum = 1;
            WriteData.pcWriteReq.DataAddr = NVM.SYSSET;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = StructureToByteArray(WriteData.sysSet);
            serialPort1.Write(data, 0, size); //写入数据

            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] temp = copybyte(writeCommand, data);
            byte[] a = copybyte(temp, tail);
            // For a 100-byte sysSet, a is 22 + 100 + 4 = 126 bytes. The count is 118, covering
            // bytes 4 through 121: the header after its first 4 bytes, plus all the data.
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, a.Length - 8);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion

        }

        /// <summary>
        /// Writes the button record. The fixed count 32 equals a.Length - 8 only for a 14-byte
        /// record.
        /// </summary>
        private void sendBUTTONWrite()
        {
            int size = Marshal.SizeOf(WriteData.button);
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size + 8);
            WriteData.pcWriteReq.ItemNum = 1;
            WriteData.pcWriteReq.DataAddr = NVM.BUTTON;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = StructureToByteArray(WriteData.button);
            serialPort1.Write(data, 0, size); //写入数据

            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] temp = copybyte(writeCommand, data);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 32);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }
        /// <summary>
        /// Writes the scan settings. The fixed count 22 equals a.Length - 8 only for a 4-byte
        /// record.
        /// </summary>
        private void sendSCANSETWrite()
        {
            int size = Marshal.SizeOf(WriteData.scanset);
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size + 8);
            WriteData.pcWriteReq.ItemNum = 1;
            WriteData.pcWriteReq.DataAddr = NVM.SCANSET;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = StructureToByteArray(WriteData.scanset);

            serialPort1.Write(data, 0, size); //写入数据

            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] temp = copybyte(writeCommand, data);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 22);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }
        /// <summary>
        /// Writes the digital emergency record. The fixed count 44 equals a.Length - 8 only for a
        /// 26-byte record.
        /// </summary>
        private void sendEMGWrite()
        {
            int size = Marshal.SizeOf(WriteData.digEme);
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size + 8);
            WriteData.pcWriteReq.ItemNum = 1;
            WriteData.pcWriteReq.DataAddr = NVM.DIGEME;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = StructureToByteArray(WriteData.digEme);
            serialPort1.Write(data, 0, size); //写入数据

            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] temp = copybyte(writeCommand, data);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 44);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }

        /// <summary>
        /// Sends the zone frame, 598 bytes with 590 checksummed, after copying in the current write
        /// key.
        /// </summary>
        private void sendZONEReq()
        {
            WriteData.psWTZoneReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTZoneReq = StructureToByteArray(WriteData.psWTZoneReq);
            WriteData.psWTZoneReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTZoneReq, 4, 590);
            WriteData.PCSPWTZoneReq = StructureToByteArray(WriteData.psWTZoneReq);
            serialPort1.Write(WriteData.PCSPWTZoneReq, 0, 598);
        }

        private void acceptSPPCZONECnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                temp = new sZone(1);
                int zoneSize = Marshal.SizeOf(WriteData.zone);
                // The DMR zone reply holds 64 zone records back to back from byte 24.
                for (int i = 0; i < 64; i++)
                {
                    ByteArrayToStructure(buffer, ref temp, 24 + i * zoneSize);
                    WriteData.zones[i] = (sZone)temp;
                }
            }
            else
            {
                temp = new sPCSPWTZoneReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTZoneReq = (sPCSPWTZoneReq)temp;    //将结构体转化为接受答复函数/
            }
        }

        /// <summary>
        /// Writes all 64 zones in one frame. ItemNum is 64, DataLength is the size of one zone, and
        /// len and msgLen cover 64 records.
        /// </summary>
        private void sendZONEWrite()
        {
            int size = Marshal.SizeOf(WriteData.zone);
            int curzone=64;
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size * curzone + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size * curzone + 8);
            WriteData.pcWriteReq.ItemNum =(ushort)curzone;
            WriteData.pcWriteReq.DataAddr = NVM.ZONE;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = null;
            // Each zone is sent as soon as it is serialized. Zone_s starts over at i == 0, so
            // nothing from an earlier call carries in; each later append copies everything
            // gathered so far.
            for (int i = 0; i < curzone; i++)
            {
                data = StructureToByteArray(WriteData.zones[i]);
                serialPort1.Write(data, 0, size); //写入数据
                if (i > 0)
                    WriteData.Zone_s = copybyte(WriteData.Zone_s, data);
                else
                    WriteData.Zone_s = data;
            }
            byte[] temp = copybyte(writeCommand, WriteData.Zone_s);
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] a = copybyte(temp, tail);
            // 3218 is 64 * 50 + 18, so this count matches a.Length - 8 only when a zone marshals
            // to 50 bytes.
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 3218);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }

        /// <summary>
        /// Sends one non-DMR channel frame, chosen by readModel, from the psWTChannelReqs array.
        /// </summary>
        private void sendCHANNELReq()
        {
            #region 获取数据列表位置
            // readModel must be at least 2, and readModel - 2 must be within psWTChannelReqs, or
            // the index throws.
            int chanelPos = (int)WriteData.readModel - 2;
            // The header is rewritten on every send: a 0x598-byte frame with 0x590 bytes
            // checksummed from offset 4.
            WriteData.psWTChannelReqs[chanelPos].msgHead.len = 0x592;
            WriteData.psWTChannelReqs[chanelPos].msgHead.receiverMID = 0x300;
            WriteData.psWTChannelReqs[chanelPos].msgHead.senderMID = 0x2B00;
            WriteData.psWTChannelReqs[chanelPos].msgHead.msgType = 2;
            WriteData.psWTChannelReqs[chanelPos].msgHead.msgID = 0x119A;
            WriteData.psWTChannelReqs[chanelPos].msgHead.msgLen = 0x586;
            #endregion

            #region 获取参数发送
            WriteData.psWTChannelReqs[chanelPos].WriteKey = WriteData.passWord;
            WriteData.PCSPWTChannelReq = StructureToByteArray(WriteData.psWTChannelReqs[chanelPos]);
            WriteData.psWTChannelReqs[chanelPos].msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTChannelReq, 4, 0x590);
            WriteData.PCSPWTChannelReq = StructureToByteArray(WriteData.psWTChannelReqs[chanelPos]);
            serialPort1.Write(WriteData.PCSPWTChannelReq, 0, 0x598);
            #endregion
        }

        /// <summary>
        /// On DMR, stores one 16-channel group. On other systems, stores a whole channel frame.
        /// </summary>
        private void acceptSPPCCHANNELCnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                temp = new sChannel(1);
                int chanelSize = Marshal.SizeOf(WriteData.channel);
                // Group g fills channels g*16 to g*16 + 15 from buffer offsets 24, 24 + size, and
                // so on. Group 2 fills channels 32 to 47.
                for (int i = WriteData.ChArrarNum * 16; i < (WriteData.ChArrarNum * 16) + 16; i++)
                {
                    ByteArrayToStructure(buffer, ref temp, 24 + (i - (WriteData.ChArrarNum * 16)) * chanelSize);
                    WriteData.channels[i] = (sChannel)temp;
                }
                // After the last group, given by sysInfo.ChannelGroupNum, the index wraps to 0, so
                // the next sequence starts at group 0. A ChannelGroupNum of 0 never matches and
                // gives no wrap.
                WriteData.ChArrarNum++;

                if (WriteData.ChArrarNum == WriteData.sysInfo.ChannelGroupNum)
                {
                    WriteData.ChArrarNum = 0;
                }
                // Blocks the calling thread for 400 ms after each DMR channel group is stored.
                Thread.Sleep(400);
            }
            else
            {
                temp = new sPCSPWTChannelReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                // The reply is stored at readModel - 3, while sendCHANNELReq indexes with
                // readModel - 2. Both refer to the same slot only if readModel has grown by one
                // between request and reply.
                WriteData.psWTChannelReqs[WriteData.readModel - 3] = (sPCSPWTChannelReq)temp;    //将结构体转化为接受答复函数/
            }
        }

        /// <summary>
        /// Writes the current 16-channel group, then advances ChArrarNum so the next call writes
        /// the following group.
        /// </summary>
        private void sendCHANNELWrite()
        {
            int size = Marshal.SizeOf(WriteData.channel);
            int firstChannel = WriteData.ChArrarNum*16;
            // CHArr stays set in the shared pcWriteReq, so later writes through pcWriteReq also
            // carry it.
            WriteData.pcWriteReq.CHArr = (ushort)WriteData.ChArrarNum;
            int firstRecord = 1;
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size * 16 + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size * 16 + 8);
            WriteData.pcWriteReq.ItemNum = 16;
            WriteData.pcWriteReq.DataAddr = NVM.CHANNEL;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = null;
            for (int i = firstChannel; i < firstChannel + 16; i++)
            {
                data = StructureToByteArray(WriteData.channels[i]);
                serialPort1.Write(data, 0, size); //写入数据
                // firstRecord is 1 only for the first record, so Channel_s is started fresh instead of
                // appended to the last group.
                if (firstRecord == 0)
                    WriteData.Channel_s = copybyte(WriteData.Channel_s, data);
                else
                {
                    WriteData.Channel_s = data;
                    firstRecord = 0;
                }
            }
            byte[] temp = copybyte(writeCommand, WriteData.Channel_s);
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, a.Length - 8);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
            // Nothing here wraps the index back to 0; the caller must reset it before another full
            // pass.
            WriteData.ChArrarNum++;
            // Zeroes the assembled payload once it has been checksummed and sent. The next call
            // replaces Channel_s starting with its first record.
            for (int i = 0; i < WriteData.Channel_s.Length; i++)
            {
                WriteData.Channel_s[i] = 0;
            }
        }

        /// <summary>
        /// Sends the non-DMR scan frame, 3862 bytes with 3854 checksummed, with the current write
        /// key.
        /// </summary>
        private void sendSCANReq()
        {
            WriteData.psWTScanReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTScanReq = StructureToByteArray(WriteData.psWTScanReq);
            WriteData.psWTScanReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTScanReq, 4, 3854);
            WriteData.PCSPWTScanReq = StructureToByteArray(WriteData.psWTScanReq);
            serialPort1.Write(WriteData.PCSPWTScanReq, 0, 3862);
        }

        private void acceptSPPCSCANCnf(byte[] buffer)
        {
            // A DMR scan reply is received but discarded; DMR scan lists arrive through
            // acceptSPPCSCANLISTCnf.
            if (WriteData.system == "DMR")
            {

            }
            else
            {
                object temp = new sPCSPWTScanReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTScanReq = (sPCSPWTScanReq)temp;    //将结构体转化为接受答复函数/
            }
        }

        /// <summary>
        /// Sends the contact frame, 4422 bytes with 4414 checksummed, after copying in the write
        /// key.
        /// </summary>
        private void sendCONTACTReq()
        {
            WriteData.psWTContactReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTContactReq = StructureToByteArray(WriteData.psWTContactReq);
            WriteData.psWTContactReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTContactReq, 4, 4414);
            WriteData.PCSPWTContactReq = StructureToByteArray(WriteData.psWTContactReq);
            serialPort1.Write(WriteData.PCSPWTContactReq, 0, 4422);
        }

        private void acceptSPPCCONTACTCnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                temp = new sContact(1);
                int contactSize = Marshal.SizeOf(WriteData.contact);
                // The DMR contact reply holds 200 contacts back to back from byte 24.
                for (int i = 0; i < 200; i++)
                {
                    ByteArrayToStructure(buffer, ref temp, 24 + (i) * contactSize);
                    WriteData.contacts[i] = (sContact)temp;
                }
            }
            else
            {
                temp = new sPCSPWTContactReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTContactReq = (sPCSPWTContactReq)temp;    //将结构体转化为接受答复函数/
            }
        }

        /// <summary>
        /// Writes all 200 contacts in one frame. 4418 is 200 * 22 + 18, so the fixed count matches
        /// a.Length - 8 only for a 22-byte contact.
        /// </summary>
        private void sendCONTACTWrite()
        {
            int size = Marshal.SizeOf(WriteData.contact);
            int cur = 200;
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size * cur + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size * cur + 8);
            WriteData.pcWriteReq.ItemNum = (ushort)cur;
            WriteData.pcWriteReq.DataAddr = NVM.CONTACT;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = null;
            for (int i = 0; i < cur; i++)
            {
                data = StructureToByteArray(WriteData.contacts[i]);
                serialPort1.Write(data, 0, size); //写入数据
                if (i > 0)
                    WriteData.Contact_s = copybyte(WriteData.Contact_s, data);
                else
                    WriteData.Contact_s = data;
            }
            byte[] temp = copybyte(writeCommand, WriteData.Contact_s);
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 4418);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);
            #endregion
        }

        /// <summary>
        /// Sends the group-list frame, 2198 bytes with 2190 checksummed, after copying in the write
        /// key.
        /// </summary>
        private void sendGROUPReq()
        {
            WriteData.psWTGroupReq.WriteKey = WriteData.passWord;
            WriteData.PCSPWTGroupReq = StructureToByteArray(WriteData.psWTGroupReq);
            WriteData.psWTGroupReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCSPWTGroupReq, 4, 2190);
            WriteData.PCSPWTGroupReq = StructureToByteArray(WriteData.psWTGroupReq);
            serialPort1.Write(WriteData.PCSPWTGroupReq, 0, 2198);
        }

        private void acceptSPPCGROUPCnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                temp = new sGrouplist(1);
                int groupSize = Marshal.SizeOf(WriteData.groupList);
                // The DMR reply holds 32 group lists back to back from byte 24.
                for (int i = 0; i < 32; i++)
                {
                    ByteArrayToStructure(buffer, ref temp, 24 + i * groupSize);
                    WriteData.groupLists[i] = (sGrouplist)temp;
                }
            }
            else
            {
                temp = new sPCSPWTGroupReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTGroupReq = (sPCSPWTGroupReq)temp;    //将结构体转化为接受答复函数/
            }
        }

        /// <summary>
        /// Parses 32 scan lists from byte 24 into scanlist2_210. Each list's size is taken from
        /// scanlist1_210, the same size sendReadReq asks for. No system check is made.
        /// </summary>
        private void acceptSPPCSCANLISTCnf(byte[] buffer)
        {
            object temp = new sScanlist_210(1);
            int size = Marshal.SizeOf(WriteData.scanlist1_210);
            for (int i = 0; i < 32; i++)
            {
                ByteArrayToStructure(buffer, ref temp, 24 + i * size);
                WriteData.scanlist2_210[i] = (sScanlist_210)temp;
            }
        }

        /// <summary>
        /// Writes 30 voice keys in one frame. 1038 is 30 * 34 + 18, so the fixed count matches
        /// a.Length - 8 only for a 34-byte key.
        /// </summary>
        private void sendVOCKEYWrite()
        {
            int size = Marshal.SizeOf(WriteData.vockey);
            int cur = 30;
            #region 发送写入请求命令
            WriteData.pcWriteReq.msgHead.len = (ushort)(size * cur + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size * cur + 8);
            WriteData.pcWriteReq.ItemNum = (ushort)cur;
            WriteData.pcWriteReq.DataAddr = NVM.VOCKEY;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            byte[] data = null;
            for (int i = 0; i < cur; i++)
            {
                data = StructureToByteArray(WriteData.vockeys[i]);
                serialPort1.Write(data, 0, size); //写入数据
                if (i > 0)
                    WriteData.Vockey_s = copybyte(WriteData.Vockey_s, data);
                else
                    WriteData.Vockey_s = data;
            }
            byte[] temp = copybyte(writeCommand, WriteData.Vockey_s);
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] a = copybyte(temp, tail);
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, 1038);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);

            #endregion
        }

        // 组呼列表、扫描列表、快捷文本的写入：帧头、全部记录、帧尾
        private void sendGROUPWrite()
        {
            sendRecordsWrite(NVM.GROUPLIST, WriteData.groupLists);
        }

        private void sendSCANLISTWrite()
        {
            sendRecordsWrite(NVM.SCANLIST1_210, WriteData.scanlist2_210);
        }

        private void sendTEXT_210Write()
        {
            sendRecordsWrite(NVM.TEXT, WriteData.texts);
        }

        /// <summary>
        /// Writes any array of marshalable records as one frame. The records must be non-empty and
        /// share one type, because every record is assumed to be the size of element 0.
        /// </summary>
        private void sendRecordsWrite(ushort addr, Array records)
        {
            // GetValue(0) throws on an empty array. For a struct element, it returns a boxed copy.
            int size = Marshal.SizeOf(records.GetValue(0));
            int cur = records.Length;
            #region 发送写入请求命令
            // These values are cast to ushort without overflow checks. A payload of 65516 bytes or
            // more wraps len. For example, 32 records of 40 bytes give len 1300 and msgLen 1288.
            WriteData.pcWriteReq.msgHead.len = (ushort)(size * cur + 20);
            WriteData.pcWriteReq.msgHead.msgLen = (ushort)(size * cur + 8);
            WriteData.pcWriteReq.ItemNum = (ushort)cur;
            WriteData.pcWriteReq.DataAddr = addr;
            WriteData.pcWriteReq.DataLength = (ushort)size;
            byte[] writeCommand = StructureToByteArray(WriteData.pcWriteReq);
            serialPort1.Write(writeCommand, 0, 22);
            #endregion

            #region 组合数据和校验和发送
            // Uses a local buffer that starts empty, so no shared WriteData field is touched and
            // nothing from an earlier call carries in.
            byte[] data_s = new byte[0];
            for (int i = 0; i < cur; i++)
            {
                byte[] data = StructureToByteArray(records.GetValue(i));
                serialPort1.Write(data, 0, size); //写入数据
                data_s = copybyte(data_s, data);
            }
            byte[] temp = copybyte(writeCommand, data_s);
            byte[] tail = StructureToByteArray(WriteData.msgTail);
            byte[] a = copybyte(temp, tail);
            // With the example above, a is 22 + 1280 + 4 = 1306 bytes, and the checksum covers
            // 1298 bytes from offset 4.
            WriteData.msgTail.crc = BLCrc16CcittEncode(a, 4, a.Length - 8);
            tail = StructureToByteArray(WriteData.msgTail);
            serialPort1.Write(tail, 0, 4);
            #endregion
        }

        // 读写频最后一步：发送生效请求，进度100%，复位计数并结束后台任务
        private void sendREADEffectReq()
        {
            // The effect frame is checksummed like the others: its full length minus 8, from
            // offset 4.
            byte[] effect = StructureToByteArray(WriteData.pcEffectReq);
            WriteData.pcEffectReq.msgTail.crc = BLCrc16CcittEncode(effect, 4, effect.Length - 8);
            effect = StructureToByteArray(WriteData.pcEffectReq);
            serialPort1.Write(effect, 0, effect.Length);

            // Counters are reset before either worker is told to stop.
            resetRWCount();
            // Both workers are checked in turn. Each busy one reports 100% and gets a cancellation
            // request; neither is waited on.
            if (bkWorker.IsBusy)
            {
                bkWorker.ReportProgress(100);
                bkWorker.CancelAsync();
            }
            if (bkWorkerbywrite.IsBusy)
            {
                bkWorkerbywrite.ReportProgress(100);
                bkWorkerbywrite.CancelAsync();
            }
        }
        #endregion

        #region 非DMR
        /// <summary>
        /// Unlike the other non-DMR sends, no WriteKey is assigned here. The frame carries whatever
        /// psWTTextReq already holds, often the values from acceptSPPCTEXTCnf.
        /// </summary>
        private void sendTEXTReq()
        {
            byte[] req = StructureToByteArray(WriteData.psWTTextReq);
            // 3262字节帧：CRC从第4字节起共3254字节
            WriteData.psWTTextReq.msgTail.crc = BLCrc16CcittEncode(req, 4, 3254);
            req = StructureToByteArray(WriteData.psWTTextReq);
            serialPort1.Write(req, 0, 3262);
        }

        private void sendVOCKEYReq()
        {
            WriteData.psWTVockeyReq.WriteKey = WriteData.passWord;
            byte[] req = StructureToByteArray(WriteData.psWTVockeyReq);
            // 2062字节帧：CRC从第4字节起共2054字节
            WriteData.psWTVockeyReq.msgTail.crc = BLCrc16CcittEncode(req, 4, 2054);
            req = StructureToByteArray(WriteData.psWTVockeyReq);
            serialPort1.Write(req, 0, 2062);
        }

        /// <summary>
        /// As in sendTEXTReq, no write key is copied in; psWTCCReq is sent as it stands.
        /// </summary>
        private void sendCCReq()
        {
            byte[] req = StructureToByteArray(WriteData.psWTCCReq);
            // 406字节帧：CRC从第4字节起共398字节
            WriteData.psWTCCReq.msgTail.crc = BLCrc16CcittEncode(req, 4, 398);
            req = StructureToByteArray(WriteData.psWTCCReq);
            serialPort1.Write(req, 0, 406);
        }

        /// <summary>
        /// Replaces the whole psWTTextReq with the reply, so a later sendTEXTReq sends these values
        /// back with a new crc.
        /// </summary>
        private void acceptSPPCTEXTCnf(byte[] buffer)
        {
            object temp = new sPCSPWTTextReq(1);
            ByteArrayToStructure(buffer, ref temp, 0);
            WriteData.psWTTextReq = (sPCSPWTTextReq)temp;
        }

        private void acceptSPPCVOCKEYCnf(byte[] buffer)
        {
            object temp;
            if (WriteData.system == "DMR")
            {
                temp = new sVockey(1);
                int vockeySize = Marshal.SizeOf(WriteData.vockey);
                // 30个密钥紧跟在24字节的回复头之后
                for (int i = 0; i < 30; i++)
                {
                    ByteArrayToStructure(buffer, ref temp, 24 + i * vockeySize);
                    WriteData.vockeys[i] = (sVockey)temp;
                }
            }
            else
            {
                // Other systems replace the whole psWTVockeyReq, which sendVOCKEYReq sends back
                // after setting WriteKey and a new crc.
                temp = new sPCSPWTVockeyReq(1);
                ByteArrayToStructure(buffer, ref temp, 0);
                WriteData.psWTVockeyReq = (sPCSPWTVockeyReq)temp;
            }
        }
        #endregion

    }
}
