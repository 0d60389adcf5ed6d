using System.Management;
using System.Net.NetworkInformation;

namespace Charge
{
    /// <summary>
    /// 本机序列号，与 Regist 表的 Info 比对
    /// </summary>
    class Fm_Regist
    {
        /// <summary>
        /// SQLite 模式：第一块有物理地址的网卡的地址
        /// </summary>
        public static string GetSerialNumber()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = ni.GetPhysicalAddress().ToString();
                if (mac != "")
                {
                    return mac;
                }
            }
            return "";
        }

        /// <summary>
        /// MS SQL 模式：系统盘的卷序列号 (WMI)
        /// </summary>
        public static string GetDiskVolumeSerialNumber()
        {
            string drive = System.IO.Path.GetPathRoot(System.Environment.SystemDirectory).TrimEnd('\\');
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + "\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }
    }
}
