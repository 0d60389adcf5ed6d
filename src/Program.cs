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

            StartSql.StartSqlEx();
            if (StartSql.glSqlManager == null)
            {
                MessageBox.Show("数据库连接失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            StartSql.InitManager();
            StartSql.InitCardKey();

            Fm_Login login = new Fm_Login();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new Fm_View());
            }
        }
    }
}
