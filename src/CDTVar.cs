/*
 * Converts between byte arrays and numbers through TDTValue. Readers copy bytes from buf[src]
 * onward into its byte fields b0..b7 and return one typed field. Writers set a typed field and
 * copy the byte fields out. Byte2Value picks a reader from a DTVarTypeEnum value, and each _N
 * writer emits the same bytes as its plain counterpart in reverse order. Every call builds its own
 * TDTValue.
 */
using System;

namespace Charge
{
    public class CDTVar
    {
        #region 将字节数组 转换 各种数据类型

        /// <summary>
        /// The result is boxed as the exact type its reader returns (ushort for VT_U16, short for
        /// VT_I16, and so on), so callers must unbox to that type or get InvalidCastException. buf
        /// needs 2, 4 or 8 bytes from src.
        /// </summary>
        public static object Byte2Value(byte[] buf, int src, DTVarTypeEnum type)
        {
            object returnValue = null;
            switch (type)
            {
                case DTVarTypeEnum.VT_U16:
                    returnValue = Byte2U16(buf, src);
                    break;
                case DTVarTypeEnum.VT_I16:
                    returnValue = Byte2I16(buf, src);
                    break;
                case DTVarTypeEnum.VT_U32:
                    returnValue = Byte2U32(buf, src);
                    break;
                case DTVarTypeEnum.VT_I32:
                    returnValue = Byte2I32(buf, src);
                    break;
                case DTVarTypeEnum.VT_Float:
                    returnValue = Byte2Float(buf, src);
                    break;
                case DTVarTypeEnum.VT_Double:
                    returnValue = Byte2Double(buf, src);
                    break;
                // Any other enum value reads nothing and yields a boxed short 0, not null.
                default:
                    returnValue = (short)0;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// buf[src] goes to b0 and buf[src+1] to b1, the pairing Value2Byte(Int16) writes. An src+1
        /// past the end throws IndexOutOfRangeException.
        /// </summary>
        public static Int16 Byte2I16(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];

            return val.i16;
        }

        /// <summary>
        /// Same byte placement as Byte2I16, returning the unsigned field.
        /// </summary>
        public static UInt16 Byte2U16(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];

            return val.u16;
        }

        /// <summary>
        /// Needs buf[src] to buf[src+3], placed in b0..b3 in index order.
        /// </summary>
        public static Int32 Byte2I32(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];
            val.b2 = buf[src + 2];
            val.b3 = buf[src + 3];

            return val.i32;
        }

        /// <summary>
        /// Same four-byte placement as Byte2I32.
        /// </summary>
        public static UInt32 Byte2U32(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];
            val.b2 = buf[src + 2];
            val.b3 = buf[src + 3];

            return val.u32;
        }

        /// <summary>
        /// There is no reversed-order reader, so bytes arriving the other way must be flipped
        /// first, for example with CDTMisc.reverseIt on an array holding just these four bytes.
        /// </summary>
        public static float Byte2Float(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];
            val.b2 = buf[src + 2];
            val.b3 = buf[src + 3];

            return val.f;
        }

        /// <summary>
        /// Reads buf[src] to buf[src+7] into b0..b7.
        /// </summary>
        public static double Byte2Double(byte[] buf, int src)
        {
            TDTValue val = new TDTValue();
            val.b0 = buf[src];
            val.b1 = buf[src + 1];
            val.b2 = buf[src + 2];
            val.b3 = buf[src + 3];
            val.b4 = buf[src + 4];
            val.b5 = buf[src + 5];
            val.b6 = buf[src + 6];
            val.b7 = buf[src + 7];

            return val.db;
        }
        #endregion

        #region 将各种数据类型 转换 字节数组

        /// <summary>
        /// Writes b0 then b1, the order every Byte2* reader expects at offset 0.
        /// </summary>
        public static byte[] Value2Byte(UInt16 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[2];

            val.u16 = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;

            return buf;
        }

        /// <summary>
        /// Same two bytes as Value2Byte(UInt16), b1 first.
        /// </summary>
        public static byte[] Value2Byte_N(UInt16 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[2];

            val.u16 = dat;
            buf[0] = val.b1;
            buf[1] = val.b0;

            return buf;
        }

        /// <summary>
        /// Signed counterpart of Value2Byte(UInt16).
        /// </summary>
        public static byte[] Value2Byte(Int16 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[2];

            val.i16 = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;

            return buf;
        }

        /// <summary>
        /// Signed counterpart of Value2Byte_N(UInt16).
        /// </summary>
        public static byte[] Value2Byte_N(Int16 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[2];

            val.i16 = dat;
            buf[0] = val.b1;
            buf[1] = val.b0;

            return buf;
        }
        /// <summary>
        /// b0..b3 order, matching Byte2U32.
        /// </summary>
        public static byte[] Value2Byte(UInt32 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[4];

            val.u32 = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;
            buf[2] = val.b2;
            buf[3] = val.b3;

            return buf;
        }
        /// <summary>
        /// Index k receives b(3-k), so the result equals Value2Byte(dat) passed through
        /// CDTMisc.reverseIt with len 4.
        /// </summary>
        public static byte[] Value2Byte_N(UInt32 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[4];

            val.u32 = dat;
            buf[0] = val.b3;
            buf[1] = val.b2;
            buf[2] = val.b1;
            buf[3] = val.b0;

            return buf;
        }
        public static byte[] Value2Byte(Int32 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[4];

            val.i32 = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;
            buf[2] = val.b2;
            buf[3] = val.b3;

            return buf;
        }

        /// <summary>
        /// Reversed in the same way as Value2Byte_N(UInt32).
        /// </summary>
        public static byte[] Value2Byte_N(Int32 dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[4];

            val.i32 = dat;
            buf[0] = val.b3;
            buf[1] = val.b2;
            buf[2] = val.b1;
            buf[3] = val.b0;

            return buf;
        }
        /// <summary>
        /// Float and double have only this plain order, with no _N variant.
        /// </summary>
        public static byte[] Value2Byte(float dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[4];

            val.f = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;
            buf[2] = val.b2;
            buf[3] = val.b3;

            return buf;
        }

        /// <summary>
        /// Eight bytes b0..b7, the placement Byte2Double reads back.
        /// </summary>
        public static byte[] Value2Byte(double dat)
        {
            TDTValue val = new TDTValue();
            byte[] buf = new byte[8];

            val.db = dat;
            buf[0] = val.b0;
            buf[1] = val.b1;
            buf[2] = val.b2;
            buf[3] = val.b3;
            buf[4] = val.b4;
            buf[5] = val.b5;
            buf[6] = val.b6;
            buf[7] = val.b7;
            return buf;
        }
        #endregion

    }
}
