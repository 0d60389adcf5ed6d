/*
 * xUnit tests for the Account window: adding operators and changing a password. The constructor
 * calls App.Start for a fresh directory and database with admin logged in, and Dispose closes
 * every window a test opened. Each test fills text boxes with Ui.Set, calls a click handler by
 * name inside Ui.Do, and compares the strings Ui.Do returns with the expected message texts. It
 * then checks the list, the database tables or a fresh App.Login.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Charge.Tests
{
    public class AccountTests : IDisposable
    {
        public AccountTests()
        {
            App.Start();
        }

        public void Dispose()
        {
            App.CloseAll();
        }

        static void Fill(Account form, string loginName, string password)
        {
            // The name and phone are fixed, so the refusal cases differ only in login name,
            // password or the role set on StartSql.
            Ui.Set(form, "TB_NAME", "钱十");
            Ui.Set(form, "TB_PHONE", "101");
            Ui.Set(form, "TB_LOGINNAME", loginName);
            Ui.Set(form, "TB_PASSWD", password);
        }

        [Fact]
        public void AddOperator_ListedLoggedAndCanLogIn()
        {
            Account form = App.Open<Account>();
            ListView list = Ui.Get<ListView>(form, "listView1");
            // The first row is the admin seeded at start: column 0 holds its id, column 5 its role
            // and column 6 its login name.
            Assert.Equal("1 管理员 admin", string.Join(" ", list.Items[0].Text, list.Items[0].SubItems[5].Text, list.Items[0].SubItems[6].Text));
            Assert.Equal(7, list.Columns.Count);

            Fill(form, "op", "pw");
            Assert.Equal(new[] { "添加操作员成功" }, Ui.Do(() => Ui.Click(form, "BT_ADD_Click")));
            Assert.Equal("2 钱十 101 操作员 op", string.Join(" ", list.Items[1].Text, list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text, list.Items[1].SubItems[5].Text, list.Items[1].SubItems[6].Text));
            // The log text is expected to join the acting role and login name with the new login
            // name, with no separators.
            Assert.Equal(1, StartSql.glSqlManager.DataAdapter("SELECT * FROM SystemLog WHERE Info = '管理员admin添加操作员op'").Rows.Count);

            Assert.True(App.Login("op", "pw"));
            // After logging in as op, MANID is 2, the id shown in the new list row, and PERMISSION
            // is 1, the same value the refusal case below sets for an operator.
            Assert.Equal("op 2 1", string.Join(" ", StartSql.USER, StartSql.MANID, StartSql.PERMISSION));
        }

        [Fact]
        public void AddOperator_Refusals()
        {
            Account form = App.Open<Account>();
            Fill(form, "", "pw");
            Assert.Equal(new[] { "登录名不能为空" }, Ui.Do(() => Ui.Click(form, "BT_ADD_Click")));
            Fill(form, "op", "");
            Assert.Equal(new[] { "密码不能为空" }, Ui.Do(() => Ui.Click(form, "BT_ADD_Click")));
            Fill(form, "op", "pw");
            StartSql.PERMISSION = 1;
            Assert.Equal(new[] { "操作员无法添加操作员，请用管理员身份操作" }, Ui.Do(() => Ui.Click(form, "BT_ADD_Click")));
            // PERMISSION is still 1 here, yet the guest message is expected, so the guest check
            // takes precedence over the operator check.
            StartSql.YOUKE = 1;
            Assert.Equal(new[] { "游客无法添加操作员，请用管理员身份登录操作" }, Ui.Do(() => Ui.Click(form, "BT_ADD_Click")));
            // Only the admin row remains, so none of the refused clicks added an operator.
            Assert.Single(StartSql.glSqlManager.DataAdapter("SELECT * FROM Manager").Rows);
        }

        [Fact]
        public void ChangePassword_TakesEffectAtNextLogin()
        {
            Account form = App.Open<Account>();
            Ui.Set(form, "TB_PW_OLD", "wrong");
            Ui.Set(form, "TB_PW_NEW", "new1");
            Assert.Equal(new[] { "原密码输入错误，请重新输入" }, Ui.Do(() => Ui.Click(form, "BT_PASSWD_Click")));
            Ui.Set(form, "TB_PW_OLD", "admin");
            Ui.Set(form, "TB_PW_NEW", "");
            Assert.Equal(new[] { "新密码不能为空" }, Ui.Do(() => Ui.Click(form, "BT_PASSWD_Click")));
            Ui.Set(form, "TB_PW_NEW", "new1");
            Assert.Equal(new[] { "修改密码成功" }, Ui.Do(() => Ui.Click(form, "BT_PASSWD_Click")));

            // The old password fails at a new login, so the change reached the database and did
            // not stay only in the form.
            Assert.False(App.Login("admin", "admin"));
            Assert.True(App.Login("admin", "new1"));

            // The guest refusal comes even though "new1" is now the correct old password.
            StartSql.YOUKE = 1;
            Ui.Set(form, "TB_PW_OLD", "new1");
            Assert.Equal(new[] { "游客无法修改密码，请用操作员身份登录操作" }, Ui.Do(() => Ui.Click(form, "BT_PASSWD_Click")));
        }
    }
}
