/*
 * Lets an administrator replace the card key. The same guest, registration and permission checks
 * run when the form loads and again on click, and each failed check closes the form with a
 * warning. Only after they pass is the stored key read, compared with the old-key box and replaced
 * through StartSql.
 */
using System;
using System.Windows.Forms;
using System.Text;


namespace Charge
{
    /// <summary>
    /// 设置卡密
    /// </summary>
    public partial class Fm_CardPassword : Form
    {
        public Fm_CardPassword()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 设置卡密页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Fm_CardPassword_Load(object sender, EventArgs e)
        {
            // The checks read static flags set elsewhere; StartSql.l_Registed, for example, is set
            // by Fm_View on load. A guest is rejected before registration or permission is looked
            // at.
            if (StartSql.YOUKE == 1)
            {
                MessageBox.Show("游客无法设置卡密，请用管理员身份登录操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            if (StartSql.l_Registed != 1)
            {
                MessageBox.Show("请先注册，再设置卡密", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            

            // Only PERMISSION 0 passes; any other value closes the form.
            if (StartSql.PERMISSION != 0)
            {
                MessageBox.Show("操作员无法设置卡密，请用管理员身份操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            
        }
        /// <summary>
        /// 设置卡密
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            // The checks are repeated here, so a click still fails if the static flags have
            // changed since the form loaded.
            if (StartSql.YOUKE == 1)
            {
                MessageBox.Show("游客无法设置卡密，请用管理员身份登录操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            if (StartSql.l_Registed != 1)
            {
                MessageBox.Show("请先注册，再设置卡密", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            if (StartSql.PERMISSION != 0)
            {
                MessageBox.Show("操作员无法设置卡密，请用管理员身份操作", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            // ReadCardKey fills StartSql.KEYA, which the comparison below decodes, so it must run
            // first.
            StartSql.ReadCardKey();
            // The stored key bytes are decoded as UTF-8, less the zero bytes that pad them to 6. A
            // wrong old key keeps the form open for a retry, while either update outcome closes it.
            if (Encoding.UTF8.GetString(StartSql.KEYA).TrimEnd('\0').CompareTo(TB_PW_OLD.Text) == 0)
            {
                // The new record is enabled and carries the new-key text as typed, which the text
                // box limits to 6 characters.
                CardKey ck = new CardKey();
                ck.Enable = 1;
                ck.KeyA = TB_PW_NEW.Text;
                if (StartSql.UpdateCardKey(ck))
                {
                    MessageBox.Show("修改卡密成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The log entry is written only after a successful update.
                    StartSql.WriteSystemLog("修改卡密操作");
                    Close();
                }
                else
                {
                    MessageBox.Show("修改卡密失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            }
            else
            {
                MessageBox.Show("原卡密输入错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
        }
    }
}
