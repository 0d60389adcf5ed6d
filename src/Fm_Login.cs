using System;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 登录
    /// </summary>
    public partial class Fm_Login : Form
    {
        public Fm_Login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用户名和密码与 Manager 表比对，成功则记下当前操作员
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            if (TB_USER.Text == "")
            {
                MessageBox.Show("用户名不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_PASSWD.Text == "")
            {
                MessageBox.Show("密码不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StartSql.ReadManager();
            foreach (Manager manager in StartSql.GetManager())
            {
                if (manager.LoginName == TB_USER.Text && manager.Password == TB_PASSWD.Text)
                {
                    StartSql.USER = manager.LoginName;
                    StartSql.PASSWD = manager.Password;
                    StartSql.MANID = manager.ManagerID;
                    StartSql.PERMISSION = manager.Permissions;
                    StartSql.YOUKE = 0;
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MessageBox.Show("用户名或密码错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 游客登录
        /// </summary>
        private void BT_YOUKE_Click(object sender, EventArgs e)
        {
            StartSql.YOUKE = 1;
            DialogResult = DialogResult.OK;
        }
    }
}
