/*
 * Runs the recharge screen for contactless user cards, using the URF33 reader functions and the
 * InitCard and ChargeCard tables reached through StartSql.glSqlManager. Reading a card decodes one
 * 16-byte block into the shared static icmisc. Charging checks the typed customer and card numbers
 * against InitCard and against the card, and takes the previous running totals from the newest
 * ChargeCard row. It then writes a new CRC-stamped block to the card, inserts the row, and writes
 * the previously read block back if the insert fails. StartSql._param.strShow decides whether the
 * amount box holds a total price or a quantity, and strSelect decides whether the card is loaded
 * with money or with quantity. Every query handler refills listView1, and the list print and Excel
 * export work from whatever it holds at the time.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Reflection;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Globalization;


namespace Charge
{
    public partial class Recharge : Form
    {

        /// <summary>
        /// Filled from StartSql in Recharge_Load, and only when the install is registered. Being
        /// static, it is shared by every Recharge instance.
        /// </summary>
        public static List<Manager> lManager = new List<Manager>();
        /// <summary>
        /// Shared by ReadIC, which fills it from the card, and by the charge and read-card
        /// handlers, which read it. BTN_XINZENG_Click also overwrites its UserID and UserCard with
        /// the typed values. ReadIC assigns it only after a fully successful read, so a failed read
        /// leaves the previous card's values in place.
        /// </summary>
        public static ICMisc icmisc;//IC卡读卡结果
        /// <summary>
        /// Set from listView1.Items.Count when list printing starts. MyPrintDocument_PrintPage uses
        /// it to work out how many rows go on the last page.
        /// </summary>
        public static int l_PrintCount;//查询的个数
        /// <summary>
        /// The 1-based page now being printed. It is reset to 1 before each print job, and
        /// MyPrintDocument_PrintPage advances it, so the two must run in that order.
        /// </summary>
        public static int l_Page; //打印的页数
        /// <summary>
        /// Total page count at 40 rows per page, computed in toolStripButton2_Click before
        /// printing.
        /// </summary>
        public static int l_PageNum;
        /// <summary>
        /// Holds the handle returned by URF33.rf_init. A value above 0 is treated as a connected
        /// reader, both for the status label and for deciding whether to call rf_exit when the form
        /// closes.
        /// </summary>
        public int icdev; // 设备标识符
        /// <summary>
        /// ReadIC and WriteIC store each URF33 status here. Any value other than 0 ends the card
        /// sequence with a message in TS_LBL_IC.
        /// </summary>
        public int DevStat; // 接口库函数返回值
        public int ICStat; // 读卡结果返回值 
        /// <summary>
        /// Set by TB_DANJIA_TextChanged from CDTMisc.bolNum on every change of the unit-price box.
        /// </summary>
        public static bool blDanjia;
        /// <summary>
        /// Set by TB_CL_TextChanged from CDTMisc.bolNum on every change of the amount box, whether
        /// that box holds a total price or a quantity.
        /// </summary>
        public static bool blChongl;
        public static bool blCanCharge;//历史遗留问题的处理，当
                                       //上次度的卡里还有钱时，
                                       //不允许充值，保证一卡一
                                       //充计数的正确性;
        public static bool blHaveRead;//是否做过读卡操作

        public byte[] KEYA = new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Receives the 16-byte block from the last successful rf_read. The charge and
        /// balance-clearing paths pass it back to WriteIC to restore the card when their database
        /// step fails, so it must still hold the block from the most recent ReadIC.
        /// </summary>
        public byte[] readbuf = new byte[16];

        //充值记录
        public static ChargeCardRecord chargeCardRcdex;

        #region 单位名称
        /// <summary>
        /// A relative path, so the file is resolved against the process's current working directory
        /// and not the executable's folder.
        /// </summary>
        const string _xmlFile = @"CompanyName.xml";
        /// <summary>
        /// Holds the receipt title. Recharge_Load loads it from the XML file, and
        /// textBox1_TextChanged writes it back on every edit.
        /// </summary>
        public static ComPanyName _param;
        #endregion

        /// <summary>
        /// The constructor only builds the designer controls. The date pickers, column widths and
        /// reader connection are set up later, in Recharge_Load.
        /// </summary>
        public Recharge()
        {
            InitializeComponent();
        }


        /*
         * description:读卡
         *
         */
        public bool ReadIC()
        {
            // 挂起接近式非接触卡
            DevStat = URF33.rf_halt(icdev);
            // The card steps run in a fixed order: halt, request, anticollision, select, key load,
            // authentication, then block read. Each step needs the one before it to have
            // succeeded, so the first non-zero status sets TS_LBL_IC and returns false without
            // trying the rest.
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            // 寻卡：寻Active状态(REQALL)所有卡，对于连续成功寻卡，必须在兩次寻卡间隔中将之前寻到的卡挂起
            ushort TagType; // 卡类型
            // A non-zero status here is reported as no card in the field. A card that answers but
            // whose TagType is not 4 is rejected on the next check.
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            else if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            // 防冲突：返回卡序列号，当操作一张时，参数_Snr=0
            uint Snr; // 卡序列号
            // The serial number returned here is the value rf_select uses to pick the card.
            DevStat = URF33.rf_anticoll(icdev, 0, out Snr);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            // 选卡：指定某一Ready状态的卡进入工作模式
            byte Size;
            DevStat = URF33.rf_select(icdev, Snr, out Size);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            // The key load and the authentication that follows must both succeed before rf_read is
            // allowed. They use the key held in StartSql.KEYA.
            DevStat = URF33.rf_load_key(icdev, 0, 0, StartSql.KEYA); //1扇区KEYA
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "加载密码失败";
                return false;
            }

            DevStat = URF33.rf_authentication(icdev, 0, 0);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }

            // Block 1 is read into the instance field readbuf, which later also serves as the copy
            // used to undo a card write.
            DevStat = URF33.rf_read(icdev, 1, readbuf);
            if (DevStat != 0)//读取成功后，写入到readbuf中
            {
                this.TS_LBL_IC.Text = "读卡失败";
                return false;
            }

            this.TS_LBL_IC.Text = "读卡成功";
            // The card stores the number with the most significant byte first, so the bytes are
            // reversed before BitConverter. Example: readbuf[0..3] = 00 00 01 02 becomes 02 01 00
            // 00, which BitConverter reads on a little-endian machine as 258.
            byte[] tempbuf2 = new byte[4];
            tempbuf2[0] = readbuf[3];
            tempbuf2[1] = readbuf[2];
            tempbuf2[2] = readbuf[1];
            tempbuf2[3] = readbuf[0];
            icmisc.UserCard = BitConverter.ToUInt32(tempbuf2, 0);

            // Bytes 4-5 hold the customer number. ToUInt16 reads only indexes 0 and 1 of tempbuf2,
            // so the leftover bytes 2-3 from the card number have no effect.
            tempbuf2[0] = readbuf[5];
            tempbuf2[1] = readbuf[4];
            icmisc.UserID = BitConverter.ToUInt16(tempbuf2, 0);

            // Bytes 6-9 hold seconds since 1970-01-01 in the same byte order. The resulting time
            // becomes icmisc.dateTime, which button1_Click compares with each ChargeCard Time to
            // find the charge now on the card.
            tempbuf2[0] = readbuf[9];
            tempbuf2[1] = readbuf[8];
            tempbuf2[2] = readbuf[7];
            tempbuf2[3] = readbuf[6];
            UInt32 times = BitConverter.ToUInt32(tempbuf2, 0);
            // DateTime.Parse uses the current culture here. The result is a local,
            // unspecified-kind midnight, which matches how the write paths compute their seconds
            // from DateTime.Now.
            DateTime dt1970 = DateTime.Parse("01/01/1970");

            dt1970 = dt1970.AddSeconds(times);
            icmisc.dateTime = dt1970;

            tempbuf2[0] = readbuf[13];
            tempbuf2[1] = readbuf[12];
            tempbuf2[2] = readbuf[11];
            tempbuf2[3] = readbuf[10];
            // Bytes 10-13 hold the signed count that the charge path writes (JiFei), or 0 after a
            // balance clear. Bytes 14-15, the CRC, are not checked on read.
            icmisc.SteamCount = BitConverter.ToInt32(tempbuf2, 0);

            // A non-zero count means the card still holds credit. Charging stays blocked until the
            // card is cleared through the read-card button.
            if (icmisc.SteamCount != 0)
            {
                blCanCharge = false;
            }
            else
            {
                blCanCharge = true;
            }

            // Set only here, after a complete successful read. BTN_XINZENG_Click combines it with
            // blCanCharge.
            blHaveRead = true;

            return true;
        }


        /*
         * description:写卡
         *
         */
        public bool WriteIC(byte[] buf)
        {
            // 挂起接近式非接触卡
            DevStat = URF33.rf_halt(icdev);
            // Repeats ReadIC's card selection. It then loads and authenticates with its own
            // arguments before writing block 1. Callers pass a 16-byte buffer laid out the way
            // ReadIC decodes it. The first failing step sets TS_LBL_IC and returns false, and no
            // later call is made.
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }

            // 寻卡：寻Active状态(REQALL)所有卡，对于连续成功寻卡，必须在兩次寻卡间隔中将之前寻到的卡挂起
            ushort TagType; // 卡类型
            DevStat = URF33.rf_request(icdev, 1, out TagType);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            else if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }

            // 防冲突：返回卡序列号，当操作一张时，参数_Snr=0
            uint Snr; // 卡序列号
            DevStat = URF33.rf_anticoll(icdev, 0, out Snr);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }

            // 选卡：指定某一Ready状态的卡进入工作模式
            byte Size;
            DevStat = URF33.rf_select(icdev, Snr, out Size);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }

            DevStat = URF33.rf_load_key(icdev, 4, 0, StartSql.KEYA);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "加载密码失败";
                return false;
            }

            DevStat = URF33.rf_authentication(icdev, 4, 0);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }

            // Writes buf to the same block number that ReadIC reads, so a later ReadIC sees
            // exactly these bytes.
            DevStat = URF33.rf_write(icdev, 1, buf);
            if (DevStat != 0)
            {
                this.TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            // A true return is the only signal that the card holds buf. The callers insert their
            // database row only after it.
            this.TS_LBL_IC.Text = "写卡成功";
            return true;
        }

        /*
         * description: 充值界面加载
         * 
         */

        private void Recharge_Load(object sender, EventArgs e)
        {
            // The status is reset first, and only a positive handle from rf_init further down
            // turns it into connected.
            this.TS_LBL_LIANJIE.Text = "未连接";

            // These widths replace the ones set in the designer every time the form loads.
            columnHeader1.Width = 80;
            columnHeader2.Width = 80;
            columnHeader3.Width = 120;
            columnHeader4.Width = 80;
            columnHeader5.Width = 80;
            columnHeader6.Width = 100;
            columnHeader7.Width = 120;
            columnHeader8.Width = 120;
            columnHeader9.Width = 130;
            columnHeader10.Width = 80;
            columnHeader11.Width = 80;
            columnHeader12.Width = 80;

            // The insertion order matters. Inserting the start picker at 6 pushes the end-time
            // label to 7, so the second picker lands at 8, just after that label.
            // TS_BTN_QUERYALL_Click reads Items[6] and Items[8] and depends on these positions.
            AddDTPtoToolstrip(0, 6);
            AddDTPtoToolstrip(1, 8);

            // Mono sizes a ToolStripTextBox to its text and ignores the Designer's Size.
            toolStripTextBox1.Control.MinimumSize = toolStripTextBox2.Control.MinimumSize = new Size(76, 0);

            #region 读取单位名称
            // If the settings file exists, the receipt title is read from it. If not, the file is
            // created with an empty name, so later saves always have a file to overwrite.
            FileInfo fi = new FileInfo(_xmlFile);
            if (fi.Exists)
            {
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ComPanyName));
                    Recharge._param = (ComPanyName)xs.Deserialize(fs);

                }
            }
            else
            {
                Recharge._param.strCompanyName = "";
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ComPanyName));
                    xs.Serialize(fs, Recharge._param);
                }
            }

            // If the loaded name is not empty, assigning it raises textBox1_TextChanged, which
            // writes the same name straight back to the file.
            textBox1.Text = _param.strCompanyName;
            #endregion

            // The manager list and the reader connection are set up only when StartSql reports the
            // install as registered. Otherwise the user is told to register and the form is
            // closed.
            if (StartSql.l_Registed == 1)
            {
                StartSql.ReadManager();
                lManager = StartSql.GetManager();
                // rf_init is called once per form load, and the handle is kept in icdev for every
                // later ReadIC and WriteIC.
                this.icdev = URF33.rf_init(0, 0);

                if (this.icdev > 0)
                {
                    this.TS_LBL_LIANJIE.Text = "已连接";

                }
                blHaveRead = false;


            }
            else
            {
                MessageBox.Show("未注册，请注册", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }

            // In the total-price mode, TB_CL holds money and LBL_ZONGJIA previews the derived
            // quantity in tons. In the other mode, TB_CL holds the quantity and LBL_ZONGJIA
            // previews the amount in yuan.
            if (StartSql._param.strShow == "zongjia")
            {
                label8.Text = "总价";
                label3.Text = "充量";
                label1.Text = "元";

                LBL_ZONGJIA.Text = "0吨";

            }
            else
            {
                // The caption texts swap places, so the same controls serve both modes without any
                // layout change.
                label8.Text = "充量";
                label3.Text = "总价";
                label1.Text = "吨";

                LBL_ZONGJIA.Text = "0元";
            }

        }

        /// <summary>
        /// rf_exit is called only when rf_init returned a handle. An unregistered or unconnected
        /// form never calls it.
        /// </summary>
        private void Recharge_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.icdev > 0)//已连接
            {
                URF33.rf_exit(icdev);
            }

        }

        /// <summary>
        /// Lists every charge for one customer number, newest first. int.TryParse leaves 0 when the
        /// text is not a number, so the query then searches for customer 0.
        /// </summary>
        private void TS_BTN_QUERY_Click(object sender, EventArgs e)
        {
            string strLine = TS_TB_BIANHAO.Text;
            if (strLine == "")
            {
                MessageBox.Show("客户编号不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();
            int queryUserId;
            int.TryParse(strLine, out queryUserId);
            string QueryID = string.Format("UserID = {0}", queryUserId);
            string strSql = "SELECT * FROM ChargeCard where " + QueryID + " order by Time desc";

            ChargeCardRecord ccr = new ChargeCardRecord();
            // When there is no connection, the list stays cleared and no message is shown.
            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                if (dt.Rows.Count == 0)
                {
                    // The message only reports that nothing matched. The loop below then adds
                    // nothing.
                    MessageBox.Show("客户编号错误!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The SubItems are added in the order of columnHeader1 to columnHeader12.
                // MyPrintDocument_PrintPage reads them back by these indexes: 0 customer, 1 card,
                // 3 this charge, 4 unit price, 6 running quantity, 7 running amount, 8 time, 9
                // manager.
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    strLine = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(strLine);
                    strLine = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(strLine);
                    strLine = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(strLine);
                    strLine = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(strLine);
                    strLine = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(strLine);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。   
        }

        /// <summary>
        /// Lists every charge whose Time falls between the two toolbar dates, inclusive of both
        /// whole days.
        /// </summary>
        private void TS_BTN_QUERYALL_Click(object sender, EventArgs e)
        {
            DateTime dt1970 = DateTime.Parse("01/01/1970");
            // Items[6] is the start picker inserted in Recharge_Load. Its Text is the picker's
            // short-date string, which DateTime.Parse reads with the current culture.
            TimeSpan ts = DateTime.Parse(this.toolStrip1.Items[6].Text) - dt1970;

            int timeStart = (int)ts.TotalSeconds;

            // 23:59:59 is appended to the end date so the whole end day counts. Picking the same
            // day for both ends gives 00:00:00 to 23:59:59 of that day, which passes the order
            // check below.
            TimeSpan ts2 = DateTime.Parse(this.toolStrip1.Items[8].Text + " 23:59:59") - dt1970;


            int timeEnd = (int)ts2.TotalSeconds;
            // The seconds values are used only for this order check. The query itself uses the
            // formatted strings built below.
            if (timeEnd < timeStart)
            {
                MessageBox.Show("开始时间不能大于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();
            // The dates are re-emitted as yyyy-MM-dd HH:mm:ss, so the SQL literal has a fixed
            // format whatever the picker's display culture.
            string strST = this.toolStrip1.Items[6].Text + " 00:00:00";
            DateTime nowST = Convert.ToDateTime(strST);
            strST = nowST.ToString("yyyy-MM-dd HH:mm:ss");

            string strET = this.toolStrip1.Items[8].Text + " 23:59:59";
            DateTime nowET = Convert.ToDateTime(strET);
            strET = nowET.ToString("yyyy-MM-dd HH:mm:ss");

            string strSql = "SELECT * FROM ChargeCard where Time >= '" + strST + "' and Time <= '" + strET + "' order by Time desc";


            ChargeCardRecord ccr = new ChargeCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    string dt3 = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(dt3);
                    dt3 = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(dt3);
                    dt3 = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(dt3);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。     
        }


        /// <summary>
        /// Validation runs from the cheapest checks to the most expensive. Empty boxes come first,
        /// then the zero price, then a card read, then the InitCard lookup. Nothing touches the
        /// card or the database until all of them pass.
        /// </summary>
        private void BTN_XINZENG_Click(object sender, EventArgs e)
        {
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

            // Both modes require TB_CL. Only the message changes, to name the quantity the box
            // holds in that mode.
            if (StartSql._param.strShow == "zongjia")
            {
                if (TB_CL.Text == "")
                {
                    MessageBox.Show("总价不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                if (TB_CL.Text == "")
                {
                    MessageBox.Show("充量不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (TB_DANJIA.Text == "")
            {
                MessageBox.Show("单价不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            // Total-price mode divides by the unit price.
            if (StartSql._param.strShow == "zongjia" && Convert.ToDecimal(TB_DANJIA.Text) == 0)
            {
                MessageBox.Show("单价不能为0", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The card is read again right before charging. This refreshes icmisc, blCanCharge and
            // readbuf, so the undo copy and the credit check match the card now on the reader.
            if (!ReadIC())
            {
                MessageBox.Show("该卡未开卡或卡错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // blHaveRead is always true after a successful ReadIC, so in practice this refuses any
            // card whose stored count is not 0.
            if (blHaveRead && (!blCanCharge))
            {
                MessageBox.Show("卡内还有余额, 不能进行充值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The record uses the typed customer and card numbers. Both are checked together
            // against InitCard, then against the values just read, before anything is written.
            UInt16 cardUserID = icmisc.UserID;
            UInt32 cardUserCard = icmisc.UserCard;
            icmisc.UserID = Convert.ToUInt16(TB_BIANHAO.Text);
            // Math.Min keeps the value inside UInt32 before the cast, so a longer number cannot
            // wrap around. Example: 5000000000 becomes 4294967295, which the size check below then
            // refuses. The designer caps TB_KAHAO at 10 characters and TB_BIANHAO at 4, so both
            // conversions fit their types.
            icmisc.UserCard = (UInt32)Math.Min(Convert.ToUInt64(TB_KAHAO.Text), UInt32.MaxValue);

            // A card number above this limit is refused, and the box is cleared so the operator
            // has to type it again.
            if (icmisc.UserCard > 1431655765)
            {
                MessageBox.Show("卡号太大", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TB_KAHAO.Text = "";
                return;
            }

            // Both values are numbers from the conversions above, so they are formatted straight
            // into the condition.
            string strS1 = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);

            string strS2 = "SELECT * FROM InitCard where " + strS1;

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt1 = StartSql.glSqlManager.DataAdapter(strS2);
                if (dt1.Rows.Count == 0)
                {
                    MessageBox.Show("该客户编号与卡号无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only now are the typed values compared with the card. A mismatch returns before
            // anything is written.
            if (icmisc.UserID != cardUserID || icmisc.UserCard != cardUserCard)
            {
                MessageBox.Show("客户编号或卡号与IC卡不符", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string tempbuf1;

            // ccr is the row that gets inserted. chargeCardRcdex receives the same values
            // alongside it.
            ChargeCardRecord ccr = new ChargeCardRecord();
            ccr.UserCard = icmisc.UserCard;
            ccr.UserID = icmisc.UserID;
            ccr.ManagerID = StartSql.MANID;

            //充值记录
            chargeCardRcdex.UserCard = icmisc.UserCard;
            chargeCardRcdex.UserID = icmisc.UserID;
            chargeCardRcdex.ManagerID = StartSql.MANID;

            DateTime dTime = DateTime.Now;
            // In the total-price mode, TB_CL is money. Example: 1000 at 300 per ton gives
            // NearSteam 3.33 and NowPrice 1000. In the other mode, TB_CL is tons. Example: 5 at
            // 200 gives NearSteam 5 and NowPrice 1000. Every value is rounded to 2 places.
            if (StartSql._param.strShow == "zongjia")
            {
                ccr.strTime = dTime.ToString("yyyy-MM-dd HH:mm:ss");
                ccr.ChargeInfo = TB_CZYY.Text;
                ccr.NearSteam = Math.Round(Convert.ToDecimal(TB_CL.Text) / Convert.ToDecimal(TB_DANJIA.Text), 2);
                ccr.Price = Math.Round(Convert.ToDecimal(TB_DANJIA.Text), 2);
                ccr.NowPrice = Math.Round(Convert.ToDecimal(TB_CL.Text), 2);
                ccr.Name = TB_LIANXIREN.Text;
                ccr.Company = TB_DANWEI.Text;

                chargeCardRcdex.strTime = dTime.ToString("yyyy-MM-dd HH:mm:ss");
                chargeCardRcdex.ChargeInfo = TB_CZYY.Text;
                chargeCardRcdex.NearSteam = Math.Round(Convert.ToDecimal(TB_CL.Text) / Convert.ToDecimal(TB_DANJIA.Text), 2);
                chargeCardRcdex.Price = Math.Round(Convert.ToDecimal(TB_DANJIA.Text), 2);
                chargeCardRcdex.NowPrice = Math.Round(Convert.ToDecimal(TB_CL.Text), 2);
                chargeCardRcdex.Name = TB_LIANXIREN.Text;
                chargeCardRcdex.Company = TB_DANWEI.Text;
            }
            else
            {
                ccr.strTime = dTime.ToString("yyyy-MM-dd HH:mm:ss");
                ccr.ChargeInfo = TB_CZYY.Text;
                ccr.NearSteam = Math.Round(Convert.ToDecimal(TB_CL.Text), 2);
                ccr.Price = Math.Round(Convert.ToDecimal(TB_DANJIA.Text), 2);
                ccr.NowPrice = Math.Round(Convert.ToDecimal(TB_CL.Text) * Convert.ToDecimal(TB_DANJIA.Text), 2);
                ccr.Name = TB_LIANXIREN.Text;
                ccr.Company = TB_DANWEI.Text;

                chargeCardRcdex.strTime = dTime.ToString("yyyy-MM-dd HH:mm:ss");
                chargeCardRcdex.ChargeInfo = TB_CZYY.Text;
                chargeCardRcdex.NearSteam = Math.Round(Convert.ToDecimal(TB_CL.Text), 2);
                chargeCardRcdex.Price = Math.Round(Convert.ToDecimal(TB_DANJIA.Text), 2);
                chargeCardRcdex.NowPrice = Math.Round(Convert.ToDecimal(TB_CL.Text) * Convert.ToDecimal(TB_DANJIA.Text), 2);
                chargeCardRcdex.Name = TB_LIANXIREN.Text;
                chargeCardRcdex.Company = TB_DANWEI.Text;
            }


            // Sorting by Time descending puts the newest row for this customer and card in
            // Rows[0]. That row supplies the running totals to build on.
            string strSql = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            strSql = "SELECT * FROM ChargeCard where " + strSql + " order by Time desc";

            ChargeCardRecord ccr2 = new ChargeCardRecord();

            decimal AccuSteam;
            decimal TotalPrice;
            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                // A card with no charge history starts its running totals from 0.
                if (dt.Rows.Count == 0)
                {
                    AccuSteam = 0;
                    TotalPrice = 0;

                }
                else
                {
                    DataRow dr1 = dt.Rows[0];


                    tempbuf1 = dr1["AccuSteam"].ToString();

                    ccr2.AccuSteam = Convert.ToDecimal(tempbuf1);
                    tempbuf1 = dr1["TotalPrice"].ToString();

                    ccr2.TotalPrice = Convert.ToDecimal(tempbuf1);

                    AccuSteam = ccr2.AccuSteam;
                    TotalPrice = ccr2.TotalPrice;

                }
            }
            else
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new running totals are the previous ones plus this charge. Example: a prior 10 t
            // and 2000, plus 5 t and 1000, gives 15 t and 3000.
            ccr.TotalPrice = ccr.NowPrice + TotalPrice;
            ccr.AccuSteam = AccuSteam + ccr.NearSteam;

            chargeCardRcdex.TotalPrice = ccr.NowPrice + TotalPrice;
            chargeCardRcdex.AccuSteam = AccuSteam + ccr.NearSteam;
            // The block uses the offsets ReadIC decodes: 0-3 card number, 4-5 customer number, 6-9
            // seconds since 1970, 10-13 count, 14-15 CRC. ICDes.DoCRC16 runs over the buffer while
            // bytes 14-15 are still zero.
            byte[] buf = new byte[16];
            Array.Copy(CDTVar.Value2Byte_N(ccr.UserCard), 0, buf, 0, 4);
            Array.Copy(CDTVar.Value2Byte_N(ccr.UserID), 0, buf, 4, 2);

            DateTime DT1970 = DateTime.Parse("01/01/1970");

            // dTime is the same moment that was written into the record's Time string. The card's
            // seconds and the row's Time therefore agree to the second, and button1_Click relies
            // on that to find this charge again.
            TimeSpan TS = dTime - DT1970;

            Array.Copy(CDTVar.Value2Byte_N((int)TS.TotalSeconds), 0, buf, 6, 4);
            int JiFei;
            // In the chongzhi mode, the card is loaded with money in hundredths: 1000.00 becomes
            // 100000. Otherwise it is loaded with quantity in hundredths: 3.33 becomes 333. Both
            // values were rounded to 2 places, so the multiplication is exact before the cast.
            if (StartSql._param.strSelect == "chongzhi")
            {
                JiFei = (int)(ccr.NowPrice * 100);
            }
            else
            {
                JiFei = (int)(ccr.NearSteam * 100);
            }
            Array.Copy(CDTVar.Value2Byte_N(JiFei), 0, buf, 10, 4);

            Array.Copy(CDTVar.Value2Byte_N(ICDes.DoCRC16(buf)), 0, buf, 14, 2);

            // The card is written before the database. If the insert below fails, the card is
            // written back as it was read, so it holds no credit without a row.
            if (!WriteIC(buf))
            {
                MessageBox.Show("充值失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A failed insert restores the card from readbuf, so the card and ChargeCard stay in
            // step.
            if (!StartSql.WriteChargeCard(ccr))
            {
                WriteIC(readbuf);
                MessageBox.Show("写数据库失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reloads this card's full history, newest first, so the list shows the row just
            // inserted at the top.
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();
            strSql = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
            strSql = "SELECT * FROM ChargeCard where " + strSql + " order by Time desc";

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    ccr2.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr2.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr2.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr2.strTime = dr["Time"].ToString();
                    tempbuf1 = dr["NearSteam"].ToString();
                    ccr2.NearSteam = Convert.ToDecimal(tempbuf1);
                    tempbuf1 = dr["AccuSteam"].ToString();
                    ccr2.AccuSteam = Convert.ToDecimal(tempbuf1);
                    tempbuf1 = dr["Price"].ToString();
                    ccr2.Price = Convert.ToDecimal(tempbuf1);
                    tempbuf1 = dr["NowPrice"].ToString();
                    ccr2.NowPrice = Convert.ToDecimal(tempbuf1);
                    tempbuf1 = dr["TotalPrice"].ToString();
                    ccr2.TotalPrice = Convert.ToDecimal(tempbuf1);
                    ccr2.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr2.Name = dr["Name"].ToString();//联系人
                    ccr2.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr2.UserID.ToString();//编号
                    viewItem.SubItems.Add(ccr2.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr2.Company);//客户单位
                    viewItem.SubItems.Add(ccr2.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr2.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr2.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr2.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr2.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr2.strTime);//时间
                    viewItem.SubItems.Add(ccr2.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr2.Name);//联系人
                    viewItem.SubItems.Add(ccr2.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。   

            // Logging and the receipt come only after both the card and the row are written.
            MessageBox.Show("充值成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            StartSql.WriteSystemLog("充值");

            // MyPrintDocument_PrintPageEx draws the receipt from the form's current text boxes
            // when the job prints. It never sets HasMorePages, so the receipt is a single page.
            PrintDocument printDocument1 = new PrintDocument();
            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.AllowSomePages = true;
            printDialog1.ShowHelp = true;
            printDialog1.Document = printDocument1;
            printDocument1.PrintPage += new PrintPageEventHandler(MyPrintDocument_PrintPageEx);
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }


        /// <summary>
        /// Validates the unit price on every keystroke and refreshes the LBL_ZONGJIA preview when
        /// both boxes have values.
        /// </summary>
        private void TB_DANJIA_TextChanged(object sender, EventArgs e)
        {
            blDanjia = CDTMisc.bolNum(TB_DANJIA.Text);
            // A lone minus sign is let through so a negative number can be typed. No preview is
            // shown until more characters follow.
            if (TB_CL.Text == "-" || TB_DANJIA.Text == "-")
            {
                return;
            }

            if (!blDanjia)
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    // Setting Text to empty raises this handler again, this time with an empty
                    // string.
                    TB_DANJIA.Text = "";
                    LBL_ZONGJIA.Text = "0吨";
                    MessageBox.Show("单价要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    TB_DANJIA.Text = "";
                    LBL_ZONGJIA.Text = "0元";
                    MessageBox.Show("单价要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return;
            }

            // An emptied price resets the preview to zero in the unit of the current mode.
            if (TB_DANJIA.Text == "")
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    LBL_ZONGJIA.Text = "0吨";
                }
                else
                {
                    LBL_ZONGJIA.Text = "0元";
                }
            }

            // Example: in the total-price mode, 1000 and 300 show 3.33吨. In the other mode, 5 and
            // 200 show 1000元.
            if ((TB_CL.Text != "") && (TB_DANJIA.Text != ""))
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    // A price of 0 returns early to avoid dividing by it, which leaves the
                    // previous preview on screen.
                    if (Convert.ToDecimal(TB_DANJIA.Text) == 0)
                    {
                        return;
                    }
                    LBL_ZONGJIA.Text = (Math.Round((Convert.ToDecimal(TB_CL.Text) / Convert.ToDecimal(TB_DANJIA.Text)), 2)).ToString() + "吨";
                }
                else
                {
                    LBL_ZONGJIA.Text = (Math.Round((Convert.ToDecimal(TB_CL.Text) * Convert.ToDecimal(TB_DANJIA.Text)), 2)).ToString() + "元";
                }
            }
        }

        /// <summary>
        /// Mirrors TB_DANJIA_TextChanged for the amount box. Only the warning text changes with the
        /// mode, naming a total price or a quantity.
        /// </summary>
        private void TB_CL_TextChanged(object sender, EventArgs e)
        {
            blChongl = CDTMisc.bolNum(TB_CL.Text);
            if (TB_CL.Text == "-" || TB_DANJIA.Text == "-")
            {
                return;
            }
            // A value that is not a number clears the box and resets the preview. Clearing the
            // text raises this handler again.
            if (!blChongl)
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    TB_CL.Text = "";
                    LBL_ZONGJIA.Text = "0吨";
                    MessageBox.Show("总价要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    TB_CL.Text = "";
                    LBL_ZONGJIA.Text = "0元";
                    MessageBox.Show("充量要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                return;
            }

            if (TB_CL.Text == "")
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    LBL_ZONGJIA.Text = "0吨";
                }
                else
                {
                    LBL_ZONGJIA.Text = "0元";
                }
            }

            // The same preview formula as in TB_DANJIA_TextChanged, so the label is correct
            // whichever box was edited last.
            if ((TB_CL.Text != "") && (TB_DANJIA.Text != ""))
            {
                if (StartSql._param.strShow == "zongjia")
                {
                    if (Convert.ToDecimal(TB_DANJIA.Text) == 0)
                    {
                        return;
                    }
                    LBL_ZONGJIA.Text = (Math.Round((Convert.ToDecimal(TB_CL.Text) / Convert.ToDecimal(TB_DANJIA.Text)), 2)).ToString() + "吨";
                }
                else
                {
                    LBL_ZONGJIA.Text = ((Math.Round(Convert.ToDecimal(TB_CL.Text) * Convert.ToDecimal(TB_DANJIA.Text), 2))).ToString() + "元";
                }
            }

        }

        /*
         * description : 向工具栏添加日期控件
         * 
         */
        private void AddDTPtoToolstrip(int state, int n)
        {
            // Builds one short-format date picker and hosts it inside toolStrip1.
            DateTimePicker dtpCtrl = new DateTimePicker();
            dtpCtrl.Width = 100;
            dtpCtrl.Format = DateTimePickerFormat.Short;
            // State 0 is the start picker, set to January 1 of the current year at midnight. Any
            // other state keeps DateTimePicker's default value, the current date and time.
            if (state == 0)
            {
                DateTime Start1 = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0, 0);
                dtpCtrl.Value = Start1;
            }


            // ToolStripControlHost lets the toolbar hold an ordinary control. Its Text returns the
            // picker's text, which the date-range query reads.
            ToolStripControlHost cHost = new ToolStripControlHost(dtpCtrl);
            this.toolStrip1.Items.Insert(n, cHost);
        }

        /// <summary>
        /// Sets up paging for the list print, at 40 rows per page.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            l_PrintCount = this.listView1.Items.Count;
            // The remainder adds one page for a partly filled last page. Example: 95 rows gives
            // 95/40 = 2, plus 1 for the remainder of 15, so 3 pages. 80 rows gives exactly 2
            // pages, and 40 rows or fewer gives 1.
            if (l_PrintCount > 40)
            {
                int ts = l_PrintCount % 40;
                if (ts > 0)
                {
                    ts = 1;
                }
                else
                {
                    ts = 0;
                }
                l_PageNum = ((l_PrintCount / 40) + ts);
            }
            else
            {
                l_PageNum = 1;
            }
            // l_Page must be reset before Print, because MyPrintDocument_PrintPage advances this
            // static counter from one job to the next.
            l_Page = 1;
            PrintDocument printDocument1 = new PrintDocument();
            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.AllowSomePages = true;
            printDialog1.ShowHelp = true;
            printDialog1.Document = printDocument1;
            printDocument1.PrintPage += new PrintPageEventHandler(MyPrintDocument_PrintPage);
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }



        }

        /// <summary>
        /// Draws a one-page receipt for the charge just made, using the form's text boxes at print
        /// time.
        /// </summary>
        private void MyPrintDocument_PrintPageEx(object sender, PrintPageEventArgs e)
        {
            string tempbuf1;
            tempbuf1 = textBox1.Text;
            int position;
            int height;
            if (tempbuf1 != "")
            {
                // Centers the title on an 810-wide page, assuming each character is 1.5 times the
                // 18-point size. Example: 10 characters give (810 - 270) / 2 = 270. An empty title
                // is simply not drawn.
                position = (int)(810 - (tempbuf1.Length * 18 * 1.5)) / 2;
                height = 35;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 18), Brushes.Black, position, height);
            }

            position = 90;
            height = 70;
            e.Graphics.DrawString("NO.:", new Font(new FontFamily("黑体"), 12), Brushes.Black, position, height);
            position = 635;
            e.Graphics.DrawString("日期:", new Font(new FontFamily("黑体"), 12), Brushes.Black, position, height);
            DateTime dt = DateTime.Now;
            tempbuf1 = String.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
            e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 12), Brushes.Red, position + 48, height);

            height = height + 20;
            // Draws 8 horizontal rules 32 units apart, starting at height 90. The rule at i = 4
            // stops at 510 so the payment-method cell on the right stays open.
            for (int i = 0; i < 8; i++)
            {
                if (i == 4)
                {
                    e.Graphics.DrawLine(Pens.Black, 20, height + (i * 32), 510, height + (i * 32));
                }
                else
                {
                    e.Graphics.DrawLine(Pens.Black, 20, height + (i * 32), 780, height + (i * 32));
                }
            }


            // The outer edges and the label column divider run the full 224-unit height of the
            // table. The inner dividers at 380 and 510 span only the rows they separate.
            e.Graphics.DrawLine(Pens.Black, 20, height, 20, height + 224);
            e.Graphics.DrawLine(Pens.Black, 780, height, 780, height + 224);
            e.Graphics.DrawLine(Pens.Black, 140, height, 140, height + 224);

            e.Graphics.DrawLine(Pens.Black, 380, height, 380, height + 64);
            e.Graphics.DrawLine(Pens.Black, 380, height + 160, 380, height + 192);
            e.Graphics.DrawLine(Pens.Black, 510, height, 510, height + 160);


            // The left column labels sit 10 units below each rule, one per 32-unit row, matching
            // the values drawn at x = 150 further down.
            e.Graphics.DrawString("客户单位", new Font(new FontFamily("黑体"), 12), Brushes.Black, 45, height + 10);
            e.Graphics.DrawString("卡号", new Font(new FontFamily("黑体"), 12), Brushes.Black, 60, height + 10 + 32);
            e.Graphics.DrawString("地址", new Font(new FontFamily("黑体"), 12), Brushes.Black, 60, height + 10 + 64);
            e.Graphics.DrawString("价格", new Font(new FontFamily("黑体"), 12), Brushes.Black, 60, height + 10 + 96);
            e.Graphics.DrawString("汽量", new Font(new FontFamily("黑体"), 12), Brushes.Black, 60, height + 10 + 128);
            e.Graphics.DrawString("总计", new Font(new FontFamily("黑体"), 12), Brushes.Black, 60, height + 10 + 160);
            e.Graphics.DrawString("人民币(大写)", new Font(new FontFamily("黑体"), 12), Brushes.Black, 25, height + 10 + 192);
            e.Graphics.DrawString("操作员：", new Font(new FontFamily("黑体"), 12), Brushes.Black, 32, height + 10 + 224);
            e.Graphics.DrawString(StartSql.USER, new Font(new FontFamily("黑体"), 12), Brushes.Red, 110, height + 10 + 224);
            e.Graphics.DrawString("客户确认已充入IC卡表", new Font(new FontFamily("黑体"), 12), Brushes.Black, 280, height + 10 + 224);

            e.Graphics.DrawString("联系人", new Font(new FontFamily("黑体"), 12), Brushes.Black, 410, height + 10);
            e.Graphics.DrawString("电话", new Font(new FontFamily("黑体"), 12), Brushes.Black, 420, height + 10 + 32);
            e.Graphics.DrawString("充值原因：", new Font(new FontFamily("黑体"), 12), Brushes.Black, 400, height + 10 + 160);
            e.Graphics.DrawString("元/吨", new Font(new FontFamily("黑体"), 12), Brushes.Black, 280, height + 10 + 96);
            e.Graphics.DrawString("吨", new Font(new FontFamily("黑体"), 12), Brushes.Black, 280, height + 10 + 128);
            e.Graphics.DrawString("元", new Font(new FontFamily("黑体"), 12), Brushes.Black, 280, height + 10 + 160);

            e.Graphics.DrawString("付款方式：", new Font(new FontFamily("黑体"), 12), Brushes.Black, 600, height + 10 + 64);

            e.Graphics.DrawString("银行转账", new Font(new FontFamily("黑体"), 12), Brushes.Black, 550, height + 25 + 96);
            e.Graphics.DrawString("现金", new Font(new FontFamily("黑体"), 12), Brushes.Black, 660, height + 25 + 96);
            e.Graphics.DrawString("刷卡", new Font(new FontFamily("黑体"), 12), Brushes.Black, 725, height + 25 + 96);
            e.Graphics.DrawRectangle(Pens.Black, 710, height + 25 + 96, 15, 15);
            e.Graphics.DrawRectangle(Pens.Black, 535, height + 25 + 96, 15, 15);
            e.Graphics.DrawRectangle(Pens.Black, 645, height + 25 + 96, 15, 15);

            // The receipt number pads each date part to two digits, so different times give
            // different numbers. Example: 2026-11-01 01:02:03 reads 261101010203.
            tempbuf1 = string.Format("{0}{1:00}{2:00}{3:00}{4:00}{5:00}", dt.Year - 2000, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 12), Brushes.Red, 140, 70);

            e.Graphics.DrawString(this.TB_DANWEI.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10);
            e.Graphics.DrawString(this.TB_KAHAO.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 32);
            e.Graphics.DrawString(this.TB_DIZHI.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 64);
            e.Graphics.DrawString(this.TB_DANJIA.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 96);


            // In the total-price mode, the quantity is recomputed from the text boxes and da is
            // the typed total. BTN_XINZENG_Click has already refused a zero price in this mode
            // before this page prints.
            decimal da;
            if (StartSql._param.strShow == "zongjia")
            {
                e.Graphics.DrawString((Math.Round((Convert.ToDecimal(TB_CL.Text) / Convert.ToDecimal(TB_DANJIA.Text)), 2)).ToString(), new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 128);
                da = Convert.ToDecimal(TB_CL.Text);
                e.Graphics.DrawString(da.ToString(), new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 160);
            }
            else
            {
                // Math.Round without a digit count rounds the quantity to a whole number, using
                // round-half-to-even. Example: 5.5 prints as 6, and 4.5 prints as 4. da is
                // quantity times price.
                e.Graphics.DrawString((Math.Round(Convert.ToDecimal(TB_CL.Text))).ToString(), new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 128);
                da = Convert.ToDecimal(TB_CL.Text) * Convert.ToDecimal(TB_DANJIA.Text);
                e.Graphics.DrawString((Math.Round(da, 2)).ToString(), new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 160);
            }


            // da is passed through double to Money. The text from its Convert call is drawn on the
            // amount-in-words row.
            Money dc = new Money((double)da);
            e.Graphics.DrawString(dc.Convert(), new Font(new FontFamily("黑体"), 12), Brushes.Red, 150, height + 10 + 192);

            e.Graphics.DrawString(this.TB_CZYY.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 520, height + 10 + 160);
            e.Graphics.DrawString(this.TB_LIANXIREN.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 520, height + 10);
            e.Graphics.DrawString(this.TB_DIANHUA.Text, new Font(new FontFamily("黑体"), 12), Brushes.Red, 520, height + 10 + 32);

        }

        /// <summary>
        /// Draws one page of the list print. PrintDocument keeps calling it while HasMorePages is
        /// true.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            string tempbuf1;
            e.Graphics.DrawString("充值记录查询", new Font(new FontFamily("黑体"), 20), Brushes.Black, 310, 50);

            // The version comes from the product version of the entry assembly's file.
            String version = String.Format("软件版本 V{0}", FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion);
            e.Graphics.DrawString(version, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 690, 120);
            tempbuf1 = string.Format("当前管理员：{0}", StartSql.USER);
            e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 15, 120);

            tempbuf1 = string.Format("打印时间：{0}", DateTime.Now.ToString());
            e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 545, 1055);

            // The page label is drawn before l_Page is advanced below, so it shows the page being
            // printed.
            tempbuf1 = string.Format("{0}/{1}", l_Page, l_PageNum);
            e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 10), Brushes.Blue, 375, 1055);

            e.Graphics.DrawLine(Pens.Black, 10, 140, 810, 140);
            e.Graphics.DrawLine(Pens.Black, 10, 1050, 810, 1050);
            e.Graphics.DrawString("客户编号", new Font(new FontFamily("黑体"), 10), Brushes.Black, 15, 150);
            e.Graphics.DrawString("卡号", new Font(new FontFamily("黑体"), 10), Brushes.Black, 95, 150);
            e.Graphics.DrawString("管理员ID", new Font(new FontFamily("黑体"), 10), Brushes.Black, 150, 150);
            e.Graphics.DrawString("充量", new Font(new FontFamily("黑体"), 10), Brushes.Black, 230, 150);
            e.Graphics.DrawString("累积充量", new Font(new FontFamily("黑体"), 10), Brushes.Black, 295, 150);
            e.Graphics.DrawString("单价", new Font(new FontFamily("黑体"), 10), Brushes.Black, 410, 150);
            e.Graphics.DrawString("累积金额", new Font(new FontFamily("黑体"), 10), Brushes.Black, 485, 150);
            e.Graphics.DrawString("时间", new Font(new FontFamily("黑体"), 10), Brushes.Black, 615, 150);

            e.Graphics.DrawLine(Pens.Black, 10, 170, 810, 170);

            int line;
            int j;
            int printId;
            // Every page before the last gets 40 rows. Example with 95 rows and 3 pages: page 1
            // starts at index 0, page 2 at index 40, and page 3 starts at index 80 with 95 - 80 =
            // 15 rows. With an empty list, the one page prints only its headings.
            if (l_Page < l_PageNum)
            {
                line = 40;
                printId = (l_Page - 1) * 40;
                l_Page++;
                e.HasMorePages = true;
            }
            else
            {
                printId = (l_Page - 1) * 40;
                line = l_PrintCount - 40 * (l_Page - 1);
                e.HasMorePages = false;
            }

            // Rows start at y = 180 and step 20 apart, so a full page of 40 ends at 960, above the
            // footer rule at 1050.
            j = 180;

            for (int i = 0; i < line; i++)
            {

                // The SubItem indexes follow the column order that every query handler uses when
                // it fills listView1.
                tempbuf1 = this.listView1.Items[i + printId].SubItems[0].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 15, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[1].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 95, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[9].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 150, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[3].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 230, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[6].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 295, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[4].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 410, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[7].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 485, j);
                tempbuf1 = this.listView1.Items[i + printId].SubItems[8].Text;
                e.Graphics.DrawString(tempbuf1, new Font(new FontFamily("黑体"), 8), Brushes.Black, 615, j);

                j = j + 20;
            }
        }

        /// <summary>
        /// Any text that CDTMisc.bolNum rejects is cleared at once. Clearing the text raises this
        /// handler again.
        /// </summary>
        private void TB_KAHAO_TextChanged(object sender, EventArgs e)
        {
            if (!CDTMisc.bolNum(TB_KAHAO.Text))
            {
                TB_KAHAO.Text = "";
                MessageBox.Show("卡号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The same check as for the card number. It also runs when button1_Click fills the box
        /// from a card.
        /// </summary>
        private void TB_BIANHAO_TextChanged(object sender, EventArgs e)
        {
            if (!CDTMisc.bolNum(TB_BIANHAO.Text))
            {
                TB_BIANHAO.Text = "";
                MessageBox.Show("客户编号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Exports whatever listView1 currently shows, as produced by the last query.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Excel.ExcelExport(this.listView1, "充值");
        }

        /// <summary>
        /// Applies the same numeric check as TB_BIANHAO to the toolbar customer-number box.
        /// </summary>
        private void TS_TB_BIANHAO_TextChanged(object sender, EventArgs e)
        {
            if (!CDTMisc.bolNum(TS_TB_BIANHAO.Text))
            {
                TS_TB_BIANHAO.Text = "";
                MessageBox.Show("客户编号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Key code 13 is Enter. The query handler ignores its arguments, so passing null is
        /// enough.
        /// </summary>
        private void TS_TB_BIANHAO_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)   //回车
            {
                TS_BTN_QUERY_Click(null, null);
            }
        }

        /// <summary>
        /// Reads a card, fills the customer fields from its opening record, and lists its charge
        /// history. If the card still holds credit, it offers to clear it by writing a zero count
        /// and a matching negative ChargeCard row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //读卡
            if (!ReadIC())
            {
                MessageBox.Show("该卡未开卡或卡错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting these boxes raises their TextChanged validators with the numbers read from
            // the card.
            this.TB_KAHAO.Text = icmisc.UserCard.ToString();
            this.TB_BIANHAO.Text = icmisc.UserID.ToString();

            // Sorted newest first, so Rows[0] is the latest opening record for this customer and
            // card.
            string strSql2 = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);

            strSql2 = "SELECT * FROM InitCard where " + strSql2 + " order by Time desc";

            OpenCardRecord ocr = new OpenCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql2);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("该卡无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    DataRow dr1 = dt.Rows[0];
                    ocr.UserCard = Convert.ToUInt32(dr1["UserCard"]);
                    ocr.ManagerID = Convert.ToInt32(dr1["ManagerID"]);
                    ocr.UserID = Convert.ToUInt16(dr1["UserID"]);
                    ocr.State = Convert.ToInt32(dr1["State"]);
                    ocr.strTime = dr1["Time"].ToString();
                    ocr.Address = dr1["Address"].ToString();
                    ocr.Company = dr1["Company"].ToString();
                    ocr.Name = dr1["Name"].ToString();
                    ocr.Phone = dr1["Phone"].ToString();
                }
            }
            else
            {
                MessageBox.Show("无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The contact fields are filled from the opening record. The receipt and the charge
            // rows take these values from the boxes later.
            this.TB_DANWEI.Text = ocr.Company;
            this.TB_DIANHUA.Text = ocr.Phone;
            this.TB_LIANXIREN.Text = ocr.Name;
            this.TB_DIZHI.Text = ocr.Address;




            //记录查询
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();

            string strSql = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);

            strSql = "SELECT * FROM ChargeCard where " + strSql + " order by Time desc";

            ChargeCardRecord ccr = new ChargeCardRecord();

            // These values stay 0 unless a history row's Time matches the card's stored time. A
            // card with no matching row is therefore cleared with zero quantities recorded.
            decimal DANJIA = 0;
            decimal YUQI = 0;
            decimal JIAGE = 0;

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    strSql = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(strSql);
                    strSql = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(strSql);
                    strSql = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(strSql);
                    strSql = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(strSql);
                    strSql = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(strSql);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);

                    // The charge path stores the same moment on the card and in Time, so this
                    // match finds the row whose credit is still on the card.
                    if (Convert.ToDateTime(ccr.strTime) == icmisc.dateTime)
                    {
                        DANJIA = ccr.Price;
                        YUQI = ccr.NearSteam;
                        JIAGE = ccr.NowPrice;
                    }
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。    


            // Only a card whose stored count is not 0 reaches the clearing prompt.
            if (!blCanCharge)
            {
                PreChargeTip ptip = new PreChargeTip();
                ptip.DANJIA = DANJIA;
                ptip.YUQI = YUQI;
                ptip.JIAGE = JIAGE;
                // No returns without changes, and Yes clears the card. Any other result falls
                // through and does nothing more.
                DialogResult dr = ptip.ShowDialog();
                if (dr == DialogResult.No)
                {
                    return;
                }
                else if (dr == DialogResult.Yes)
                {
                    //将余额清零
                    byte[] buf = new byte[16];
                    // Same block layout as a charge, but with the count set to 0 and the time set
                    // to now, followed by a fresh CRC.
                    Array.Copy(CDTVar.Value2Byte_N(icmisc.UserCard), 0, buf, 0, 4);
                    Array.Copy(CDTVar.Value2Byte_N(icmisc.UserID), 0, buf, 4, 2);

                    DateTime dNow = DateTime.Now;
                    DateTime DT1970 = DateTime.Parse("01/01/1970");

                    TimeSpan TS = dNow - DT1970;

                    Array.Copy(CDTVar.Value2Byte_N((int)TS.TotalSeconds), 0, buf, 6, 4);

                    Array.Copy(CDTVar.Value2Byte_N(0), 0, buf, 10, 4);

                    Array.Copy(CDTVar.Value2Byte_N(ICDes.DoCRC16(buf)), 0, buf, 14, 2);

                    // As in charging, the card is written before the database row, and written
                    // back as it was read if the row cannot be written.
                    if (!WriteIC(buf))
                    {
                        if (StartSql._param.strSelect == "chongzhi")
                        {
                            MessageBox.Show("清除余额失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("清除余量失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Set as soon as the card holds a zero count, so a charge is allowed without
                    // another read.
                    blCanCharge = true;
                    ChargeCardRecord ccr1 = new ChargeCardRecord();
                    ccr1.UserCard = icmisc.UserCard;
                    ccr1.UserID = icmisc.UserID;
                    ccr1.ManagerID = StartSql.MANID;
                    ccr1.Name = TB_LIANXIREN.Text;
                    ccr1.Company = TB_DANWEI.Text;
                    dNow = DateTime.Now;
                    ccr1.strTime = dNow.ToString("yyyy-MM-dd HH:mm:ss");
                    if (StartSql._param.strSelect == "chongzhi")
                    {
                        ccr1.ChargeInfo = "清除余额";
                    }
                    else
                    {
                        ccr1.ChargeInfo = "清除余量";
                    }

                    // The newest row gives the running totals that the negative entry is
                    // subtracted from.
                    strSql = string.Format("UserID = {0} and UserCard = {1}", ccr1.UserID, ccr1.UserCard);

                    strSql = "SELECT * FROM ChargeCard where " + strSql + " order by Time desc";

                    decimal AccuSteam;
                    decimal TotalPrice;
                    if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                    {

                        DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                        if (dt.Rows.Count == 0)
                        {
                            AccuSteam = 0;
                            TotalPrice = 0;

                        }
                        else
                        {
                            DataRow dr1 = dt.Rows[0];

                            strSql = dr1["AccuSteam"].ToString();

                            ccr.AccuSteam = Convert.ToDecimal(strSql);
                            strSql = dr1["TotalPrice"].ToString();

                            ccr.TotalPrice = Convert.ToDecimal(strSql);

                            AccuSteam = ccr.AccuSteam;
                            TotalPrice = ccr.TotalPrice;
                        }
                    }
                    else
                    {
                        // With no database connection, the card is restored from readbuf, so its
                        // credit is not lost without a record.
                        WriteIC(readbuf);
                        MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The clearing row reverses the charge found on the card. Example: prior
                    // totals of 15 t and 3000, with 5 t and 1000 on the card, give a row of -5 and
                    // -1000 and new totals of 10 t and 2000.
                    ccr1.NearSteam = 0 - YUQI;
                    ccr1.Price = DANJIA;
                    ccr1.NowPrice = 0 - JIAGE;
                    ccr1.TotalPrice = TotalPrice - JIAGE;
                    ccr1.AccuSteam = AccuSteam + ccr1.NearSteam;

                    // If the insert fails, the card is restored the same way as when the
                    // connection is missing.
                    if (!StartSql.WriteChargeCard(ccr1))
                    {
                        WriteIC(readbuf);
                        MessageBox.Show("写数据库失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
                    this.listView1.Items.Clear();
                    strSql = string.Format("UserID = {0} and UserCard = {1}", icmisc.UserID, icmisc.UserCard);
                    strSql = "SELECT * FROM ChargeCard where " + strSql + " order by Time desc";

                    if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                    {

                        DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            ccr.UserCard = Convert.ToUInt32(dr1["UserCard"]);
                            ccr.ManagerID = Convert.ToInt32(dr1["ManagerID"]);
                            ccr.UserID = Convert.ToUInt16(dr1["UserID"]);
                            ccr.strTime = dr1["Time"].ToString();
                            strSql = dr1["NearSteam"].ToString();
                            ccr.NearSteam = Convert.ToDecimal(strSql);
                            strSql = dr1["AccuSteam"].ToString();
                            ccr.AccuSteam = Convert.ToDecimal(strSql);
                            strSql = dr1["Price"].ToString();
                            ccr.Price = Convert.ToDecimal(strSql);
                            strSql = dr1["NowPrice"].ToString();
                            ccr.NowPrice = Convert.ToDecimal(strSql);
                            strSql = dr1["TotalPrice"].ToString();
                            ccr.TotalPrice = Convert.ToDecimal(strSql);
                            ccr.ChargeInfo = dr1["ChargeInfo"].ToString();
                            ccr.Name = dr1["Name"].ToString();//联系人
                            ccr.Company = dr1["Company"].ToString();//客户单位


                            ListViewItem viewItem = new ListViewItem();
                            viewItem.Text = ccr.UserID.ToString();//客户编号
                            viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                            viewItem.SubItems.Add(ccr.Company);//客户单位
                            viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                            viewItem.SubItems.Add(ccr.Price.ToString());//单价
                            viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                            viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                            viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                            viewItem.SubItems.Add(ccr.strTime);//时间
                            viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                            viewItem.SubItems.Add(ccr.Name);//联系人
                            viewItem.SubItems.Add(ccr.ChargeInfo);
                            this.listView1.Items.Add(viewItem);

                        }

                    }

                    this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。   

                    // Logged under the same name as a charge once both the card and the row are
                    // written.
                    StartSql.WriteSystemLog("充值");
                }
            }
        }

        /// <summary>
        /// Finds a card by any mix of the six customer fields, then lists that card's charge
        /// history.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //获取需要查询的指标
            string tempbuf1, strSql1;
            bool blCheck = false;
            long bianhao, kahao;
            // long.TryParse gives 0 for text that is not a number. The 0 is used only when the box
            // is not empty.
            long.TryParse(TB_BIANHAO.Text, out bianhao);
            long.TryParse(TB_KAHAO.Text, out kahao);

            strSql1 = "";

            // blCheck records whether a clause already exists, so later clauses get the " and "
            // prefix. Example: only company A and phone 1 give " Company = 'A'  and Phone = '1' ".
            if (TB_BIANHAO.Text != "")
            {
                tempbuf1 = string.Format(" UserID = {0} ", bianhao);
                strSql1 += tempbuf1;
                blCheck = true;
            }

            if (TB_KAHAO.Text != "")
            {
                if (blCheck)
                {
                    tempbuf1 = string.Format(" and UserCard = {0} ", kahao);
                }
                else
                {
                    tempbuf1 = string.Format(" UserCard = {0} ", kahao);
                }
                strSql1 += tempbuf1;
                blCheck = true;
            }

            if (TB_DANWEI.Text != "")
            {
                if (blCheck)
                {
                    // Single quotes are doubled so the text stays inside its SQL string literal.
                    tempbuf1 = string.Format(" and Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                else
                {
                    tempbuf1 = string.Format(" Company = '{0}' ", TB_DANWEI.Text.Replace("'", "''"));
                }
                strSql1 += tempbuf1;
                blCheck = true;
            }
            if (TB_DIANHUA.Text != "")
            {
                if (blCheck)
                {
                    tempbuf1 = string.Format(" and Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                else
                {
                    tempbuf1 = string.Format(" Phone = '{0}' ", TB_DIANHUA.Text.Replace("'", "''"));
                }
                strSql1 += tempbuf1;
                blCheck = true;
            }
            if (TB_LIANXIREN.Text != "")
            {
                if (blCheck)
                {
                    tempbuf1 = string.Format(" and Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                else
                {
                    tempbuf1 = string.Format(" Name = '{0}' ", TB_LIANXIREN.Text.Replace("'", "''"));
                }
                strSql1 += tempbuf1;
                blCheck = true;
            }
            if (TB_DIZHI.Text != "")
            {
                if (blCheck)
                {
                    tempbuf1 = string.Format(" and Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                else
                {
                    tempbuf1 = string.Format(" Address = '{0}' ", TB_DIZHI.Text.Replace("'", "''"));
                }
                strSql1 += tempbuf1;
                blCheck = true;
            }

            // With every box empty, no condition exists, and the user is asked for input instead
            // of loading the whole table.
            if (blCheck)
            {
                strSql1 = "SELECT * FROM InitCard where " + strSql1;
            }
            else
            {
                MessageBox.Show("请输入信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            OpenCardRecord ocr = new OpenCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql1);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("输入信息错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // When several opening records match, each one overwrites ocr, so only the last
                // row's card is listed.
                foreach (DataRow dr in dt.Rows)
                {
                    ocr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ocr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ocr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ocr.State = Convert.ToInt32(dr["State"]);
                    ocr.strTime = dr["Time"].ToString();
                    ocr.Address = dr["Address"].ToString();
                    ocr.Company = dr["Company"].ToString();
                    ocr.Name = dr["Name"].ToString();
                    ocr.Phone = dr["Phone"].ToString();
                }
            }

            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();
            // Without a connection, the first lookup never fills ocr. The second connection check
            // also fails, so the list is just left cleared.
            tempbuf1 = string.Format("UserID = {0} and UserCard = {1} ", ocr.UserID, ocr.UserCard);
            string strSql = "SELECT * FROM ChargeCard where " + tempbuf1 + " order by Time desc";
            ChargeCardRecord ccr = new ChargeCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {

                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql);
                // The warning shows when the card has no charges. The list then stays empty.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("该编号和卡号无充值记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    strSql = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(strSql);
                    strSql = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(strSql);
                    strSql = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(strSql);
                    strSql = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(strSql);
                    strSql = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(strSql);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。    
        }

        /// <summary>
        /// Wired to the toolbar title label, and does nothing.
        /// </summary>
        private void toolStripLabel2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lists charges whose quantity for that charge equals the typed value exactly.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (this.toolStripTextBox1.Text == "")
            {
                MessageBox.Show("充值量不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal nearSteam;
            // decimal.TryParse reads the input with the current culture, and the query writes it
            // back with the invariant culture. Example: 5.5 always reaches SQL as 5.5, never as
            // 5,5.
            if (!decimal.TryParse(this.toolStripTextBox1.Text, out nearSteam))
            {
                MessageBox.Show("充值量要为数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();

            // This is an exact match, so 5 and 5.00 find the same rows only if the database
            // compares them as numbers.
            string strSql = "SELECT * FROM ChargeCard where NearSteam = " + nearSteam.ToString(CultureInfo.InvariantCulture) + " order by Time desc";
            ChargeCardRecord ccr = new ChargeCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql.ToString());
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    string dt3 = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(dt3);
                    dt3 = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(dt3);
                    dt3 = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(dt3);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。    
        }

        /// <summary>
        /// Lists charges whose money amount for that charge equals the typed value exactly, in the
        /// same way as the quantity query.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (this.toolStripTextBox2.Text == "")
            {
                MessageBox.Show("金额不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal nowPrice;
            if (!decimal.TryParse(this.toolStripTextBox2.Text, out nowPrice))
            {
                MessageBox.Show("金额要为数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.listView1.BeginUpdate();  //数据更新，UI暂时挂起，直到EndUpdate绘制控件，可以有效避免闪烁并大大提高加载速度  
            this.listView1.Items.Clear();

            // The invariant culture keeps the decimal point as "." in the SQL text, whatever the
            // machine's locale.
            string strSql = "SELECT * FROM ChargeCard where NowPrice = " + nowPrice.ToString(CultureInfo.InvariantCulture) + " order by Time desc";
            ChargeCardRecord ccr = new ChargeCardRecord();

            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dt = StartSql.glSqlManager.DataAdapter(strSql.ToString());
                foreach (DataRow dr in dt.Rows)
                {
                    ccr.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    ccr.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    ccr.UserID = Convert.ToUInt16(dr["UserID"]);
                    ccr.strTime = dr["Time"].ToString();
                    string dt3 = dr["NearSteam"].ToString();
                    ccr.NearSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["AccuSteam"].ToString();
                    ccr.AccuSteam = Convert.ToDecimal(dt3);
                    dt3 = dr["Price"].ToString();
                    ccr.Price = Convert.ToDecimal(dt3);
                    dt3 = dr["NowPrice"].ToString();
                    ccr.NowPrice = Convert.ToDecimal(dt3);
                    dt3 = dr["TotalPrice"].ToString();
                    ccr.TotalPrice = Convert.ToDecimal(dt3);
                    ccr.ChargeInfo = dr["ChargeInfo"].ToString();
                    ccr.Name = dr["Name"].ToString();//联系人
                    ccr.Company = dr["Company"].ToString();//客户单位


                    ListViewItem viewItem = new ListViewItem();
                    viewItem.Text = ccr.UserID.ToString();//客户编号
                    viewItem.SubItems.Add(ccr.UserCard.ToString());//卡号
                    viewItem.SubItems.Add(ccr.Company);//客户单位
                    viewItem.SubItems.Add(ccr.NearSteam.ToString());//本次充值
                    viewItem.SubItems.Add(ccr.Price.ToString());//单价
                    viewItem.SubItems.Add(ccr.NowPrice.ToString());//本次充值的价格
                    viewItem.SubItems.Add(ccr.AccuSteam.ToString());//累积充值
                    viewItem.SubItems.Add(ccr.TotalPrice.ToString());//累计金额
                    viewItem.SubItems.Add(ccr.strTime);//时间
                    viewItem.SubItems.Add(ccr.ManagerID.ToString());//管理员ID
                    viewItem.SubItems.Add(ccr.Name);//联系人
                    viewItem.SubItems.Add(ccr.ChargeInfo);
                    this.listView1.Items.Add(viewItem);
                }

            }

            this.listView1.EndUpdate();  //结束数据处理，UI界面一次性绘制。    
        }

        /// <summary>
        /// Saves the receipt title on every keystroke, so the next receipt and the next form load
        /// both use it.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {

            string str = textBox1.Text;
            FileInfo fi = new FileInfo(_xmlFile);
            // Both branches assign the name and recreate the file with FileMode.Create, which
            // truncates any existing content before the new XML is written.
            if (fi.Exists)
            {
                _param.strCompanyName = str;
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ComPanyName));
                    xs.Serialize(fs, _param);
                }

            }
            else
            {
                _param.strCompanyName = str;
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ComPanyName));
                    xs.Serialize(fs, _param);
                }
            }
        }


    }


}
