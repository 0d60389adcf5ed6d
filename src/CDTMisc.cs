/*
 * Static helpers for protocol checksums (a 16-bit CRC and an additive LRC over the first len
 * bytes), in-place byte reversal, a six-byte date-time range check, struct/byte-array marshalling
 * and a digit test for strings. The methods share no state.
 */
using System;
using System.Runtime.InteropServices;

namespace Charge
{
    class CDTMisc
    {
        #region 计算自定义协议的校验
        /// <summary>
        /// Bit-serial CRC-16 with start value 0xFFFF and reflected polynomial 0xA001, as in Modbus
        /// RTU. It pairs one register bit with one data bit at a time instead of XORing the whole
        /// byte in first, which gives the same result. With len 0 both outputs stay 0xFF.
        /// </summary>
        public static void CalCrc(byte[] buf, int len
            , out byte CRCL, out byte CRCH)
        {
            byte uchCRCHi = 0xFF;
            byte uchCRCLo = 0xFF;
            ushort mem, j, tmp;
            for (int i = 0; i < len; i++)
            {
                mem = (ushort)(uchCRCHi * 256 + uchCRCLo);
                tmp = buf[i];

                for (int m = 0; m < 8; m++)
                {
                    // j is 1 only when the two low bits differ; 1+1 gives 2, so this acts as an
                    // XOR of the bits.
                    j = (ushort)(mem % 2 + tmp % 2);
                    mem = (ushort)(mem / 2);
                    tmp = (ushort)(tmp / 2);
                    if (j == 1)
                        mem = (ushort)(mem ^ 0xA001);
                }
                uchCRCHi = (byte)(mem / 256);
                uchCRCLo = (byte)(mem % 256);
            }
            CRCH = uchCRCHi; CRCL = uchCRCLo;
        }
        #endregion
        #region 计算自定义协议的校验
        /// <summary>
        /// Sums the bytes modulo 256 and returns 256 minus that sum. Example: bytes 0x01, 0x02 sum
        /// to 3, so LRC is 253. A zero sum gives 256, because the subtraction happens in int before
        /// the ushort cast.
        /// </summary>
        public static void CalLrc(byte[] buf, int len, out ushort LRC)
        {
            byte temp = 0;
            for (int i = 0; i < len; i++)
            {
                temp = (byte)(temp + buf[i]);
            }
            LRC = (ushort)(256 - temp);
        }
        #endregion

        #region 
        /// <summary>
        /// Reverses only the first len bytes through a temporary array, so {1,2,3,4} with len 3
        /// becomes {3,2,1,4}.
        /// </summary>
        public static void reverseIt(ref byte[] buf, int len)
        {
            byte[] mem = new byte[len];
            for (int i = 0; i < len; i++)
            {
                mem[i] = buf[len - i - 1];
            }
            Array.Copy(mem, buf, len);
        }
        #endregion

        /// <summary>
        /// Expects at least six bytes: year 0..99, month, day, hour, minute, second, compared as
        /// plain binary values. Day is tested only against 1..31, so day 31 passes in any month.
        /// </summary>
        public static bool TimeChk(byte[] buf)
        {
            if (buf[0] < 0 || buf[0] > 99) return false;
            if (buf[1] < 1 || buf[1] > 12) return false;
            if (buf[2] < 1 || buf[2] > 31) return false;
            if (buf[3] < 0 || buf[3] > 23) return false;
            if (buf[4] < 0 || buf[4] > 59) return false;
            if (buf[5] < 0 || buf[5] > 59) return false;
            return true;
        }
        #region 结构体 与  字节数组 互相转换
        /// <summary>
        /// 结构体转化为二进制数组
        /// </summary>
        /// <param name="structObj">要转换的结构体</param>
        /// <returns>转换后的byte数组</returns>
        public static byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];

            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            // The finally frees the unmanaged block even if StructureToPtr throws.
            try
            {
                //将结构体拷到分配好的内存空间
                Marshal.StructureToPtr(structObj, structPtr, false);

                //从内存空间拷到byte数组
                Marshal.Copy(structPtr, bytes, 0, size);
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
            //返回byte数组
            return bytes;
        }
        /// <summary>
        /// 二进制数组转换为结构体
        /// </summary>
        /// <param name="bytes">byte数组</param>
        /// <param name="type">结构体类型</param>
        /// <returns>转换后的结构体</returns>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(type);
            //byte数组长度小于结构体的大小
            if (size > bytes.Length)
            {
                // A short array yields null rather than an exception, so callers must test before
                // casting. Bytes beyond the struct size are ignored.
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }

        #endregion
        #region 判断是否数字
        /// <summary>
        /// Stops at the first non-digit. A '.' or '-' there returns true without checking the rest,
        /// so "1.x" and "-" pass while "1a" fails. An empty string returns true.
        /// </summary>
        public static bool bolNum(string temp)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                byte temp1 = System.Convert.ToByte(temp[i]);
                if (temp1 < 48 || temp1 > 57)
                {
                    if (temp1 == 46 || temp1 == 45)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            return true;
        }
        #endregion
    }
}
