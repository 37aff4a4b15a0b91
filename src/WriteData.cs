/*
 * Keeps the program's shared state in static fields: setting and UI strings, selection indices,
 * serial-link flags and a receive-size buffer, one working record of each radio data block plus
 * fixed-size arrays of them, request frame objects, and byte arrays for sent frames and saved file
 * sections. The forms read and write these fields directly; the port dialog stores portname and
 * BaudRate, and the key dialog stores pcConnectReq.readKey. Field initializers run first,
 * including building the CRC lookup table, then the static constructor fills every array slot. NVM
 * numbers the data blocks.
 */
using System;

namespace IntercomProgramSoft
{
    /// <summary>
    /// 全局数据：界面、文件和串口通讯共用的数据与状态
    /// </summary>
    public static class WriteData
    {
        #region 设置与界面状态
        public static string system = "DMR";
        /// <summary>
        /// Forms test this with == "English", an ordinal, case-sensitive comparison; "english" or
        /// any other value leaves them with the Chinese texts from their InitializeComponent.
        /// </summary>
        public static string language = "Chinese";
        public static string IntercomModel = "D644";
        public static string AnaChannelEd = "Open";
        public static string DigAnaPri = "Close";
        public static string chooseModel = "";
        public static string englishRootNodeText = "No Screen No Keypad Series";
        public static string softName = " Programming Software";
        public static string intercomSoftDataVersion_ok = "V1.0.4";
        public static string companyName = "";
        public static string SetMicSpK = "";
        public static string SetTestMode = "";
        public static string SingleCall = "";
        public static string ChDcdm = "";
        public static string AslotEnable = "";
        public static string fileName = "";
        /// <summary>
        /// Written by the port dialog's OK as trimmed combo text, which can be empty if the box was
        /// left blank.
        /// </summary>
        public static string portname = "";
        /// <summary>
        /// Has no initializer, so it is 0 until the port dialog's OK stores the selected rate.
        /// </summary>
        public static int BaudRate;
        public static int voiceEncrypt = 1;
        public static string promes = "";
        public static string maintext = "";
        public static string channelname = "";
        public static string delChannelName = "";
        public static string contactNameBeforeEdit = "";
        public static string cellTextBeforeEdit = "";

        public static int AddNodeType;
        public static int AddPriChType;
        public static int actchn;
        public static int actZone;
        public static int curGroup;
        public static int curScanList;
        public static int addCurContact;
        public static int delchn;
        public static int delZone;
        public static int delZoneDMR;
        public static int delGroup;
        public static int delScanList;
        public static int loadchname;
        public static int pswnull;
        public static uint fileWriteKey;
        #endregion

        #region 通讯状态
        /// <summary>
        /// Fixed at 18000 bytes and never resized here, so indexing it with bufferOffset outside 0
        /// to 17999 throws IndexOutOfRangeException.
        /// </summary>
        public static byte[] buffer = new byte[18000];
        public static int bufferOffset;
        public static int serialFlag;
        public static int frameReceived;
        public static int pswflag;
        public static int kkflag;
        public static int bbflag;
        public static int modelFlag;
        public static uint readModel;
        public static int channelModel;
        public static int ChArrarNum;
        public static int changeRead;
        public static int changeWrite;
        public static uint keyRead;
        public static uint keyWrite;
        public static uint passWord;
        public static ushort Crc;
        /// <summary>
        /// Built once by crc16Table while static fields initialize, before the static constructor
        /// body runs; crc16Table reads no other field, so its position among the initializers does
        /// not matter.
        /// </summary>
        public static ushort[] gDllCrc16ccittTable = crc16Table();
        #endregion

        #region 数据记录
        /// <summary>
        /// Working records kept apart from the arrays below: zone is its own instance, not
        /// zones[0], and the same holds for channel, contact and the rest.
        /// </summary>
        public static sSYSInfo sysInfo = new sSYSInfo(1);
        public static sSYSSet sysSet = new sSYSSet(1);
        public static sButton button = new sButton(1);
        public static sDigEmergency digEme = new sDigEmergency(1);
        public static sScanSet scanset = new sScanSet(1);
        public static sDARALIMIT3 dataLimit3 = new sDARALIMIT3(1);
        public static sZone zone = new sZone(1);
        public static sChannel channel = new sChannel(1);
        public static sContact contact = new sContact(1);
        public static sGrouplist groupList = new sGrouplist(1);
        public static sScanlist_210 scanlist1_210 = new sScanlist_210(1);
        public static sVockey vockey = new sVockey(1);
        public static sText text = new sText(1);

        public static sZone[] zones = new sZone[64];
        public static sChannel[] channels = new sChannel[1024];
        public static sContact[] contacts = new sContact[200];
        public static sGrouplist[] groupLists = new sGrouplist[32];
        public static sScanlist_210[] scanlist2_210 = new sScanlist_210[32];
        public static sVockey[] vockeys = new sVockey[30];
        public static sText[] texts = new sText[20];
        #endregion

        #region 通讯帧
        public static sMsgTail msgTail = new sMsgTail(1);
        /// <summary>
        /// The key dialog writes readKey on this instance when a valid decimal key is entered.
        /// </summary>
        public static sPCCPConnectReq pcConnectReq = new sPCCPConnectReq(1);
        public static sPCCPReadReq pcReadReq = new sPCCPReadReq(1);
        public static sPCCPWriteReq pcWriteReq = new sPCCPWriteReq(1);
        public static sPCCPEffectReq pcEffectReq = new sPCCPEffectReq(1);
        public static sPCCPDisconnectReq pcDisconnectReq = new sPCCPDisconnectReq(1);
        public static sSPPCKeyCnf spKeyCnf = new sSPPCKeyCnf(1);
        public static sPCSPConnectReq psConnectReq = new sPCSPConnectReq(1);
        public static sPCSPKeyReq psKeyReq = new sPCSPKeyReq(1);
        public static sPCSPReadReq psReadReq = new sPCSPReadReq(1);
        public static sPCSPEffectReq psEffectReq = new sPCSPEffectReq(1);
        public static sPCSPUpDateKey psUpDateKey = new sPCSPUpDateKey(1);
        public static sPCSPWTVERReq psWTVERReq = new sPCSPWTVERReq(1);
        /// <summary>
        /// Same type as psWTVERReq but its own instance, so filling one leaves the other untouched.
        /// </summary>
        public static sPCSPWTVERReq psWTVERCnf = new sPCSPWTVERReq(1);
        public static sPCSPWTSYSSETReq psWTSYSSETReq = new sPCSPWTSYSSETReq(1);
        public static sPCSPWTZoneReq psWTZoneReq = new sPCSPWTZoneReq(1);
        public static sPCSPWTChannelReq psWTChannelReq = new sPCSPWTChannelReq(1);
        public static sPCSPWTChannelReq[] psWTChannelReqs = new sPCSPWTChannelReq[16];
        public static sPCSPWTScanReq psWTScanReq = new sPCSPWTScanReq(1);
        public static sPCSPWTContactReq psWTContactReq = new sPCSPWTContactReq(1);
        public static sPCSPWTGroupReq psWTGroupReq = new sPCSPWTGroupReq(1);
        public static sPCSPWTTextReq psWTTextReq = new sPCSPWTTextReq(1);
        public static sPCSPWTVockeyReq psWTVockeyReq = new sPCSPWTVockeyReq(1);
        public static sPCSPWTCCReq psWTCCReq = new sPCSPWTCCReq(1);

        // 序列化后的发送数组
        public static byte[] PCCPConnectReq;
        /// <summary>
        /// These byte[] fields, from PCCPConnectReq down, have no initializer, so each is null
        /// until some code assigns it and must not be read before then.
        /// </summary>
        public static byte[] PCCPReadReq;
        public static byte[] PCCPWriteReq;
        public static byte[] PCSPConnectReq;
        public static byte[] PCSPKeyReq;
        public static byte[] PCSPReadReq;
        public static byte[] PCSPEffectReq;
        public static byte[] SPPCUpDateKeyReq;
        public static byte[] PCSPWTVERReq;
        public static byte[] PCSPWTSYSSETReq;
        public static byte[] PCSPWTZoneReq;
        public static byte[] PCSPWTChannelReq;
        public static byte[] PCSPWTScanReq;
        public static byte[] PCSPWTContactReq;
        public static byte[] PCSPWTGroupReq;
        public static byte[] Zone_s;
        public static byte[] Channel_s;
        public static byte[] Contact_s;
        public static byte[] Vockey_s;

        // 保存文件用的数组
        public static byte[] DATAVERSION3;
        /// <summary>
        /// Also null until assigned. SYSINFO, SYSSET, BUTTON, DIGEME and SCANSET share names with
        /// NVM constants but are separate members, so code must qualify them with WriteData or NVM.
        /// </summary>
        public static byte[] SYSINFO;
        public static byte[] SYSSET;
        public static byte[] BUTTON;
        public static byte[] DIGEME;
        public static byte[] SCANSET;
        public static byte[] ZONES;
        public static byte[] CHANNELS;
        public static byte[] CONTACTS;
        public static byte[] GROUPLISTS;
        public static byte[] SCANLIST2;
        public static byte[] VOCKEYS;
        #endregion

        /// <summary>
        /// Replaces every slot of the eight arrays with an instance from the one-argument
        /// constructor, so no slot is left in its default state. The loop bounds repeat the array
        /// lengths, so resizing an array means changing its loop as well.
        /// </summary>
        static WriteData()
        {
            for (int i = 0; i < 64; i++) zones[i] = new sZone(1);
            for (int i = 0; i < 1024; i++) channels[i] = new sChannel(1);
            for (int i = 0; i < 200; i++) contacts[i] = new sContact(1);
            for (int i = 0; i < 32; i++) groupLists[i] = new sGrouplist(1);
            for (int i = 0; i < 32; i++) scanlist2_210[i] = new sScanlist_210(1);
            for (int i = 0; i < 30; i++) vockeys[i] = new sVockey(1);
            for (int i = 0; i < 20; i++) texts[i] = new sText(1);
            for (int i = 0; i < 16; i++) psWTChannelReqs[i] = new sPCSPWTChannelReq(1);
        }

        // CRC16-CCITT（反射多项式0x8408）查表
        private static ushort[] crc16Table()
        {
            ushort[] table = new ushort[256];
            // Each entry is the CRC of that one byte value alone. For i = 1 the first step gives
            // 0x8408, three plain shifts give 0x1081, the next set low bit gives 0x8C48, and three
            // more shifts end at 0x1189, so table[1] = 0x1189, while table[0] stays 0.
            for (int i = 0; i < 256; i++)
            {
                ushort crc = (ushort)i;
                for (int bit = 0; bit < 8; bit++)
                {
                    // Bits are taken least significant first: a set low bit is shifted out and
                    // folded back in by XOR with 0x8408, the bit-reversed form of 0x1021.
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
                }
                table[i] = crc;
            }
            return table;
        }
    }

    /// <summary>
    /// 读写频数据块地址，按读频顺序
    /// </summary>
    public static class NVM
    {
        /// <summary>
        /// Twelve consecutive ids from 1. As const values they are compiled into every place that
        /// uses them, so changing one requires rebuilding those callers.
        /// </summary>
        public const ushort SYSINFO = 1;
        public const ushort SYSSET = 2;
        public const ushort BUTTON = 3;
        public const ushort VOCKEY = 4;
        public const ushort CONTACT = 5;
        public const ushort GROUPLIST = 6;
        public const ushort DIGEME = 7;
        public const ushort SCANSET = 8;
        public const ushort SCANLIST1_210 = 9;
        public const ushort ZONE = 10;
        public const ushort CHANNEL = 11;
        public const ushort TEXT = 12;
    }
}
