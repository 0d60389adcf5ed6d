using System;
using System.Windows.Forms;

namespace Charge
{
    /// <summary>
    /// 账户：操作员列表、添加操作员、修改当前用户密码
    /// </summary>
    public partial class Account : Form
    {
        public Account()
        {
            InitializeComponent();
        }

        private void Account_Load(object sender, EventArgs e)
        {
            CB_PERMISSION.SelectedIndex = 1;
            ListManager();
        }

        private void ListManager()
        {
            StartSql.ReadManager();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (Manager manager in StartSql.GetManager())
            {
                ListViewItem item = new ListViewItem();
                item.Text = manager.ManagerID.ToString();
                item.SubItems.Add(manager.Name);
                item.SubItems.Add(manager.Phone);
                item.SubItems.Add(manager.Company);
                item.SubItems.Add(manager.Part);
                item.SubItems.Add(manager.Permissions == 0 ? "管理员" : "操作员");
                item.SubItems.Add(manager.LoginName);
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();
        }

        /// <summary>
        /// 添加操作员，管理员才能操作
        /// </summary>
        private void BT_ADD_Click(object sender, EventArgs e)
        {
            if (StartSql.YOUKE == 1)
            {
                MessageBox.Show("游客无法添加操作员，请用管理员身份登录操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (StartSql.PERMISSION != 0)
            {
                MessageBox.Show("操作员无法添加操作员，请用管理员身份操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_LOGINNAME.Text == "")
            {
                MessageBox.Show("登录名不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_PASSWD.Text == "")
            {
                MessageBox.Show("密码不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StartSql.ReadManager();
            Manager manager = new Manager();
            foreach (Manager m in StartSql.GetManager())
            {
                manager.ManagerID = Math.Max(manager.ManagerID, m.ManagerID);
            }
            manager.ManagerID++;
            manager.Name = TB_NAME.Text;
            manager.Phone = TB_PHONE.Text;
            manager.Company = TB_COMPANY.Text;
            manager.Part = TB_PART.Text;
            manager.Permissions = CB_PERMISSION.SelectedIndex;
            manager.LoginName = TB_LOGINNAME.Text;
            manager.Password = TB_PASSWD.Text;
            if (!StartSql.WriteManager(manager))
            {
                MessageBox.Show("添加操作员失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ListManager();
            StartSql.WriteSystemLog("添加操作员" + manager.LoginName);
            MessageBox.Show("添加操作员成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 修改当前登录用户的密码
        /// </summary>
        private void BT_PASSWD_Click(object sender, EventArgs e)
        {
            if (StartSql.YOUKE == 1)
            {
                MessageBox.Show("游客无法修改密码，请用操作员身份登录操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (TB_PW_OLD.Text != StartSql.PASSWD)
            {
                MessageBox.Show("原密码输入错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (TB_PW_NEW.Text == "")
            {
                MessageBox.Show("新密码不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Manager manager = new Manager();
            manager.ManagerID = StartSql.MANID;
            manager.LoginName = StartSql.USER;
            manager.Password = TB_PW_NEW.Text;
            if (!StartSql.UpdateManager(manager))
            {
                MessageBox.Show("修改密码失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            StartSql.PASSWD = manager.Password;
            StartSql.WriteSystemLog("修改密码");
            MessageBox.Show("修改密码成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
