/*
 * Lists the GPRS stations known to the running GPRS server and the remote charge history, and
 * sends a remote charge to one selected station. The charge handler checks and parses the inputs
 * and fills a RemoteData record. It writes the amount to the device first, then carries on the
 * customer's running totals from their newest earlier record, saves the record and reloads the
 * history. Both lists are cleared and rebuilt each time they are filled.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 远程：站点状态、经 GPRS 网关远程充值、远程充值记录 (MS SQL 模式)
    /// </summary>
    public partial class Remote : Form
    {
        public Remote()
        {
            InitializeComponent();
        }

        private void Remote_Load(object sender, EventArgs e)
        {
            // With no device manager there is nothing to list or charge, so the form closes during
            // Load; the return keeps the rest of Load from running.
            if (GPRSServer.managerDev == null)
            {
                MessageBox.Show("GPRS服务未启动，无法远程充值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (GPRSDev dev in GPRSServer.managerDev.lGPRSDevList)
            {
                ListViewItem item = new ListViewItem();
                item.Text = dev.m_strStatName;
                item.SubItems.Add(dev.m_strGPRSID);
                item.SubItems.Add(dev.m_bOnline ? "在线" : "离线");
                // The device object is kept in Tag so the charge handler can get it back from the
                // selected row.
                item.Tag = dev;
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
            ListRemote();
        }

        /// <summary>
        /// 列出远程充值记录，最新的在前
        /// </summary>
        private void ListRemote()
        {
            // Rows show newest first by Time; AccuSteam and TotalPrice are the customer's running
            // totals as of that charge.
            DataRowCollection drc = StartSql.glSqlManager.DataAdapter("SELECT * FROM Remote order by Time desc").Rows;
            listView2.BeginUpdate();
            listView2.Items.Clear();
            foreach (DataRow dr in drc)
            {
                ListViewItem item = new ListViewItem();
                item.Text = dr["DotName"].ToString();
                item.SubItems.Add(dr["UserID"].ToString());
                item.SubItems.Add(dr["Company"].ToString());
                item.SubItems.Add(dr["NearSteam"].ToString());
                item.SubItems.Add(dr["Price"].ToString());
                item.SubItems.Add(dr["AccuSteam"].ToString());
                item.SubItems.Add(dr["TotalPrice"].ToString());
                item.SubItems.Add(dr["GPRSID"].ToString());
                item.SubItems.Add(dr["Time"].ToString());
                listView2.Items.Add(item);
            }
            listView2.EndUpdate();
        }

        private void BT_CHARGE_Click(object sender, EventArgs e)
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
            if (TB_DANJIA.Text == "")
            {
                MessageBox.Show("单价不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_CL.Text == "")
            {
                MessageBox.Show("充量不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ushort userID;
            uint userCard;
            decimal danjia, chongliang;
            // The customer number must parse as a ushort (0 to 65535) and the card number as a
            // uint, so text like "-5" fails; the two boxes allow at most 4 and 10 characters.
            if (!ushort.TryParse(TB_BIANHAO.Text, out userID))
            {
                MessageBox.Show("客户编号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TB_KAHAO.Text, out userCard))
            {
                MessageBox.Show("卡号要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!decimal.TryParse(TB_DANJIA.Text, out danjia))
            {
                MessageBox.Show("单价要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!decimal.TryParse(TB_CL.Text, out chongliang))
            {
                MessageBox.Show("充量要为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The station is checked last; MultiSelect is off, so index 0 below is the single
            // selected row.
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择站点", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GPRSDev dev = (GPRSDev)listView1.SelectedItems[0].Tag;

            RemoteData rd = new RemoteData();
            rd.DotName = dev.m_strStatName;
            rd.GPRSID = dev.m_strGPRSID;
            rd.UserID = userID;
            rd.ComPany = TB_DANWEI.Text;
            // Price and quantity are rounded to 2 places, but the amount comes from the unrounded
            // inputs: 3.456 × 10.004 = 34.573824 → 34.57, not 3.46 × 10.00 = 34.60.
            rd.Price = Math.Round(danjia, 2);
            rd.NearSteam = Math.Round(chongliang, 2);
            rd.NowPrice = Math.Round(chongliang * danjia, 2);
            DateTime now = DateTime.Now;
            rd.strTime = now.ToString("yyyy-MM-dd HH:mm:ss");

            // 与充值相同：chongzhi 下发金额，否则下发充量
            decimal money = (StartSql._param.strSelect == "chongzhi") ? rd.NowPrice : rd.NearSteam;
            // The same timestamp goes to the device and to the record; if the device write fails,
            // nothing is saved.
            if (!dev.WriteMoney(userCard, userID, now, dev.m_strGPRSID, money))
            {
                MessageBox.Show("远程充值失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 累计量接着该客户上一条远程充值记录
            foreach (DataRow dr in StartSql.glSqlManager.DataAdapter("SELECT * FROM Remote order by Time desc").Rows)
            {
                // Rows come newest first, so the first match holds this customer's latest totals;
                // with no match the totals keep RemoteData's starting values.
                if (Convert.ToUInt16(dr["UserID"]) == userID)
                {
                    rd.AccuSteam = Convert.ToDecimal(dr["AccuSteam"]);
                    rd.TotalPrice = Convert.ToDecimal(dr["TotalPrice"]);
                    break;
                }
            }
            // For example, a last AccuSteam of 20 and a charge of 10 give 30.
            rd.AccuSteam += rd.NearSteam;
            rd.TotalPrice += rd.NowPrice;
            // The history reloads and the log entry is written only after the save succeeds.
            if (!StartSql.WriteRemote(rd))
            {
                MessageBox.Show("写数据库失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ListRemote();
            StartSql.WriteSystemLog("远程充值");
            MessageBox.Show("远程充值成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
