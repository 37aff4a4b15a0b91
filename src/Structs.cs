/*
 * Fixed binary layouts for the radio's stored records and for the frames exchanged with it. All
 * are sequential with Pack = 1, so no padding falls between fields and each offset is a plain sum
 * of field widths. Every frame struct starts with an sMsgHead, and all but sPCCPWriteReq end with
 * an sMsgTail; the structs in the DMR数据记录 region hold channel, zone, contact and other settings.
 * Each constructor takes an ignored int, because a struct here cannot declare a parameterless
 * constructor, and uses it to allocate the fixed arrays at their SizeConst lengths, which the
 * marshaller needs; a default value leaves those arrays null.
 */
using System;
using System.Runtime.InteropServices;

namespace IntercomProgramSoft
{
    // 帧头：14字节，msgID在第10、11字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sMsgHead
    {
        public ushort head;
        public ushort len;
        public ushort receiverMID;
        public ushort senderMID;
        public ushort msgType;
        public ushort msgID;
        public ushort msgLen;

        /// <summary>
        /// The int argument is ignored. The constructor exists so that head gets the fixed marker
        /// 0x5F5F, which a default sMsgHead would leave at 0; len, msgLen and the IDs start at 0
        /// for the caller to fill.
        /// </summary>
        public sMsgHead(int i)
        {
            head = 0x5F5F;
            len = 0;
            receiverMID = 0;
            senderMID = 0;
            msgType = 0;
            msgID = 0;
            msgLen = 0;
        }
    }

    // 帧尾：4字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sMsgTail
    {
        public ushort crc;
        public ushort tail;

        /// <summary>
        /// The argument is ignored, as in sMsgHead; crc takes the first two bytes and starts at 0,
        /// and tail takes the last two with the fixed marker 0xAA55.
        /// </summary>
        public sMsgTail(int i)
        {
            crc = 0;
            tail = 0xAA55;
        }
    }

    #region DMR数据记录
    // 机身信息 50字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sSYSInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Protype;
        /// <summary>
        /// FreqScope sits at offset 8 and ChannelGroupNum at 9, after the 8 Protype bytes; reserved
        /// fills offsets 10 to 49.
        /// </summary>
        public byte FreqScope;
        public byte ChannelGroupNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] reserved;

        public sSYSInfo(int i)
        {
            Protype = new byte[8];
            FreqScope = 0;
            ChannelGroupNum = 0;
            reserved = new byte[40];
        }
    }

    // 系统设定
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sSYSSet
    {
        public byte CPKey;
        /// <summary>
        /// With Pack = 1 this uint lies unaligned at offsets 1 to 4, so the record is 1 + 4 + 1 + 1
        /// + 1 = 8 bytes.
        /// </summary>
        public uint CPWriteKey;
        public byte MonitorVersion;
        public byte VoxLevel;
        public byte Aslotenable;

        public sSYSSet(int i)
        {
            CPKey = 0;
            CPWriteKey = 0;
            MonitorVersion = 0;
            VoxLevel = 0;
            Aslotenable = 0;
        }
    }

    // 按键设置 14字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sButton
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public byte[] reserved;

        public sButton(int i)
        {
            reserved = new byte[14];
        }
    }

    // 扫描设定 4字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sScanSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] reserved;

        public sScanSet(int i)
        {
            reserved = new byte[4];
        }
    }

    // 数显应急 26字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sDigEmergency
    {
        /// <summary>
        /// Byte 0; the 25 reserved bytes bring the record to 26.
        /// </summary>
        public byte AlarmType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
        public byte[] reserved;

        public sDigEmergency(int i)
        {
            AlarmType = 0;
            reserved = new byte[25];
        }
    }

    // 区域 50字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sZone
    {
        public ushort ZoneNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ZoneName;
        /// <summary>
        /// 16 ushorts take 32 bytes at offsets 18 to 49, so the 50 bytes split as 2 + 16 + 32.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] ZoneChannelNum;

        public sZone(int i)
        {
            ZoneNum = 0;
            ZoneName = new byte[16];
            ZoneChannelNum = new ushort[16];
        }
    }

    // 信道
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sChannel
    {
        /// <summary>
        /// 16 bytes hold up to 8 UTF-16 characters, the form MixedChannelEdit.channelName stores,
        /// padded with zero characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ChName;
        public ushort ChNum;
        public byte ChType;
        public byte ChScanList;
        public byte ChAutoScan;
        public byte ChTxAuthorty;
        public byte ChTalkaround;
        public byte ChMode;
        public byte ChTxPower;
        public byte ChTOTTime;
        public byte ChTOTRekeyDelay;
        public byte ChPreTOTtime;
        public byte ChResettime;
        public byte CHVox;
        public byte ChRssiThrd;
        public byte ChDcdm;
        public byte ChTimingleaderPrefer;
        /// <summary>
        /// With Pack = 1 the frequencies lie unaligned at offsets 33 and 37, after 16 name bytes, 2
        /// bytes for ChNum and 15 single-byte fields.
        /// </summary>
        public uint ChTxFreq;
        public uint ChRxFreq;
        public byte ChInterval;
        public byte ChSqlLevel;
        public byte ChAnaSpeechEnhanceLevel;
        public byte ChTxSignalType;
        public byte ChTxSignal;
        public byte ChRxSignalType;
        public byte ChRxSignal;
        public byte ChTailPhase;
        public byte ChTxTail;
        public byte ChPolite;
        public byte ChCC;
        public byte ChSlot;
        public byte ChRxGroupList;
        public byte ChTxContact;
        public byte ChP2PDataConfirm;
        public byte ChP2PCallConfirm;
        public byte ChVoiceEncryption;
        public byte ChDigPoliteInCall;
        public byte ChEmergency;
        public byte ChAlarmACK;
        public byte ChEmgAlamInd;
        /// <summary>
        /// This is the last of 22 single-byte fields after the frequencies, so a channel record is
        /// 16 + 2 + 15 + 8 + 22 = 63 bytes.
        /// </summary>
        public byte ChEmgCallInd;

        public sChannel(int i)
        {
            // Assigning a zeroed default to this sets every field at once, so only ChName needs an
            // array. All settings start at 0 until a caller such as
            // MixedChannelEdit.addNewChannelData fills them.
            this = new sChannel();
            ChName = new byte[16];
        }
    }

    // 联系人 22字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sContact
    {
        public byte ContactNum;
        public byte CallType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ContactName;
        /// <summary>
        /// CallID follows 1 + 1 + 16 bytes, so it takes offsets 18 to 21 of the 22.
        /// </summary>
        public uint CallID;

        public sContact(int i)
        {
            ContactNum = 0;
            CallType = 0;
            ContactName = new byte[16];
            CallID = 0;
        }
    }

    // 组呼列表
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sGrouplist
    {
        public byte GroupListNum;
        public byte GroupListMenNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] GroupListName;
        /// <summary>
        /// 16 ushorts are 32 bytes, so the list is 1 + 1 + 16 + 32 = 50 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public ushort[] ConNum;

        public sGrouplist(int i)
        {
            GroupListNum = 0;
            GroupListMenNum = 0;
            GroupListName = new byte[16];
            ConNum = new ushort[16];
        }
    }

    // 扫描列表
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sScanlist_210
    {
        public byte ScanListNum;
        public byte ScanChnum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] ScanListName;
        /// <summary>
        /// One byte per channel entry, so the record is 1 + 1 + 32 + 32 = 66 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] ScanListChannel;

        public sScanlist_210(int i)
        {
            ScanListNum = 0;
            ScanChnum = 0;
            ScanListName = new byte[32];
            ScanListChannel = new byte[32];
        }
    }

    // 语音加密密钥 34字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sVockey
    {
        public byte Voicekeynum;
        public byte Type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Voicekeyname;
        /// <summary>
        /// Takes offsets 18 to 33, after the two count bytes and the 16-byte name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Voicekeykey;

        public sVockey(int i)
        {
            Voicekeynum = 0;
            Type = 0;
            Voicekeyname = new byte[16];
            Voicekeykey = new byte[16];
        }
    }

    // 快捷文本 162字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sText
    {
        public byte Textnum;
        public byte Textlen;
        /// <summary>
        /// Takes offsets 2 to 161, after the Textnum and Textlen bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 160)]
        public byte[] Textcontent;

        public sText(int i)
        {
            Textnum = 0;
            Textlen = 0;
            Textcontent = new byte[160];
        }
    }

    // 文件头（数据版本）34字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sDARALIMIT3
    {
        /// <summary>
        /// Takes offsets 0 to 15; reserved fills 16 to 33.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] secretKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] reserved;

        public sDARALIMIT3(int i)
        {
            secretKey = new byte[16];
            reserved = new byte[18];
        }
    }
    #endregion

    #region DMR通讯帧
    // 连接请求 40字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCCPConnectReq
    {
        /// <summary>
        /// The head takes offsets 0 to 13, connectFlag 14, connectType 18, Protype 20, readKey 28,
        /// reserved 32 and the tail 36 to 39, for 40 bytes in all.
        /// </summary>
        public sMsgHead msgHead;
        public uint connectFlag;
        public ushort connectType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Protype;
        public uint readKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCCPConnectReq(int i)
        {
            // Head and tail are built by their own constructors, so the frame starts with 0x5F5F
            // and ends with 0xAA55. The other frame constructors below do the same, except that
            // sPCCPWriteReq has no tail.
            msgHead = new sMsgHead(1);
            connectFlag = 0;
            connectType = 0;
            Protype = new byte[8];
            readKey = 0;
            reserved = new byte[4];
            msgTail = new sMsgTail(1);
        }
    }

    // 读请求 30字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCCPReadReq
    {
        public sMsgHead msgHead;
        public ushort DataAddr;
        public ushort ItemNum;
        public ushort DataLength;
        /// <summary>
        /// 14 + 2 + 2 + 2 bytes come first, so ReadKey is at offset 20, ChArrarnum at 24 and the
        /// tail at 26, for 30 bytes.
        /// </summary>
        public uint ReadKey;
        public ushort ChArrarnum;
        public sMsgTail msgTail;

        public sPCCPReadReq(int i)
        {
            msgHead = new sMsgHead(1);
            DataAddr = 0;
            ItemNum = 0;
            DataLength = 0;
            ReadKey = 0;
            ChArrarnum = 0;
            msgTail = new sMsgTail(1);
        }
    }

    // 写请求帧头 22字节（数据与帧尾另行发送）
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCCPWriteReq
    {
        public sMsgHead msgHead;
        public ushort DataAddr;
        public ushort ItemNum;
        public ushort DataLength;
        /// <summary>
        /// Ends at offset 21, giving 14 + 4 × 2 = 22 bytes with no tail field.
        /// </summary>
        public ushort CHArr;

        public sPCCPWriteReq(int i)
        {
            msgHead = new sMsgHead(1);
            DataAddr = 0;
            ItemNum = 0;
            DataLength = 0;
            CHArr = 0;
        }
    }

    // 生效请求 24字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCCPEffectReq
    {
        public sMsgHead msgHead;
        public uint Reset;
        /// <summary>
        /// The 2 reserved bytes put the tail at offset 20, giving 14 + 4 + 2 + 4 = 24 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCCPEffectReq(int i)
        {
            msgHead = new sMsgHead(1);
            Reset = 0;
            reserved = new byte[2];
            msgTail = new sMsgTail(1);
        }
    }

    // 断开请求 24字节
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCCPDisconnectReq
    {
        public sMsgHead msgHead;
        public uint DisconnectFlag;
        /// <summary>
        /// Opt and Reset are single bytes at offsets 18 and 19, giving 14 + 4 + 1 + 1 + 4 = 24
        /// bytes.
        /// </summary>
        public byte Opt;
        public byte Reset;
        public sMsgTail msgTail;

        public sPCCPDisconnectReq(int i)
        {
            msgHead = new sMsgHead(1);
            DisconnectFlag = 0;
            Opt = 0;
            Reset = 0;
            msgTail = new sMsgTail(1);
        }
    }
    #endregion

    #region 非DMR通讯帧
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPConnectReq
    {
        public sMsgHead msgHead;
        /// <summary>
        /// Takes offsets 14 to 17; the frame is 14 + 4 + 4 = 22 bytes.
        /// </summary>
        public uint connect;
        public sMsgTail msgTail;

        public sPCSPConnectReq(int i)
        {
            msgHead = new sMsgHead(1);
            connect = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPKeyReq
    {
        public sMsgHead msgHead;
        /// <summary>
        /// A 2-byte field, so this frame is 14 + 2 + 4 = 20 bytes.
        /// </summary>
        public ushort keyType;
        public sMsgTail msgTail;

        public sPCSPKeyReq(int i)
        {
            msgHead = new sMsgHead(1);
            keyType = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPReadReq
    {
        public sMsgHead msgHead;
        /// <summary>
        /// Module is at offset 14 and WriteKey at 18, so the frame is 14 + 4 + 4 + 4 = 26 bytes.
        /// </summary>
        public uint Module;
        public uint WriteKey;
        public sMsgTail msgTail;

        public sPCSPReadReq(int i)
        {
            msgHead = new sMsgHead(1);
            Module = 0;
            WriteKey = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPEffectReq
    {
        public sMsgHead msgHead;
        public uint Reset;
        /// <summary>
        /// A ushort where sPCCPEffectReq has 2 reserved bytes, so both frames are 24 bytes and put
        /// the tail at offset 20.
        /// </summary>
        public ushort Opt;
        public sMsgTail msgTail;

        public sPCSPEffectReq(int i)
        {
            msgHead = new sMsgHead(1);
            Reset = 0;
            Opt = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPUpDateKey
    {
        public sMsgHead msgHead;
        public uint writeKey;
        public ushort keyType;
        public ushort keyOn;
        /// <summary>
        /// writeKey, keyType and keyOn take 4 + 2 + 2 bytes, so key is at offset 22 and the frame
        /// is 30 bytes.
        /// </summary>
        public uint key;
        public sMsgTail msgTail;

        public sPCSPUpDateKey(int i)
        {
            msgHead = new sMsgHead(1);
            writeKey = 0;
            keyType = 0;
            keyOn = 0;
            key = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sSPPCKeyCnf
    {
        public sMsgHead msgHead;
        /// <summary>
        /// A uint here, where sPCSPUpDateKey uses a ushort, so this reply is 14 + 4 + 4 + 4 = 26
        /// bytes.
        /// </summary>
        public uint keyOn;
        public uint key;
        public sMsgTail msgTail;

        public sSPPCKeyCnf(int i)
        {
            msgHead = new sMsgHead(1);
            keyOn = 0;
            key = 0;
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTVERReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        public byte Freqscope;
        /// <summary>
        /// Starts at offset 19, after WriteKey and the single Freqscope byte; with 49 reserved
        /// bytes the frame is 14 + 4 + 1 + 8 + 49 + 4 = 80 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Protype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTVERReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            Freqscope = 0;
            Protype = new byte[8];
            reserved = new byte[49];
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTSYSSETReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        /// <summary>
        /// CPYear takes offsets 18 and 19 and the five one-byte date and time fields take 20 to 24,
        /// so the frame is 14 + 4 + 2 + 5 + 165 + 4 = 194 bytes.
        /// </summary>
        public ushort CPYear;
        public byte CPMonth;
        public byte CPDay;
        public byte CPHour;
        public byte CPMinute;
        public byte CPSecond;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 165)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTSYSSETReq(int i)
        {
            // Zeroes every field first, so WriteKey and the date and time start at 0, then sets
            // head, tail and the 165-byte reserved array.
            this = new sPCSPWTSYSSETReq();
            msgHead = new sMsgHead(1);
            reserved = new byte[165];
            msgTail = new sMsgTail(1);
        }
    }

    /// <summary>
    /// 4 + 32 = 36 bytes per entry. It has no constructor, so it gets its ZoneName array from
    /// sPCSPWTZoneReq.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sZoneWF
    {
        public uint Zonecharlnum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] ZoneName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTZoneReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public sZoneWF[] zonewf;
        public sMsgTail msgTail;

        public sPCSPWTZoneReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            zonewf = new sZoneWF[16];
            // Assigns through the array element itself rather than through a copy, so each of the
            // 16 entries keeps its 32-byte name; the frame is 14 + 4 + 16 × 36 + 4 = 598 bytes.
            for (int k = 0; k < 16; k++) zonewf[k].ZoneName = new byte[32];
            msgTail = new sMsgTail(1);
        }
    }

    /// <summary>
    /// One 88-byte block per entry, allocated by sPCSPWTChannelReq.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sChWF
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 88)]
        public byte[] chname;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTChannelReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public sChWF[] chwf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTChannelReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            chwf = new sChWF[16];
            // 16 blocks of 88 bytes make the frame 14 + 4 + 1408 + 2 + 4 = 1432 bytes.
            for (int k = 0; k < 16; k++) chwf[k].chname = new byte[88];
            reserved = new byte[2];
            msgTail = new sMsgTail(1);
        }
    }

    /// <summary>
    /// 2 + 238 = 240 bytes per entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sScanWF
    {
        public ushort Listnum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 238)]
        public byte[] Scanname;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTScanReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public sScanWF[] scanlist;
        public sMsgTail msgTail;

        public sPCSPWTScanReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            scanlist = new sScanWF[16];
            // 16 entries of 240 bytes make the frame 14 + 4 + 3840 + 4 = 3862 bytes.
            for (int k = 0; k < 16; k++) scanlist[k].Scanname = new byte[238];
            msgTail = new sMsgTail(1);
        }
    }

    /// <summary>
    /// The same 22-byte shape as sContact, 1 + 1 + 16 + 4, with ID at offset 18.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sContactWF
    {
        public byte contactnum;
        public byte type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] conname;
        public uint ID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTContactReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public sContactWF[] contact;
        public sMsgTail msgTail;

        public sPCSPWTContactReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            contact = new sContactWF[200];
            // Only conname needs allocating, because the other fields are values left at 0; 200
            // entries of 22 bytes make the frame 14 + 4 + 4400 + 4 = 4422 bytes.
            for (int k = 0; k < 200; k++) contact[k].conname = new byte[16];
            msgTail = new sMsgTail(1);
        }
    }

    /// <summary>
    /// 2 + 66 = 68 bytes per entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sGroupWF
    {
        public ushort Grpnum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
        public byte[] Grpname;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTGroupReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public sGroupWF[] group;
        public sMsgTail msgTail;

        public sPCSPWTGroupReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            group = new sGroupWF[32];
            // 32 entries of 68 bytes make the frame 14 + 4 + 2176 + 4 = 2198 bytes.
            for (int k = 0; k < 32; k++) group[k].Grpname = new byte[66];
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTTextReq
    {
        public sMsgHead msgHead;
        /// <summary>
        /// No WriteKey comes before these, so the 20 records of 162 bytes start at offset 14 and
        /// the frame is 14 + 3240 + 4 + 4 = 3262 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public sText[] text;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTTextReq(int i)
        {
            msgHead = new sMsgHead(1);
            text = new sText[20];
            // Each record goes through sText's constructor, so each one carries its own 160-byte
            // Textcontent.
            for (int k = 0; k < 20; k++) text[k] = new sText(1);
            reserved = new byte[4];
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTVockeyReq
    {
        public sMsgHead msgHead;
        public uint WriteKey;
        /// <summary>
        /// The key area is one byte array here, giving 14 + 4 + 2040 + 4 = 2062 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2040)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTVockeyReq(int i)
        {
            msgHead = new sMsgHead(1);
            WriteKey = 0;
            reserved = new byte[2040];
            msgTail = new sMsgTail(1);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sSYSCC
    {
        public ushort CcValid;
        /// <summary>
        /// With Pack = 1, colorCode sits unaligned at offset 2 of each 6-byte entry.
        /// </summary>
        public uint colorCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct sPCSPWTCCReq
    {
        public sMsgHead msgHead;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sSYSCC[] gSYSCC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] reserved;
        public sMsgTail msgTail;

        public sPCSPWTCCReq(int i)
        {
            msgHead = new sMsgHead(1);
            // sSYSCC holds no arrays, so the 64 default entries need no further allocation. As in
            // sPCSPWTTextReq there is no WriteKey, and the frame is 14 + 384 + 4 + 4 = 406 bytes.
            gSYSCC = new sSYSCC[64];
            reserved = new byte[4];
            msgTail = new sMsgTail(1);
        }
    }
    #endregion
}
