/*
 * Covers start-up, login, the main window and the byte and checksum helpers. The constructor runs
 * App.Start, and the first test expects it to leave a settings file with database type 1 and a
 * SQLite database of nine tables. The login and registration tests set statics on StartSql, such
 * as USER, PERMISSION, YOUKE and l_Registed, and read them back after each action. The close test
 * checks that closing the main window backs up the database, removes old backups and logs the
 * export. The last two tests pin the byte order of CDTVar and the CRC values of CDTMisc and ICDes.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Charge.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            App.CloseAll();
        }

        public StartTests()
        {
            App.Start();
        }

        static int Count(string sql)
        {
            return StartSql.glSqlManager.DataAdapter(sql).Rows.Count;
        }

        [Fact]
        public void Start_CreatesSettingsDatabaseAdminAndCardKey()
        {
            Assert.Contains("<strDBType>1</strDBType>", File.ReadAllText(Path.Combine(App.Dir, "DataBaseParam.xml")));
            Assert.Equal(9, Count("SELECT name FROM sqlite_master WHERE type = 'table'"));
            Assert.Equal(new byte[6], StartSql.KEYA);

            // Reconnecting and running InitManager and InitCardKey a second time must not
            // duplicate rows, so one admin row and one enabled key row remain.
            StartSql.glSqlManager.DisConnSQL();
            StartSql.StartSqlEx();
            StartSql.InitManager();
            StartSql.InitCardKey();
            Assert.Equal(1, Count("SELECT * FROM Manager WHERE LoginName = 'admin' AND Password = 'admin' AND Permissions = 0"));
            Assert.Equal(1, Count("SELECT * FROM CardKey WHERE Enable = 1 AND KeyA = ''"));
        }

        [Fact]
        public void Login_AdminSetsOperatorAndRefusesWrongPairs()
        {
            // The statics are set to other values first, so the assertions prove that the login
            // wrote them.
            StartSql.USER = null;
            StartSql.MANID = 0;
            StartSql.PERMISSION = 1;
            StartSql.YOUKE = 1;
            Assert.True(App.Login("admin", "admin"));
            // An admin login sets MANID 1, PERMISSION 0 and YOUKE 0 and keeps the user name and
            // password.
            Assert.Equal("admin admin 1 0 0", string.Join(" ", StartSql.USER, StartSql.PASSWD, StartSql.MANID, StartSql.PERMISSION, StartSql.YOUKE));

            Fm_Login login = new Fm_Login();
            Assert.Equal(new[] { "用户名不能为空" }, Ui.Do(() => Ui.Click(login, "BT_OK_Click")));
            Ui.Set(login, "TB_USER", "admin");
            Assert.Equal(new[] { "密码不能为空" }, Ui.Do(() => Ui.Click(login, "BT_OK_Click")));
            Ui.Set(login, "TB_PASSWD", "admin1");
            Assert.Equal(new[] { "用户名或密码错误" }, Ui.Do(() => Ui.Click(login, "BT_OK_Click")));
            // A wrong password leaves the dialog result unset, so the login window stays open.
            Assert.NotEqual(DialogResult.OK, login.DialogResult);

            // BT_YOUKE_Click closes the dialog with OK and sets YOUKE to 1.
            Ui.Click(login, "BT_YOUKE_Click");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal(1, StartSql.YOUKE);
        }

        [Fact]
        public void MainWindow_RegistrationCheck()
        {
            // l_Registed starts at 1 to show that Fm_View recomputes it on show; with no Regist
            // row it becomes 0.
            StartSql.l_Registed = 1;
            Fm_View view = new Fm_View();
            view.Show();
            Assert.Equal(0, StartSql.l_Registed);
            Assert.Equal("软件未注册，请进入账户注册", Ui.Get<Label>(view, "label2").Text);
            view.Dispose();

            // A Regist row whose Info equals this machine's serial number marks the software as
            // registered.
            StartSql.glSqlManager.ExecuteUpdate("INSERT INTO Regist(Info, Passwd) VALUES('" + Fm_Regist.GetSerialNumber() + "', '')");
            view = new Fm_View();
            view.Show();
            Assert.Equal(1, StartSql.l_Registed);
            Assert.StartsWith("软件已注册,版本V", Ui.Get<Label>(view, "label2").Text);
            view.Dispose();

            // Even with that row, YOUKE set to 1 leaves l_Registed at 0.
            StartSql.YOUKE = 1;
            view = new Fm_View();
            view.Show();
            Assert.Equal(0, StartSql.l_Registed);
            view.Dispose();
        }

        [Fact]
        public void MainWindow_EachButtonOpensItsWindow()
        {
            StartSql.glSqlManager.ExecuteUpdate("INSERT INTO Regist(Info, Passwd) VALUES('" + Fm_Regist.GetSerialNumber() + "', '')");
            Fm_View view = new Fm_View();
            view.Show();
            // The two arrays are paired by index, and each handler must open a visible window of
            // the matching type.
            string[] buttons = { "BTN_InitCard_Click", "BTN_Charge_Click", "BTN_Patch_Click", "BTN_Del_Click", "BTN_System_Click", "BTN_Account_Click" };
            Type[] windows = { typeof(InitCard), typeof(Recharge), typeof(Reissue), typeof(Del), typeof(SystemInfo), typeof(Account) };
            for (int i = 0; i < buttons.Length; i++)
            {
                Assert.Empty(Ui.Do(() => Ui.Click(view, buttons[i])));
                Form opened = null;
                foreach (Form f in Application.OpenForms) if (f.GetType() == windows[i]) opened = f;
                Assert.NotNull(opened);
                Assert.True(opened.Visible);
                opened.Close();
            }
            // With the local database, the remote button refuses with a message.
            Assert.Equal(new[] { "本地数据库，无法调用远程功能。" }, Ui.Do(() => Ui.Click(view, "BTN_REMOTE_Click")));
            view.Dispose();
        }

        [Fact]
        public void Close_BacksUpDatabaseAndRemovesOldBackups()
        {
            Directory.CreateDirectory(Path.Combine(App.Dir, "ChargeDBbak"));
            string old = Path.Combine(App.Dir, "ChargeDBbak", "ChargeManager2020.db");
            string oldOther = Path.Combine(App.Dir, "ChargeDBbak", "ChargeManager2020.bak");
            File.WriteAllText(old, "");
            File.WriteAllText(oldOther, "");
            // Both files are dated 94 days back. Only the .db file matches the backup pattern and
            // is removed, while the .bak file stays.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-94));
            File.SetLastWriteTime(oldOther, DateTime.Now.AddDays(-94));
            App.IssueCard("1", "100");

            Fm_View view = new Fm_View();
            view.Show();
            view.Close();
            // DoEvents lets the close handling run before the files are checked.
            Application.DoEvents();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(oldOther));
            string[] backups = Directory.GetFiles(Path.Combine(App.Dir, "ChargeDBbak"), "ChargeManager*.db");
            Assert.Single(backups);
            // The single new backup is opened as its own SQLite database and must hold the card
            // issued above.
            using (var backup = new System.Data.SQLite.SQLiteConnection("Data Source = " + backups[0]))
            {
                backup.Open();
                Assert.Equal(1L, new System.Data.SQLite.SQLiteCommand("SELECT COUNT(*) FROM InitCard", backup).ExecuteScalar());
            }
            Assert.Equal(1, Count("SELECT * FROM SystemLog WHERE Info = '管理员admin关闭时导出数据库'"));
        }

        [Fact]
        public void Bytes_ValueToBytesAndBack()
        {
            // Value2Byte writes the least significant byte first and Value2Byte_N the most
            // significant byte first, so 0x1234 gives 34 12 and 12 34.
            Assert.Equal(new byte[] { 0x34, 0x12 }, CDTVar.Value2Byte((ushort)0x1234));
            Assert.Equal(new byte[] { 0x12, 0x34 }, CDTVar.Value2Byte_N((ushort)0x1234));
            Assert.Equal(new byte[] { 0xFE, 0xFF }, CDTVar.Value2Byte((short)-2));
            Assert.Equal(new byte[] { 0xFF, 0xFE }, CDTVar.Value2Byte_N((short)-2));
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, CDTVar.Value2Byte(0x12345678u));
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, CDTVar.Value2Byte_N(0x12345678u));
            // The int overload of Value2Byte_N writes -2 as FF FF FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, CDTVar.Value2Byte_N(-2));
            // 1.0f and 1.0 come out as their IEEE 754 bytes, least significant first.
            Assert.Equal(new byte[] { 0, 0, 0x80, 0x3F }, CDTVar.Value2Byte(1.0f));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0xF0, 0x3F }, CDTVar.Value2Byte(1.0));

            // Reads start at offset 1, skipping the leading 9, so Byte2U16 takes the two bytes 78
            // 56 as 0x5678.
            byte[] buf = { 9, 0x78, 0x56, 0x34, 0x12, 0, 0, 0xF0, 0x3F };
            Assert.Equal(0x5678, CDTVar.Byte2U16(buf, 1));
            Assert.Equal(0x12345678u, CDTVar.Byte2U32(buf, 1));
            Assert.Equal(0x12345678, CDTVar.Byte2I32(buf, 1));
            Assert.Equal((short)-2, CDTVar.Byte2I16(new byte[] { 0xFE, 0xFF }, 0));
            Assert.Equal(1.0f, CDTVar.Byte2Float(new byte[] { 0, 0, 0x80, 0x3F }, 0));
            Assert.Equal(1.0, CDTVar.Byte2Double(new byte[] { 0, 0, 0, 0, 0, 0, 0xF0, 0x3F }, 0));
            Assert.Equal((uint)0x12345678, CDTVar.Byte2Value(buf, 1, DTVarTypeEnum.VT_U32));
            // An enum value with no matching case returns (short)0.
            Assert.Equal((short)0, CDTVar.Byte2Value(buf, 1, (DTVarTypeEnum)9));
        }

        [Fact]
        public void Checksums_CrcAndCardCrc()
        {
            byte[] text = System.Text.Encoding.ASCII.GetBytes("123456789");
            byte crcl, crch;
            // For the nine ASCII digits the CRC is 0x4B37, split into crch 0x4B and crcl 0x37.
            CDTMisc.CalCrc(text, text.Length, out crcl, out crch);
            Assert.Equal(0x4B, crch);
            Assert.Equal(0x37, crcl);
            // Zero length leaves the high byte at 0xFF.
            CDTMisc.CalCrc(text, 0, out crcl, out crch);
            Assert.Equal(0xFF, crch);

            byte[] block = new byte[16];
            Array.Copy(text, block, 9);
            byte h, l;
            // DoCRC16 equals CalCrc over the first 14 bytes, so changing byte 15, where the CRC is
            // stored, leaves it unchanged.
            CDTMisc.CalCrc(block, 14, out l, out h);
            Assert.Equal(l + h * 256, ICDes.DoCRC16(block));
            block[15] = 0xAA;
            Assert.Equal(l + h * 256, ICDes.DoCRC16(block));
        }
    }
}
