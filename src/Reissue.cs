/*
 * Runs the card-reissue window: it checks a customer number and card number against the
 * opening-card records, prepares a blank card, writes a new 16-byte data block to it, and logs the
 * reissue in the database. The reader handle `icdev` is opened in Reissue_Load and closed in
 * Reissue_FormClosed, and every card routine (ReadIC, WriteIC, Encryption) goes through it. Each
 * card routine repeats the same halt, request, anticollision, select, key-load and authenticate
 * sequence before it reads, writes or changes keys, and reports each failed step in TS_LBL_IC. The
 * same form also lists reissue records by date range or by field values. It prints that list 40
 * rows per page or exports it, and the static print counters carry state from TS_PRINT_Click into
 * each MyPrintDocument_PrintPage call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 补卡
    /// </summary>
    public partial class Reissue : Form
    {
        /// <summary>操作的API设备</summary>
        public int icdev = 0;
        /// <summary>检查API读卡时的状态码</summary>
        public int DevStat = 0;
        /// <summary>IC卡操作状态</summary>
        public int ICStat = 0;
        /// <summary>消费的扇区号</summary>
        public int sec = 0;
        /// <summary>4字节底层物理卡号</summary>
        public uint ICSN = 0;

        /// <summary>
        /// Total rows to print, current page and page count. TS_PRINT_Click sets them before
        /// printing, and MyPrintDocument_PrintPage reads them and advances l_Page. Because they are
        /// static, every instance of this form shares them.
        /// </summary>
        public static int l_PrintCount = 0;
        public static int l_Page = 0;
        public static int l_PageNum = 0;

        #region 定义私有变量
        //密码A
        public byte[] KEYA = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Receives block 1 from ReadIC. Bytes 0–3 and 4–5 are decoded into icmisc right after each
        /// successful read.
        /// </summary>
        public byte[] readbuf = new byte[16];

        /// <summary>
        /// Static lists filled in Reissue_Load. They keep their last contents across form instances
        /// until the next registered load replaces them.
        /// </summary>
        public static List<OpenCardRecord> lOpenCard = new List<OpenCardRecord>();
        public static List<Manager> lManager = new List<Manager>();
        /// <summary>
        /// Shared holder for the working customer number and card number. button2_Click overwrites
        /// it from the text boxes, and ReadIC overwrites it from a card.
        /// </summary>
        public static ICMisc icmisc = new ICMisc();
        #endregion

        #region 初始化
        public Reissue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 在此窗体加载时执行的初始化工作，加载界面显示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reissue_Load(object sender, EventArgs e)
        {
            // Starts from "未连接" and switches to "已连接" only when the reader opens below. An
            // unregistered copy therefore always shows disconnected.
            TS_LBL_LIANJIE.Text = "未连接";//初始化设备连接状态
            //初始化查询列表
            this.columnHeader1.Width = 80;
            // These widths replace the ones set in the designer each time the form loads.
            this.columnHeader2.Width = 80;
            this.columnHeader3.Width = 80;
            this.columnHeader4.Width = 155;
            this.columnHeader5.Width = 120;
            this.columnHeader6.Width = 190;
            this.columnHeader7.Width = 80;
            this.columnHeader8.Width = 200;

            // Inserts the start-date picker at index 4 and the end-date picker at index 6.
            // TS_BTN_QUERYALL_Click reads the dates back from exactly these indexes. After both
            // inserts the toolbar order is: title, export, print, start label, start picker, end
            // label, end picker, query.
            AddDTPtoToolstrip(0, 4);
            AddDTPtoToolstrip(1, 6);
            //初始化当前登录的用户信息

            if (StartSql.l_Registed == 1)
            {
                // Loads the opening-card and manager tables from the database before any lookup.
                // TB_BIANHAO_TextChanged searches lOpenCard and finds nothing until this has run.
                StartSql.ReadInitCard();
                StartSql.ReadManager();
                lOpenCard = StartSql.GetOpenCard();
                lManager = StartSql.GetManager();
                //初始化设备状态
                icdev = URF33.rf_init(0, 0);
                // A positive handle counts as connected. Zero or a negative value leaves icdev
                // unusable, and Reissue_FormClosed then skips rf_exit.
                if (icdev > 0)
                {
                    TS_LBL_LIANJIE.Text = "已连接";
                }
            }
            else
            {
                // Closing from inside Load stops the form from staying open when the program is
                // not registered.
                MessageBox.Show("未注册，请注册", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
        #endregion

        #region 判断是否有卡
        /// <summary>
        /// 判断是不是IC卡
        /// </summary>
        /// <returns></returns>
        public bool ReadIC()
        {
            byte[] Snr = new byte[16];

            // Halting first resets the card state, so that the following request starts from
            // scratch even if the card was selected before. Each failing step writes its own
            // message to TS_LBL_IC and returns false at once, so the label shows where the
            // sequence stopped.
            DevStat = URF33.rf_halt(icdev); //第一次先让卡休眠（在操作区下方toolstrip3输出字符串）
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            ushort Tagtype;
            DevStat = URF33.rf_request(icdev, 1, out Tagtype);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (Tagtype != 4) //卡的类型为0x04的时候才符合UF型卡的类型、如果不是允许重新插入
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            uint Snr1; //防止碰撞检验
            DevStat = URF33.rf_anticoll(icdev, 0, out Snr1);

            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            byte size;
            //在写卡时的实现过程中所需要的函数，此函数作用有两个功能，一是查找该块地址，另一个就是选卡的功能。
            DevStat = URF33.rf_select(icdev, Snr1, out size);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            // Loads StartSql.KEYA into key mode 0 for sector 0 and then authenticates with that
            // same mode. The read therefore succeeds only on a card whose sector 0 accepts that
            // key.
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
            // Reads block 1 into the readbuf field. The field is overwritten even though decoding
            // happens only after this call succeeds.
            DevStat = URF33.rf_read(icdev, 1, readbuf);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "读卡失败";
                return false;
            }
            TS_LBL_IC.Text = "读卡成功";

            // The first four bytes are reversed before BitConverter reads them, which on a
            // little-endian machine treats them as a big-endian number. For example, card bytes 00
            // 00 01 02 become 02 01 00 00, which ToUInt32 reads as 258.
            byte[] ReadbufREV = new byte[4];
            ReadbufREV[0] = readbuf[3];
            ReadbufREV[1] = readbuf[2];
            ReadbufREV[2] = readbuf[1];
            ReadbufREV[3] = readbuf[0];
            icmisc.UserCard = System.BitConverter.ToUInt32(ReadbufREV, 0);

            // Only the first two slots are overwritten, and ToUInt16 reads just those two. Bytes
            // 4–5 are therefore read as a big-endian 16-bit customer number; for example, 00 0C
            // gives 12.
            ReadbufREV[0] = readbuf[5];
            ReadbufREV[1] = readbuf[4];
            icmisc.UserID = System.BitConverter.ToUInt16(ReadbufREV, 0);
            return true;
        }
        #endregion
        #region 写卡函数
        /// <summary>
        /// 对IC卡写信息值的具体执行函数
        /// </summary>
        /// <returns></returns>
        public bool WriteIC(byte[] buf)
        {
            // Uses the same selection sequence as ReadIC, but loads and authenticates with key
            // mode 4 instead of 0. Mode 4 is the one Encryption falls back to and loads alongside
            // mode 0.
            DevStat = URF33.rf_halt(icdev); //第一次先让卡休眠（在操作区下方toolstrip3输出字符串）
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            ushort Tagtype;
            DevStat = URF33.rf_request(icdev, 1, out Tagtype);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (Tagtype != 4) //卡的类型为0x04的时候才符合UF型卡的类型、如果不是允许重新插入
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            uint Snr; //防止碰撞检验
            DevStat = URF33.rf_anticoll(icdev, 0, out Snr);

            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            byte size;
            //在写卡时的实现过程中所需要的函数，此函数作用有两个功能，一是查找该块地址，另一个就是选卡的功能。
            DevStat = URF33.rf_select(icdev, Snr, out size);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            // StartSql.KEYA must already be the sector key for this to authenticate. button2_Click
            // runs Encryption first so that a fresh card has been switched to that key.
            DevStat = URF33.rf_load_key(icdev, 4, 0, StartSql.KEYA);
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
            // Writes the whole 16-byte buffer to block 1, the same block ReadIC decodes. The
            // caller must pass exactly the layout that ReadIC and the rest of the program expect.
            DevStat = URF33.rf_write(icdev, 1, buf);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            TS_LBL_IC.Text = "写卡成功";
            return true;
        }
        #endregion
        #region 补卡函数
        public bool Encryption()
        {
            // Prepares a blank card. It selects the card, loads Keypan into both key modes for
            // sector 0, authenticates, and then rewrites the sector-0 keys and access values with
            // rf_changeb3.
            byte[] Keypan = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            DevStat = URF33.rf_halt(icdev);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            ushort Tagtype;
            DevStat = URF33.rf_request(icdev, 1, out Tagtype);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (Tagtype != 4)
            {
                TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            uint Snr;
            DevStat = URF33.rf_anticoll(icdev, 0, out Snr);//防碰撞
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            byte size;
            DevStat = URF33.rf_select(icdev, Snr, out size);
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            DevStat = URF33.rf_load_key(icdev, 0, 0, Keypan);//加载A、B密码
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_A失败";
                return false;
            }
            DevStat = URF33.rf_load_key(icdev, 4, 0, Keypan);//加载A、B密码
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "KEY_B失败";
                return false;
            }

            // Tries mode 0 first and only falls back to mode 4 when that fails. A card that
            // accepts either loaded key gets through, and only a double failure ends the routine.
            DevStat = URF33.rf_authentication(icdev, 0, 0);//密码验证采用A秘钥验证
            if (DevStat != 0)
            {
                DevStat = URF33.rf_authentication(icdev, 4, 0);//采用A秘钥验证无果，改用B秘钥验证
                if (DevStat != 0)
                {
                    TS_LBL_IC.Text = "密码验证错误";
                    return false;
                }
            }

            //更改卡片密码
            DevStat = URF33.rf_changeb3(icdev, 0, StartSql.KEYA, 0x00, 0x00, 0x00, 0x01, 0x69, StartSql.KEYA);
            // A nonzero status from rf_changeb3 means the sector keys were not changed. WriteIC
            // would then fail to authenticate with StartSql.KEYA.
            if (DevStat != 0)
            {
                TS_LBL_IC.Text = "开卡失败";
                return false;
            }
            TS_LBL_IC.Text = "开卡成功";
            return true;
        }
        #endregion

        #region 增加按钮到toolstrip
        /// <summary>
        /// 增加按钮到toolstrip
        /// </summary>
        /// <param name="n">第n个工具栏按钮排序</param>
        private void AddDTPtoToolstrip(int state, int n)
        {
            // Builds a short-format date picker 120 pixels wide and hosts it in toolStrip1 at
            // position n. A state of 0 presets the picker; any other value keeps the picker's
            // default date.
            DateTimePicker d = new DateTimePicker();
            d.Width = 120;
            d.Format = DateTimePickerFormat.Short;
            if (state == 0)
            {
                // A state of 0 presets January 1 of the current year at midnight, so the start
                // picker opens on the beginning of this year.
                DateTime d0 = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0,0);
                d.Value = d0;
            }
            ToolStripControlHost h = new ToolStripControlHost(d);
            // Insert shifts the items that follow, so the insert order in Reissue_Load decides the
            // final indexes that TS_BTN_QUERYALL_Click reads.
            this.toolStrip1.Items.Insert(n, h);
        }
        #endregion
        #region 执行补卡程序
        private void button2_Click(object sender, EventArgs e)
        {
            // Only customer number, card number, contact and phone are required. Address and
            // company may be empty and are stored as typed.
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

            ReissueRecord rr = new ReissueRecord();
            OpenCardRecord ocr = new OpenCardRecord();
            // TB_BIANHAO allows at most 4 characters, so its value always fits a ushort. A card
            // number past the UInt32 range is kept at UInt32.MaxValue, which the limit refuses.
            icmisc.UserID = Convert.ToUInt16(TB_BIANHAO.Text);
            icmisc.UserCard = (UInt32)Math.Min(Convert.ToUInt64(TB_KAHAO.Text), UInt32.MaxValue);
            // The limit check comes before any database or card access, so an oversized number
            // stops the reissue without touching the card. A number equal to the limit passes and
            // is later stored with State 3.
            if(icmisc.UserCard > 1431655765u)
            {
                MessageBox.Show("卡号太大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TB_KAHAO.Text = "";
                return;
            }

            // Both values are plain numbers at this point, so they go into the query as numbers
            // without quotes. Only InitCard rows matching both numbers allow a reissue.
            string s = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            String sql = "SELECT * FROM InitCard where " + s + " order by Time desc";

            if ((StartSql.glSqlManager != null) && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = new DataTable();
                dt = StartSql.glSqlManager.DataAdapter(sql);

                if(dt.Rows.Count == 0)
                {
                    MessageBox.Show("该编号卡号未开卡，不能补卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Each row overwrites ocr, so ocr ends up holding the last row returned. With
                    // the descending time order, that is the earliest-dated matching record.
                    foreach (DataRow row in dt.Rows)
                    {
                        ocr.UserCard = Convert.ToUInt32(row["UserCard"]);
                        ocr.ManagerID = Convert.ToInt32(row["ManagerID"]);
                        ocr.UserID = Convert.ToUInt16(row["UserID"]);
                        ocr.State = Convert.ToInt32(row["State"]);
                        ocr.strTime = row["Time"].ToString();
                        ocr.Address = row["Address"].ToString();
                        ocr.Company = row["Company"].ToString();
                        ocr.Name = row["Name"].ToString();
                        ocr.Phone = row["Phone"].ToString();
                    }
                }

            }
            else
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The card is prepared only after the database check passes, so an unknown customer
            // number and card pair never changes any card's keys.
            if(Encryption() == false)
            {
                MessageBox.Show("新卡错误，补卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            rr.UserCard = icmisc.UserCard;
            rr.UserID = icmisc.UserID;
            rr.ManagerID = StartSql.MANID;
            // The same timestamp fills the record's text time and the seconds written to the card,
            // so the two always agree.
            DateTime t = DateTime.Now;
            rr.strTime = t.ToString("yyyy-MM-dd HH:mm:ss");
            // A card number equal to the limit is recorded as State 3, and every other card as
            // State 2.
            if(rr.UserCard == 1431655765u)
            {
                rr.State = 3;//总卡
            }
            else
            {
                rr.State = 2;//开卡状态为补卡
            }

            rr.Name = TB_LIANXIREN.Text;
            rr.Phone = TB_DIANHUA.Text;
            rr.Address = TB_DIZHI.Text;
            rr.Company = TB_DANWEI.Text;

            //实现写卡过程，根据相关卡片记录到相关的块记下相应的信息
            //一块卡片16字节 = 4字节卡片标识 + 2字节用户ID + 4字节开卡时间 + 4字节剩余时间 + 2字节CRC16

            byte[] writebuf = new byte[16];
            byte[] readbuf2 = new byte[16];

            // The block content comes from the database record in ocr rather than from the text
            // boxes, so the new card carries the card number and customer number of the original
            // opening.
            Array.Copy(CDTVar.Value2Byte_N(ocr.UserCard), 0, writebuf, 0, 4);
            Array.Copy(CDTVar.Value2Byte_N(ocr.UserID), 0, writebuf, 4, 2);
            // Seconds are counted between two local-clock values. For example, t = 1970-01-02
            // 00:00:00 gives 86400, which fills bytes 6–9. Bytes 10–13 are set to zero.
            DateTime DT1970 = DateTime.Parse("1970/01/01");
            TimeSpan tp = t - DT1970;
            Array.Copy(CDTVar.Value2Byte_N((int)tp.TotalSeconds), 0, writebuf, 6, 4);
            Array.Copy(CDTVar.Value2Byte_N(0), 0, writebuf, 10, 4);
            // The CRC is computed over all 16 bytes while bytes 14–15 are still zero from the new
            // array. It is then stored in those two bytes, and any check must zero them the same
            // way before recomputing.
            Array.Copy(CDTVar.Value2Byte_N(ICDes.DoCRC16(writebuf)), 0, writebuf, 14, 2);
            // The card is written before the database record. If WriteReissueCard fails, the card
            // has already been written, and the message only reports the missing record.
            if (WriteIC(writebuf) == false)
            {
                MessageBox.Show("写卡失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return;
            }
            if (StartSql.WriteReissueCard(rr) == false)
            {
                MessageBox.Show("补卡数据库记录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return;
            }

            // The list is cleared and shows the opening-card record used for the write, not the
            // new reissue record. Its time column is therefore the opening time.
            listView1.BeginUpdate();
            listView1.Items.Clear();
            ListViewItem lvi = new ListViewItem();

            lvi.Text = ocr.UserID.ToString();
            lvi.SubItems.Add(ocr.UserCard.ToString());
            lvi.SubItems.Add(ocr.Name);
            lvi.SubItems.Add(ocr.Company);
            lvi.SubItems.Add(ocr.Phone);
            lvi.SubItems.Add(ocr.Address);
            lvi.SubItems.Add(ocr.ManagerID.ToString());
            lvi.SubItems.Add(ocr.strTime);
            listView1.Items.Add(lvi);
            listView1.EndUpdate();

            MessageBox.Show("补卡成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The system log entry is written only after every earlier step has succeeded.
            StartSql.WriteSystemLog("补卡");
        }
        #endregion
        #region 检查编号和卡号格式
        private void TB_BIANHAO_TextChanged(object sender, EventArgs e)
        {
            string s1 = TB_BIANHAO.Text;
            bool flg = CDTMisc.bolNum(s1);
            // Clearing the text raises TextChanged again with an empty string, so this handler
            // runs a second time before the message returns.
            if(flg == false)
            {
                TB_BIANHAO.Text = "";
                MessageBox.Show("客户编号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                //搜索人员信息
                for(int i=0; i< lOpenCard.Count; i++)
                {
                    // Compares the typed text with each opening record's customer number and fills
                    // the four fields from the first match. For example, typing "12" is first
                    // checked as "1" and then as "12". If there is no match, the fields keep
                    // whatever an earlier match filled in.
                    if(s1 == lOpenCard[i].UserID.ToString())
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
        }
        #endregion
        #region 关闭windows

        private void Reissue_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the reader only if Reissue_Load obtained a positive handle.
            if (icdev > 0)
            {
                URF33.rf_exit(icdev);
            }
        }
        #endregion
        #region 提取补卡信息
        private void TB_KAHAO_TextChanged(object sender, EventArgs e)
        {
            // A rejected value clears the box, which raises this handler again with an empty
            // string.
            bool flg = CDTMisc.bolNum(TB_KAHAO.Text);
            if (flg == false)
            {
                TB_KAHAO.Text = "";
                MessageBox.Show("卡号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// 打印处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            string Str1;
            // Every page repeats the title, version, manager, print time, page number and column
            // headers. Only the block of rows changes from page to page.
            Font font = new Font(new FontFamily("黑体"), 20);
            e.Graphics.DrawString("补卡记录查询", font, Brushes.Black, 310, 50);
            font = new Font(new FontFamily("黑体"), 10);

            Str1 = string.Format("软件版本 V{0}", System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion);
            e.Graphics.DrawString(Str1, font, Brushes.Blue, 690, 120);
            Str1 = string.Format("当前管理员：{0}", StartSql.USER);
            e.Graphics.DrawString(Str1, font, Brushes.Blue, 15, 120);
            Str1 = string.Format("打印时间：{0}", System.DateTime.Now.ToString());
            e.Graphics.DrawString(Str1, font, Brushes.Blue, 545, 1055);
            // The page number is drawn before l_Page is advanced below, so the first page shows
            // "1/3" when there are three pages.
            Str1 = string.Format("{0}/{1}", l_Page, l_PageNum);
            e.Graphics.DrawString(Str1, font, Brushes.Blue, 375, 1055);

            e.Graphics.DrawLine(Pens.Black, 10, 140, 810, 140);
            e.Graphics.DrawLine(Pens.Black, 10, 1050, 810, 1050);
            e.Graphics.DrawString("客户编号", font, Brushes.Black, 15, 150);
            e.Graphics.DrawString("卡号", font, Brushes.Black, 110, 150);
            e.Graphics.DrawString("联系人", font, Brushes.Black, 175, 150);
            e.Graphics.DrawString("管理员ID", font, Brushes.Black, 250, 150);
            e.Graphics.DrawString("客户单位", font, Brushes.Black, 455, 150);
            e.Graphics.DrawString("电话", font, Brushes.Black, 340, 150);
            e.Graphics.DrawString("时间", font, Brushes.Black, 615, 150);
            e.Graphics.DrawLine(Pens.Black, 10, 170, 810, 170);

            int NX;
            int Offset;
            int Skip;
            int i;

            // Every page except the last prints 40 rows, starting 40 × (page − 1) rows in. With 95
            // rows and 3 pages, pages 1 and 2 print rows 0–39 and 40–79. Page 3 reaches the else
            // branch with Skip = 80 and Offset = 95 − 80 = 15.
            if (l_Page < l_PageNum)
            {
                Offset = 40;
                Skip = 40 * (l_Page - 1);
                l_Page++;
                e.HasMorePages = true;
            }
            else
            {
                Skip = 40 * (l_Page - 1);
                Offset = l_PrintCount - 40 * (l_Page - 1);
                e.HasMorePages = false;
            }

            NX = 180;
            // Rows start at y = 180 and move down 20 each, so 40 rows reach y = 960, above the
            // footer line at 1050. The address column, sub-item 5, is not printed.
            for (i = 0; i < Offset; i++)
            {
                Str1 = listView1.Items[i + Skip].SubItems[0].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 15, NX);
                Str1 = listView1.Items[i + Skip].SubItems[1].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 110, NX);
                Str1 = listView1.Items[i + Skip].SubItems[2].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 175, NX);
                Str1 = listView1.Items[i + Skip].SubItems[6].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 250, NX);
                Str1 = listView1.Items[i + Skip].SubItems[3].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 455, NX);
                Str1 = listView1.Items[i + Skip].SubItems[4].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 340, NX);
                Str1 = listView1.Items[i + Skip].SubItems[7].Text;
                e.Graphics.DrawString(Str1, font, Brushes.Black, 615, NX);

                NX = NX + 20;
            }
        }
        #endregion
        #region 打印
        private void TS_PRINT_Click(object sender, EventArgs e)
        {
            // Pages are counted from the rows currently in listView1, so whatever the last query
            // or reissue left there is what gets printed.
            l_PrintCount = listView1.Items.Count;
            int YES;
            if (l_PrintCount > 40)
            {
                YES = l_PrintCount % 40;
                if(YES > 0)
                {
                    YES = 1;
                }
                else
                {
                    YES = 0;
                }
                // Each full 40 rows is one page, and any remainder adds one more. For example, 95
                // rows give 2 + 1 = 3 pages and 80 rows give 2. A count of 40 or fewer, including
                // 0, is one page; an empty list prints only the headers.
                l_PageNum = l_PrintCount / 40 + YES;
            }else
            {
                l_PageNum = 1;
            }
            l_Page = 1;

            PrintDocument pd = new PrintDocument();
            PrintDialog PrintDialog1 = new PrintDialog();
            PrintDialog1.ShowHelp = true;
            PrintDialog1.AllowSomePages = true;             //设置“页”单选框可用
            PrintDialog1.Document = pd;
            // The page handler is attached before the dialog opens, and it is used only when the
            // user confirms. Cancelling prints nothing, and the counters stay set.
            pd.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);

            if (PrintDialog1.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }
        }
        #endregion
        #region 导出
        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
            // Exports whatever rows listView1 currently holds under the title "补卡".
            Excel.ExcelExport(this.listView1, "补卡");
        }
        #endregion
        #region 查询按时间
        /// <summary>
        /// 查询开始时间到结束时间内的卡片，在一段时间内，可多次发卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TS_BTN_QUERYALL_Click(object sender, EventArgs e)
        {
            DateTime DT1970 = DateTime.Parse("1970/01/01");//从1970年开始算起的秒数DT1970
            // Items 4 and 6 are the two date pickers inserted in Reissue_Load; their displayed
            // short-date text is parsed back into dates. The end date is pushed to 23:59:59, so
            // the same day in both pickers still passes the check: start midnight = s, end = s +
            // 86399.
            TimeSpan t = DateTime.Parse(toolStrip1.Items[4].Text) - DT1970;
            int timeS = (int)t.TotalSeconds;
            TimeSpan t2 = DateTime.Parse(toolStrip1.Items[6].Text + " 23:59:59") - DT1970;
            int timeE = (int)t2.TotalSeconds;

            // An end day earlier than the start day is rejected before the list is cleared, so the
            // current rows stay visible.
            if (timeE < timeS)
            {
                MessageBox.Show("开始时间不能大于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return;
            }

            listView1.BeginUpdate();
            listView1.Items.Clear();
            // The same picker text is rebuilt as day-start and day-end strings in yyyy-MM-dd
            // HH:mm:ss form. The Time column is compared against these strings.
            string sTime = toolStrip1.Items[4].Text;
            sTime = sTime + " 00:00:00";
            System.DateTime d1 = System.Convert.ToDateTime(sTime);
            sTime = d1.ToString("yyyy-MM-dd HH:mm:ss");

            string eTime = toolStrip1.Items[6].Text;
            eTime = eTime + " 23:59:59";
            System.DateTime d2 = System.Convert.ToDateTime(eTime);
            eTime = d2.ToString("yyyy-MM-dd HH:mm:ss");

            String sql = "SELECT * FROM Reissue where Time >= '" + sTime + "' and Time <= '" + eTime + "' order by Time desc";
            ReissueRecord rec = new ReissueRecord();
            // Without a live connection, the list is still cleared and closed, so it ends up empty
            // with no message.
            if ((StartSql.glSqlManager != null) && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dtvalues = new DataTable();
                dtvalues = StartSql.glSqlManager.DataAdapter(sql);

                foreach (DataRow row in dtvalues.Rows) //读取数据显示在listView1上
                {
                    // One rec object is refilled for every row. This is harmless because each
                    // value is copied into the list item as text before the next row.
                    rec.UserCard = Convert.ToUInt32(row["UserCard"]);
                    rec.ManagerID = Convert.ToInt32(row["ManagerID"]);
                    rec.UserID = Convert.ToUInt16(row["UserID"]);
                    rec.State = Convert.ToInt32(row["State"]);
                    rec.strTime = row["Time"].ToString();
                    rec.Address = row["Address"].ToString();
                    rec.Company = row["Company"].ToString();
                    rec.Name = row["Name"].ToString();
                    rec.Phone = row["Phone"].ToString();

                    ListViewItem lvi = new ListViewItem();

                    lvi.Text = rec.UserID.ToString();
                    lvi.SubItems.Add(rec.UserCard.ToString());
                    lvi.SubItems.Add(rec.Name);
                    lvi.SubItems.Add(rec.Company);
                    lvi.SubItems.Add(rec.Phone);
                    lvi.SubItems.Add(rec.Address);
                    lvi.SubItems.Add(rec.ManagerID.ToString());
                    lvi.SubItems.Add(rec.strTime);
                    listView1.Items.Add(lvi);
                } 
            }
            listView1.EndUpdate();
        }
        #endregion
        #region 综合查询
        private void button1_Click(object sender, EventArgs e)
        {
            string s;
            bool First = false;
            string whe = "";
            // Adds one condition for each non-empty box and joins them with "and". First tracks
            // whether a condition already exists so the leading "and" is left out. For example,
            // customer number 12 and company A'B give " UserID = 12  and Company = 'A''B' ".
            if(TB_BIANHAO.Text != "")
            {
                s = string.Format(" UserID = {0} ", TB_BIANHAO.Text);
                whe = whe + s;
                First = true;
            }
            if (TB_KAHAO.Text != "")
            {
                if(First == true)
                {
                    s = string.Format(" and UserCard = {0} ", TB_KAHAO.Text);
                }
                else
                {
                    s = string.Format(" UserCard = {0} ", TB_KAHAO.Text);
                }
                whe = whe + s;
                First = true;
            }
            if (TB_DANWEI.Text != "")
            {
                if (First == true)
                {
                    s = string.Format(" and Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                else
                {
                    s = string.Format(" Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                whe = whe + s;
                First = true;
            }
            if (TB_DIANHUA.Text != "")
            {
                if (First == true)
                {
                    s = string.Format(" and Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                else
                {
                    s = string.Format(" Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                whe = whe + s;
                First = true;
            }
            if (TB_LIANXIREN.Text != "")
            {
                if (First == true)
                {
                    s = string.Format(" and Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                else
                {
                    s = string.Format(" Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                whe = whe + s;
                First = true;
            }
            if (TB_DIZHI.Text != "")
            {
                if (First == true)
                {
                    s = string.Format(" and Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                else
                {
                    s = string.Format(" Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                whe = whe + s;
                First = true;
            }
            string sql;
            // With every box empty there is no WHERE clause, so the query is refused instead of
            // listing the whole table.
            if(First == true)
            {
                sql = "SELECT * FROM Reissue where " + whe;
            }else
            {
                MessageBox.Show("请输入信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ReissueRecord rec = new ReissueRecord();
            if ((StartSql.glSqlManager != null) && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dtvalues = new DataTable();
                dtvalues = StartSql.glSqlManager.DataAdapter(sql);
                // When nothing matches, the message appears and the list keeps its previous rows,
                // because the clear below is never reached.
                if(dtvalues.Rows.Count == 0)
                {
                    MessageBox.Show("输入信息错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                listView1.BeginUpdate();
                listView1.Items.Clear();
                foreach (DataRow row in dtvalues.Rows) //读取数据显示在listView1上
                {
                    rec.UserCard = Convert.ToUInt32(row["UserCard"]);
                    rec.ManagerID = Convert.ToInt32(row["ManagerID"]);
                    rec.UserID = Convert.ToUInt16(row["UserID"]);
                    rec.State = Convert.ToInt32(row["State"]);
                    rec.strTime = row["Time"].ToString();
                    rec.Address = row["Address"].ToString();
                    rec.Company = row["Company"].ToString();
                    rec.Name = row["Name"].ToString();
                    rec.Phone = row["Phone"].ToString();

                    ListViewItem lvi = new ListViewItem();

                    lvi.Text = rec.UserID.ToString();
                    lvi.SubItems.Add(rec.UserCard.ToString());
                    lvi.SubItems.Add(rec.Name);
                    lvi.SubItems.Add(rec.Company);
                    lvi.SubItems.Add(rec.Phone);
                    lvi.SubItems.Add(rec.Address);
                    lvi.SubItems.Add(rec.ManagerID.ToString());
                    lvi.SubItems.Add(rec.strTime);
                    listView1.Items.Add(lvi);
                }
                listView1.EndUpdate();
            }
        }
        #endregion

    }
}
