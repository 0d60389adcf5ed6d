/*
 * Its buttons each open a new instance of another form: InitCard, Recharge, Reissue, Del,
 * SystemInfo, Account or Remote. On load, a session with YOUKE 0 reads every Regist row into the
 * static lRegist list and computes this machine's identity. It sets l_sure and StartSql.l_Registed
 * to 1 only when some row's Info matches; other forms such as Fm_CardPassword read that flag. A
 * registered session on database type 0 may also open the remote database and start the GPRS
 * server. On close, a non-guest session prunes old backups, writes a new one, stops the GPRS
 * server and exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Reflection;
using System.Diagnostics;

namespace Charge
{
    public partial class Fm_View : Form
    {
        /// <summary>
        /// 定义容器存储数据库中数据
        /// </summary>
        public static List<Regist> lRegist = new List<Regist>();
        /// <summary>
        /// 判定是否注册，1已注册
        /// </summary>
        public static int l_sure = 0;

        public Fm_View()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 发卡功能页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_InitCard_Click(object sender, EventArgs e)
        {
            // Each click creates and shows a new non-modal instance, so repeated clicks open
            // several windows.
            InitCard initCard = new InitCard();
            initCard.Show();
            
        }
        /// <summary>
        /// 充值页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Charge_Click(object sender, EventArgs e)
        {
            Recharge recharge = new Recharge();
            recharge.Show();

        }
        /// <summary>
        /// 关闭页面后，执行的语句
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Fm_View_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Guests skip the backup and GPRS shutdown but still reach Application.Exit below.
            if (StartSql.YOUKE != 1)
            {
                //关闭时备份数据库
                string bakDir = Environment.CurrentDirectory + "\\ChargeDBbak";
                if (!Directory.Exists(bakDir))
                {
                    Directory.CreateDirectory(bakDir);
                }
                DateTime now = DateTime.Now;
                DirectoryInfo dirInfo = new DirectoryInfo(bakDir);
                string ext;
                // The extension decides which old backups are pruned: .bak for the MICROSOFT type
                // and .db otherwise, so files of the other type are left alone.
                if (SqlManager.SQLTYPE == (int)SqlManager.SQLTYPEINT.MICROSOFT)
                {
                    ext = ".bak";
                }
                else
                {
                    ext = ".db";
                }
                //删除超过93天的备份文件
                foreach (FileInfo file in dirInfo.GetFiles())
                {
                    if (Path.GetExtension(file.Name) == ext)
                    {
                        DateTime writeTime = Convert.ToDateTime(file.LastWriteTime.ToString());
                        // 8035200 seconds is 93 × 86400, so a file last written 93 days ago or
                        // earlier is deleted.
                        if ((now - writeTime).TotalSeconds >= 8035200)
                        {
                            file.Delete();
                        }
                    }
                }
                DateTime t = DateTime.Now;
                // The fields are not zero-padded, so stamps vary in length and need not sort by
                // time.
                string stamp = string.Format("{0}{1}{2}{3}{4}{5}", t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
                string bakFile = bakDir + "\\" + "ChargeManager" + stamp;
                if (SqlManager.SQLTYPE == (int)SqlManager.SQLTYPEINT.MICROSOFT)
                {
                    bakFile += ".bak";
                    // Single quotes in the path are doubled so it stays inside the T-SQL string
                    // literal. The database server writes the backup to that path.
                    string sqlcmd = "BACKUP DATABASE ChargeManager TO DISK = N'" + bakFile.Replace("'", "''") + "'";
                    // The log entry is written only when the call reports success; a failure shows
                    // nothing.
                    if (StartSql.glSqlManager.ExecuteUpdate(sqlcmd))
                    {
                        StartSql.WriteSystemLog("关闭时导出数据库");
                    }
                }
                else if (StartSql.glSqlManager.BackupSqliteDB(bakFile + ".db"))
                {
                    StartSql.WriteSystemLog("关闭时导出数据库");
                }
                GPRSServer.StopGPRSServer_O();
            }
            // Closing this form ends the whole application, including any other open forms.
            Application.Exit();
        }

        private void BTN_Account_Click(object sender, EventArgs e)
        {
            Account account = new Account();
            account.Show();
        }

        private void BTN_System_Click(object sender, EventArgs e)
        {
            SystemInfo systemInfo = new SystemInfo();
            systemInfo.Show();
        }

        /// <summary>
        /// 补卡功能页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTN_Patch_Click(object sender, EventArgs e)
        {
            Reissue reissue = new Reissue();
            reissue.Show();
        }

        private void BTN_Del_Click(object sender, EventArgs e)
        {
            Del del = new Del();
            del.Show();
        }

        private void Fm_View_Load(object sender, EventArgs e)
        {
            // Registration is checked only when YOUKE is 0; otherwise l_Registed is set to 0.
            if (StartSql.YOUKE == 0)
            {
        
                //判断此电脑是否已注册
                l_sure = 0;
                // l_sure was just reset to 0, so a missing or disconnected manager, or no matching
                // row, leaves the copy unregistered.
                if (StartSql.glSqlManager != null && StartSql.glSqlManager.GetConnectStat() == true)
                {
                    string sqlcmd2 = "SELECT * FROM Regist";
                    Regist regist;
                    regist = new Regist();

                    // The static list is cleared before refilling so that a repeated load does not
                    // accumulate rows.
                    lRegist.Clear();
                    DataTable dt2 = StartSql.glSqlManager.DataAdapter(sqlcmd2);
                    foreach (DataRow dr in dt2.Rows)
                    {
                        regist.Info = dr["Info"].ToString();
                        regist.Passwd = dr["Passwd"].ToString();
                        lRegist.Add(regist);
                    }

                    string order;
                    // The identity compared with Info depends on the database type: the disk
                    // volume serial for type 0, GetSerialNumber otherwise.
                    if (SqlManager.SQLTYPE == 0)
                    {
                        order = Fm_Regist.GetDiskVolumeSerialNumber();
                    }
                    else
                    {
                        order = Fm_Regist.GetSerialNumber();
                    }
                    for (int i = 0; i < lRegist.Count; i++)
                    {
                        if (order == lRegist[i].Info)
                        {
                            l_sure = 1;
                            break;
                        }
                    }
                }
                

                if (l_sure == 1)
                {
                    
                    FileVersionInfo myFileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                    label2.Text = string.Format("软件已注册,版本V{0}", myFileVersion.ProductVersion);
                    StartSql.l_Registed = 1;
                    if (SqlManager.SQLTYPE == 0)
                    {
                        // The remote connection is attempted only when strRemote is "1". The GPRS
                        // check below runs either way and needs glSqlManager_O to be connected.
                        if (StartSql._param.strRemote == "1")
                        {
                            StartSql_O.StartSqlEx_O();
                        }
                        //远程数据库连接成功则启动GPRS服务
                        if (StartSql_O.glSqlManager_O != null && StartSql_O.glSqlManager_O.GetConnectStat() == true)
                        {
                            // The GPRS server is started with the database host from StartSql_O's
                            // settings.
                            GPRSServer.StartGPRSServerEx_O(StartSql_O._param.strDBHost);
                            return;
                        }
                    }
                }
                else
                {
                    StartSql.l_Registed = 0;
                    return;
                }
            }
            else
            {
                StartSql.l_Registed = 0;
            }
            
        }

        private void BTN_REMOTE_Click(object sender, EventArgs e)
        {
            // The remote form opens only for the MICROSOFT type; any other type gets an
            // information box instead.
            if (SqlManager.SQLTYPE == (int)SqlManager.SQLTYPEINT.MICROSOFT)
            {
                Remote remote = new Remote();
                remote.Show();
                return;
            }
            MessageBox.Show("本地数据库，无法调用远程功能。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
