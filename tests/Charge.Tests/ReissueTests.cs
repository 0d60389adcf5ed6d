/*
 * Exercises the Reissue form, which rewrites a lost card onto a blank card from its issue record,
 * and also covers its refusals, queries, printing, export and input checks. The constructor starts
 * the app for each test and Dispose closes it. The Reissue helper fills the customer number, card
 * number, contact and phone, then clicks button2_Click and returns the messages shown. ReissueRows
 * reads the Reissue table in insertion order. Card contents are read through App.Block, and the
 * new card is compared with the one first issued.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Charge.Tests
{
    public class ReissueTests : IDisposable
    {
        public void Dispose()
        {
            App.CloseAll();
        }

        public ReissueTests()
        {
            App.Start();
        }

        static ListView List(Form form)
        {
            return Ui.Get<ListView>(form, "listView1");
        }

        static DataRowCollection ReissueRows()
        {
            return StartSql.glSqlManager.DataAdapter("SELECT * FROM Reissue order by rowid").Rows;
        }

        static System.Collections.Generic.List<string> Reissue(Reissue form, string id, string card)
        {
            Ui.Set(form, "TB_BIANHAO", id);
            Ui.Set(form, "TB_KAHAO", card);
            Ui.Set(form, "TB_LIANXIREN", "张三");
            Ui.Set(form, "TB_DIANHUA", "111");
            return Ui.Do(() => Ui.Click(form, "button2_Click"));
        }

        [Fact]
        public void Reissue_OpensBlankCardFromIssueRecord()
        {
            App.IssueCard("1", "100");
            // Block 1 of the first card is saved before NewCard replaces it with a blank one.
            byte[] issued = App.Block(1);
            App.NewCard();
            Reissue form = App.Open<Reissue>();
            Assert.Equal(new[] { "补卡成功" }, Reissue(form, "1", "100"));

            byte[] block = App.Block(1);
            // The new card repeats bytes 0–5 of the original, starts with amount 0 in bytes 10–13
            // and carries a recomputed CRC in bytes 14–15.
            Assert.Equal(new ArraySegment<byte>(issued, 0, 6), new ArraySegment<byte>(block, 0, 6));
            Assert.Equal(new byte[4], new ArraySegment<byte>(block, 10, 4));
            Assert.Equal(CDTVar.Value2Byte_N(ICDes.DoCRC16(block)), new ArraySegment<byte>(block, 14, 2));
            Assert.Equal(new byte[6], new ArraySegment<byte>(App.Block(3), 0, 6));
            DataRow row = ReissueRows()[0];
            Assert.Equal("1 100 2 张三", string.Join(" ", row["UserID"], row["UserCard"], row["State"], row["Name"]));
            Assert.Equal("100", List(form).Items[0].SubItems[1].Text);

            App.NewCard();
            // An issue record for card 1431655765 is inserted directly. That is the largest number
            // accepted, since the refusal test finds 1431655766 too large. Its reissue row records
            // State 3 rather than 2.
            StartSql.glSqlManager.ExecuteUpdate("INSERT INTO InitCard(UserCard, ManagerID, UserID, Time, State) VALUES(1431655765, 1, 0, '2026-01-01 00:00:00', 1)");
            Assert.Equal(new[] { "补卡成功" }, Reissue(form, "0", "1431655765"));
            Assert.Equal(3L, ReissueRows()[1]["State"]);
        }

        [Fact]
        public void Reissue_Refusals()
        {
            App.IssueCard("2", "200");
            Reissue form = App.Open<Reissue>();
            string[] fields = { "TB_BIANHAO", "TB_KAHAO", "TB_LIANXIREN", "TB_DIANHUA" };
            string[] messages = { "客户编号不能为空", "卡号不能为空", "联系人不能为空", "电话不能为空" };
            // Each required field is blanked in turn, and its own message is expected.
            Ui.EachEmpty(form, "button2_Click", fields, new[] { "2", "200", "张三", "111" }, messages);
            // One past the limit is refused, and so is a ten-digit value beyond the uint range.
            Assert.Equal(new[] { "卡号太大" }, Reissue(form, "2", "1431655766"));
            Assert.Equal(new[] { "卡号太大" }, Reissue(form, "2", "9999999999"));
            // There is no issue record for customer 2 with card 201.
            Assert.Equal(new[] { "该编号卡号未开卡，不能补卡" }, Reissue(form, "2", "201"));
            // The card in the reader is still the issued one, not a blank card, so the reissue
            // fails and no Reissue row is kept.
            Assert.Equal(new[] { "新卡错误，补卡失败" }, Reissue(form, "2", "200"));
            Assert.Empty(ReissueRows());

            App.NewCard();
            // With the database unreachable, the reissue stops with a connection message. The test
            // expects no file at the path in URF33_CARD.
            Assert.Equal(new[] { "数据库连接失败" }, App.WithoutDatabase(() => Reissue(form, "2", "200")));
            Assert.False(File.Exists(Environment.GetEnvironmentVariable("URF33_CARD")));
        }

        [Fact]
        public void Queries_PrintAndExport()
        {
            App.IssueCard("3", "300", "李四", "333", "乙厂");
            App.NewCard();
            Reissue form = App.Open<Reissue>();
            Reissue(form, "3", "300");
            // Dating the row in the past lets the date range pick it out.
            StartSql.glSqlManager.ExecuteUpdate("UPDATE Reissue SET Time = '2020-03-01 08:00:00'");

            // On this form picker 4 is the start date and picker 6 the end date; a start after the
            // end is refused.
            Ui.Date(form, 4, new DateTime(2020, 3, 1));
            Ui.Date(form, 6, new DateTime(2020, 3, 1));
            List(form).Items.Clear();
            Assert.Empty(Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click")));
            Assert.Single(List(form).Items);
            Ui.Date(form, 6, new DateTime(2020, 2, 29));
            Assert.Equal(new[] { "开始时间不能大于结束时间" }, Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click")));

            // With all six info fields blank the search asks for input, card 301 has no row, and
            // card 300 lists its row.
            foreach (string box in new[] { "TB_BIANHAO", "TB_KAHAO", "TB_LIANXIREN", "TB_DIANHUA", "TB_DANWEI", "TB_DIZHI" }) Ui.Set(form, box, "");
            Assert.Equal(new[] { "请输入信息" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            Ui.Set(form, "TB_KAHAO", "301");
            Assert.Equal(new[] { "输入信息错误" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            Ui.Set(form, "TB_KAHAO", "300");
            List(form).Items.Clear();
            Assert.Empty(Ui.Do(() => Ui.Click(form, "button1_Click")));
            Assert.Equal("300", List(form).Items[0].SubItems[1].Text);

            Assert.Equal(new[] { "Print" }, Ui.Do(() => Ui.Click(form, "TS_PRINT_Click")));
            // A single row prints on one page.
            Assert.Equal(1, global::Charge.Reissue.l_PageNum);
            string path = Path.Combine(App.Dir, "reissue.xls");
            Assert.Equal(new[] { "Save As", "Excel 导出完成" }, Ui.Do(() => Ui.Click(form, "toolStripButton3_Click_1"), path));
            using (FileStream fs = File.OpenRead(path))
            {
                Assert.Equal("补卡", new HSSFWorkbook(fs).GetSheetAt(0).SheetName);
            }
        }

        [Fact]
        public void DigitChecks_AndHolderFieldsFromKnownCustomer()
        {
            App.IssueCard("4", "400", "王五", "444", "丙厂");
            Reissue form = App.Open<Reissue>();
            // Non-digit text is refused as soon as it is typed.
            Assert.Equal(new[] { "卡号要为数字" }, Ui.Do(() => Ui.Set(form, "TB_KAHAO", "4b")));
            Assert.Equal(new[] { "客户编号要为数字" }, Ui.Do(() => Ui.Set(form, "TB_BIANHAO", "c")));
            // A known customer number fills the contact, phone and company from the issue record.
            Ui.Set(form, "TB_BIANHAO", "4");
            Assert.Equal("王五 444 丙厂", string.Join(" ", Ui.Get<TextBox>(form, "TB_LIANXIREN").Text, Ui.Get<TextBox>(form, "TB_DIANHUA").Text, Ui.Get<TextBox>(form, "TB_DANWEI").Text));
        }
    }
}
