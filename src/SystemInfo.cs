/*
 * Settings window for the charging and display modes, the card-key window, the system log and
 * database import. On load, each pair of radio buttons is set from the strings in StartSql._param.
 * Saving writes the pair back through StartSql.UpdateFile and StartSql.UpdateShow as index 0 or 1.
 * The log button refills listView1 from StartSql. Import passes a chosen .db file to
 * glSqlManager.ImportSqliteDB and then reconnects through Program.Connect.
 */
using System;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 信息：充值方式、显示方式、卡密设置、系统日志、导入数据库
    /// </summary>
    public partial class SystemInfo : Form
    {
        public SystemInfo()
        {
            InitializeComponent();
        }

        private void SystemInfo_Load(object sender, EventArgs e)
        {
            // Each pair is set from one string test: any value other than "chongzhi" or "zongjia",
            // null included, selects the second button of that pair.
            RB_CHONGZHI.Checked = StartSql._param.strSelect == "chongzhi";
            RB_CHONGLIANG.Checked = !RB_CHONGZHI.Checked;
            RB_ZONGJIA.Checked = StartSql._param.strShow == "zongjia";
            RB_ZONGLIANG.Checked = !RB_ZONGJIA.Checked;
        }

        /// <summary>
        /// 充值方式与显示方式写入 DataBaseParam.xml
        /// </summary>
        private void BT_SAVE_Click(object sender, EventArgs e)
        {
            // Index 0 stands for the first button of each pair and 1 for the second, matching the
            // string tests in SystemInfo_Load.
            StartSql.UpdateFile(RB_CHONGZHI.Checked ? 0 : 1);
            StartSql.UpdateShow(RB_ZONGJIA.Checked ? 0 : 1);
            StartSql.WriteSystemLog("修改充值方式和显示方式");
            MessageBox.Show("保存设置成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void BT_CARDKEY_Click(object sender, EventArgs e)
        {
            Fm_CardPassword cardPassword = new Fm_CardPassword();
            cardPassword.Show();
        }

        private void BT_LOG_Click(object sender, EventArgs e)
        {
            // ReadSystemLog is called before GetSystemLog is enumerated. BeginUpdate and EndUpdate
            // hold back repainting until every row is added.
            StartSql.ReadSystemLog();
            listView1.BeginUpdate();
            // Clearing first makes each click replace the list rather than append a second copy of
            // the log.
            listView1.Items.Clear();
            foreach (SystemLog log in StartSql.GetSystemLog())
            {
                ListViewItem item = new ListViewItem();
                item.Text = log.Time;
                item.SubItems.Add(log.Info);
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
        }

        /// <summary>
        /// 用选定的文件替换 ChargeManager.db，再重新连接数据库
        /// </summary>
        private void BT_IMPORT_Click(object sender, EventArgs e)
        {
            // The database type is checked before the file dialog opens, so no file is chosen for
            // an MS SQL setup.
            if (SqlManager.SQLTYPE == (int)SqlManager.SQLTYPEINT.MICROSOFT)
            {
                MessageBox.Show("MS SQL数据库，无法导入。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "SQLite 数据库(*.db)|*.db";
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            bool succ = StartSql.glSqlManager.ImportSqliteDB(ofd.FileName);
            // Reconnection runs whether or not the import succeeded. If it fails, the handler
            // returns without any message of its own, and neither the failure message nor the log
            // entry follows.
            if (!Program.Connect())
            {
                return;
            }
            if (!succ)
            {
                MessageBox.Show("导入数据库失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The log entry is written only after both the import and the reconnection have
            // succeeded.
            StartSql.WriteSystemLog("导入数据库");
            MessageBox.Show("导入数据库成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
