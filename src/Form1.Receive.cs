/*
 * Processes the bytes the serial port delivers while a radio is being read or written: each event
 * appends them to the shared WriteData.buffer, cuts one complete frame out of it, and dispatches
 * on that frame. A frame is recognised by its tail bytes and by a little-endian length that
 * follows one or two 0x5f header bytes; a frame missing one header byte or its final 0xAA is
 * repaired in a copy before use. For the "DMR" system a command type at bytes 10–11 and a block
 * type drive a chain in which each confirmed block leads to the request for the next, on either
 * the worker bkWorker or the worker bkWorkerbywrite. Other systems are dispatched by frame length
 * and by the step counter WriteData.readModel. Progress, step counters, flags and the timer are
 * shared fields, so each reply has to arrive in the order the previous request implies, and
 * timer2_Tick ends the session through exit().
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace IntercomProgramSoft
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on each DataReceived event, which SerialPort raises on a secondary thread, so
        /// WriteData fields and the buffer are touched from that thread. Until a frame is found, i
        /// is the total number of bytes held in WriteData.buffer, including bytes kept from earlier
        /// events. Once a frame is extracted, i is that frame's length and buff holds it from index
        /// 0, so every later branch reads fields at fixed offsets counted from the frame's first
        /// 0x5f.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // When a cancellation is already pending on bkWorker, CancelAsync is called again; the
            // handler still goes on to read and dispatch the data either way.
            if (bkWorker.CancellationPending)
            {
                bkWorker.CancelAsync();
            }

            // buff is the shared WriteData.buffer, so the read below appends to bytes kept from
            // earlier events.
            byte[] buff = WriteData.buffer;
            // buff1 receives the extracted frame copied to index 0, which is what makes the fixed
            // offsets used later, such as buff[10], frame-relative. It has the same 18000-byte
            // capacity that limits the read below.
            byte[] buff1 = new byte[18000];
            int i = 0;
            // msgReceived is used only by the non-DMR read path, where it decides whether the step
            // counter advances and the next block is requested.
            bool msgReceived = false;
            // frameFound gates all dispatching at the end; while it stays false the received bytes
            // only accumulate in the shared buffer.
            bool frameFound = false;
            // The 100 ms pause gives the device time to send more of its reply before the read, so
            // fewer events see only part of a frame.
            Thread.Sleep(100);
            // With the port closed nothing is read and frameFound stays false, so the event has no
            // effect.
            if (serialPort1.IsOpen)
            {
                try
                {
                    // Reads at most the space left in the 18000-byte buffer after the bytes
                    // already held. Any exception is swallowed and leaves i at 0, so the lines
                    // below simply re-count the bytes already held.
                    i = serialPort1.Read(buff, WriteData.bufferOffset, 18000 - WriteData.bufferOffset);
                }
                catch
                {

                }
                // Example: 20 bytes held from an earlier event plus 12 new bytes give i = 32,
                // which is stored back as the offset so the next event appends after them.
                i += WriteData.bufferOffset;
                WriteData.bufferOffset = i;
                // Two bytes or fewer cannot be checked for a tail, so such data is only kept for
                // the next event.
                if (i > 2)
                {
                    // Only the end of the accumulated data is checked, so a frame is found only
                    // when the data held so far ends on a tail; bytes after a tail would prevent a
                    // match.
                    if (buff[i - 1] == 0xAA && buff[i - 2] == 0x55)//尾帧aa 55
                    {
                        // Bytes 6 and 7 are read from the start of the shared buffer, not from a
                        // located header; the values 0x81 0x0A close the port and end the session
                        // instead of dispatching anything.
                        if (buff[6] == 0x81 && buff[7] == 0x0A)
                        {
                            serialPort1.Close();
                            // pswflag is cleared here as on the other connection-failure path
                            // below; exitRW failures are swallowed.
                            if (WriteData.language == "English")
                                MessageBox_show("Connection abnormal", "Warning");
                            else
                                MessageBox.Show("连接异常", "警告");
                            WriteData.pswflag = 0;
                            try
                            {
                                exitRW();
                            }
                            catch
                            { }
                        }
                        else
                        {
                            // Scans from the start for the first header position whose length
                            // field matches the data that follows, and bytes before that position
                            // are dropped as noise. If no position matches, nothing is reset and
                            // all bytes stay buffered for the next event.
                            for (int index = 0; index < i; index++)
                            {
                                if (buff[index] == 0x5f && buff[index + 1] == 0x5f)//头帧
                                {
                                    // Frame layout: two 0x5f bytes, a little-endian length at
                                    // header+2 and header+3, the payload, then the two tail bytes,
                                    // so length = remaining bytes − 6. Example: a header at index
                                    // 4 with i = 34 leaves a 30-byte frame, which matches when the
                                    // length bytes read 0x18 0x00 (24).
                                    if (i - index - 6 == (ushort)(buff[index + 3] << 8 | buff[index + 2])) //判断长度
                                    {
                                        // A frame is complete. The offset is reset so the next
                                        // reply fills from the start, and serialFlag and frameReceived
                                        // record that a frame arrived.
                                        WriteData.bufferOffset = 0;
                                        WriteData.serialFlag = 1;
                                        WriteData.frameReceived = 1;
                                        frameFound = true;
                                        // i becomes the frame length, and the frame is copied to
                                        // the start of buff1 so the fixed offsets used by the
                                        // dispatch apply.
                                        i -= index;
                                        Array.Copy(buff, index, buff1, 0, i);
                                        buff = buff1;
                                        break;
                                    }
                                }
                                else if (buff[index] == 0x5f)
                                {
                                    // Covers a frame whose first 0x5f was lost: the length field
                                    // sits one byte earlier and the frame is one byte short, so
                                    // length = remaining − 5. Example: a single 0x5f at index 0, i
                                    // = 29 and a length field of 24 match.
                                    if (i - index - 5 == (ushort)(buff[index + 2] << 8 | buff[index + 1]))
                                    {
                                        WriteData.bufferOffset = 0;
                                        WriteData.serialFlag = 1;
                                        WriteData.frameReceived = 1;
                                        frameFound = true;
                                        i -= index;
                                        Array.Copy(buff, index, buff1, 0, i);
                                        // Shifting the copy right by one leaves buff1[0] holding
                                        // the copied 0x5f, so the copy now begins with two header
                                        // bytes; the i++ below counts the restored byte, turning
                                        // 29 into 30.
                                        for (int k = i; k > 0; k--)
                                            buff1[k] = buff1[k - 1];
                                        buff[0] = 0x5f;
                                        i++;
                                        buff = buff1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (buff[i - 1] == 0x55)//55
                    {
                        for (int index = 0; index < i; index++)
                        {
                            if (buff[index] == 0x5f && buff[index + 1] == 0x5f)//头帧
                            {
                                // Two header bytes but no final 0xAA: length = remaining − 5.
                                // Example: 29 bytes from index 0 with a length field of 24 match
                                // and become a 30-byte frame once 0xAA is appended.
                                if (i - index - 5 == (ushort)(buff[index + 3] << 8 | buff[index + 2]))
                                {
                                    WriteData.bufferOffset = 0;
                                    WriteData.serialFlag = 1;
                                    WriteData.frameReceived = 1;
                                    frameFound = true;
                                    i -= index;
                                    Array.Copy(buff, index, buff1, 0, i);
                                    // Appending 0xAA restores the tail, and the post-increment
                                    // makes i count it.
                                    buff1[i++] = 0xaa;
                                    buff = buff1;
                                    break;
                                }
                            }
                            else if (buff[index] == 0x5f)
                            {
                                // Both the first header byte and the final 0xAA are missing, so
                                // length = remaining − 4. Example: 28 bytes with a length field of
                                // 24 match and become 30 after the shift and the append.
                                if (i - index - 4 == (ushort)(buff[index + 2] << 8 | buff[index + 1]))
                                {
                                    WriteData.bufferOffset = 0;
                                    WriteData.serialFlag = 1;
                                    WriteData.frameReceived = 1;
                                    frameFound = true;
                                    i -= index;
                                    Array.Copy(buff, index, buff1, 0, i);
                                    for (int k = i; k > 0; k--)
                                        buff1[k] = buff1[k - 1];
                                    buff[0] = 0x5f;
                                    i++;
                                    buff1[i++] = 0xaa;
                                    buff = buff1;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Data with no recognised tail whose first four bytes match this fixed
                        // pattern closes the port, reports the device as not decrypted and returns
                        // before any dispatch.
                        if (buff[0] == 0x63 && buff[1] == 0x02 && buff[2] == 0x4b && buff[3] == 0xcf)
                        {
                            serialPort1.Close();
                            if (WriteData.language == "English")
                                MessageBox_show("machine is not decrypted,please check", "warning");
                            else
                                MessageBox.Show("该机器未解密，请重新检查", "警告");
                            exitRW();
                            return;
                        }
                        // If no frame has been completed since frameReceived was last cleared, an
                        // unterminated buffer counts as a failed connection. Once a frame has
                        // arrived, partial data is left to accumulate until the next event.
                        if (WriteData.frameReceived == 0)
                        {
                            try
                            {
                                serialPort1.Close();
                                if (WriteData.language == "English")
                                    MessageBox_show("Connection abnormal，Please check the machine again！", "Warning");
                                else
                                    MessageBox.Show("连接异常，请重新检查机器！", "警告");
                                // The port is closed and pswflag cleared before exitRW; an
                                // exception anywhere in this block is swallowed.
                                WriteData.pswflag = 0;
                                exitRW();
                            }
                            catch
                            { }
                        }
                    }
                }
            }
            // Only a complete frame, now at buff[0] with length i, is dispatched; in every other
            // case the bytes simply stay in WriteData.buffer.
            if (frameFound)
            {
                // The "DMR" system dispatches on the command type; any other system value uses
                // frame length and step counters in the else branch.
                if (WriteData.system == "DMR")
                {
                    // Command type, little-endian at frame bytes 10–11; for example bytes 0x50
                    // 0x11 give 0x1150.
                    ushort CMDType = (ushort)(buff[11] << 8 | buff[10]);

                    // This reply ends the session before either worker sees it, in the same way as
                    // the fixed four-byte pattern above.
                    if (CMDType == 0x9792)////该机器未解密类型
                    {
                        serialPort1.Close();
                        //键的匹配验证
                        if (WriteData.language == "English")
                            MessageBox_show("machine is not decrypted,please check", "warning");
                        else
                            MessageBox.Show("该机器未解密，请重新检查", "警告");
                        exitRW();
                        return;
                    }


                    // bkWorker is checked first. Its branch parses block replies with the accept
                    // methods and requests further blocks, while the bkWorkerbywrite branch sends
                    // block writes and checks acknowledgements. When neither worker is busy, the
                    // frame is dropped.
                    if (bkWorker.IsBusy)
                    {
                        // Progress is reported for every frame before its command is handled, and
                        // it comes from channelModel while readModel is 0x0b.
                        if (WriteData.readModel == 0x0b)
                        {
                            bkWorker.ReportProgress(WriteData.channelModel);
                        }
                        else
                        {
                            // Integer scaling of the step count. Example: readModel 6 gives 504 /
                            // 12 = 42.
                            bkWorker.ReportProgress((int)(WriteData.readModel * 84) / 12);
                        }

                        switch (CMDType)
                        {
                            #region 连接
                            case 0x1150://确认连接
                                {
                                    // The timer stays stopped while the connect reply is handled
                                    // and is restarted at the end of the case; the key path that
                                    // returns early leaves it stopped.
                                    timer.Stop();
                                    int flag = 0;
                                    // A connect reply is expected to be 30 bytes; a longer frame
                                    // is reported as a failed connection and skips every status
                                    // check, though the timer is still restarted.
                                    if (i > 30)
                                    {
                                        flag = 1;
                                        ConnectfailRemind();
                                    }
                                    if (flag == 0)
                                    {
                                        // The two returned CRC bytes are compared with frame bytes
                                        // 26 and 27, while bytes 14–15 carry a status that selects
                                        // the branch below.
                                        byte[] crcbf = crcyanzheng_write(buff, 30);
                                        // Status 0x00 0xFF accepts the connection; only then, and
                                        // only with a matching CRC, does reading start with the
                                        // SYSINFO block.
                                        if (buff[14] == 0x00 && buff[15] == 0xff)
                                        {
                                            if (buff[26] == crcbf[0] && buff[27] == crcbf[1])
                                            {
                                                sendReadReq(NVM.SYSINFO);
                                            }
                                            else
                                            {
                                                //校验出错
                                                CrcerrorRemind();
                                            }
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x00)
                                        {
                                            //版本不一致
                                            byte minorPatchByte = buff[24];
                                            // Status 0xFF 0x00 reports a version mismatch, with
                                            // the required version in bytes 24–25.
                                            byte majorByte = buff[25];
                                            string major = majorByte.ToString();
                                            // Padded to two hex digits, so 0x05 gives "05".
                                            String minorPatchHex = Convert.ToString(minorPatchByte, 16).PadLeft(2, '0');
                                            // Each hex digit of buff[24] is one version component.
                                            // Example: buff[25] = 2 and buff[24] = 0x15 give major
                                            // "2", minor "1", patch "5", shown as V2.1.5.
                                            string minor = minorPatchHex.Substring(0, 1);
                                            string patch = minorPatchHex.Substring(1, 1);

                                            if (WriteData.language == "English")
                                                MessageBox_show("Software version does not match，Please use V" + major + "." + minor + "." + patch + " Cpsc.exe", "Error");
                                            else
                                                MessageBox_show("版本不匹配，请使用 V" + major + "." + minor + "." + patch + " 写频软件", "错误");
                                            // A version mismatch always ends the session after the
                                            // message.
                                            exitRW();
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x01)
                                        {
                                            //软件需要的密钥
                                            inputPW.ShowDialog();
                                            // Status 0xFF 0x01 asks for a key. After the modal
                                            // inputPW dialog, the request is serialized so its CRC
                                            // can be computed, then serialized again so the bytes
                                            // sent carry the new crc field.
                                            WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                                            // The CRC covers Length − 8 bytes starting at offset
                                            // 4, leaving out four bytes at each end; for a 40-byte
                                            // request that is bytes 4 to 35.
                                            WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);
                                            WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                                            if (serialPort1.IsOpen)
                                            {
                                                // i is not changed inside this loop. When the
                                                // current frame is 30 bytes the request is written
                                                // once; otherwise it is written ten times, each
                                                // after cleanSerialportData, and then
                                                // ConnectfailRemind runs and the handler returns
                                                // with the timer stopped.
                                                for (int time = 0; time < 10; time++)
                                                {
                                                    cleanSerialportData();
                                                    serialPort1.Write(WriteData.PCCPConnectReq, 0, WriteData.PCCPConnectReq.Length);
                                                    // Clearing frameReceived after each write means
                                                    // that, until the next complete frame, data without
                                                    // a tail is treated as a failed connection by the
                                                    // check above.
                                                    WriteData.frameReceived = 0;
                                                    if (i == 30)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (i != 30)
                                                {
                                                    ConnectfailRemind();

                                                    return;
                                                }
                                            }

                                            else
                                            {
                                                // With the port already closed, the keyed request is
                                                // not sent and the session ends.
                                                exitRW();
                                            }
                                            // readKey is cleared after the keyed request has been
                                            // handled, whether or not the port was open.
                                            WriteData.pcConnectReq.readKey = 0;
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x02)
                                        {
                                            //型号不一致
                                            byte[] modelBytes = new byte[8];
                                            // The model name is 8 ASCII bytes at frame offsets
                                            // 16–23, with trailing NULs trimmed; "D644\0\0\0\0"
                                            // becomes "D644".
                                            for (int k = 0; k < 8; k++)
                                                modelBytes[k] = buff[16 + k];
                                            string modelText = System.Text.Encoding.ASCII.GetString(modelBytes);
                                            string cstr = modelText.TrimEnd('\0');
                                            // Status 0xFF 0x02 reports a model mismatch. Two
                                            // reported codes are renamed to the names used in
                                            // WriteData.IntercomModel before comparing, and one of
                                            // them maps to either of two names depending on the
                                            // current IntercomModel; "D644" is kept unchanged.
                                            if (cstr == "D750")
                                            {
                                                cstr = "DM900";
                                                if (WriteData.IntercomModel == "DM668D")
                                                {
                                                    cstr = "DM668D";
                                                }
                                            }
                                            else if (cstr == "D644")
                                            {
                                            }
                                            else if (cstr == "D702")
                                            {
                                                cstr = "PD628S";
                                            }
                                            // The mismatch message appears only when the names
                                            // differ, and in the read branch it is shown only in
                                            // Chinese; the session ends in either case.
                                            if (cstr != WriteData.IntercomModel)
                                            {
                                                MessageBox_show("机型不匹配，请使用" + cstr + "机型", "错误");
                                            }
                                            exitRW();
                                        }
                                        else
                                        {
                                            // Any other status is handled as an abnormal
                                            // connection.
                                            ConnectAbnormal();
                                        }
                                    }
                                    timer.Start();

                                    break;
                                }
                            #endregion  

                            #region  PSP读   
                            // These command types are accepted without action, and the timer is
                            // neither stopped nor restarted.
                            case 0x1151://接入请求量产
                                break;
                            case 0x1152://接入请求研发
                                break;
                            case 0x1153://读量产机型
                                break;
                            case 0x1155://sp结果
                                {
                                    // Block type echoed in a read reply, little-endian at bytes
                                    // 18–19. The cases form the chain SYSINFO, SYSSET, BUTTON,
                                    // VOCKEY, CONTACT, GROUPLIST, DIGEME, TEXT, SCANSET,
                                    // SCANLIST1_210, ZONE, CHANNEL. A type not listed requests
                                    // nothing and leaves the timer running.
                                    ushort readtype = (ushort)(buff[19] << 8 | buff[18]);//读的什么
                                    switch (readtype)
                                    {
                                        case NVM.SYSINFO:
                                            timer.Stop();

                                            acceptSPPCSysInfoCnf(buff);
                                            // pswflag is cleared once system information has been
                                            // parsed.
                                            WriteData.pswflag = 0;
                                            // The expected frame length is the payload struct size
                                            // plus 26 bytes of header, fields and tail. The third
                                            // argument is the next block type to request, and a
                                            // fourth, when given, is its count.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.sysInfo) + 26, NVM.SYSSET);
                                            // readModel counts completed blocks and feeds the
                                            // progress value reported at the top of the next
                                            // frame.
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.SYSSET:
                                            timer.Stop();
                                            acceptSPPCSYSSETCnf(buff);
                                            crcVerification(buff, Marshal.SizeOf(WriteData.sysSet) + 26, NVM.BUTTON);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.BUTTON:
                                            timer.Stop();
                                            acceptSPPCBUTTONCnf(buff);
                                            // A BUTTON reply must be SizeOf(button) + 26 bytes.
                                            // VOCKEY is then requested with a count of 30,
                                            // matching the 30 × SizeOf(vockey) payload checked in
                                            // the next case.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.button) + 26, NVM.VOCKEY, 30);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.VOCKEY:
                                            timer.Stop();
                                            acceptSPPCVOCKEYCnf(buff);
                                            // VOCKEY replies hold 30 structs; CONTACT is requested
                                            // with 200, and its reply is checked against 200
                                            // structs below.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.vockey) * 30 + 26, NVM.CONTACT, 200);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.CONTACT:
                                            timer.Stop();
                                            acceptSPPCCONTACTCnf(buff);
                                            // CONTACT replies hold 200 structs; GROUPLIST follows
                                            // with a count of 32.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.contact) * 200 + 26, NVM.GROUPLIST, 32);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.GROUPLIST:
                                            timer.Stop();
                                            acceptSPPCGROUPCnf(buff);
                                            crcVerification(buff, Marshal.SizeOf(WriteData.groupList) * 32 + 26, NVM.DIGEME);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.DIGEME:
                                            timer.Stop();
                                            acceptSPPCEMGCnf(buff);
                                            // DIGEME is a single struct; TEXT is requested with a
                                            // count of 20.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.digEme) + 26, NVM.TEXT, 20);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.TEXT:
                                            timer.Stop();
                                            acceptTextCnf(buff);
                                            // The TEXT reply is not passed to crcVerification;
                                            // SCANSET is requested directly with sendReadReq
                                            // instead.
                                            sendReadReq(NVM.SCANSET);//READ:SCANNERSET
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.SCANSET:
                                            timer.Stop();
                                            acceptSPPCSCANSETCnf(buff);
                                            crcVerification(buff, Marshal.SizeOf(WriteData.scanset) + 26, NVM.SCANLIST1_210, 32);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.SCANLIST1_210:
                                            timer.Stop();
                                            acceptSPPCSCANLISTCnf(buff);
                                            // The scan list block holds 32 structs. Zones follow
                                            // as type 0x0A with count 64.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.scanlist1_210) * 32 + 26, NVM.ZONE, 64);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.ZONE:

                                            timer.Stop();

                                            acceptSPPCZONECnf(buff);
                                            // ZONE replies hold 64 structs. Channels are then
                                            // requested in blocks with a count of 16.
                                            crcVerification(buff, Marshal.SizeOf(WriteData.zone) * 64 + 26, NVM.CHANNEL, 16);
                                            WriteData.readModel++;
                                            timer.Start();
                                            break;
                                        case NVM.CHANNEL:
                                            {
                                                timer.Stop();

                                                // readModel is not incremented for channel blocks,
                                                // so while they repeat the progress value comes from
                                                // channelModel whenever readModel is 0x0b.
                                                acceptSPPCCHANNELCnf(buff);
                                                // ChArrarNum decides whether reading ends: zero
                                                // sends sendREADEffectReq, a positive value requests
                                                // another 16-count channel block, and a negative
                                                // value requests nothing.
                                                if (WriteData.ChArrarNum == 0)
                                                {
                                                    sendREADEffectReq();
                                                }
                                                else if (WriteData.ChArrarNum > 0)
                                                {
                                                    // For the three models listed channelModel grows by
                                                    // 1 per block; for every other model it grows by 8,
                                                    // and only when ChArrarNum is 1 or 63.
                                                    if (WriteData.IntercomModel == "D320" || WriteData.IntercomModel == "DM322" || WriteData.IntercomModel == "DM322T")
                                                    {
                                                        WriteData.channelModel += 1;

                                                    }
                                                    else
                                                    {
                                                        if (WriteData.ChArrarNum == 1 || WriteData.ChArrarNum == 63)
                                                        {
                                                            WriteData.channelModel += 8;
                                                        }
                                                    }

                                                    sendReadReq(NVM.CHANNEL, 16);
                                                }
                                            }
                                            break;


                                    }

                                    break;
                                    #endregion
                                }
                        }
                    }
                    else if (bkWorkerbywrite.IsBusy)
                    {
                        // Write progress scales the step count by 84/11. Example: readModel 5
                        // gives 420 / 11 = 38.
                        if (WriteData.readModel == 0x0b)
                        {
                            bkWorkerbywrite.ReportProgress(WriteData.channelModel);
                        }
                        else
                        {
                            bkWorkerbywrite.ReportProgress((int)(WriteData.readModel * 84) / 11);
                        }
                        switch (CMDType)
                        {
                            #region 连接
                            // Same connect handling as the read branch, except that an accepted
                            // connection with a matching CRC starts writing with sendSYSVERWrite,
                            // and an unknown status shows its own message and ends the session.
                            case 0x1150://确认连接
                                {
                                    timer.Stop();
                                    int flag = 0;
                                    if (i > 30)
                                    {
                                        flag = 1;
                                        ConnectfailRemind();
                                    }
                                    if (flag == 0)
                                    {
                                        byte[] crcbf = crcyanzheng_write(buff, 30);
                                        if (buff[14] == 0x00 && buff[15] == 0xff)
                                        {
                                            if (crcbf[0] == buff[26] && crcbf[1] == buff[27])
                                            {
                                                sendSYSVERWrite();
                                            }
                                            else
                                            {
                                                //校验出错
                                                CrcerrorRemind();
                                            }
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x00)
                                        {
                                            byte minorPatchByte = buff[24];
                                            byte majorByte = buff[25];
                                            string major = majorByte.ToString();
                                            // The version digits are decoded as in the read
                                            // branch: buff[25] in decimal, buff[24] split into two
                                            // hex digits.
                                            String minorPatchHex = Convert.ToString(minorPatchByte, 16).PadLeft(2, '0');
                                            string minor = minorPatchHex.Substring(0, 1);
                                            string patch = minorPatchHex.Substring(1, 1);

                                            if (WriteData.language == "English")
                                                MessageBox_show("Software version does not match，Please use V" + major + "." + minor + "." + patch + " Cpsc.exe", "Error");
                                            else
                                                System.Windows.Forms.MessageBox.Show("版本不匹配，请使用 V" + major + "." + minor + "." + patch + " 写频软件", "错误");
                                            exitRW();
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x01)
                                        {
                                            inputPW.ShowDialog();
                                            WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                                            // The same two-pass serialization as in the read
                                            // branch, so the CRC is computed over bytes that do
                                            // not yet contain it.
                                            WriteData.pcConnectReq.msgTail.crc = BLCrc16CcittEncode(WriteData.PCCPConnectReq, 4, WriteData.PCCPConnectReq.Length - 8);
                                            WriteData.PCCPConnectReq = StructureToByteArray(WriteData.pcConnectReq);
                                            if (serialPort1.IsOpen)
                                            {
                                                // As in the read branch, i is fixed here, so the
                                                // request is written once for a 30-byte frame and
                                                // ten times otherwise, followed by ConnectfailRemind
                                                // and an early return.
                                                for (int time = 0; time < 10; time++)
                                                {
                                                    cleanSerialportData();
                                                    serialPort1.Write(WriteData.PCCPConnectReq, 0, WriteData.PCCPConnectReq.Length);
                                                    WriteData.frameReceived = 0;
                                                    if (i == 30)
                                                    {
                                                        break;
                                                    }
                                                }

                                                if (i != 30)
                                                {

                                                    ConnectfailRemind();

                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                exitRW();
                                            }
                                            WriteData.pcConnectReq.readKey = 0;
                                        }
                                        else if (buff[14] == 0xff && buff[15] == 0x02)
                                        {
                                            byte[] modelBytes = new byte[8];
                                            for (int k = 0; k < 8; k++)
                                                modelBytes[k] = buff[16 + k];
                                            string modelText = System.Text.Encoding.ASCII.GetString(modelBytes);
                                            string cstr = modelText.TrimEnd('\0');
                                            if (cstr == "D750")
                                            {
                                                cstr = "DM900";
                                                if (WriteData.IntercomModel == "DM668D")
                                                {
                                                    cstr = "DM668D";
                                                }
                                            }
                                            else if (cstr == "D644")
                                            {
                                            }
                                            else if (cstr == "D702")
                                            {
                                                cstr = "PD628S";
                                            }
                                            // Unlike the read branch, the mismatch message has an
                                            // English form.
                                            if (cstr != WriteData.IntercomModel)
                                            {
                                                if (WriteData.language == "English")
                                                    MessageBox_show("model mismatch，please use" + cstr + "model", "error");
                                                else
                                                    MessageBox.Show("机型不匹配，请使用" + cstr + "机型", "错误");
                                            }
                                            exitRW();

                                        }
                                        else
                                        {
                                            if (WriteData.language == "English")
                                                MessageBox_show("Connection abnormal,please try again", "error");
                                            else
                                                MessageBox.Show("连接异常，请重试", "错误");
                                            exitRW();
                                        }
                                    }
                                    timer.Start();
                                    break;
                                }
                            #endregion  

                            #region  PSP读   
                            case 0x1151://接入请求量产
                                break;
                            case 0x1152://接入请求研发
                                break;
                            case 0x1153://读量产机型
                                break;
                            case 0x1154://SP请求
                                {
                                    // Block type in a write acknowledgement, at bytes 16–17 rather
                                    // than 18–19 as in read replies. Each acknowledgement is
                                    // checked as a 24-byte frame whose CRC sits at bytes 20–21. A
                                    // match sends the next block and counts the step, and a
                                    // mismatch calls CrcerrorRemind and sends nothing further.
                                    ushort writetype = (ushort)(buff[17] << 8 | buff[16]);//读的什么
                                    switch (writetype)
                                    {
                                        case NVM.SYSINFO:
                                            {
                                                timer.Stop();
                                                // pswflag is cleared when the SYSINFO
                                                // acknowledgement arrives, before its CRC is
                                                // checked.
                                                WriteData.pswflag = 0;
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    // After SYSINFO the write chain mirrors the read
                                                    // chain: SYSSET, BUTTON, VOCKEY, CONTACT, GROUPLIST,
                                                    // DIGEME, TEXT, SCANSET, SCANLIST, ZONE, CHANNEL.
                                                    sendSYSSETWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                            }
                                            break;
                                        case NVM.SYSSET:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendBUTTONWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.BUTTON:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendVOCKEYWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.VOCKEY:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendCONTACTWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.CONTACT:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendGROUPWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.GROUPLIST:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendEMGWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.DIGEME:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendTEXT_210Write();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.TEXT:
                                            {
                                                timer.Stop();
                                                // The TEXT acknowledgement is not CRC-checked;
                                                // SCANSET is written directly.
                                                sendSCANSETWrite();
                                                WriteData.readModel++;
                                                timer.Start();
                                            }
                                            break;
                                        case NVM.SCANSET:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendSCANLISTWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.SCANLIST1_210:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendZONEWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.ZONE:
                                            {
                                                timer.Stop();
                                                byte[] crcbf = crcyanzheng_write(buff, 24);
                                                if (crcbf[0] == buff[20] && crcbf[1] == buff[21])
                                                {
                                                    sendCHANNELWrite();
                                                    WriteData.readModel++;
                                                }
                                                else
                                                {
                                                    CrcerrorRemind();
                                                }
                                                timer.Start();
                                                break;
                                            }
                                        case NVM.CHANNEL:
                                            {
                                                timer.Stop();
                                                // Channel writing ends when ChArrarNum is 0 or
                                                // equals sysInfo.ChannelGroupNum, and in the second
                                                // case ChArrarNum is reset to 0 for the next
                                                // session. Otherwise another channel block is
                                                // written, and channelModel grows by 8 when
                                                // ChArrarNum is 1 or 63.
                                                if (WriteData.ChArrarNum == 0 || WriteData.ChArrarNum == WriteData.sysInfo.ChannelGroupNum)
                                                {
                                                    sendREADEffectReq();
                                                    if (WriteData.ChArrarNum == WriteData.sysInfo.ChannelGroupNum)
                                                    {
                                                        WriteData.ChArrarNum = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    sendCHANNELWrite();
                                                    if (WriteData.ChArrarNum == 1 || WriteData.ChArrarNum == 63)
                                                    {
                                                        WriteData.channelModel += 8;
                                                    }
                                                }
                                                timer.Start();
                                                break;
                                            }
                                    }

                                }

                                break;
                            // 0x1159 only stops the timer, and nothing in this branch restarts it.
                            case 0x1159://SP结果
                                {
                                    timer.Stop();
                                    break;
                                }
                            #endregion
                        }
                    }
                }
                else
                {
                    // Non-DMR read: with modelFlag 0 the handshake phase is dispatched by frame
                    // length, and after the key reply the data phase is dispatched by readModel.
                    if (bkWorker.IsBusy)
                    {
                        if (WriteData.modelFlag == 0)
                        {
                            // Command type at bytes 10–11, used here only to recognise 0x1196 in
                            // the 22-byte handshake reply.
                            ushort CMDType = (ushort)(buff[11] << 8 | buff[10]);
                            switch (i)
                            {
                                case 22://PSP握手
                                    {
                                        timer.Stop();
                                        // Byte 14 must be 0x01 for the handshake to succeed;
                                        // otherwise errorHandleOfRead receives 0x01.
                                        if (buff[14] != 0x01)
                                        {
                                            errorHandleOfRead(0x01);
                                        }
                                        else
                                        {
                                            // A 22-byte reply with command type 0x1196 is accepted
                                            // without a further request, and the timer stays
                                            // stopped.
                                            if (CMDType != 0x1196)
                                            {
                                                WriteData.PCSPKeyReq = StructureToByteArray(WriteData.psKeyReq);
                                                // Only the first 20 bytes of the serialized key
                                                // request are written.
                                                serialPort1.Write(WriteData.PCSPKeyReq, 0, 20);
                                                timer.Start();
                                            }
                                        }
                                        break;
                                    }
                                case 26://读键
                                    {
                                        timer.Stop();
                                        // The 26-byte key reply moves to the data phase: passWord
                                        // is cleared, the key is parsed, the first read request
                                        // goes out and modelFlag becomes nonzero.
                                        WriteData.passWord = 0;
                                        //结果
                                        acceptPCSPKeyReq(buff);
                                        sendPCSPReadReq();
                                        WriteData.modelFlag++;

                                        timer.Start();
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // Example: readModel 11 gives 1100 / 23 = 47.
                            bkWorker.ReportProgress((int)(WriteData.readModel * 100) / 23);

                            // Each step expects one exact frame length. A frame of any other
                            // length is dropped, since bufferOffset was already reset, and the
                            // timer keeps running.
                            switch (WriteData.readModel)
                            {
                                case 0://engime
                                    {
                                        if (i == 80)
                                        {
                                            timer.Stop();
                                            acceptSPPCReadCnf(buff);
                                            // The first step, an 80-byte reply, also sets kkflag
                                            // and bbflag.
                                            WriteData.kkflag = 1;
                                            WriteData.bbflag = 1;
                                            msgReceived = true;
                                        }



                                        break;
                                    }
                                case 1:
                                    if (i == 194)
                                    {
                                        timer.Stop();
                                        acceptSPPCSYSSETCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 2://int	zonenum   zone_all
                                    if (i == 598)
                                    {

                                        timer.Stop();
                                        acceptSPPCZONECnf(buff);

                                        msgReceived = true;
                                    }
                                    break;
                                // Steps 3 to 18 are sixteen channel blocks, and each must be a
                                // 1432-byte reply.
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                    if (i == 1432)
                                    {
                                        timer.Stop();
                                        acceptSPPCCHANNELCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 19:
                                    if (i == 3862)
                                    {
                                        timer.Stop();
                                        acceptSPPCSCANCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 20:
                                    if (i == 4422)
                                    {
                                        timer.Stop();
                                        acceptSPPCCONTACTCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 21:
                                    if (i == 2198)
                                    {
                                        timer.Stop();
                                        acceptSPPCGROUPCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 22:
                                    if (i == 3262)
                                    {
                                        timer.Stop();
                                        acceptSPPCTEXTCnf(buff);
                                        msgReceived = true;
                                    }
                                    break;
                                case 23:
                                    // Step 23 is the last. After VOCKEY the effect request is sent
                                    // while msgReceived stays false, so readModel stops advancing
                                    // and the timer is not restarted.
                                    if (i == 2062)
                                    {
                                        timer.Stop();
                                        acceptSPPCVOCKEYCnf(buff);
                                        sendREADEffectReq();
                                    }
                                    break;
                            }
                            if (msgReceived)
                            {
                                // After a 50 ms pause the step advances and the next block is
                                // requested with sendReadReq(readModel, 1).
                                Thread.Sleep(50);
                                WriteData.readModel++;
                                sendReadReq(WriteData.readModel, 1);
                                timer.Start();
                            }

                        }
                    }
                    else if (bkWorkerbywrite.IsBusy)
                    {
                        // Non-DMR write: in the handshake phase (modelFlag 0) frames are
                        // dispatched by length, and after that by the step number the device
                        // returns.
                        ushort CMDType = (ushort)(buff[11] << 8 | buff[10]);
                        if (WriteData.modelFlag == 0)
                        {
                            switch (i)
                            {
                                case 22://PSP握手
                                    {
                                        timer.Stop();
                                        if (buff[14] != 0x01)
                                        {
                                            // A failed handshake status is passed to errorHandle,
                                            // the write-side counterpart of errorHandleOfRead.
                                            errorHandle(0x01);
                                        }
                                        else
                                        {
                                            // A 22-byte 0x1196 reply while psEffectReq.Opt is 0x02
                                            // reports success and cancels the write worker. With
                                            // any other Opt nothing is done, and in both cases the
                                            // timer is not restarted.
                                            if (CMDType == 0x1196)
                                            {
                                                if (WriteData.psEffectReq.Opt == 0x02)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("写入成功", "提示");
                                                    bkWorkerbywrite.CancelAsync();
                                                }
                                            }
                                            else
                                            {
                                                WriteData.PCSPKeyReq = StructureToByteArray(WriteData.psKeyReq);
                                                serialPort1.Write(WriteData.PCSPKeyReq, 0, 20);
                                                timer.Start();
                                            }
                                        }
                                        break;
                                    }
                                case 24://加密读说明需要密钥，软件没有密钥读数据
                                    {
                                        // buff holds the frame from index 0, realigned if it
                                        // arrived after stray bytes.
                                        if (buff[14] == 0x01)
                                        {
                                            // Only a status of 0x01 at byte 14 is acted on; any
                                            // other 24-byte reply is ignored with the timer still
                                            // running.
                                            timer.Stop();
                                            //结果
                                            //DM315New写频软件加读次数
                                            if (WriteData.changeWrite == 0x01 && buff[18] == 0x00)
                                            {
                                                // With changeWrite set and byte 18 zero, the
                                                // key-data request for writing goes out instead of
                                                // the plain read request.
                                                sendPCSPUPKEYDATAReqOFWrite();
                                            }
                                            else
                                            {
                                                sendPCSPReadReq();
                                            }
                                            timer.Start();
                                        }
                                        break;
                                    }
                                case 26://读键
                                    {
                                        timer.Stop();
                                        WriteData.passWord = 0;
                                        //结果
                                        acceptPCSPKeyReq(buff);
                                        // The key reply picks the next request: changeRead first,
                                        // then changeWrite, else a plain read request. modelFlag
                                        // stays 0 until the 80-byte reply arrives.
                                        if (WriteData.changeRead == 0x01)
                                        {
                                            sendPCSPUPKEYDATAReq();
                                        }
                                        else if (WriteData.changeWrite == 0x01)
                                        {
                                            sendPCSPUPKEYDATAReqOFWrite();
                                        }
                                        else
                                        {
                                            sendPCSPReadReq();
                                        }
                                        timer.Start();

                                        break;
                                    }
                                case 80:
                                    {
                                        timer.Stop();
                                        acceptSPPCReadCnf(buff);
                                        // The 80-byte reply is parsed, then SYSVER is sent and
                                        // modelFlag leaves the handshake phase.
                                        if (bkWorkerbywrite.IsBusy)
                                        {
                                            sendSYSVER();
                                            WriteData.modelFlag++;
                                            timer.Start();
                                        }
                                        break;
                                    }


                                // 23- and 25-byte frames are ignored in the handshake phase.
                                case 23://feiji
                                    {
                                        break;
                                    }
                                case 25://feiji
                                    {
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // A 0x11A0 frame is ignored unless it is 22 bytes long with a nonzero
                            // byte 16. Example: a 22-byte 0x11A0 frame with byte 16 = 0x01
                            // proceeds, while the same frame with byte 16 = 0x00 returns here.
                            if ((buff[16] == 0x00 || i != 22) && CMDType == 0x11A0)
                            {
                                return;
                            }
                            // Progress is computed from the previous step, before readModel is
                            // overwritten below.
                            bkWorkerbywrite.ReportProgress((int)(WriteData.readModel * 100) / 23);

                            // Byte 14 of the device's reply sets the next step, so the write
                            // sequence follows the device rather than a local counter.
                            WriteData.readModel = buff[14];
                            if (WriteData.readModel > 2 && WriteData.readModel < 18)
                            {
                                // Steps 3 to 17 are channel blocks tied to zonewf[step − 2]; when
                                // that entry's Zonecharlnum is 0, the remaining channel steps are
                                // skipped. Example: step 5 with zonewf[3].Zonecharlnum = 0 becomes
                                // step 18 and sends sendSCANReq. Step 2 is never skipped.
                                if (WriteData.psWTZoneReq.zonewf[(WriteData.readModel - 2)].Zonecharlnum == 0)
                                {
                                    WriteData.readModel = 18;
                                }
                            }
                            timer.Stop();
                            // A step above 24 sends nothing, but the timer is still restarted
                            // afterwards.
                            switch (WriteData.readModel)
                            {
                                case 0:
                                    sendSYSSET();
                                    break;
                                case 1:
                                    sendZONEReq();
                                    break;
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                    sendCHANNELReq();
                                    break;
                                case 18:
                                    sendSCANReq();
                                    break;
                                case 19:
                                    sendCONTACTReq();
                                    break;
                                case 20:
                                    sendGROUPReq();
                                    break;
                                case 21:
                                    sendTEXTReq();
                                    break;
                                case 22:
                                    sendVOCKEYReq();
                                    break;
                                case 23:
                                    sendCCReq();
                                    break;
                                case 24:
                                    // Step 24 ends the sequence with the effect request.
                                    sendREADEffectReq();
                                    break;
                            }
                            timer.Start();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each tick of timer2 calls exit().
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            exit();

        }




    }
}
