/*
 * Plain data carriers for the charge program, with no logic of their own. The record structs line
 * up with the tables that SqlManager.CheckSqliteDB creates, and fields such as UserCard, ManagerID
 * and UserID recur across the charge, open, reissue and delete records. The GPRS structs and
 * ICMisc carry MarshalAs and StructLayout attributes that fix their native sizes. TDTValue
 * overlays several numeric types on the same eight bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Charge
{
    /// <summary>
    /// Same columns as the CardKey table created in CheckSqliteDB, except that Time is kept as a
    /// string here instead of a DATETIME value.
    /// </summary>
    public struct CardKey
    {
        public int Enable;
        public string KeyA;
        public string KeyB;
        public string Time;
    }
    /// <summary>
    /// One row of the ChargeCard table; strTime is filled from the Time column, and the byte widths
    /// in the comments are the sizes of the C# types.
    /// </summary>
    public struct ChargeCardRecord
    {
        public uint UserCard;//4byte,卡号
        public int ManagerID;//4byte,管理员工号
        public UInt16 UserID;//2byte,用户编号
        public decimal NearSteam;//当前锅炉气量
        public decimal AccuSteam;//累计用气量
        public decimal Price;//用气单价
        public decimal NowPrice;//当前单价（当前锅炉）
        public decimal TotalPrice;//总金额
        public string strTime;//充值时间
        public string ChargeInfo;//充值详情（充值类型～充值气量）
        public string Name;//联系人
        public string Company;//公司
    }
    public struct ComPanyName
    {
        public string strCompanyName;//站点名称
    }
    /// <summary>
    /// Six numeric kinds numbered 0 to 5; each has a member of the same width in TDTValue, for
    /// example VT_U16 with u16 and VT_Float with f.
    /// </summary>
    public enum DTVarTypeEnum : int
    {
        VT_U16 = 0,
        VT_I16 = 1,
        VT_U32 = 2,
        VT_I32 = 3,
        VT_Float = 4,
        VT_Double = 5,
    };
    /// <summary>
    /// Connection settings; the first four match the static strDBHost, strDBName, strDBUser and
    /// strDBPass that SqlManager.GetInstance receives.
    /// </summary>
    public struct DataBaseParam
    {
        public string strDBHost;
        public string strDBName;
        public string strDBUser;
        public string strDBPass;
        public string strSelect;
        public string strShow;
        public string strRemote;
        public string strDBType;
    }
    /// <summary>
    /// One row of the Del table, holding both the OpenTime and the DelTime of a card plus its
    /// totals.
    /// </summary>
    public struct DelRecord
    {
        public UInt32 UserCard;
        public int ManagerID;
        public UInt16 UserID;
        public string OpenTime;
        public string DelTime;
        public string Company;
        public decimal AccuSteam;
        public decimal TotalPrice;
        public string Phone;
        public string Name;
        public string Address;
    }
    public struct DotMsc
    {
        public string DotName;
        public string GPRSID;
        public int stat;
    }
    /// <summary>
    /// When marshalled, userid becomes an inline 12-character buffer that includes the terminating
    /// null, so at most 11 characters survive. tDataRecord is embedded by value, not as a pointer.
    /// </summary>
    public struct GPRSNotify
    {
        public int type;
        public uint port;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string userid;
        public GPRS_DATA_RECORD tDataRecord;
    }
    /// <summary>
    /// Fixed native layout: 12-character id, 20-character date, then a 1024-byte inline buffer,
    /// followed by the length and type fields.
    /// </summary>
    public struct GPRS_DATA_RECORD
    {
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst =12)]
        public string m_userid;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string m_recv_date;
        /// <summary>
        /// ByValArray needs the managed array to have exactly 1024 elements when it is marshalled
        /// to native memory; Marshal.StructureToPtr rejects an array of a different length.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] m_data_buf;
        public UInt16 m_data_len;
        public byte m_data_type;
    }	//接收到的GPRS队列数据
    public struct GPRS_USER_INFO
    {
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string m_userid;
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] m_update_time;//最后更新时间,秒
        public byte m_status;//1在线
    }	//GPRS终端信息
    /// <summary>
    /// Adds no fields, so a handler receives nothing beyond the event itself.
    /// </summary>
    public class GprsEventArgs : EventArgs
    {
    }
    /* 用于卡片存储的数据块 */
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct ICMisc
    {
        /// <summary>
        /// Pack = 1 removes padding, so in the native layout UserCard sits at offset 0, UserID at 4
        /// and the 6-byte Time at 6, ending at 12.
        /// </summary>
        public UInt32 UserCard;//4byte,卡号
        public UInt16 UserID;//2byte,用户编号
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Time;//6byte,时间
        public DateTime dateTime;//日期时间
        public Int64 SteamCount;
        public UInt16 CRC16;//2byte,CRC校验
    }
    /// <summary>
    /// One row of the Manager table; Password and LoginName are NOT NULL columns there.
    /// </summary>
    public struct Manager
    {
        public int ManagerID;
        public string Name;
        public string Phone;
        public string Company;
        public string Part;
        public int Permissions;
        public string LoginName;
        public string Password;
    }
    /// <summary>
    /// Matches the InitCard table column for column, with strTime mapped to Time.
    /// </summary>
    public struct OpenCardRecord
    {
        public UInt32 UserCard;
        public int ManagerID;
        public UInt16 UserID;
        public string strTime;
        public int State;
        public string Company;
        public string Phone;
        public string Name;
        public string Address;
    }
    public struct Regist
    {
        public string Info;
        public string Passwd;
    }
    /// <summary>
    /// Same columns as OpenCardRecord plus Count, matching the Reissue table.
    /// </summary>
    public struct ReissueRecord
    {
        public UInt32 UserCard;
        public int ManagerID;
        public UInt16 UserID;
        public string strTime;
        public int State;
        public string Company;
        public string Phone;
        public string Name;
        public string Address;
        public int Count;
    }
    /// <summary>
    /// Matches the Remote table, where GPRSID is a TEXT(16) column.
    /// </summary>
    public struct RemoteData
    {
        public string DotName;
        public UInt16 UserID;
        public string ComPany;
        public decimal NearSteam;//当前锅炉气量
        public decimal AccuSteam;//累计用气量
        public decimal Price;//用气单价
        public decimal NowPrice;//当前单价（当前锅炉）
        public decimal TotalPrice;//总金额
        public string strTime;//充值时间
        public string GPRSID;
    }
    public struct Stat
    {
        public UInt32 ID;
        public string Name;
        public decimal Money;
    }
    public struct SystemLog
    {
        public uint ID;
        public string Info;
        public string Time;
    }
    /* 字节与各数据类型的互相转换 */
    [StructLayout(LayoutKind.Explicit)]
    public struct TDTValue
    {
        /// <summary>
        /// Every field starts at offset 0 or overlaps b0–b7, so writing the bytes and reading a
        /// typed field reinterprets them in machine byte order. For example, on a little-endian
        /// machine b0 = 1 and b1 = 0 make u16 read 1. The 16-bit members use b0–b1, the 32-bit ones
        /// and f use b0–b3, and db uses all eight.
        /// </summary>
        [FieldOffset(0)] public byte b0;
        [FieldOffset(1)] public byte b1;
        [FieldOffset(2)] public byte b2;
        [FieldOffset(3)] public byte b3;
        [FieldOffset(4)] public byte b4;
        [FieldOffset(5)] public byte b5;
        [FieldOffset(6)] public byte b6;
        [FieldOffset(7)] public byte b7;
        [FieldOffset(0)] public Int16 i16;
        [FieldOffset(0)] public UInt16 u16;
        [FieldOffset(0)] public Int32 i32;
        [FieldOffset(0)] public UInt32 u32;
        [FieldOffset(0)] public float f;
        [FieldOffset(0)] public double db;
    }
}
