/*
 * Starts the application: sets up visual styles, connects to the database and seeds required
 * records, then shows the login dialog and runs the main view only if login returns OK.
 */
using System;
using System.Windows.Forms;

namespace Charge
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Stops before any window opens if the database cannot be reached.
            if (!Connect())
            {
                return;
            }

            Fm_Login login = new Fm_Login();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Fm_View());
            }
        }

        /// <summary>
        /// 连接数据库，确保管理员账户与卡密存在；失败时提示
        /// </summary>
        public static bool Connect()
        {
            StartSql.StartSqlEx();
            // Failure is detected only by glSqlManager staying null; both init calls below need it
            // set.
            if (StartSql.glSqlManager == null)
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            StartSql.InitManager();
            StartSql.InitCardKey();
            return true;
        }
    }
}
