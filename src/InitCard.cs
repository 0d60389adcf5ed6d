/*
 * Runs the card-issuing window. It drives a card reader through the URF33 calls to key, write,
 * read and blank block 1 of a card, and keeps the InitCard table and the list view in step with
 * what was written. Every card operation repeats the same sequence (halt, request, anticollision,
 * select, load key, authenticate) and stops at the first non-zero status, leaving a status text in
 * TS_LBL_IC. Issuing runs Encryption, then WriteIC, then StartSql.WriteInitCard; restoring runs
 * ReadIC, Encryption_ReCard, WriteIC_ReCard and then deletes the rows. The reader handle icdev is
 * opened in InitCard_Load and released in InitCard_FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Charge
{
    public partial class InitCard : Form
    {
        /// <summary>
        /// Cached rows of InitCard, refilled from StartSql.GetOpenCard after StartSql.ReadInitCard.
        /// The issue, edit and date-query handlers reload it before use, while the customer-number
        /// autofill searches whatever it currently holds.
        /// </summary>
        public static List<OpenCardRecord> lOpenCard = new List<OpenCardRecord>();

        /// <summary>
        /// Manager rows, loaded in InitCard_Load alongside the card rows.
        /// </summary>
        public static List<Manager> lManager = new List<Manager>();

        public byte[] KEYA = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Keys that Encryption_ReCard writes back when a card is returned to blank. Encryption
        /// also loads KEYA_NEW into both key slots before its first authentication, and
        /// WriteIC_ReCard authenticates with KEYB_NEW after the restore.
        /// </summary>
        public byte[] KEYA_NEW = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        public byte[] KEYB_NEW = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        /// <summary>
        /// Receives block 1 in ReadIC; after a successful read its bytes 0–5 are decoded into
        /// icmisc.
        /// </summary>
        public byte[] readbuf = new byte[16];
        /// <summary>
        /// Reader handle from rf_init. InitCard_Load treats a value above zero as connected, and
        /// every rf_ call, including rf_exit on close, takes it.
        /// </summary>
        public int icdev;
        /// <summary>
        /// Status of the most recent rf_ call; every check in this class treats zero as success.
        /// </summary>
        public int DevStat;
        public int ICStat;
        public int sec;
        public UInt32 ICSN;
        /// <summary>
        /// Shared holder for the customer number (UserID) and card number (UserCard) of the card
        /// being worked on. ReadIC fills it from the card, the issue and edit handlers fill it from
        /// the text boxes, and the restore, edit and list-update code compares rows against it.
        /// </summary>
        public static ICMisc icmisc;
        /// <summary>
        /// Print state kept across PrintPage callbacks: the total row count, the page being printed
        /// (1-based) and the page count worked out in TS_PRINT_Click.
        /// </summary>
        public static int l_PrintCount;
        public static int l_Page;
        public static int l_PageNum;

        public InitCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selects the card, authenticates sector 0 in mode 0 with StartSql.KEYA and reads block 1,
        /// returning false with a status text at the first non-zero result. On success it decodes
        /// the first six bytes of the block into icmisc.
        /// </summary>
        public Boolean ReadIC()
        {
            byte[] manBuf = new byte[16];

            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            UInt16 TagType;
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }

            // Any tag type other than 4 ends the operation with the type-error text.
            if (TagType == 4)//4为Mifare1卡
            {
            }
            else
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            UInt32 CardSN;
            // The serial number returned by anticollision is the one rf_select uses to pick this
            // card.
            DevStat = URF33.rf_anticoll(icdev, 0, out CardSN);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            Byte Tagsize;
            DevStat = URF33.rf_select(icdev, CardSN, out Tagsize);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            // StartSql.KEYA is the key Encryption writes to issued cards, so a card that has not
            // been through Encryption normally fails the authentication below, and callers report
            // that as not issued.
            DevStat = URF33.rf_load_key(icdev, 0, 0, StartSql.KEYA);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            DevStat = URF33.rf_authentication(icdev, 0, 0);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            DevStat = URF33.rf_read(icdev, 1, readbuf);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "读卡失败";
                return false;
            }
            TS_LBL_IC.Text = "读卡成功";

            // Bytes 0–3 are copied in reverse so that readbuf[0] becomes the most significant byte
            // when BitConverter reads them on a little-endian machine. For example, block bytes 00
            // 00 01 02 become manBuf 02 01 00 00, which gives a UserCard of 258.
            manBuf[0] = readbuf[3];
            manBuf[1] = readbuf[2];
            manBuf[2] = readbuf[1];
            manBuf[3] = readbuf[0];
            icmisc.UserCard = BitConverter.ToUInt32(manBuf, 0);

            // Bytes 4–5 get the same reversal for the 16-bit UserID. manBuf[2] and manBuf[3] still
            // hold card bytes, but ToUInt16 reads only the first two.
            manBuf[0] = readbuf[5];
            manBuf[1] = readbuf[4];
            icmisc.UserID = BitConverter.ToUInt16(manBuf, 0);

            return true;
        }

        /// <summary>
        /// Uses the same select sequence and StartSql.KEYA authentication as ReadIC, then writes
        /// buf to block 1, so it expects a card that Encryption has already keyed.
        /// </summary>
        public Boolean WriteIC(byte[] buf)
        {
            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            UInt16 TagType;
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }

            if (TagType == 4)//4为Mifare1卡
            {
            }
            else
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            UInt32 CardSN;
            DevStat = URF33.rf_anticoll(icdev, 0, out CardSN);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            Byte Tagsize;
            DevStat = URF33.rf_select(icdev, CardSN, out Tagsize);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 0, 0, StartSql.KEYA);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            DevStat = URF33.rf_authentication(icdev, 0, 0);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            // buf is the 16-byte block built by the issue handlers.
            DevStat = URF33.rf_write(icdev, 1, buf);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            TS_LBL_IC.Text = "写卡成功";
            return true;
        }

        /// <summary>
        /// Keys a blank card. It loads KEYA_NEW into both mode 0 and mode 4, authenticates sector 0
        /// with mode 0 and falls back to mode 4, then calls rf_changeb3 to set sector 0's keys to
        /// StartSql.KEYA. A card that already carries other keys fails authentication, which the
        /// callers report as encryption failed or card already issued.
        /// </summary>
        public Boolean Encryption()
        {
            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            UInt16 TagType;
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }

            if (TagType == 4)//4为Mifare1卡
            {
            }
            else
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            UInt32 CardSN;
            DevStat = URF33.rf_anticoll(icdev, 0, out CardSN);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            Byte Tagsize;
            DevStat = URF33.rf_select(icdev, CardSN, out Tagsize);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 0, 0, KEYA_NEW);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_A失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 4, 0, KEYA_NEW);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_B失败";
                return false;
            }
            // If mode 0 authentication fails, mode 4 is tried before giving up.
            DevStat = URF33.rf_authentication(icdev, 0, 0);
            if (DevStat != 0)
            {
                DevStat = URF33.rf_authentication(icdev, 4, 0);
                if (DevStat != 0)
                {
                    TS_LBL_IC.Text = "密码验证错误";
                    return false;
                }
            }
            // StartSql.KEYA is passed for both key arguments; after this, ReadIC and WriteIC can
            // authenticate the card.
            DevStat = URF33.rf_changeb3(icdev, 0, StartSql.KEYA, 0, 0, 0, 1, 105, StartSql.KEYA);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "开卡失败";
                return false;
            }
            TS_LBL_IC.Text = "开卡成功";
            return true;
        }

        /// <summary>
        /// Issues a new card from the form. It checks the required fields, the card-number limit
        /// and duplicates in InitCard, keys the card, writes its data block and then stores the
        /// record. The card is keyed and written before the database insert, so a failure at
        /// WriteIC or WriteInitCard returns with the card already changed and no new row.
        /// </summary>
        private void BTN_XINZENG_Click(object sender, EventArgs e)
        {
            // Address and company may be empty; only customer number, card number, contact and
            // phone are required.
            if (TB_BIANHAO.Text == "")
            {
                MessageBox.Show("客户编号不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_KAHAO.Text == "")
            {
                MessageBox.Show("卡号不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_LIANXIREN.Text == "")
            {
                MessageBox.Show("联系人不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
           if (TB_DIANHUA.Text == "")
            {
                MessageBox.Show("电话不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            OpenCardRecord tmpRecord = new OpenCardRecord();

            // TB_BIANHAO has MaxLength 4, so the value fits in a UInt16. A card number past the
            // UInt32 range is kept at UInt32.MaxValue, which the limit below refuses.
            icmisc.UserID = Convert.ToUInt16(TB_BIANHAO.Text);
            icmisc.UserCard = (UInt32)Math.Min(Convert.ToUInt64(TB_KAHAO.Text), UInt32.MaxValue);

            // Card numbers above 1431655765 are refused and the field is cleared. For example, an
            // input of 2000000000 stops here, as does a value clamped to UInt32.MaxValue.
            if (icmisc.UserCard > 1431655765)
            {
                MessageBox.Show("卡号太大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TB_KAHAO.Text = "";
                return;
            }
            // Exactly 1431655765 is the card number that button3 issues with UserID 0; entering it
            // by hand needs PERMISSION 0.
            if(icmisc.UserCard == 1431655765 && StartSql.PERMISSION != 0)
            {
                MessageBox.Show("请用管理员登录，建立万能0卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Both values are numeric, so they go into the SQL text unquoted.
            String ss1 = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            string sql = "SELECT * FROM InitCard where "+ss1;

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(sql);
                // A matching row blocks issuing unless it is UserID 0 with card number 1431655765,
                // which may be issued more than once.
                if (dt.Rows.Count != 0)
                {
                    if(!(icmisc.UserID == 0 && icmisc.UserCard == 1431655765))
                    {
                        MessageBox.Show("该客户编号和卡号已存在", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // Keying happens only after the duplicate check, so a rejected entry leaves the card
            // untouched.
            if (!Encryption())
            {
                MessageBox.Show("开卡加密失败或该卡已开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            tmpRecord.UserCard = icmisc.UserCard;
            tmpRecord.UserID = icmisc.UserID;
            tmpRecord.ManagerID = StartSql.MANID;
            DateTime dt1 = DateTime.Now;
            tmpRecord.strTime = dt1.ToString("yyyy-MM-dd HH:mm:ss");

            // State is 1 for card number 1431655765 and 0 for every other card.
            if (tmpRecord.UserCard == 1431655765)
            {
                tmpRecord.State = 1;
            }
            else
            {
                tmpRecord.State = 0;
            }

            tmpRecord.Name = TB_LIANXIREN.Text;
            tmpRecord.Phone = TB_DIANHUA.Text;
            tmpRecord.Address = TB_DIZHI.Text;
            tmpRecord.Company = TB_DANWEI.Text;

            // Block layout: bytes 0–3 hold the card number, 4–5 the customer number, 6–9 the issue
            // time in seconds as computed below, 10–13 zero, and 14–15 the CRC16.
            Byte[] buf = new Byte[16];
            Array.Copy(CDTVar.Value2Byte_N(tmpRecord.UserCard), 0, buf, 0, 4);
            Array.Copy(CDTVar.Value2Byte_N(tmpRecord.UserID), 0, buf, 4, 2);
            // d1970 carries no time zone and dt1 is local time, so secs counts local clock seconds
            // from that moment rather than UTC seconds.
            DateTime d1970 = DateTime.Parse("1970-1-1 0:0:0");

            int secs = (int)(dt1-d1970).TotalSeconds;//时间转秒
            Array.Copy(CDTVar.Value2Byte_N(secs), 0, buf, 6, 4);
            Array.Copy(CDTVar.Value2Byte_N(0), 0, buf, 10, 4);
            // The CRC is computed while bytes 14–15 are still zero and is then stored there.
            ushort crc = ICDes.DoCRC16(buf);
            Array.Copy(CDTVar.Value2Byte_N(crc), 0, buf, 14, 2);

            if (!WriteIC(buf))
            {
                MessageBox.Show("写卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            if (!StartSql.WriteInitCard(tmpRecord))
            {
                MessageBox.Show("开卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            // Reloads the cache so that the new row is in lOpenCard, then lists only the rows with
            // this customer and card number.
            StartSql.ReadInitCard();
            lOpenCard = StartSql.GetOpenCard();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            for (int i = 0; i < lOpenCard.Count; i++)
            {
                if ((icmisc.UserID == lOpenCard[i].UserID) && (icmisc.UserCard == lOpenCard[i].UserCard))
                {
                    ListViewItem item = new ListViewItem();

                    item.Text = lOpenCard[i].UserID.ToString();	//文本  实际上它对应绑定相应的列
                    item.SubItems.Add(lOpenCard[i].UserCard.ToString());	//子项  下面的子项对应的是每一行的上面相应的几列
                    item.SubItems.Add(lOpenCard[i].Name);
                    item.SubItems.Add(lOpenCard[i].Company);
                    item.SubItems.Add(lOpenCard[i].Phone);
                    item.SubItems.Add(lOpenCard[i].Address);
                    item.SubItems.Add(lOpenCard[i].ManagerID.ToString());
                    item.SubItems.Add(lOpenCard[i].strTime);
                    listView1.Items.Add(item);

                    // Setting TB_BIANHAO fires its TextChanged handler, which refills company,
                    // phone, contact and address from the first cached row with that customer
                    // number.
                    TB_BIANHAO.Text = lOpenCard[i].UserID.ToString();
                    TB_KAHAO.Text = lOpenCard[i].UserCard.ToString();
                }
            }
            listView1.EndUpdate();
            MessageBox.Show("开卡成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            StartSql.WriteSystemLog("开卡");
        }

        /// <summary>
        /// Sets the column widths, which replace the designer widths, and adds the two date
        /// pickers. Only if StartSql.l_Registed is 1 does it load the card and manager caches and
        /// open the reader; otherwise it shows a message and closes the form.
        /// </summary>
        private void InitCard_Load(object sender, EventArgs e)
        {
            TS_LBL_LIANJIE.Text = "未连接";
            columnHeader1.Width = 80;
            columnHeader2.Width = 80;
            columnHeader3.Width = 80;
            columnHeader4.Width = 155;
            columnHeader5.Width = 120;
            columnHeader6.Width = 190;
            columnHeader7.Width = 80;
            columnHeader8.Width = 200;

            // Order matters here. The start picker goes in at index 6 first, which pushes the end
            // label to 7 and the query button to 8, so the end picker then lands at 8 in front of
            // the query button. TS_BTN_QUERYALL_Click reads Items[6] and Items[8].
            AddDTPtoToolstrip(0, 6);
            AddDTPtoToolstrip(1, 8);

            if(StartSql.l_Registed == 1)
            {
                StartSql.ReadInitCard();
                StartSql.ReadManager();
                lOpenCard = StartSql.GetOpenCard();
                lManager = StartSql.GetManager();

                // A handle above zero marks the reader as connected; otherwise the label stays at
                // not connected, and later rf_ calls receive this value as it is.
                icdev = URF33.rf_init(0, 0);
                if (icdev > 0)
                {
                    TS_LBL_LIANJIE.Text = "已连接";
                }
            }
            else
            {
                MessageBox.Show("未注册，请注册", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }
        
        /// <summary>
        /// Reads the card's numbers with ReadIC, fetches its InitCard rows oldest first, and shows
        /// only the newest row by Time in the list and the text boxes. Any ReadIC failure,
        /// including a failed authentication, is reported as card not issued.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (!ReadIC())
            {
                MessageBox.Show("该卡未开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            String ss1 = string.Format(" UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            string sql = "SELECT * FROM InitCard where" + ss1 +" order by Time asc";
            OpenCardRecord tmpRecord = new OpenCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(sql);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each row overwrites tmpRecord, so after the loop it holds the last row of the
                // ascending order, which is the newest.
                foreach (DataRow row in dt.Rows)
                {
                    tmpRecord.UserCard = Convert.ToUInt32(row["UserCard"]);
                    tmpRecord.ManagerID = Convert.ToInt32(row["ManagerID"]);
                    tmpRecord.UserID = Convert.ToUInt16(row["UserID"]);
                    tmpRecord.State = Convert.ToInt32(row["State"]);
                    tmpRecord.strTime = row["Time"].ToString();
                    tmpRecord.Address = row["Address"].ToString();
                    tmpRecord.Company = row["Company"].ToString();
                    tmpRecord.Name = row["Name"].ToString();
                    tmpRecord.Phone = row["Phone"].ToString();
                }
                listView1.BeginUpdate();
                listView1.Items.Clear();
                ListViewItem item = new ListViewItem();

                item.Text = tmpRecord.UserID.ToString();	//文本  实际上它对应绑定相应的列
                item.SubItems.Add(tmpRecord.UserCard.ToString());	//子项  下面的子项对应的是每一行的上面相应的几列
                item.SubItems.Add(tmpRecord.Name);
                item.SubItems.Add(tmpRecord.Company);
                item.SubItems.Add(tmpRecord.Phone);
                item.SubItems.Add(tmpRecord.Address);
                item.SubItems.Add(tmpRecord.ManagerID.ToString());
                item.SubItems.Add(tmpRecord.strTime);
                listView1.Items.Add(item);
                listView1.EndUpdate();
                // TB_BIANHAO is set first because its TextChanged handler autofills the other
                // boxes from the cache; the four lines after it then overwrite those boxes with
                // this row's values.
                TB_BIANHAO.Text = tmpRecord.UserID.ToString();
                TB_KAHAO.Text = tmpRecord.UserCard.ToString();
                TB_DANWEI.Text = tmpRecord.Company;
                TB_DIANHUA.Text = tmpRecord.Phone;
                TB_LIANXIREN.Text = tmpRecord.Name;
                TB_DIZHI.Text = tmpRecord.Address;
                
            }
        }

        /// <summary>
        /// Updates the contact details of an existing record without touching the card. It reloads
        /// the cache, requires the same four fields as issuing, finds the cached row with the same
        /// customer and card number, and sends an updated record through StartSql.UpdateInitCard.
        /// The stored ManagerID is kept, the time becomes now, and State becomes the cached State
        /// plus one, so a record at State 0 is saved with 1.
        /// </summary>
        private void BTN_XIUGAI_Click(object sender, EventArgs e)
        {
            StartSql.ReadInitCard();
            lOpenCard = StartSql.GetOpenCard();
            if (TB_BIANHAO.Text == "")
            {
                MessageBox.Show("客户编号不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_KAHAO.Text == "")
            {
                MessageBox.Show("卡号不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_LIANXIREN.Text == "")
            {
                MessageBox.Show("联系人不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_DIANHUA.Text == "")
            {
                MessageBox.Show("电话不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            OpenCardRecord tmpRecord = new OpenCardRecord();

            icmisc.UserID = Convert.ToUInt16(TB_BIANHAO.Text);
            icmisc.UserCard = (UInt32)Math.Min(Convert.ToUInt64(TB_KAHAO.Text), UInt32.MaxValue);

            int i;
            for (i = 0; i < lOpenCard.Count; i++)
            {
                if ((icmisc.UserID == lOpenCard[i].UserID) && (icmisc.UserCard == lOpenCard[i].UserCard))
                {
                    break;
                }
            }
            // The loop leaves i equal to the count only when no row matched.
            if (i == lOpenCard.Count)
            {
                MessageBox.Show("未查询到该卡信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            tmpRecord.UserCard = icmisc.UserCard;
            tmpRecord.UserID = icmisc.UserID;
            tmpRecord.ManagerID = lOpenCard[i].ManagerID;
            DateTime dt1 = DateTime.Now;
            tmpRecord.strTime = dt1.ToString("yyyy-MM-dd HH:mm:ss");
            tmpRecord.State = lOpenCard[i].State+1;
            tmpRecord.Name = TB_LIANXIREN.Text;
            tmpRecord.Phone = TB_DIANHUA.Text;
            tmpRecord.Address = TB_DIZHI.Text;
            tmpRecord.Company = TB_DANWEI.Text;

            if (!StartSql.UpdateInitCard(tmpRecord))
            {
                MessageBox.Show("修改信息失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            MessageBox.Show("修改信息成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            StartSql.WriteSystemLog("修改开卡信息");
            this.listView1.BeginUpdate();
            // Rows already shown for this card get the new values in place; the list is not
            // reloaded.
            foreach (ListViewItem item in this.listView1.Items)
            {
                // The first two columns are parsed as numbers, which every row built in this form
                // provides.
                UInt16 UserID = Convert.ToUInt16(item.SubItems[0].Text);
                UInt32 UserCard = Convert.ToUInt32(item.SubItems[1].Text);
                if ((icmisc.UserID == UserID) && (icmisc.UserCard == UserCard))
                {
                    item.SubItems[2].Text = tmpRecord.Name;
                    item.SubItems[3].Text = tmpRecord.Company;
                    item.SubItems[4].Text = tmpRecord.Phone;
                    item.SubItems[5].Text = tmpRecord.Address;
                    item.SubItems[6].Text = tmpRecord.ManagerID.ToString();
                   
                    item.SubItems[7].Text = tmpRecord.strTime;
                }
            }
            this.listView1.EndUpdate();
        }

        /// <summary>
        /// Lists the cached records whose time falls within the days chosen in the two pickers,
        /// including the whole end day.
        /// </summary>
        private void TS_BTN_QUERYALL_Click(object sender, EventArgs e)
        {
            DateTime d1970 = DateTime.Parse("1970-1-1 0:0:0");
            // Items[6] and Items[8] are the hosted pickers added in InitCard_Load; their Text is
            // the short date format, which DateTime.Parse reads back.
            TimeSpan ts1 = DateTime.Parse(toolStrip1.Items[6].Text) - d1970;
            int start = (int)ts1.TotalSeconds;//时间转秒

            // Appending 23:59:59 makes the end the last second of the chosen day, while start is
            // midnight of its own day.
            TimeSpan ts2 = DateTime.Parse(toolStrip1.Items[8].Text + " 23:59:59") - d1970;
            int end = (int)ts2.TotalSeconds;//时间转秒

            // Choosing the same day for both pickers gives a window of 86399 seconds and passes
            // this check.
            if(end < start)
            {
                MessageBox.Show("开始时间不能大于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            StartSql.ReadInitCard();
            lOpenCard = StartSql.GetOpenCard();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            for (int i = 0; i < lOpenCard.Count; i++)
            {
                // Each cached time string is parsed into the same local-seconds scale as start and
                // end.
                int tmptime = (int)(DateTime.Parse(lOpenCard[i].strTime) - d1970).TotalSeconds;//时间转秒
                if ((tmptime >= start) && (tmptime <= end))
                {
                    ListViewItem item = new ListViewItem();

                    item.Text = lOpenCard[i].UserID.ToString();	//文本  实际上它对应绑定相应的列
                    item.SubItems.Add(lOpenCard[i].UserCard.ToString());	//子项  下面的子项对应的是每一行的上面相应的几列
                    item.SubItems.Add(lOpenCard[i].Name);
                    item.SubItems.Add(lOpenCard[i].Company);
                    item.SubItems.Add(lOpenCard[i].Phone);
                    item.SubItems.Add(lOpenCard[i].Address);
                    item.SubItems.Add(lOpenCard[i].ManagerID.ToString());
                    item.SubItems.Add(lOpenCard[i].strTime);
                    listView1.Items.Add(item);
                }
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// A non-numeric entry clears the box, which raises TextChanged again with the empty text.
        /// </summary>
        private void TB_KAHAO_TextChanged(object sender, EventArgs e)
        {
            if(!CDTMisc.bolNum(TB_KAHAO.Text)) //判断输入字段为数字
            {
                TB_KAHAO.Text = "";
                MessageBox.Show("卡号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }               
        }

        /// <summary>
        /// Checks the customer number the same way as the card number. If the text matches a cached
        /// UserID, it fills company, phone, contact and address from the first such row.
        /// </summary>
        private void TB_BIANHAO_TextChanged(object sender, EventArgs e)
        {
            string strSource = this.TB_BIANHAO.Text;
            int i;
            if (!CDTMisc.bolNum(strSource)) //判断输入字段为数字
            {
                TB_BIANHAO.Text = "";
                MessageBox.Show("客户编号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            for (i = 0; i < lOpenCard.Count; i++)
            {
                // The match compares text, so leading zeros prevent it: "0012" is not equal to
                // 12.ToString().
                if (strSource == lOpenCard[i].UserID.ToString())
                {
                    TB_DANWEI.Text = lOpenCard[i].Company;
                    TB_DIANHUA.Text = lOpenCard[i].Phone;
                    TB_LIANXIREN.Text = lOpenCard[i].Name;
                    TB_DIZHI.Text = lOpenCard[i].Address;
                    TB_DIZHI.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Releases the reader only when InitCard_Load obtained a positive handle.
        /// </summary>
        private void InitCard_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (icdev > 0)
            {
                URF33.rf_exit(icdev);
            }
        }

        /// <summary>
        /// Works out the page count at 40 rows per page and prints from page 1 once the dialog is
        /// confirmed. For example, 85 rows give 85 / 40 = 2 full pages plus 1 for the remaining 5,
        /// so 3 pages, while exactly 80 rows give 2. Forty rows or fewer, including none, print as
        /// one page.
        /// </summary>
        private void TS_PRINT_Click(object sender, EventArgs e)
        {
            l_PrintCount = this.listView1.Items.Count;

            int ll;
            if (l_PrintCount > 40)
            {
                ll = l_PrintCount % 40;
                if (ll > 0)
                {
                    ll = 1;
                }
                else
                {
                    ll = 0;
                }
                l_PageNum = l_PrintCount / 40 + ll;
            }
            else
            {
                l_PageNum = 1;
            }
            // l_Page is reset here because the fields are static and MyPrintDocument_PrintPage
            // advances the page across callbacks.
            l_Page = 1;
            PrintDocument pd = new PrintDocument();
            PrintDialog pdialog = new PrintDialog();
            pdialog.AllowSomePages = true;
            pdialog.ShowHelp = true;
            pdialog.Document = pd;
            pd.PrintPage += new PrintPageEventHandler(MyPrintDocument_PrintPage);
            if (pdialog.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }

        }

        /// <summary>
        /// Called once per page. It draws the title, version, manager name, print time and page
        /// counter, then the column headings, then up to 40 list rows from the current page's
        /// offset, and keeps HasMorePages set until the last page.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {

            string strTmp;
            strTmp = "开卡记录查询";
            e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 20), Brushes.Black, 310, 50);
            // The version shown is the product version from the entry assembly's file version
            // info.
            strTmp = string.Format("软件版本 V{0}", System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion);
            e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 690, 120);
            strTmp = string.Format("当前管理员：{0}", StartSql.USER);
            e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 15, 120);
            strTmp = string.Format("打印时间：{0}", DateTime.Now.ToString());
            e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 545, 1055);
            strTmp = string.Format("{0}/{1}", l_Page, l_PageNum);
            e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 375, 1055);
            e.Graphics.DrawLine(Pens.Black, 10, 140, 810, 140);
            // The lines at y 140 and y 1050 frame the body; the page counter and print time sit
            // just below the lower line.
            e.Graphics.DrawLine(Pens.Black, 10, 1050, 810, 1050);


            e.Graphics.DrawString("客户编号", new Font(new FontFamily("黑体"), 10), Brushes.Black, 15, 150);
            e.Graphics.DrawString("卡号", new Font(new FontFamily("黑体"), 10), Brushes.Black, 110, 150);
            e.Graphics.DrawString("联系人", new Font(new FontFamily("黑体"), 10), Brushes.Black, 175, 150);
            e.Graphics.DrawString("管理员ID", new Font(new FontFamily("黑体"), 10), Brushes.Black, 250, 150);
            e.Graphics.DrawString("客户单位", new Font(new FontFamily("黑体"), 10), Brushes.Black, 455, 150);
            e.Graphics.DrawString("电话", new Font(new FontFamily("黑体"), 10), Brushes.Black, 340, 150);
            e.Graphics.DrawString("时间", new Font(new FontFamily("黑体"), 10), Brushes.Black, 615, 150);

            e.Graphics.DrawLine(Pens.Black, 10, 170, 810, 170);

            int Cnt;
            int Start;
            // Non-final pages print 40 rows and advance l_Page; the final page prints whatever is
            // left. With 85 rows the three calls get Start 0, 40 and 80 with Cnt 40, 40 and 5.
            if (l_Page < l_PageNum)
            {
                Cnt = 40;
                Start = (l_Page - 1)*40;
                l_Page++;
                e.HasMorePages = true;
            }
            else
            {
                Start = (l_Page - 1) * 40;
                Cnt = l_PrintCount - 40* (l_Page - 1);
                e.HasMorePages = false;
            }
            // Rows start at y 180 and step by 20, so the 40th row sits at 960, above the footer
            // line at 1050.
            int wh = 180;
            for (int i = 0; i < Cnt; i++)
            {
                strTmp = this.listView1.Items[i + Start].SubItems[0].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 15, wh);

                strTmp = this.listView1.Items[i + Start].SubItems[1].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 110, wh);

                strTmp = this.listView1.Items[i + Start].SubItems[2].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 175, wh);

                // Print columns follow the heading positions, not the list order: manager ID
                // (SubItem 6) is printed before phone and company, and the address column is left
                // out.
                strTmp = this.listView1.Items[i + Start].SubItems[6].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 250, wh);

                strTmp = this.listView1.Items[i + Start].SubItems[3].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 455, wh);

                strTmp = this.listView1.Items[i + Start].SubItems[4].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 340, wh);

                strTmp = this.listView1.Items[i + Start].SubItems[7].Text;
                e.Graphics.DrawString(strTmp, new Font(new FontFamily("黑体"), 10), Brushes.Black, 615, wh);

                wh = wh + 20;
            }
        }

        /// <summary>
        /// Hosts a short-format DateTimePicker, 120 wide, in toolStrip1 at index n. State 0 sets it
        /// to midnight on 1 January of the current year; any other state leaves its default value.
        /// </summary>
        void AddDTPtoToolstrip(int state, int n)
        {
            DateTimePicker DTP = new DateTimePicker();
            DTP.Width = 120;
            DTP.Format = DateTimePickerFormat.Short;
            ToolStripControlHost host;
            if (state == 0)
            {
                DateTime ttt = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0, 0);
                DTP.Value = ttt;
            }
            host = new ToolStripControlHost(DTP);
            toolStrip1.Items.Insert(n, host);
        }

        /// <summary>
        /// Passes the list view, with the rows it currently shows, to Excel.ExcelExport.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Excel.ExcelExport(listView1, "开卡");
        }

        /// <summary>
        /// Uses the same select sequence as WriteIC but authenticates in mode 4 with KEYB_NEW, the
        /// key Encryption_ReCard has just set, then writes buf to block 1.
        /// </summary>
        public Boolean WriteIC_ReCard(byte[] buf)
        {
            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            UInt16 TagType;
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }

            if (TagType == 4)//4为Mifare1卡
            {
            }
            else
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            UInt32 CardSN;
            DevStat = URF33.rf_anticoll(icdev, 0, out CardSN);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            Byte Tagsize;
            DevStat = URF33.rf_select(icdev, CardSN, out Tagsize);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            DevStat = URF33.rf_load_key(icdev, 4, 0, KEYB_NEW);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            DevStat = URF33.rf_authentication(icdev, 4, 0);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            DevStat = URF33.rf_write(icdev, 1, buf);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            TS_LBL_IC.Text = "写卡成功";
            return true;
        }

        /// <summary>
        /// Reverses Encryption: it authenticates in mode 4 with StartSql.KEYA, then calls
        /// rf_changeb3 to set sector 0's keys to KEYA_NEW and KEYB_NEW. A card keyed with anything
        /// else fails authentication here.
        /// </summary>
        public Boolean Encryption_ReCard()
        {
            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            UInt16 TagType;
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }

            if (TagType == 4)//4为Mifare1卡
            {
            }
            else
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            UInt32 CardSN;
            DevStat = URF33.rf_anticoll(icdev, 0, out CardSN);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            Byte Tagsize;
            DevStat = URF33.rf_select(icdev, CardSN, out Tagsize);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 0, 0, StartSql.KEYA);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_A失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 4, 0, StartSql.KEYA);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_B失败";
                return false;
            }
            DevStat = URF33.rf_authentication(icdev, 4, 0);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            DevStat = URF33.rf_changeb3(icdev, 0, KEYA_NEW, 0, 0, 0, 1, 105, KEYB_NEW);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "恢复失败";
                return false;
            }
            TS_LBL_IC.Text = "恢复成功";
            return true;
        }

        /// <summary>
        /// Returns an issued card to blank. After confirmation, ReadIC supplies the card's numbers,
        /// Encryption_ReCard resets the keys, WriteIC_ReCard writes an empty block 1, and the
        /// InitCard rows for that customer and card number are deleted and removed from the list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认复原空卡", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }
            // ReadIC must succeed first, both to show the card is keyed with StartSql.KEYA and to
            // set icmisc, which the DELETE below uses.
            if (!ReadIC())
            {
                MessageBox.Show("该卡未开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if(!Encryption_ReCard())
            {
                MessageBox.Show("非计费软件开的卡，不能恢复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The block written back is 16 zero bytes, which also clears the stored numbers, time
            // and CRC.
            Byte[] buf = new Byte[16];
            int i;
            for (i = 0; i < 16; i++)
            {
                buf[i] = 0x00;
            }

            if (!WriteIC_ReCard(buf))
            {
                MessageBox.Show("恢复失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Deletes every row with this pair, not only the newest.
            String ss1 = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            string sql = "DELETE FROM InitCard where " + ss1;
            // On success the matching list rows are removed; lOpenCard keeps its rows until the
            // next reload.
            if (!StartSql.glSqlManager.ExecuteUpdate(sql))
            {
                MessageBox.Show("删除开卡记录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.listView1.BeginUpdate();
                foreach (ListViewItem item in this.listView1.Items)
                {
                    UInt16 UserID = Convert.ToUInt16(item.SubItems[0].Text);
                    UInt32 UserCard = Convert.ToUInt32(item.SubItems[1].Text);
                    if ((icmisc.UserID == UserID) && (icmisc.UserCard == UserCard))
                    {
                        item.Remove();
                    }
                }
                this.listView1.EndUpdate();
            }
            StartSql.WriteSystemLog("复原空卡");
            MessageBox.Show("恢复成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds a WHERE clause from whichever of the six boxes are non-empty, joining the
        /// conditions with "and", and lists every matching row. Text fields are compared for exact
        /// equality with single quotes doubled: company A'B and phone 123 give Company = 'A''B' and
        /// Phone = '123'. The two numeric boxes go in unquoted.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string ss1;
            // bIn records whether a condition has already been added, so only the second and later
            // conditions get the "and" prefix.
            bool bIn = false;

            string ss2 = "";
            if (TB_BIANHAO.Text != "")
            {
                ss1 = string.Format(" UserID = {0} ", TB_BIANHAO.Text);
                ss2 = ss2 + ss1;
                bIn = true;
            }

            if (TB_KAHAO.Text != "")
            {
                if (bIn)
                {
                    ss1 = string.Format(" and UserCard = {0} ", TB_KAHAO.Text);
                }
                else
                {
                    ss1 = string.Format(" UserCard = {0} ", TB_KAHAO.Text);
                }
                ss2 = ss2 + ss1;
                bIn = true;
            }

            if (TB_DANWEI.Text != "")
            {
                if (bIn)
                {
                    ss1 = string.Format(" and Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                else
                {
                    ss1 = string.Format(" Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                ss2 = ss2 + ss1;
                bIn = true;
            }

            if (TB_DIANHUA.Text != "")
            {
                if (bIn)
                {
                    ss1 = string.Format(" and Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                else
                {
                    ss1 = string.Format(" Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                ss2 = ss2 + ss1;
                bIn = true;
            }

            if (TB_LIANXIREN.Text != "")
            {
                if (bIn)
                {
                    ss1 = string.Format(" and Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                else
                {
                    ss1 = string.Format(" Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                ss2 = ss2 + ss1;
                bIn = true;
            }

            if (TB_DIZHI.Text != "")
            {
                if (bIn)
                {
                    ss1 = string.Format(" and Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                else
                {
                    ss1 = string.Format(" Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                ss2 = ss2 + ss1;
                bIn = true;
            }

            string sql;
            // With every box empty, no query is run.
            if (bIn)
            {
                sql = "SELECT * FROM InitCard where " + ss2;
            }
            else
            {
                MessageBox.Show("请输入信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OpenCardRecord tmpRecord = new OpenCardRecord();

            // Rows are listed in the order the query returns them, since it has no ORDER BY.
            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(sql);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("输入信息错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                listView1.BeginUpdate();
                listView1.Items.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    tmpRecord.UserCard = Convert.ToUInt32(row["UserCard"]);
                    tmpRecord.ManagerID = Convert.ToInt32(row["ManagerID"]);
                    tmpRecord.UserID = Convert.ToUInt16(row["UserID"]);
                    tmpRecord.State = Convert.ToInt32(row["State"]);
                    tmpRecord.strTime = row["Time"].ToString();
                    tmpRecord.Address = row["Address"].ToString();
                    tmpRecord.Company = row["Company"].ToString();
                    tmpRecord.Name = row["Name"].ToString();
                    tmpRecord.Phone = row["Phone"].ToString();

                    ListViewItem item = new ListViewItem();

                    item.Text = tmpRecord.UserID.ToString();	//文本  实际上它对应绑定相应的列
                    item.SubItems.Add(tmpRecord.UserCard.ToString());	//子项  下面的子项对应的是每一行的上面相应的几列
                    item.SubItems.Add(tmpRecord.Name);
                    item.SubItems.Add(tmpRecord.Company);
                    item.SubItems.Add(tmpRecord.Phone);
                    item.SubItems.Add(tmpRecord.Address);
                    item.SubItems.Add(tmpRecord.ManagerID.ToString());
                    item.SubItems.Add(tmpRecord.strTime);
                    listView1.Items.Add(item);
                }
                listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Issues the card with customer number 0 and card number 1431655765, for PERMISSION 0
        /// only. It skips the field checks and the duplicate lookup, keys and writes the card the
        /// same way as BTN_XINZENG_Click, then shows the newest InitCard row by Time and appends it
        /// to lOpenCard instead of reloading the cache.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (StartSql.PERMISSION != 0)
            {
                MessageBox.Show("请用管理员登录，建立万能0卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OpenCardRecord tmpRecord = new OpenCardRecord();
            icmisc.UserID = 0;
            icmisc.UserCard = 1431655765;

            if (!Encryption())
            {
                MessageBox.Show("开卡加密失败或该卡已开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            tmpRecord.UserCard = icmisc.UserCard;
            tmpRecord.UserID = icmisc.UserID;
            tmpRecord.ManagerID = StartSql.MANID;
            DateTime dt1 = DateTime.Now;
            tmpRecord.strTime = dt1.ToString("yyyy-MM-dd HH:mm:ss");

            if (tmpRecord.UserCard == 1431655765)
            {
                tmpRecord.State = 1;
            }
            else
            {
                tmpRecord.State = 0;
            }
            
            // The text boxes are taken as they are and may be empty here.
            tmpRecord.Name = TB_LIANXIREN.Text;
            tmpRecord.Phone = TB_DIANHUA.Text;
            tmpRecord.Address = TB_DIZHI.Text;
            tmpRecord.Company = TB_DANWEI.Text;

            // Uses the same 16-byte block layout and CRC placement as BTN_XINZENG_Click.
            Byte[] buf = new Byte[16];
            Array.Copy(CDTVar.Value2Byte_N(tmpRecord.UserCard), 0, buf, 0, 4);
            Array.Copy(CDTVar.Value2Byte_N(tmpRecord.UserID), 0, buf, 4, 2);
            DateTime d1970 = DateTime.Parse("1970-1-1 0:0:0");

            int secs = (int)(dt1 - d1970).TotalSeconds;//时间转秒
            Array.Copy(CDTVar.Value2Byte_N(secs), 0, buf, 6, 4);
            Array.Copy(CDTVar.Value2Byte_N(0), 0, buf, 10, 4);
            ushort crc = ICDes.DoCRC16(buf);
            Array.Copy(CDTVar.Value2Byte_N(crc), 0, buf, 14, 2);

            if (!WriteIC(buf))
            {
                MessageBox.Show("写卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            if (!StartSql.WriteInitCard(tmpRecord))
            {
                MessageBox.Show("开卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            listView1.BeginUpdate();
            listView1.Items.Clear();

            // The newest row by Time is taken to be the one just inserted.
            String sql = "SELECT * FROM InitCard order by Time desc";

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(sql);
                DataRow row = dt.Rows[0];

                tmpRecord.UserCard = Convert.ToUInt32(row["UserCard"]);
                tmpRecord.ManagerID = Convert.ToInt32(row["ManagerID"]);
                tmpRecord.UserID = Convert.ToUInt16(row["UserID"]);
                tmpRecord.State = Convert.ToInt32(row["State"]);
                tmpRecord.strTime = row["Time"].ToString();
                tmpRecord.Address = row["Address"].ToString();
                tmpRecord.Company = row["Company"].ToString();
                tmpRecord.Name = row["Name"].ToString();
                tmpRecord.Phone = row["Phone"].ToString();

                // Adding the row directly lets the customer-number autofill find it without a
                // reload.
                lOpenCard.Add(tmpRecord);
                ListViewItem item = new ListViewItem();

                item.Text = tmpRecord.UserID.ToString();	//文本  实际上它对应绑定相应的列
                item.SubItems.Add(tmpRecord.UserCard.ToString());	//子项  下面的子项对应的是每一行的上面相应的几列
                item.SubItems.Add(tmpRecord.Name);
                item.SubItems.Add(tmpRecord.Company);
                item.SubItems.Add(tmpRecord.Phone);
                item.SubItems.Add(tmpRecord.Address);
                item.SubItems.Add(tmpRecord.ManagerID.ToString());
                item.SubItems.Add(tmpRecord.strTime);
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
            MessageBox.Show("开卡成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            StartSql.WriteSystemLog("开万能0卡");
        }
    }
}
