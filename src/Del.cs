/*
 * Provides a window for closing customer card accounts and for searching the records of closed
 * accounts. Card work goes through URF33 calls on the reader handle opened at load. ReadIC puts
 * the card and customer numbers from block 1 into the shared icmisc. Encryption_ReCard then
 * rewrites the sector 0 keys to KEYA_NEW and KEYB_NEW, and WriteIC_ReCard clears block 1 with
 * KEYB_NEW, so these three run in that order. Database work goes through StartSql.glSqlManager:
 * closing an account copies the opening and latest charge rows into a Del record and deletes the
 * InitCard rows, and two query handlers fill listView1 from the Del table. The list can be
 * exported or printed in pages of 40 rows, with the page counters kept in static fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// The five card methods share icdev, DevStat and the TS_LBL_IC status label. The handlers
    /// share the static icmisc and the static print counters.
    /// </summary>
    public class Del : Form
    {
        /// <summary>
        /// Reader handle returned by rf_init in Del_Load and passed to every card call. Only a
        /// value above zero counts as an open reader, both for the connected label and for rf_exit
        /// on close.
        /// </summary>
        public int icdev = 0;
        /// <summary>
        /// Status code of the most recent URF33 call. Each card method stops at the first nonzero
        /// value, so after a failed method it holds the code of the step that failed.
        /// </summary>
        public int DevStat = 0;
        public int ICStat = 0;
        public int sec = 0;
        public uint ICSN = 0;
        /// <summary>
        /// Static fields shared by toolStripButton2_Click and MyPrintDocument_PrintPage:
        /// l_PrintCount is the number of rows to print, l_Page is the 1-based page being drawn, and
        /// l_PageNum is the page count.
        /// </summary>
        public static int l_PrintCount = 0;
        public static int l_Page = 0;
        public static int l_PageNum = 0;
        /// <summary>
        /// Filled in Del_Load after StartSql reads the InitCard and Manager tables. These lists are
        /// static, so every Del instance sees the most recent load.
        /// </summary>
        public static List<OpenCardRecord> lOpenCard = new List<OpenCardRecord>();
        public static List<Manager> lManager = new List<Manager>();
        public byte[] KEYA = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Receives block 1 from ReadIC. Bytes 0 to 3 hold the card number and bytes 4 and 5 hold
        /// the customer number, each with the most significant byte first.
        /// </summary>
        public byte[] readbuf = new byte[16];

        /// <summary>
        /// Encryption_ReCard writes these two keys into sector 0. WriteIC_ReCard then authenticates
        /// with KEYB_NEW, and Encryption loads KEYA_NEW into both key slots.
        /// </summary>
        public byte[] KEYA_NEW = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        public byte[] KEYB_NEW = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        /// <summary>
        /// Holds the card and customer numbers from the last successful ReadIC. The account-closing
        /// and card-lookup handlers build their SQL filters from these two values.
        /// </summary>
        public static ICMisc icmisc;

        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton2;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private GroupBox groupBox1;
        private Button button2;
        private ToolStrip toolStrip4;
        private ToolStripLabel toolStripLabel7;
        private ToolStripLabel TS_LBL_LIANJIE;
        private ToolStripLabel toolStripLabel11;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel12;
        private ToolStripLabel TS_LBL_IC;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel6;
        private ToolStripButton toolStripButton1;
        private TextBox TB_KAHAO;
        private Label label10;
        private TextBox TB_DANWEI;
        private TextBox TB_BIANHAO;
        private Label label6;
        private Label label5;
        private Button button1;
        private Button button3;
        private TextBox TB_DIZHI;
        private Label label9;
        private TextBox TB_DIANHUA;
        private Label label8;
        private TextBox TB_LIANXIREN;
        private Label label7;

        public Del()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column widths set here replace the designer widths. The date pickers are inserted before
        /// the registration check, so they exist even when the form closes at once.
        /// </summary>
        private void Del_Load(object sender, EventArgs e)
        {
            this.TS_LBL_LIANJIE.Text = "未连接";
            this.columnHeader1.Width = 80;
            this.columnHeader2.Width = 80;
            this.columnHeader3.Width = 160;

            this.columnHeader4.Width = 170;
            this.columnHeader5.Width = 170;
            this.columnHeader6.Width = 110;
            this.columnHeader7.Width = 160;
            this.columnHeader8.Width = 80;
            // The first picker goes in at index 4, which moves the end label to 5 and the query
            // button to 6. The second picker then goes in at 6, so the strip reads: start label,
            // start picker (4), end label, end picker (6), query button (7).
            // toolStripButton1_Click reads Items[4] and Items[6], so these indexes and the
            // designer item order must be changed together.
            AddDTPtoToolstrip(0, 4);
            AddDTPtoToolstrip(1, 6);
            // Only a registered install loads the caches and opens the reader. Otherwise the form
            // closes after the message, icdev stays 0, and Del_FormClosed skips rf_exit.
            if (1 == StartSql.l_Registed)
            {
                StartSql.ReadInitCard();
                StartSql.ReadManager();
                lOpenCard = StartSql.GetOpenCard();
                lManager = StartSql.GetManager();
                // A returned value of zero or less leaves the label at not connected. icdev keeps
                // that value for the card methods.
                this.icdev = URF33.rf_init(0, 0);
                if (this.icdev > 0)
                {
                    this.TS_LBL_LIANJIE.Text = "已连接";
                }
            }
            else
            {
                MessageBox.Show("未注册，请注册", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        /// <summary>
        /// Hosts a DateTimePicker at index n of toolStrip1. State 0 sets the picker to January 1 of
        /// the current year. Any other state keeps the picker's own initial value, which is the
        /// current date, so the end picker opens on today.
        /// </summary>
        private void AddDTPtoToolstrip(int state, int n)
        {
            DateTimePicker dateTimePicker = new DateTimePicker();
            dateTimePicker.Width = 120;
            dateTimePicker.Format = DateTimePickerFormat.Short;
            if (state == 0)
            {
                dateTimePicker.Value = new DateTime(DateTime.Now.Year, 1, 1);
            }
            ToolStripControlHost toolStripControlHost = new ToolStripControlHost(dateTimePicker);
            this.toolStrip1.Items.Insert(n, toolStripControlHost);
        }
        /// <summary>
        /// Reads block 1 using StartSql.KEYA loaded into key slot 0, authenticating sector 0
        /// through that slot. Each step writes DevStat and a status text, and the first nonzero
        /// status returns false. On success it fills Del.icmisc. button2_Click calls it before
        /// Encryption_ReCard, because that method rewrites the sector 0 keys.
        /// </summary>
        public bool ReadIC()
        {
            this.DevStat = URF33.rf_halt(this.icdev);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }
            ushort TagType;
            this.DevStat = URF33.rf_request(this.icdev, 1, out TagType);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            // rf_request must report type code 4. Any other card type stops here, before the
            // serial number is read.
            if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }
            uint _Snr;
            this.DevStat = URF33.rf_anticoll(this.icdev, 0, out _Snr);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }
            byte b;
            this.DevStat = URF33.rf_select(this.icdev, _Snr, out b);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            // ReadIC uses key slot 0 here. WriteIC loads the same key into slot 4 instead.
            this.DevStat = URF33.rf_load_key(this.icdev, 0, 0, StartSql.KEYA);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            this.DevStat = URF33.rf_authentication(this.icdev, 0, 0);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            this.DevStat = URF33.rf_read(this.icdev, 1, this.readbuf);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "读卡失败";
                return false;
            }
            this.TS_LBL_IC.Text = "读卡成功";
            // The card-number bytes are reversed before BitConverter, which reads the least
            // significant byte first on a little-endian machine. For example, block bytes 00 01 E2
            // 40 become 40 E2 01 00 and give 123456.
            byte[] manBuf = new byte[4];
            manBuf[0] = this.readbuf[3];
            manBuf[1] = this.readbuf[2];
            manBuf[2] = this.readbuf[1];
            manBuf[3] = this.readbuf[0];
            Del.icmisc.UserCard = BitConverter.ToUInt32(manBuf, 0);
            // UserID is bytes 4 and 5, also big-endian. The bytes 01 2C give 300. ToUInt16 reads
            // only manBuf[0] and manBuf[1], so the card-number bytes left in manBuf[2] and manBuf[3]
            // do not matter.
            manBuf[0] = this.readbuf[5];
            manBuf[1] = this.readbuf[4];
            Del.icmisc.UserID = BitConverter.ToUInt16(manBuf, 0);
            return true;
        }
        /// <summary>
        /// Writes buf to block 1. It loads StartSql.KEYA into key slot 4 and authenticates sector 0
        /// through slot 4. The halt-to-select sequence and the failure handling are the same as in
        /// ReadIC.
        /// </summary>
        public bool WriteIC(byte[] buf)
        {
            this.DevStat = URF33.rf_halt(this.icdev);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }
            ushort TagType;
            this.DevStat = URF33.rf_request(this.icdev, 1, out TagType);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }
            uint _Snr;
            this.DevStat = URF33.rf_anticoll(this.icdev, 0, out _Snr);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }
            byte b;
            this.DevStat = URF33.rf_select(this.icdev, _Snr, out b);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 4, 0, StartSql.KEYA);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            this.DevStat = URF33.rf_authentication(this.icdev, 4, 0);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            this.DevStat = URF33.rf_write(this.icdev, 1, buf);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            this.TS_LBL_IC.Text = "写卡成功";
            return true;
        }
        /// <summary>
        /// Moves a card from KEYA_NEW to StartSql.KEYA. KEYA_NEW is loaded into both slots and
        /// sector 0 is authenticated. rf_changeb3 then writes StartSql.KEYA as both keys of sector
        /// 0, using the same remaining parameters as Encryption_ReCard, which makes the opposite
        /// swap.
        /// </summary>
        public bool Encryption()
        {
            this.DevStat = URF33.rf_halt(this.icdev);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }
            ushort TagType;
            this.DevStat = URF33.rf_request(this.icdev, 1, out TagType);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }
            uint _Snr;
            this.DevStat = URF33.rf_anticoll(this.icdev, 0, out _Snr);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }
            byte b;
            this.DevStat = URF33.rf_select(this.icdev, _Snr, out b);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 0, 0, this.KEYA_NEW);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "KEY_A失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 4, 0, this.KEYA_NEW);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "KEY_B失败";
                return false;
            }
            // If slot 0 is rejected, the method tries slot 4 once more. It stops only when both
            // slots fail.
            this.DevStat = URF33.rf_authentication(this.icdev, 0, 0);
            if (this.DevStat != 0)
            {
                this.DevStat = URF33.rf_authentication(this.icdev, 4, 0);
                if (this.DevStat != 0)
                {
                    this.TS_LBL_IC.Text = "密码验证错误";
                    return false;
                }
            }
            this.DevStat = URF33.rf_changeb3(this.icdev, 0, StartSql.KEYA, 0, 0, 0, 1, 105, StartSql.KEYA);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "开卡失败";
                return false;
            }
            TS_LBL_IC.Text = "开卡成功";
            return true;
        }
        /// <summary>
        /// Closes the account of the card on the reader after the user confirms. The card steps run
        /// first: ReadIC takes the numbers while StartSql.KEYA still opens the card,
        /// Encryption_ReCard puts back KEYA_NEW and KEYB_NEW, and WriteIC_ReCard clears block 1.
        /// Database rows are read and written only after all three succeed. A failed card step
        /// shows a message and leaves the database as it was.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认销户", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                if (!this.ReadIC())
                {
                    MessageBox.Show("该卡未开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (!this.Encryption_ReCard())
                    {
                        MessageBox.Show("非计费软件开的卡，不能恢复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Block 1 is overwritten with sixteen zero bytes, so a later ReadIC of
                        // this card gives card number 0 and customer number 0.
                        byte[] buf = new byte[16];
                        for (int i = 0; i < 16; i++)
                        {
                            buf[i] = 0;
                        }
                        if (!this.WriteIC_ReCard(buf))
                        {
                            MessageBox.Show("IC卡恢复失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            DelRecord delRecord = default(DelRecord);
                            delRecord.UserCard = Del.icmisc.UserCard;
                            delRecord.UserID = Del.icmisc.UserID;
                            delRecord.ManagerID = StartSql.MANID;
                            // s starts with a space so it can follow "where" directly, and the
                            // ChargeCard query below reuses it. Both numbers are inserted without
                            // quotes because they come from the numeric fields of icmisc.
                            string s = string.Format(" UserID = {0} and UserCard = {1}", Del.icmisc.UserID, Del.icmisc.UserCard);
                            // Ascending time order makes Rows[0] the earliest opening record. Its
                            // time becomes OpenTime, and its contact fields are copied into the
                            // Del record.
                            string sql = "SELECT * FROM InitCard where" + s + " order by Time asc";
                            OpenCardRecord openCardRecord = default(OpenCardRecord);
                            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                            {
                                DataTable dataTable = StartSql.glSqlManager.DataAdapter(sql);
                                // With no opening row the handler returns here. No Del row is
                                // written and no InitCard row is deleted.
                                if (dataTable.Rows.Count == 0)
                                {
                                    MessageBox.Show("无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                DataRow dataRow = dataTable.Rows[0];
                                openCardRecord.UserCard = Convert.ToUInt32(dataRow["UserCard"]);
                                openCardRecord.ManagerID = Convert.ToInt32(dataRow["ManagerID"]);
                                openCardRecord.UserID = Convert.ToUInt16(dataRow["UserID"]);
                                openCardRecord.State = Convert.ToInt32(dataRow["State"]);
                                openCardRecord.strTime = dataRow["Time"].ToString();
                                openCardRecord.Address = dataRow["Address"].ToString();
                                openCardRecord.Company = dataRow["Company"].ToString();
                                openCardRecord.Name = dataRow["Name"].ToString();
                                openCardRecord.Phone = dataRow["Phone"].ToString();
                                delRecord.Address = openCardRecord.Address;
                                delRecord.Name = openCardRecord.Name;
                                delRecord.Phone = openCardRecord.Phone;
                                delRecord.Company = openCardRecord.Company;
                                delRecord.OpenTime = openCardRecord.strTime;
                            }
                            // Descending time order makes Rows[0] the newest charge row. Its
                            // AccuSteam and TotalPrice are copied as the account totals; when
                            // there are no charge rows, both are 0.
                            sql = "SELECT * FROM ChargeCard where " + s + " order by Time desc";
                            ChargeCardRecord chargeCardRecord = default(ChargeCardRecord);
                            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                            {
                                DataTable dataTable2 = StartSql.glSqlManager.DataAdapter(sql);
                                if (dataTable2.Rows.Count == 0)
                                {
                                    delRecord.AccuSteam = 0m;
                                    delRecord.TotalPrice = 0m;
                                }
                                else
                                {
                                    DataRow dataRow2 = dataTable2.Rows[0];
                                    chargeCardRecord.UserCard = Convert.ToUInt32(dataRow2["UserCard"]);
                                    chargeCardRecord.ManagerID = Convert.ToInt32(dataRow2["ManagerID"]);
                                    chargeCardRecord.UserID = Convert.ToUInt16(dataRow2["UserID"]);
                                    chargeCardRecord.strTime = dataRow2["Time"].ToString();
                                    chargeCardRecord.NearSteam = Convert.ToDecimal(dataRow2["NearSteam"].ToString());
                                    chargeCardRecord.AccuSteam = Convert.ToDecimal(dataRow2["AccuSteam"].ToString());
                                    chargeCardRecord.Price = Convert.ToDecimal(dataRow2["Price"].ToString());
                                    chargeCardRecord.TotalPrice = Convert.ToDecimal(dataRow2["TotalPrice"].ToString());
                                    chargeCardRecord.ChargeInfo = dataRow2["ChargeInfo"].ToString();
                                    delRecord.AccuSteam = chargeCardRecord.AccuSteam;
                                    delRecord.TotalPrice = chargeCardRecord.TotalPrice;
                                }
                            }
                            DateTime now = DateTime.Now;
                            delRecord.DelTime = now.ToString("yyyy-MM-dd HH:mm:ss");
                            // The stored opening time is parsed and formatted again, so OpenTime
                            // and DelTime are both written in the yyyy-MM-dd HH:mm:ss form.
                            now = Convert.ToDateTime(delRecord.OpenTime);
                            delRecord.OpenTime = now.ToString("yyyy-MM-dd HH:mm:ss");
                            if (!StartSql.WriteDelCard(delRecord))
                            {
                                MessageBox.Show("写数据库失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                // The list is replaced by the single new Del row. Its column order
                                // matches the order used by the two query handlers.
                                this.listView1.BeginUpdate();
                                this.listView1.Items.Clear();
                                ListViewItem listViewItem = new ListViewItem();
                                listViewItem.Text = delRecord.UserID.ToString();
                                listViewItem.SubItems.Add(delRecord.UserCard.ToString());
                                listViewItem.SubItems.Add(delRecord.Company);
                                listViewItem.SubItems.Add(delRecord.OpenTime);
                                listViewItem.SubItems.Add(delRecord.DelTime);
                                listViewItem.SubItems.Add(delRecord.AccuSteam.ToString());
                                listViewItem.SubItems.Add(delRecord.TotalPrice.ToString());
                                listViewItem.SubItems.Add(delRecord.ManagerID.ToString());
                                this.listView1.Items.Add(listViewItem);
                                this.listView1.EndUpdate();
                                // The delete uses the same UserID and UserCard filter, so it
                                // removes every InitCard row for this card, not just the one that
                                // was copied. It runs only after WriteDelCard succeeds, and the
                                // log entry is written only after the delete succeeds.
                                string whe = string.Format("UserID = {0} and UserCard = {1}", Del.icmisc.UserID, Del.icmisc.UserCard);
                                string cmdText = "delete  FROM InitCard where " + whe;
                                if (!StartSql.glSqlManager.ExecuteUpdate(cmdText))
                                {
                                    MessageBox.Show("删除开卡记录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                else
                                {
                                    StartSql.WriteSystemLog("销户");
                                    MessageBox.Show("销户成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Called after Encryption_ReCard. It loads KEYB_NEW, the key that call has just written,
        /// into slot 4, authenticates sector 0 through slot 4, and writes buf to block 1.
        /// </summary>
        public bool WriteIC_ReCard(byte[] buf)
        {
            this.DevStat = URF33.rf_halt(this.icdev);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }
            ushort TagType;
            this.DevStat = URF33.rf_request(this.icdev, 1, out TagType);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }
            uint _Snr;
            this.DevStat = URF33.rf_anticoll(this.icdev, 0, out _Snr);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }
            byte b;
            this.DevStat = URF33.rf_select(this.icdev, _Snr, out b);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 4, 0, this.KEYB_NEW);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "加载密码失败";
                return false;
            }
            this.DevStat = URF33.rf_authentication(this.icdev, 4, 0);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            this.DevStat = URF33.rf_write(this.icdev, 1, buf);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "写卡失败";
                return false;
            }
            this.TS_LBL_IC.Text = "写卡成功";
            return true;
        }
        /// <summary>
        /// Loads StartSql.KEYA into both slots but authenticates only through slot 4. Encryption
        /// instead tries slot 0 first and falls back to slot 4. button2_Click reports any false
        /// result from here as a card it cannot restore.
        /// </summary>
        public bool Encryption_ReCard()
        {
            this.DevStat = URF33.rf_halt(this.icdev);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "挂起失败";
                return false;
            }
            ushort TagType;
            this.DevStat = URF33.rf_request(this.icdev, 1, out TagType);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "未发现IC卡";
                return false;
            }
            if (TagType != 4)
            {
                this.TS_LBL_IC.Text = "卡类型错误";
                return false;
            }
            uint _Snr;
            this.DevStat = URF33.rf_anticoll(this.icdev, 0, out _Snr);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "序列号读取失败";
                return false;
            }
            byte b;
            this.DevStat = URF33.rf_select(this.icdev, _Snr, out b);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "寻卡失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 0, 0, StartSql.KEYA);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "KEY_A失败";
                return false;
            }
            this.DevStat = URF33.rf_load_key(this.icdev, 4, 0, StartSql.KEYA);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "KEY_B失败";
                return false;
            }
            this.DevStat = URF33.rf_authentication(this.icdev, 4, 0);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "密码验证错误";
                return false;
            }
            // Uses the same parameters as the rf_changeb3 call in Encryption, but writes KEYA_NEW
            // and KEYB_NEW. WriteIC_ReCard depends on these keys.
            this.DevStat = URF33.rf_changeb3(this.icdev, 0, this.KEYA_NEW, 0, 0, 0, 1, 105, this.KEYB_NEW);
            if (this.DevStat != 0)
            {
                this.TS_LBL_IC.Text = "恢复失败";
                return false;
            }
            this.TS_LBL_IC.Text = "恢复成功";
            return true;
        }
        /// <summary>
        /// Exports whatever listView1 shows now: a query result or the single row from the last
        /// account closing.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Excel.ExcelExport(this.listView1, "销户");
        }

        /// <summary>
        /// The page count is the row count divided by 40, rounded up. For example, 95 rows give 95
        /// / 40 = 2, plus 1 for the 15 rows left over, so 3 pages. 80 rows give exactly 2 pages,
        /// and 40 or fewer rows, including none, give 1.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Del.l_PrintCount = this.listView1.Items.Count;
            if (Del.l_PrintCount > 40)
            {
                int extra = Del.l_PrintCount % 40;
                if (extra > 0)
                {
                    extra = 1;
                }
                else
                {
                    extra = 0;
                }
                Del.l_PageNum = Del.l_PrintCount / 40 + extra;
            }
            else
            {
                Del.l_PageNum = 1;
            }
            // l_Page is set before the preview renders, because the print handler starts reading
            // rows from it.
            Del.l_Page = 1;
            PrintDocument printDocument = new PrintDocument();
            PrintDialog printDialog = new PrintDialog();
            printDialog.AllowSomePages = true;
            printDialog.ShowHelp = true;
            printDialog.Document = printDocument;
            printDocument.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            printPreviewDialog.Document = printDocument;
            // Show opens the preview without blocking, so the print dialog appears straight after
            // it. Both use printDocument and the static counters.
            printPreviewDialog.Show();
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // The preview has already run the pages and left the counter and its preview
                // controller on the document, so printing starts again from page 1 on the printer.
                Del.l_Page = 1;
                printDocument.PrintController = new StandardPrintController();
                printDocument.Print();
            }
        }
        /// <summary>
        /// Draws one page per call: a fixed header, the column titles, the page number
        /// l_Page/l_PageNum, and up to 40 rows of listView1 starting at row (l_Page - 1) * 40. The
        /// page number is drawn before l_Page is advanced.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.DrawString("销户记录查询", new Font(new FontFamily("黑体"), 20f), Brushes.Black, 310f, 50f);
            // The version shown is the ProductVersion of the entry assembly's file.
            string Str1 = string.Format("软件版本：V{0}", FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion);
            e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 10f), Brushes.Blue, 690f, 120f);
            Str1 = string.Format("当前管理员：{0}", StartSql.USER);
            e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 10f), Brushes.Blue, 15f, 120f);
            Str1 = string.Format("打印时间：{0}", DateTime.Now.ToString());
            e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 10f), Brushes.Blue, 545f, 1055f);
            Str1 = string.Format("{0}/{1}", Del.l_Page, Del.l_PageNum);
            e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 10f), Brushes.Blue, 375f, 1055f);
            e.Graphics.DrawLine(Pens.Black, 10, 140, 810, 140);
            e.Graphics.DrawLine(Pens.Black, 10, 1050, 810, 1050);
            e.Graphics.DrawString("客户编号", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 15f, 150f);
            e.Graphics.DrawString("卡号", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 110f, 150f);
            e.Graphics.DrawString("客户单位", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 175f, 150f);
            e.Graphics.DrawString("发卡时间", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 260f, 150f);
            e.Graphics.DrawString("销户时间", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 400f, 150f);
            e.Graphics.DrawString("总充量", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 550f, 150f);
            e.Graphics.DrawString("总金额", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 630f, 150f);
            e.Graphics.DrawString("管理员ID", new Font(new FontFamily("黑体"), 10f), Brushes.Black, 740f, 150f);
            e.Graphics.DrawLine(Pens.Black, 10, 170, 810, 170);
            int Offset;
            int Skip;
            // Every page before the last takes 40 rows, advances l_Page, and asks for another
            // page. The last page takes the rest. With 95 rows, page 3 skips 80 rows and draws 95
            // - 80 = 15; with an empty list, only the headings are drawn.
            if (Del.l_Page < Del.l_PageNum)
            {
                Offset = 40;
                Skip = (Del.l_Page - 1) * 40;
                Del.l_Page++;
                e.HasMorePages = true;
            }
            else
            {
                Skip = (Del.l_Page - 1) * 40;
                Offset = Del.l_PrintCount - 40 * (Del.l_Page - 1);
                e.HasMorePages = false;
            }
            // Rows start at y 180 and step by 20, so a full page ends at 180 + 39 * 20 = 960,
            // above the footer line at 1050. The x positions match the headings drawn above.
            int NX = 180;
            for (int i = 0; i < Offset; i++)
            {
                Str1 = this.listView1.Items[i + Skip].SubItems[0].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 15f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[1].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 110f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[2].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 175f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[3].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 260f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[4].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 400f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[5].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 550f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[6].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 630f, NX);
                Str1 = this.listView1.Items[i + Skip].SubItems[7].Text;
                e.Graphics.DrawString(Str1, new Font(new FontFamily("黑体"), 8f), Brushes.Black, 740f, NX);
                NX += 20;
            }
        }
        /// <summary>
        /// Both pickers are converted to seconds since 1970 only to check their order. The end date
        /// counts through 23:59:59, so equal start and end dates cover one whole day. If the order
        /// is reversed, the list is left untouched.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DateTime DT1970 = DateTime.Parse("01/01/1970");
            TimeSpan t = DateTime.Parse(this.toolStrip1.Items[4].Text) - DT1970;
            int timeS = (int)t.TotalSeconds;
            TimeSpan t2 = DateTime.Parse(this.toolStrip1.Items[6].Text + " 23:59:59") - DT1970;
            int timeE = (int)t2.TotalSeconds;
            if (timeE < timeS)
            {
                MessageBox.Show("开始时间不能大于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The list is cleared before the query, so it stays empty when no rows match or
                // when there is no connection.
                this.listView1.BeginUpdate();
                this.listView1.Items.Clear();
                string sTime = this.toolStrip1.Items[4].Text + " 00:00:00";
                DateTime d1 = Convert.ToDateTime(sTime);
                // Both bounds are written in the yyyy-MM-dd HH:mm:ss form that button2_Click
                // stores in DelTime.
                sTime = d1.ToString("yyyy-MM-dd HH:mm:ss");
                string eTime = this.toolStrip1.Items[6].Text + " 23:59:59";
                DateTime d2 = Convert.ToDateTime(eTime);
                eTime = d2.ToString("yyyy-MM-dd HH:mm:ss");
                // Results are listed with the newest account closing first.
                string cmdText = "SELECT * FROM Del where DelTime >= '" + sTime + "' and DelTime <= '" + eTime + "' order by DelTime desc";
                DelRecord delRecord = default(DelRecord);
                if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                {
                    DataTable dataTable = StartSql.glSqlManager.DataAdapter(cmdText);
                    if (dataTable.Rows.Count == 0)
                    {
                        MessageBox.Show("该时间段无销户记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            delRecord.UserCard = Convert.ToUInt32(dataRow["UserCard"]);
                            delRecord.ManagerID = Convert.ToInt32(dataRow["ManagerID"]);
                            delRecord.UserID = Convert.ToUInt16(dataRow["UserID"]);
                            delRecord.Company = dataRow["Company"].ToString();
                            delRecord.OpenTime = dataRow["OpenTime"].ToString();
                            delRecord.DelTime = dataRow["DelTime"].ToString();
                            delRecord.AccuSteam = Convert.ToDecimal(dataRow["AccuSteam"].ToString());
                            delRecord.TotalPrice = Convert.ToDecimal(dataRow["TotalPrice"].ToString());
                            ListViewItem listViewItem = new ListViewItem();
                            listViewItem.Text = delRecord.UserID.ToString();
                            listViewItem.SubItems.Add(delRecord.UserCard.ToString());
                            listViewItem.SubItems.Add(delRecord.Company);
                            listViewItem.SubItems.Add(delRecord.OpenTime);
                            listViewItem.SubItems.Add(delRecord.DelTime);
                            listViewItem.SubItems.Add(delRecord.AccuSteam.ToString());
                            listViewItem.SubItems.Add(delRecord.TotalPrice.ToString());
                            listViewItem.SubItems.Add(delRecord.ManagerID.ToString());
                            this.listView1.Items.Add(listViewItem);
                        }
                    }
                }
                this.listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal. For example,
        /// A'B becomes A''B.
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the WHERE clause from the non-empty boxes in a fixed order: customer number, card
        /// number, company, phone, contact, address. First records whether a condition is already
        /// present, so each later condition gets an "and" prefix. Entering 12 as the customer
        /// number and A'B as the company gives " UserID = '12'  and Company = 'A''B' ". Every value
        /// goes in as quoted text, including the numeric columns.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool First = false;
            string whe = "";
            if (this.TB_BIANHAO.Text != "")
            {
                string str = string.Format(" UserID = '{0}' ", SqlText(this.TB_BIANHAO.Text));
                whe += str;
                First = true;
            }
            if (this.TB_KAHAO.Text != "")
            {
                string str;
                if (First)
                {
                    str = string.Format(" and UserCard = '{0}' ", SqlText(this.TB_KAHAO.Text));
                }
                else
                {
                    str = string.Format(" UserCard = '{0}' ", SqlText(this.TB_KAHAO.Text));
                }
                whe += str;
                First = true;
            }
            if (this.TB_DANWEI.Text != "")
            {
                string str;
                if (First)
                {
                    str = string.Format(" and Company = '{0}' ", SqlText(this.TB_DANWEI.Text));
                }
                else
                {
                    str = string.Format(" Company = '{0}' ", SqlText(this.TB_DANWEI.Text));
                }
                whe += str;
                First = true;
            }
            if (this.TB_DIANHUA.Text != "")
            {
                string str;
                if (First)
                {
                    str = string.Format(" and Phone = '{0}' ", SqlText(this.TB_DIANHUA.Text));
                }
                else
                {
                    str = string.Format(" Phone = '{0}' ", SqlText(this.TB_DIANHUA.Text));
                }
                whe += str;
                First = true;
            }
            if (this.TB_LIANXIREN.Text != "")
            {
                string str;
                if (First)
                {
                    str = string.Format(" and Name = '{0}' ", SqlText(this.TB_LIANXIREN.Text));
                }
                else
                {
                    str = string.Format(" Name = '{0}' ", SqlText(this.TB_LIANXIREN.Text));
                }
                whe += str;
                First = true;
            }
            if (this.TB_DIZHI.Text != "")
            {
                string str;
                if (First)
                {
                    str = string.Format(" and Address = '{0}' ", SqlText(this.TB_DIZHI.Text));
                }
                else
                {
                    str = string.Format(" Address = '{0}' ", SqlText(this.TB_DIZHI.Text));
                }
                whe += str;
                First = true;
            }
            string cmdText;
            // When every box is empty there is no condition, so the handler shows a message and
            // returns without querying.
            if (First)
            {
                cmdText = "SELECT * FROM Del where " + whe;
            }
            else
            {
                MessageBox.Show("请输入信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DelRecord delRecord = default(DelRecord);
            // Without a connection the handler shows nothing and gives no message.
            if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
            {
                DataTable dataTable = StartSql.glSqlManager.DataAdapter(cmdText);
                // The list is cleared only when rows come back, so a search with no match keeps
                // the previous results.
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("无此销户记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    this.listView1.BeginUpdate();
                    this.listView1.Items.Clear();
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        delRecord.UserCard = Convert.ToUInt32(dataRow["UserCard"]);
                        delRecord.ManagerID = Convert.ToInt32(dataRow["ManagerID"]);
                        delRecord.UserID = Convert.ToUInt16(dataRow["UserID"]);
                        delRecord.Company = dataRow["Company"].ToString();
                        delRecord.OpenTime = dataRow["OpenTime"].ToString();
                        delRecord.DelTime = dataRow["DelTime"].ToString();
                        delRecord.AccuSteam = Convert.ToDecimal(dataRow["AccuSteam"].ToString());
                        delRecord.TotalPrice = Convert.ToDecimal(dataRow["TotalPrice"].ToString());
                        ListViewItem listViewItem = new ListViewItem();
                        listViewItem.Text = delRecord.UserID.ToString();
                        listViewItem.SubItems.Add(delRecord.UserCard.ToString());
                        listViewItem.SubItems.Add(delRecord.Company);
                        listViewItem.SubItems.Add(delRecord.OpenTime);
                        listViewItem.SubItems.Add(delRecord.DelTime);
                        listViewItem.SubItems.Add(delRecord.AccuSteam.ToString());
                        listViewItem.SubItems.Add(delRecord.TotalPrice.ToString());
                        listViewItem.SubItems.Add(delRecord.ManagerID.ToString());
                        this.listView1.Items.Add(listViewItem);
                    }
                    this.listView1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Reads the card and fills the search boxes from its opening record, ready for a search or
        /// an account closing. Rows come in ascending time order and the loop overwrites
        /// openCardRecord each time, so the boxes show the latest row. button2_Click copies the
        /// earliest row instead.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!this.ReadIC())
            {
                MessageBox.Show("该卡未开卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                string s = string.Format(" UserID = {0} and UserCard = {1}", Del.icmisc.UserID, Del.icmisc.UserCard);
                string cmdText = "SELECT * FROM InitCard where" + s + " order by Time asc";
                OpenCardRecord openCardRecord = default(OpenCardRecord);
                if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat())
                {
                    DataTable dataTable = StartSql.glSqlManager.DataAdapter(cmdText);
                    if (dataTable.Rows.Count == 0)
                    {
                        MessageBox.Show("无开卡记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            openCardRecord.UserCard = Convert.ToUInt32(dataRow["UserCard"]);
                            openCardRecord.ManagerID = Convert.ToInt32(dataRow["ManagerID"]);
                            openCardRecord.UserID = Convert.ToUInt16(dataRow["UserID"]);
                            openCardRecord.State = Convert.ToInt32(dataRow["State"]);
                            openCardRecord.strTime = dataRow["Time"].ToString();
                            openCardRecord.Address = dataRow["Address"].ToString();
                            openCardRecord.Company = dataRow["Company"].ToString();
                            openCardRecord.Name = dataRow["Name"].ToString();
                            openCardRecord.Phone = dataRow["Phone"].ToString();
                        }
                        this.TB_BIANHAO.Text = openCardRecord.UserID.ToString();
                        this.TB_KAHAO.Text = openCardRecord.UserCard.ToString();
                        this.TB_DANWEI.Text = openCardRecord.Company;
                        this.TB_DIANHUA.Text = openCardRecord.Phone;
                        this.TB_LIANXIREN.Text = openCardRecord.Name;
                        this.TB_DIZHI.Text = openCardRecord.Address;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the reader opened in Del_Load, using the same check that the handle is above
        /// zero.
        /// </summary>
        private void Del_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.icdev > 0)
            {
                URF33.rf_exit(this.icdev);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// toolStrip1 gets six items here, and Del_Load relies on their order when it inserts the
        /// date pickers at indexes 4 and 6. The columns of listView1 follow the order of the
        /// SubItems added by the handlers and read by MyPrintDocument_PrintPage.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Del));
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel6 = new ToolStripLabel();
            this.toolStripButton1 = new ToolStripButton();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.groupBox1 = new GroupBox();
            this.button1 = new Button();
            this.TB_KAHAO = new TextBox();
            this.label10 = new Label();
            this.TB_DANWEI = new TextBox();
            this.TB_BIANHAO = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.button2 = new Button();
            this.toolStrip4 = new ToolStrip();
            this.toolStripLabel7 = new ToolStripLabel();
            this.TS_LBL_LIANJIE = new ToolStripLabel();
            this.toolStripLabel11 = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel12 = new ToolStripLabel();
            this.TS_LBL_IC = new ToolStripLabel();
            this.button3 = new Button();
            this.TB_DIZHI = new TextBox();
            this.label9 = new Label();
            this.TB_DIANHUA = new TextBox();
            this.label8 = new Label();
            this.TB_LIANXIREN = new TextBox();
            this.label7 = new Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripLabel2,
                this.toolStripButton3,
                this.toolStripButton2,
                this.toolStripLabel1,
                this.toolStripLabel6,
                this.toolStripButton1
            });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1018, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(92, 22);
            this.toolStripLabel2.Text = "销户记录查询   ";
            this.toolStripButton3.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = (Image)resources.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(81, 22);
            this.toolStripButton3.Text = "  Excel导出  ";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            this.toolStripButton2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = (Image)resources.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(84, 22);
            this.toolStripButton2.Text = "      打印      ";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(88, 22);
            this.toolStripLabel1.Text = "    开始时间    ";
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new Size(88, 22);
            this.toolStripLabel6.Text = "    结束时间    ";
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(76, 22);
            this.toolStripButton1.Text = "     查询     ";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.listView1.AllowColumnReorder = true;
            this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView1.BackColor = SystemColors.Control;
            this.listView1.Columns.AddRange(new ColumnHeader[]
            {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6,
                this.columnHeader7,
                this.columnHeader8
            });
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new Point(0, 28);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(1019, 379);
            this.listView1.TabIndex = 28;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.columnHeader1.Text = "客户编号";
            this.columnHeader1.Width = 80;
            this.columnHeader2.Text = "卡号";
            this.columnHeader2.TextAlign = HorizontalAlignment.Center;
            this.columnHeader2.Width = 80;
            this.columnHeader3.Text = "客户单位";
            this.columnHeader3.TextAlign = HorizontalAlignment.Center;
            this.columnHeader3.Width = 80;
            this.columnHeader4.Text = "发卡时间";
            this.columnHeader4.TextAlign = HorizontalAlignment.Center;
            this.columnHeader4.Width = 160;
            this.columnHeader5.Text = "销户时间";
            this.columnHeader5.TextAlign = HorizontalAlignment.Center;
            this.columnHeader5.Width = 140;
            this.columnHeader6.Text = "总充量";
            this.columnHeader6.TextAlign = HorizontalAlignment.Center;
            this.columnHeader6.Width = 173;
            this.columnHeader7.Text = "总金额";
            this.columnHeader7.TextAlign = HorizontalAlignment.Center;
            this.columnHeader8.Text = "管理员ID";
            this.columnHeader8.TextAlign = HorizontalAlignment.Center;
            this.columnHeader8.Width = 165;
            this.groupBox1.BackColor = SystemColors.Control;
            this.groupBox1.Controls.Add(this.TB_DIZHI);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.TB_DIANHUA);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.TB_LIANXIREN);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.TB_KAHAO);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.TB_DANWEI);
            this.groupBox1.Controls.Add(this.TB_BIANHAO);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.groupBox1.Location = new Point(-1, 411);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1019, 165);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "销户";
            this.button1.BackColor = Color.DarkSlateBlue;
            this.button1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(884, 56);
            this.button1.Margin = new Padding(2, 2, 2, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(86, 65);
            this.button1.TabIndex = 17;
            this.button1.Text = "查询";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.TB_KAHAO.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_KAHAO.Location = new Point(405, 35);
            this.TB_KAHAO.MaxLength = 10;
            this.TB_KAHAO.Name = "TB_KAHAO";
            this.TB_KAHAO.Size = new Size(198, 26);
            this.TB_KAHAO.TabIndex = 14;
            this.label10.AutoSize = true;
            this.label10.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label10.Location = new Point(343, 38);
            this.label10.Name = "label10";
            this.label10.Size = new Size(37, 20);
            this.label10.TabIndex = 16;
            this.label10.Text = "卡号";
            this.TB_DANWEI.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_DANWEI.Location = new Point(132, 76);
            this.TB_DANWEI.MaxLength = 32;
            this.TB_DANWEI.Name = "TB_DANWEI";
            this.TB_DANWEI.Size = new Size(177, 26);
            this.TB_DANWEI.TabIndex = 15;
            this.TB_BIANHAO.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_BIANHAO.Location = new Point(132, 35);
            this.TB_BIANHAO.MaxLength = 4;
            this.TB_BIANHAO.Name = "TB_BIANHAO";
            this.TB_BIANHAO.Size = new Size(177, 26);
            this.TB_BIANHAO.TabIndex = 13;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label6.Location = new Point(51, 80);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 20);
            this.label6.TabIndex = 12;
            this.label6.Text = "客户单位";
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label5.Location = new Point(51, 40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 20);
            this.label5.TabIndex = 11;
            this.label5.Text = "客户编号";
            this.button2.BackColor = Color.FromArgb(255, 128, 0);
            this.button2.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(774, 55);
            this.button2.Margin = new Padding(2, 2, 2, 2);
            this.button2.Name = "button2";
            this.button2.Size = new Size(86, 65);
            this.button2.TabIndex = 9;
            this.button2.Text = "销户";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.toolStrip4.Dock = DockStyle.Bottom;
            this.toolStrip4.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripLabel7,
                this.TS_LBL_LIANJIE,
                this.toolStripLabel11,
                this.toolStripSeparator1,
                this.toolStripLabel12,
                this.TS_LBL_IC
            });
            this.toolStrip4.Location = new Point(0, 581);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new Size(1018, 25);
            this.toolStrip4.TabIndex = 30;
            this.toolStrip4.Text = "toolStrip4";
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new Size(56, 22);
            this.toolStripLabel7.Text = "连接状态";
            this.TS_LBL_LIANJIE.Name = "TS_LBL_LIANJIE";
            this.TS_LBL_LIANJIE.Size = new Size(44, 22);
            this.TS_LBL_LIANJIE.Text = "未连接";
            this.toolStripLabel11.Name = "toolStripLabel11";
            this.toolStripLabel11.Size = new Size(252, 22);
            this.toolStripLabel11.Text = "                                                             ";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.toolStripLabel12.Name = "toolStripLabel12";
            this.toolStripLabel12.Size = new Size(32, 22);
            this.toolStripLabel12.Text = "IC卡";
            this.TS_LBL_IC.Name = "TS_LBL_IC";
            this.TS_LBL_IC.Size = new Size(0, 22);
            this.button3.BackColor = Color.LimeGreen;
            this.button3.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(663, 55);
            this.button3.Margin = new Padding(2, 2, 2, 2);
            this.button3.Name = "button3";
            this.button3.Size = new Size(86, 65);
            this.button3.TabIndex = 18;
            this.button3.Text = "读卡";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.TB_DIZHI.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_DIZHI.Location = new Point(306, 116);
            this.TB_DIZHI.Name = "TB_DIZHI";
            this.TB_DIZHI.Size = new Size(297, 26);
            this.TB_DIZHI.TabIndex = 23;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label9.Location = new Point(256, 120);
            this.label9.Name = "label9";
            this.label9.Size = new Size(37, 20);
            this.label9.TabIndex = 24;
            this.label9.Text = "地址";
            this.TB_DIANHUA.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_DIANHUA.Location = new Point(405, 76);
            this.TB_DIANHUA.MaxLength = 20;
            this.TB_DIANHUA.Name = "TB_DIANHUA";
            this.TB_DIANHUA.Size = new Size(198, 26);
            this.TB_DIANHUA.TabIndex = 20;
            this.label8.AutoSize = true;
            this.label8.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label8.Location = new Point(345, 80);
            this.label8.Name = "label8";
            this.label8.Size = new Size(37, 20);
            this.label8.TabIndex = 21;
            this.label8.Text = "电话";
            this.TB_LIANXIREN.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.TB_LIANXIREN.Location = new Point(132, 116);
            this.TB_LIANXIREN.MaxLength = 20;
            this.TB_LIANXIREN.Name = "TB_LIANXIREN";
            this.TB_LIANXIREN.Size = new Size(93, 26);
            this.TB_LIANXIREN.TabIndex = 22;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label7.Location = new Point(54, 120);
            this.label7.Name = "label7";
            this.label7.Size = new Size(51, 20);
            this.label7.TabIndex = 19;
            this.label7.Text = "联系人";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1018, 606);
            base.Controls.Add(this.toolStrip4);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.toolStrip1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "Del";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "销户";
            base.FormClosed += new FormClosedEventHandler(this.Del_FormClosed);
            base.Load += new EventHandler(this.Del_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
