/*
 * Tests the SystemInfo form: mode settings, the card key window, the log list and database import.
 * The constructor starts the app and resets both modes with UpdateFile(0) and UpdateShow(0), so
 * each test begins with RB_CHONGZHI and RB_ZONGJIA checked. Settings are checked in
 * DataBaseParam.xml and by their effect on a Recharge charge. The card key test checks
 * StartSql.KEYA, the CardKey table and authentication against a newly issued card.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Charge.Tests
{
    public class SystemInfoTests : IDisposable
    {
        public SystemInfoTests()
        {
            App.Start();
            StartSql.UpdateFile(0);
            StartSql.UpdateShow(0);
        }

        public void Dispose()
        {
            App.CloseAll();
        }

        [Fact]
        public void Modes_SavedToSettingsAndUsedByRecharge()
        {
            SystemInfo form = App.Open<SystemInfo>();
            Assert.True(Ui.Get<RadioButton>(form, "RB_CHONGZHI").Checked);
            Assert.True(Ui.Get<RadioButton>(form, "RB_ZONGJIA").Checked);
            Ui.Get<RadioButton>(form, "RB_CHONGLIANG").Checked = true;
            Ui.Get<RadioButton>(form, "RB_ZONGLIANG").Checked = true;
            Assert.Equal(new[] { "保存设置成功" }, Ui.Do(() => Ui.Click(form, "BT_SAVE_Click")));
            string xml = File.ReadAllText(Path.Combine(App.Dir, "DataBaseParam.xml"));
            Assert.Contains("<strSelect>chongliang</strSelect>", xml);
            Assert.Contains("<strShow>zongliang</strShow>", xml);

            App.IssueCard("1", "100");
            Recharge recharge = App.Open<Recharge>();
            App.Charge(recharge, "1", "100", "3.5", "10");
            // In chongliang mode 10 tons go on the card as 1000, which is 0x000003E8. The row
            // keeps 10 tons and 35, from 10 × 3.5.
            Assert.Equal("000003E8", BitConverter.ToString(App.Block(1), 10, 4).Replace("-", ""));
            DataRow row = StartSql.glSqlManager.DataAdapter("SELECT * FROM ChargeCard").Rows[0];
            Assert.Equal("10 35", row["NearSteam"] + " " + row["NowPrice"]);
        }

        /// <summary>
        /// BT_CARDKEY_Click opens Fm_CardPassword, which is then found among the open forms; the
        /// helper returns null if the click was refused.
        /// </summary>
        static Fm_CardPassword CardKeyWindow(SystemInfo form)
        {
            Ui.Click(form, "BT_CARDKEY_Click");
            foreach (Form f in Application.OpenForms) if (f is Fm_CardPassword) return (Fm_CardPassword)f;
            return null;
        }

        [Fact]
        public void CardKey_ChangedFromDefaultOnlyWithTheRightOldKey()
        {
            SystemInfo form = App.Open<SystemInfo>();
            Fm_CardPassword key = CardKeyWindow(form);
            Ui.Set(key, "TB_PW_OLD", "x");
            Ui.Set(key, "TB_PW_NEW", "abc");
            // A wrong old key is refused, and KEYA stays as it was.
            Assert.Equal(new[] { "原卡密输入错误，请重新输入" }, Ui.Do(() => Ui.Click(key, "BT_OK_Click")));
            Assert.Equal(new byte[6], StartSql.KEYA);

            Ui.Set(key, "TB_PW_OLD", "");
            Assert.Equal(new[] { "修改卡密成功" }, Ui.Do(() => Ui.Click(key, "BT_OK_Click")));
            // The new key abc becomes its three ASCII bytes padded with zeros to six, while the
            // CardKey row holds the text.
            byte[] abc = { 0x61, 0x62, 0x63, 0, 0, 0 };
            Assert.Equal(abc, StartSql.KEYA);
            Assert.Equal(1, StartSql.glSqlManager.DataAdapter("SELECT * FROM CardKey WHERE Enable = 1 AND KeyA = 'abc'").Rows.Count);

            App.IssueCard("1", "100");
            // A card issued after the change carries the new key in block 3. Authentication fails
            // with the previous key and succeeds with the new one.
            Assert.Equal(abc, new ArraySegment<byte>(App.Block(3), 0, 6));
            ushort tag; uint snr; byte size;
            URF33.rf_request(1, 1, out tag);
            URF33.rf_anticoll(1, 0, out snr);
            URF33.rf_select(1, snr, out size);
            URF33.rf_load_key(1, 0, 0, new byte[6]);
            Assert.NotEqual(0, URF33.rf_authentication(1, 0, 0));
            URF33.rf_load_key(1, 0, 0, abc);
            Assert.Equal(0, URF33.rf_authentication(1, 0, 0));

            key = CardKeyWindow(form);
            Ui.Set(key, "TB_PW_OLD", "abc");
            Ui.Set(key, "TB_PW_NEW", "123456");
            // Changing the key again needs the current key abc as the old one.
            Assert.Equal(new[] { "修改卡密成功" }, Ui.Do(() => Ui.Click(key, "BT_OK_Click")));
            // With operator permission 1, opening the key window is refused.
            StartSql.PERMISSION = 1;
            Assert.Equal(new[] { "操作员无法设置卡密，请用管理员身份操作" }, Ui.Do(() => CardKeyWindow(form)));
        }

        [Fact]
        public void Log_ListsWhatWasWritten()
        {
            StartSql.WriteSystemLog("开卡");
            SystemInfo form = App.Open<SystemInfo>();
            Ui.Click(form, "BT_LOG_Click");
            ListView list = Ui.Get<ListView>(form, "listView1");
            Assert.Single(list.Items);
            // The log entry is prefixed with the administrator caption and login name, and its
            // time is today.
            Assert.Equal("管理员admin开卡", list.Items[0].SubItems[1].Text);
            Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(list.Items[0].Text).Date);
        }

        [Fact]
        public void Import_ProgramGoesOnWithTheImportedData()
        {
            App.IssueCard("1", "100");
            string other = Path.Combine(App.Dir, "other.db");
            // The backup holds only card 100 and is imported after a second card has been issued.
            // Afterwards the connection is open and only card 100's issue row remains.
            Assert.True(StartSql.glSqlManager.BackupSqliteDB(other));
            App.NewCard();
            App.IssueCard("2", "200");

            SystemInfo form = App.Open<SystemInfo>();
            Assert.Equal(new[] { "Open", "导入数据库成功" }, Ui.Do(() => Ui.Click(form, "BT_IMPORT_Click"), other));
            Assert.True(StartSql.glSqlManager.GetConnectStat());
            DataRowCollection rows = StartSql.glSqlManager.DataAdapter("SELECT * FROM InitCard").Rows;
            Assert.Single(rows);
            Assert.Equal(100L, rows[0]["UserCard"]);
        }
    }
}
