// 替身 (stand-in): URF33 Mifare 读卡器驱动的替身，不是真的读卡器。
// 读卡器里永远放着一张 Mifare 1K 卡 (16 扇区 x 4 块 x 16 字节)，卡的内容存在一个文本文件里：
// 路径取环境变量 URF33_CARD，否则为当前目录下的 URF33.card；没有文件时是一张空卡
// (数据全 0，每个扇区尾块的 A、B 密码都是 FF FF FF FF FF FF)。
// 只有窗体调用的成员；返回 0 为成功，其他为失败。
using System;
using System.IO;
using System.Text;

namespace Charge
{
    class URF33
    {
        private static byte[] card = new byte[1024];
        private static byte[][] loadedKeys = new byte[8][];
        private static int authSector = -1;

        private static string CardFile()
        {
            string path = Environment.GetEnvironmentVariable("URF33_CARD");
            return string.IsNullOrEmpty(path) ? "URF33.card" : path;
        }

        private static void LoadCard()
        {
            card = new byte[1024];
            if (File.Exists(CardFile()))
            {
                int block = 0;
                foreach (string line in File.ReadAllLines(CardFile()))
                {
                    if (line.StartsWith("#") || line.Trim() == "") continue;
                    for (int i = 0; i < 16; i++)
                    {
                        card[block * 16 + i] = Convert.ToByte(line.Substring(i * 2, 2), 16);
                    }
                    block++;
                }
                return;
            }
            for (int sector = 0; sector < 16; sector++)
            {
                byte[] trailer = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x07, 0x80, 0x69, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                Array.Copy(trailer, 0, card, (sector * 4 + 3) * 16, 16);
            }
        }

        private static void SaveCard()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("# URF33 读卡器替身的卡 (stand-in for the card reader): Mifare 1K, 64 块, 每行一块 16 字节");
            for (int block = 0; block < 64; block++)
            {
                text.AppendLine(BitConverter.ToString(card, block * 16, 16).Replace("-", ""));
            }
            File.WriteAllText(CardFile(), text.ToString());
        }

        public static int rf_init(int port, int baud)
        {
            return 1;
        }

        public static int rf_exit(int icdev)
        {
            return 0;
        }

        public static int rf_halt(int icdev)
        {
            authSector = -1;
            return 0;
        }

        public static int rf_request(int icdev, int mode, out ushort tagType)
        {
            LoadCard();
            authSector = -1;
            tagType = 4;
            return 0;
        }

        public static int rf_anticoll(int icdev, int bcnt, out uint snr)
        {
            snr = BitConverter.ToUInt32(card, 0);
            return 0;
        }

        public static int rf_select(int icdev, uint snr, out byte size)
        {
            size = 8;
            return snr == BitConverter.ToUInt32(card, 0) ? 0 : 1;
        }

        public static int rf_load_key(int icdev, int mode, int sector, byte[] key)
        {
            if (key == null || key.Length < 6 || mode < 0 || mode > 7) return 1;
            loadedKeys[mode] = (byte[])key.Clone();
            return 0;
        }

        // mode 0 为 A 密码，4 为 B 密码
        public static int rf_authentication(int icdev, int mode, int sector)
        {
            authSector = -1;
            if (sector < 0 || sector > 15 || mode < 0 || mode > 7 || loadedKeys[mode] == null) return 1;
            int offset = (sector * 4 + 3) * 16 + (mode < 4 ? 0 : 10);
            for (int i = 0; i < 6; i++)
            {
                if (card[offset + i] != loadedKeys[mode][i]) return 1;
            }
            authSector = sector;
            return 0;
        }

        public static int rf_read(int icdev, int block, byte[] data)
        {
            if (block < 0 || block > 63 || block / 4 != authSector || data.Length < 16) return 1;
            Array.Copy(card, block * 16, data, 0, 16);
            return 0;
        }

        public static int rf_write(int icdev, int block, byte[] data)
        {
            if (block < 0 || block > 63 || block / 4 != authSector || data.Length < 16) return 1;
            Array.Copy(data, 0, card, block * 16, 16);
            SaveCard();
            return 0;
        }

        // 改写扇区尾块: A 密码, 块 0~3 的控制位, 备用字节 bk, B 密码
        public static int rf_changeb3(int icdev, int sector, byte[] keyA, int b0, int b1, int b2, int b3, int bk, byte[] keyB)
        {
            if (sector != authSector || keyA.Length < 6 || keyB.Length < 6) return 1;
            int[] bits = { b0, b1, b2, b3 };
            int c1 = 0, c2 = 0, c3 = 0;
            for (int i = 0; i < 4; i++)
            {
                c1 |= ((bits[i] >> 2) & 1) << i;
                c2 |= ((bits[i] >> 1) & 1) << i;
                c3 |= (bits[i] & 1) << i;
            }
            int offset = (sector * 4 + 3) * 16;
            Array.Copy(keyA, 0, card, offset, 6);
            card[offset + 6] = (byte)((~c2 & 0x0F) << 4 | (~c1 & 0x0F));
            card[offset + 7] = (byte)(c1 << 4 | (~c3 & 0x0F));
            card[offset + 8] = (byte)(c3 << 4 | c2);
            card[offset + 9] = (byte)bk;
            Array.Copy(keyB, 0, card, offset + 10, 6);
            SaveCard();
            return 0;
        }
    }
}
