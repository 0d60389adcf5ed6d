/*
 * xUnit tests for the InitCard window (开卡): issuing a card, refusals, reading a card, editing
 * holder details, date and combined queries, blanking a card, the universal card, printing and
 * Excel export. Each test starts from App.Start with admin logged in, and Dispose closes the
 * windows. Card contents are checked through App.Block, which reads the card file named by
 * URF33_CARD. App.NewCard points that variable at a new, not yet written file, so a second card
 * can be issued in the same test.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Charge.Tests
{
    public class InitCardTests : IDisposable
    {
        public void Dispose()
        {
            App.CloseAll();
        }

        public InitCardTests()
        {
            App.Start();
        }

        static ListView List(InitCard form)
        {
            return Ui.Get<ListView>(form, "listView1");
        }

        static DataRowCollection InitRows()
        {
            // Ordering by UserID makes row [0] the lowest customer id.
            return StartSql.glSqlManager.DataAdapter("SELECT * FROM InitCard order by UserID").Rows;
        }

        [Fact]
        public void OpenCard_WritesBlockOneKeysRowAndList()
        {
            InitCard form = App.Open<InitCard>();
            Ui.Set(form, "TB_BIANHAO", "12");
            Ui.Set(form, "TB_KAHAO", "258");
            Ui.Set(form, "TB_LIANXIREN", "张三");
            Ui.Set(form, "TB_DIANHUA", "13800000000");
            DateTime before = DateTime.Now;
            Assert.Equal(new[] { "开卡成功" }, Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click")));

            byte[] block = App.Block(1);
            // Bytes 0–3 hold the card number big-endian (00 00 01 02 = 258), and bytes 4–5 hold
            // the customer id (00 0C = 12).
            Assert.Equal(new byte[] { 0, 0, 1, 2, 0, 12 }, new ArraySegment<byte>(block, 0, 6));
            // Bytes 6–9 hold a big-endian count of seconds since 1970-01-01, taken from
            // DateTime.Now. It must fall within a second of the click.
            int secs = (block[6] << 24) | (block[7] << 16) | (block[8] << 8) | block[9];
            Assert.InRange(secs, (int)(before - new DateTime(1970, 1, 1)).TotalSeconds - 1, (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds + 1);
            Assert.Equal(new byte[4], new ArraySegment<byte>(block, 10, 4));
            ushort crc = ICDes.DoCRC16(block);
            // Bytes 14–15 must equal CDTVar.Value2Byte_N of ICDes.DoCRC16 applied to the whole
            // block as read.
            Assert.Equal(CDTVar.Value2Byte_N(crc), new ArraySegment<byte>(block, 14, 2));
            byte[] trailer = App.Block(3);
            Assert.Equal(new byte[6], new ArraySegment<byte>(trailer, 0, 6));
            Assert.Equal(new byte[6], new ArraySegment<byte>(trailer, 10, 6));

            DataRow row = InitRows()[0];
            // A new record has State 0 and ManagerID 1, the id of the logged-in admin.
            Assert.Equal("12 258 0 张三 1", string.Join(" ", row["UserID"], row["UserCard"], row["State"], row["Name"], row["ManagerID"]));
            Assert.Equal("12", List(form).Items[0].Text);
            Assert.Equal("258", List(form).Items[0].SubItems[1].Text);
        }

        [Fact]
        public void OpenCard_Refusals()
        {
            InitCard form = App.Open<InitCard>();
            string[] fields = { "TB_BIANHAO", "TB_KAHAO", "TB_LIANXIREN", "TB_DIANHUA" };
            string[] messages = { "客户编号不能为空", "卡号不能为空", "联系人不能为空", "电话不能为空" };
            // The fields, filler values and messages pair by position: each message is the refusal
            // expected for that field.
            Ui.EachEmpty(form, "BTN_XINZENG_Click", fields, new[] { "1", "100", "李四", "123" }, messages);
            Ui.Set(form, "TB_DIANHUA", "123");
            // This is one more than 1431655765, the card number of the universal card below, and
            // it is refused as too large.
            Ui.Set(form, "TB_KAHAO", "1431655766");
            Assert.Equal(new[] { "卡号太大" }, Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click")));

            Ui.Set(form, "TB_KAHAO", "100");
            Assert.Equal(new[] { "开卡成功" }, Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click")));
            App.NewCard();
            // The card file is still absent after both refusals, so the duplicate check and the
            // missing-database check happen before anything is written to the card.
            Assert.Equal(new[] { "该客户编号和卡号已存在" }, Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click")));
            Assert.False(File.Exists(Environment.GetEnvironmentVariable("URF33_CARD")));
            Assert.Equal(new[] { "数据库连接失败" }, App.WithoutDatabase(() => Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click"))));
            Assert.False(File.Exists(Environment.GetEnvironmentVariable("URF33_CARD")));

            App.NewCard();
            Assert.Equal(new[] { "开卡成功" }, App.IssueCard("2", "200"));
            Ui.Set(form, "TB_BIANHAO", "3");
            Ui.Set(form, "TB_KAHAO", "300");
            // The current card already carries 2/200, so issuing 3/300 onto it is refused, and
            // only the two earlier records remain.
            Assert.Equal(new[] { "开卡加密失败或该卡已开卡" }, Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click")));
            Assert.Equal(2, InitRows().Count);
        }

        [Fact]
        public void ReadCard_ShowsItsRecord()
        {
            InitCard form = App.Open<InitCard>();
            Assert.Equal(new[] { "该卡未开卡" }, Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));

            App.IssueCard("7", "700", "王五", "555", "电厂");
            Assert.Empty(Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));
            Assert.Equal("7 700 电厂 555 王五", string.Join(" ", Ui.Get<TextBox>(form, "TB_BIANHAO").Text, Ui.Get<TextBox>(form, "TB_KAHAO").Text,
                Ui.Get<TextBox>(form, "TB_DANWEI").Text, Ui.Get<TextBox>(form, "TB_DIANHUA").Text, Ui.Get<TextBox>(form, "TB_LIANXIREN").Text));
            // Reading a card is expected to leave exactly its own record in the list.
            Assert.Single(List(form).Items);
            Assert.Equal("700", List(form).Items[0].SubItems[1].Text);
        }

        [Fact]
        public void Modify_ChangesHolderDetailsAndCountsState()
        {
            App.IssueCard("5", "500");
            InitCard form = App.Open<InitCard>();
            Ui.Do(() => Ui.Click(form, "toolStripButton1_Click"));
            Ui.Set(form, "TB_BIANHAO", "5");
            Ui.Set(form, "TB_KAHAO", "500");
            Ui.Set(form, "TB_LIANXIREN", "赵六");
            Ui.Set(form, "TB_DIANHUA", "666");
            Assert.Equal(new[] { "修改信息成功" }, Ui.Do(() => Ui.Click(form, "BTN_XIUGAI_Click")));
            Assert.Equal(new[] { "修改信息成功" }, Ui.Do(() => Ui.Click(form, "BTN_XIUGAI_Click")));
            DataRow row = InitRows()[0];
            // Each successful edit adds 1 to State: two edits take the State of 0 from issuing to
            // 2.
            Assert.Equal("赵六 666 2", string.Join(" ", row["Name"], row["Phone"], row["State"]));
            Assert.Equal("赵六 1", List(form).Items[0].SubItems[2].Text + " " + List(form).Items[0].SubItems[6].Text);

            Ui.Set(form, "TB_KAHAO", "501");
            // A card number with no matching record is refused, not inserted.
            Assert.Equal(new[] { "未查询到该卡信息" }, Ui.Do(() => Ui.Click(form, "BTN_XIUGAI_Click")));
        }

        [Fact]
        public void QueryByDate_ListsBothDaysIncluded()
        {
            App.IssueCard("1", "100");
            App.NewCard();
            App.IssueCard("2", "200");
            // The record is moved to 23:59 on 2020-03-01. A query from that day to that same day
            // still lists it, so the end day counts in full.
            StartSql.glSqlManager.ExecuteUpdate("UPDATE InitCard SET Time = '2020-03-01 23:59:00' WHERE UserID = 2");
            InitCard form = App.Open<InitCard>();

            // Picker 6 is the start date and picker 8 the end date, as the order error at the end
            // shows.
            Ui.Date(form, 6, new DateTime(2020, 3, 1));
            Ui.Date(form, 8, new DateTime(2020, 3, 1));
            Assert.Empty(Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click")));
            Assert.Single(List(form).Items);
            Assert.Equal("2", List(form).Items[0].Text);

            Ui.Date(form, 8, DateTime.Today);
            Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click"));
            Assert.Equal(2, List(form).Items.Count);

            Ui.Date(form, 6, DateTime.Today.AddDays(1));
            Assert.Equal(new[] { "开始时间不能大于结束时间" }, Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click")));
        }

        [Fact]
        public void CombinedQuery_FromFilledFields()
        {
            App.IssueCard("1", "100", "张三", "111", "甲厂");
            App.NewCard();
            App.IssueCard("2", "200", "李四", "222", "乙厂");
            InitCard form = App.Open<InitCard>();
            // With no fields filled, the query asks for input.
            Assert.Equal(new[] { "请输入信息" }, Ui.Do(() => Ui.Click(form, "button2_Click")));

            Ui.Set(form, "TB_DANWEI", "乙厂");
            Ui.Do(() => Ui.Click(form, "button2_Click"));
            Assert.Single(List(form).Items);
            Assert.Equal("2", List(form).Items[0].Text);

            // No record has both company 乙厂 and name 张三, so the filled fields must all match, and
            // the form reports an error.
            Ui.Set(form, "TB_LIANXIREN", "张三");
            Assert.Equal(new[] { "输入信息错误" }, Ui.Do(() => Ui.Click(form, "button2_Click")));
        }

        [Fact]
        public void BlankCard_RestoresKeysAndDeletesRecord()
        {
            App.IssueCard("4", "400");
            InitCard form = App.Open<InitCard>();
            Ui.Do(() => Ui.Click(form, "toolStripButton1_Click"));
            // Cancelling the confirmation keeps the record.
            Assert.Equal(new[] { "确认复原空卡" }, Ui.Do(() => Ui.Click(form, "button1_Click"), DialogResult.Cancel));
            Assert.Single(InitRows());

            Assert.Equal(new[] { "确认复原空卡", "恢复成功" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            // Blanking zeroes block 1 and puts keys A and B back to six FF bytes, as on an
            // unwritten card. It also deletes the record and clears the list.
            Assert.Equal(new byte[16], App.Block(1));
            byte[] trailer = App.Block(3);
            Assert.Equal("FFFFFFFFFFFF", BitConverter.ToString(trailer, 0, 6).Replace("-", ""));
            Assert.Equal("FFFFFFFFFFFF", BitConverter.ToString(trailer, 10, 6).Replace("-", ""));
            Assert.Empty(InitRows());
            Assert.Empty(List(form).Items);

            // After blanking, the card reads as not issued, and the same id and card number can be
            // issued again.
            Assert.Equal(new[] { "确认复原空卡", "该卡未开卡" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            Assert.Equal(new[] { "开卡成功" }, App.IssueCard("4", "400"));
        }

        [Fact]
        public void UniversalCard_AdminOnly()
        {
            InitCard form = App.Open<InitCard>();
            StartSql.PERMISSION = 1;
            Assert.Equal(new[] { "请用管理员登录，建立万能0卡" }, Ui.Do(() => Ui.Click(form, "button3_Click")));
            // The card file still does not exist, so an operator's refusal happens before the card
            // is touched.
            Assert.False(File.Exists(Environment.GetEnvironmentVariable("URF33_CARD")));

            StartSql.PERMISSION = 0;
            Assert.Equal(new[] { "开卡成功" }, Ui.Do(() => Ui.Click(form, "button3_Click")));
            // Bytes 0–3 are 55 55 55 55, which is card 1431655765 big-endian, and bytes 4–5 give
            // customer id 0. The record's State is 1, not the 0 of an ordinary issue.
            Assert.Equal("55555555" + "0000", BitConverter.ToString(App.Block(1), 0, 6).Replace("-", ""));
            DataRow row = InitRows()[0];
            Assert.Equal("0 1431655765 1", string.Join(" ", row["UserID"], row["UserCard"], row["State"]));
        }

        [Fact]
        public void Print_FortyRowsAPage()
        {
            InitCard form = App.Open<InitCard>();
            for (int i = 0; i < 85; i++)
            {
                List(form).Items.Add(new ListViewItem(new[] { i.ToString(), "1", "张三", "甲厂", "111", "", "1", "2026-01-01 00:00:00" }));
            }
            Assert.Equal(new[] { "Print" }, Ui.Do(() => Ui.Click(form, "TS_PRINT_Click")));
            // 85 rows are expected to give 3 pages, which fits the forty a page in the test's
            // name: 40 + 40 + 5. Both static counters are expected to read 3 after printing.
            Assert.Equal(3, InitCard.l_PageNum);
            Assert.Equal(3, InitCard.l_Page);
        }

        [Fact]
        public void Export_WritesTheListAsXls()
        {
            App.IssueCard("9", "900");
            InitCard form = App.Open<InitCard>();
            Ui.Do(() => Ui.Click(form, "toolStripButton1_Click"));
            string path = Path.Combine(App.Dir, "list.xls");
            // The save dialog comes first and is answered with the path. The completion message
            // follows.
            Assert.Equal(new[] { "Save As", "Excel 导出完成" }, Ui.Do(() => Ui.Click(form, "toolStripButton3_Click"), path));
            using (FileStream fs = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                Assert.Equal("开卡", sheet.SheetName);
                Assert.Equal("客户编号", sheet.GetRow(0).GetCell(0).StringCellValue);
                // Row 0 holds the headers, and the card number is written as a text cell in row 1,
                // column 1.
                Assert.Equal("900", sheet.GetRow(1).GetCell(1).StringCellValue);
            }
        }

        [Fact]
        public void DigitChecks_AndHolderFieldsFromKnownCustomer()
        {
            App.IssueCard("8", "800", "孙七", "777", "丙厂");
            InitCard form = App.Open<InitCard>();
            // A non-digit entry is refused as it is typed, and the box is emptied.
            Assert.Equal(new[] { "卡号要为数字" }, Ui.Do(() => Ui.Set(form, "TB_KAHAO", "8a")));
            Assert.Equal("", Ui.Get<TextBox>(form, "TB_KAHAO").Text);
            Assert.Equal(new[] { "客户编号要为数字" }, Ui.Do(() => Ui.Set(form, "TB_BIANHAO", "x")));
            Assert.Equal("", Ui.Get<TextBox>(form, "TB_BIANHAO").Text);

            // Entering the id of a known customer fills the contact, phone and company boxes from
            // its record.
            Ui.Set(form, "TB_BIANHAO", "8");
            Assert.Equal("孙七 777 丙厂", string.Join(" ", Ui.Get<TextBox>(form, "TB_LIANXIREN").Text, Ui.Get<TextBox>(form, "TB_DIANHUA").Text, Ui.Get<TextBox>(form, "TB_DANWEI").Text));
        }
    }
}
