/*
 * Drives the Recharge form end to end against the app's SQLite database and the card reader calls,
 * checking card bytes, ChargeCard rows and the form's list after each step. xUnit builds a fresh
 * instance per test, so each case gets its own App.Start from the constructor and its own
 * App.CloseAll from Dispose. The constructor also sets the two charge modes to chongzhi and
 * zongjia. Helpers decode the amount in block 1, and UseUp empties that amount through the raw
 * URF33 calls so that a second charge is allowed. Further tests cover refusals, receipts, amounts
 * in words, reading and clearing a card, list queries, printing and Excel export.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Charge.Tests
{
    public class RechargeTests : IDisposable
    {
        public void Dispose()
        {
            App.CloseAll();
        }

        public RechargeTests()
        {
            App.Start();
            // Both settings live on a shared static, so each test starts from this pair; the
            // quantity test below overrides them after this runs.
            StartSql._param.strSelect = "chongzhi";
            StartSql._param.strShow = "zongjia";
        }

        static ListView List(Recharge form)
        {
            return Ui.Get<ListView>(form, "listView1");
        }

        /// <summary>
        /// Ordering by rowid returns rows in insertion order, so index 0 is the first charge and
        /// index 1 the next.
        /// </summary>
        static DataRowCollection ChargeRows()
        {
            return StartSql.glSqlManager.DataAdapter("SELECT * FROM ChargeCard order by rowid").Rows;
        }

        static string Values(DataRow row)
        {
            // Joins the five amount columns with spaces so one string assertion checks them
            // together, in the order NearSteam, Price, NowPrice, AccuSteam, TotalPrice.
            return string.Join(" ", row["NearSteam"], row["Price"], row["NowPrice"], row["AccuSteam"], row["TotalPrice"]);
        }

        static int Amount()
        {
            // Bytes 10–13 of block 1 hold the amount, most significant byte first; 10000 is stored
            // as 00 00 27 10.
            byte[] block = App.Block(1);
            return (block[10] << 24) | (block[11] << 16) | (block[12] << 8) | block[13];
        }

        /// <summary>
        /// The meter has used up the charge: the card's amount goes back to 0.
        /// </summary>
        static void UseUp()
        {
            // Opens the card step by step: request, anticollision to get the serial number,
            // select, load the key from StartSql.KEYA and authenticate, then read block 1.
            ushort tag; uint snr; byte size;
            byte[] block = new byte[16];
            URF33.rf_request(1, 1, out tag);
            URF33.rf_anticoll(1, 0, out snr);
            URF33.rf_select(1, snr, out size);
            URF33.rf_load_key(1, 0, 0, StartSql.KEYA);
            URF33.rf_authentication(1, 0, 0);
            URF33.rf_read(1, 1, block);
            // Zeroing only bytes 10–13 leaves the card number and the other bytes in place. A
            // charge is refused while the card still holds an amount, so this step is what lets a
            // second charge go through.
            Array.Clear(block, 10, 4);
            Assert.Equal(0, URF33.rf_write(1, 1, block));
        }

        [Fact]
        public void Charge_TotalPriceMode_WritesCardRowAndList()
        {
            App.IssueCard("1", "100");
            Recharge form = App.Open<Recharge>();
            // App.Charge takes the customer number, card number, unit price and entered value; the
            // expected list is the success message followed by the print step.
            Assert.Equal(new[] { "充值成功", "Print" }, App.Charge(form, "1", "100", "3.5", "100"));

            // In total-price mode the card holds the money in hundredths, so 100 becomes 10000.
            Assert.Equal(10000, Amount());
            byte[] block = App.Block(1);
            // Bytes 14–15 must hold DoCRC16 of the block, high byte first, as Value2Byte_N lays it
            // out.
            Assert.Equal(CDTVar.Value2Byte_N(ICDes.DoCRC16(block)), new ArraySegment<byte>(block, 14, 2));
            // The first four bytes carry the card number 100 as 0x00000064.
            Assert.Equal("00000064", BitConverter.ToString(block, 0, 4).Replace("-", ""));
            DataRow row = ChargeRows()[0];
            // NearSteam is 100 / 3.5 = 28.571…, stored to two places as 28.57. After a single
            // charge, the running AccuSteam and TotalPrice equal this charge.
            Assert.Equal("28.57 3.5 100 28.57 100", Values(row));
            Assert.Equal("1 100 1", string.Join(" ", row["UserID"], row["UserCard"], row["ManagerID"]));
            Assert.Single(List(form).Items);
            // Column 3 of the list row is the charged quantity.
            Assert.Equal("28.57", List(form).Items[0].SubItems[3].Text);
        }

        [Fact]
        public void Charge_QuantityModeAndQuantityOnCard_RunningTotals()
        {
            StartSql._param.strShow = "zongliang";
            StartSql._param.strSelect = "chongliang";
            App.IssueCard("2", "200");
            Recharge form = App.Open<Recharge>();
            // In quantity mode the input label shows the quantity caption.
            Assert.Equal("充量", Ui.Get<Label>(form, "label8").Text);
            App.Charge(form, "2", "200", "3.5", "10");
            // 10 tons go on the card as 1000, the quantity times 100.
            Assert.Equal(1000, Amount());
            // The card must be emptied first, because a card with an amount left is refused.
            UseUp();
            App.Charge(form, "2", "200", "4", "2.5");
            Assert.Equal(250, Amount());
            // First row: 10 tons at 3.5 costs 35.
            Assert.Equal("10 3.5 35 10 35", Values(ChargeRows()[0]));
            // Second row: 2.5 at 4 costs 10. The running totals become 10 + 2.5 = 12.5 and 35 + 10
            // = 45.
            Assert.Equal("2.5 4 10 12.5 45", Values(ChargeRows()[1]));
            Assert.Equal(2, List(form).Items.Count);
        }

        [Fact]
        public void Charge_Refusals()
        {
            App.IssueCard("3", "300");
            Recharge form = App.Open<Recharge>();
            string[] fields = { "TB_BIANHAO", "TB_KAHAO", "TB_CL", "TB_DANJIA" };
            string[] messages = { "客户编号不能为空", "卡号不能为空", "总价不能为空", "单价不能为空" };
            // Ui.EachEmpty gets the click handler, the four required fields, a valid value for
            // each, and the message expected when that field is blank.
            Ui.EachEmpty(form, "BTN_XINZENG_Click", fields, new[] { "3", "300", "10", "2" }, messages);
            // These messages appear as soon as the text is set, before any button is pressed.
            Assert.Equal(new[] { "单价要为数字" }, Ui.Do(() => Ui.Set(form, "TB_DANJIA", "a")));
            Assert.Equal(new[] { "总价要为数字" }, Ui.Do(() => Ui.Set(form, "TB_CL", "x")));

            // Card 301 was never issued to customer 3.
            Assert.Equal(new[] { "该客户编号与卡号无开卡记录" }, App.Charge(form, "3", "301", "2", "10"));
            // A zero unit price is refused.
            Assert.Equal(new[] { "单价不能为0" }, App.Charge(form, "3", "300", "0", "10"));
            Assert.Equal(new[] { "充值成功", "Print" }, App.Charge(form, "3", "300", "2", "10"));
            // A second charge on the same card is refused because the first left an amount on it,
            // so only one ChargeCard row exists afterwards.
            Assert.Equal(new[] { "卡内还有余额, 不能进行充值" }, App.Charge(form, "3", "300", "2", "10"));
            Assert.Single(ChargeRows());

            App.NewCard();
            // With a fresh card in the reader, the card check fails instead of the record check.
            Assert.Equal(new[] { "该卡未开卡或卡错误" }, App.Charge(form, "3", "300", "2", "10"));
        }

        [Fact]
        public void Receipt_PrintsWithCompanyName()
        {
            App.IssueCard("4", "400");
            Recharge form = App.Open<Recharge>();
            // The company name typed here goes on the receipt, and DialogResult.OK answers the
            // print dialog.
            Ui.Set(form, "textBox1", "某某热力公司");
            Assert.Equal(new[] { "充值成功", "Print" }, App.Charge(form, "4", "400", "3.5", "35", DialogResult.OK));
            form.Close();

            // Reopening the form shows the saved name, which the next assertion also finds in
            // CompanyName.xml.
            Recharge again = App.Open<Recharge>();
            Assert.Equal("某某热力公司", Ui.Get<TextBox>(again, "textBox1").Text);
            Assert.Contains("某某热力公司", File.ReadAllText(Path.Combine(App.Dir, "CompanyName.xml")));
        }

        /// <summary>
        /// The cases cover a run of zeros inside a number giving a single 零 (1005, 1000001),
        /// trailing zeros dropped (120000), jiao without fen (1234.5) and fen alone (0.07).
        /// </summary>
        [Theory]
        [InlineData(35, "叁拾伍元整")]
        [InlineData(1234.5, "壹仟贰佰叁拾肆元伍角")]
        [InlineData(0.07, "柒分")]
        [InlineData(1005, "壹仟零伍元整")]
        [InlineData(10.05, "壹拾元零伍分")]
        [InlineData(1000001, "壹佰万零壹元整")]
        [InlineData(120000, "壹拾贰万元整")]
        public void Money_CapitalAmount(double amount, string text)
        {
            Assert.Equal(text, new Money(amount).Convert());
        }

        [Fact]
        public void ReadCard_FillsFieldsAndClearsBalanceOnYes()
        {
            // The three extra arguments fill the holder fields, which the read step later copies
            // back into the form.
            App.IssueCard("5", "500", "周八", "888", "丁厂");
            Recharge form = App.Open<Recharge>();
            App.Charge(form, "5", "500", "3.5", "35");
            // Blanking the two key fields shows that button1_Click refills them.
            Ui.Set(form, "TB_BIANHAO", "");
            Ui.Set(form, "TB_KAHAO", "");

            // Answering No to the clear-balance prompt leaves the card at 3500 and writes no
            // second row.
            Assert.Equal(new[] { "清除余额" }, Ui.Do(() => Ui.Click(form, "button1_Click"), DialogResult.No));
            Assert.Equal("5 500 周八 888 丁厂", string.Join(" ", Ui.Get<TextBox>(form, "TB_BIANHAO").Text, Ui.Get<TextBox>(form, "TB_KAHAO").Text,
                Ui.Get<TextBox>(form, "TB_LIANXIREN").Text, Ui.Get<TextBox>(form, "TB_DIANHUA").Text, Ui.Get<TextBox>(form, "TB_DANWEI").Text));
            Assert.Equal(3500, Amount());
            Assert.Single(ChargeRows());

            string shown = null;
            // The tip form's labels show the price, quantity and money for the balance on the
            // card; 35 at 3.5 is 10 tons. Answering Yes clears the balance.
            Action<Form> yes = tip =>
            {
                shown = string.Join(" ", Ui.Get<Label>(tip, "LBL_DANJIA").Text, Ui.Get<Label>(tip, "LBL_YUQI").Text, Ui.Get<Label>(tip, "LBL_JIAGE").Text);
                tip.DialogResult = DialogResult.Yes;
            };
            Ui.Do(() => Ui.Click(form, "button1_Click"), yes);
            Assert.Equal("单价：3.5 元/吨 充量：10 吨 价格：35 元", shown);
            Assert.Equal(0, Amount());
            DataRow row = ChargeRows()[1];
            // Clearing writes a reversing row of -10 tons and -35, with the running totals reset
            // to 0.
            Assert.Equal("-10 3.5 -35 0 0", Values(row));
            Assert.Equal("清除余额", row["ChargeInfo"]);
            Assert.Equal(2, List(form).Items.Count);
            // With no amount left, a third read shows no prompt.
            Assert.Empty(Ui.Do(() => Ui.Click(form, "button1_Click")));
        }

        [Fact]
        public void Queries_ByCustomerDateFieldsQuantityAndAmount()
        {
            App.IssueCard("6", "600", "吴九", "999", "戊厂");
            Recharge form = App.Open<Recharge>();
            App.Charge(form, "6", "600", "3.5", "35");
            // Adds a second customer, 7 with card 700, dated 2020-03-01 with 5 tons for 10, so
            // that each query can be seen to pick one row out of two.
            StartSql.glSqlManager.ExecuteUpdate("INSERT INTO ChargeCard(UserCard, ManagerID, UserID, Time, NearSteam, AccuSteam, Price, TotalPrice, NowPrice) VALUES(700, 1, 7, '2020-03-01 12:00:00', 5, 5, 2, 10, 10)");

            ToolStripTextBox customer = Ui.Get<ToolStripTextBox>(form, "TS_TB_BIANHAO");
            // The toolbar query needs a customer number, and customer 8 has no records.
            Assert.Equal(new[] { "客户编号不能为空!" }, Ui.Do(() => Ui.Click(form, "TS_BTN_QUERY_Click")));
            customer.Text = "8";
            Assert.Equal(new[] { "客户编号错误!" }, Ui.Do(() => Ui.Click(form, "TS_BTN_QUERY_Click")));
            customer.Text = "7";
            Ui.Get<ListView>(form, "listView1").Items.Clear();
            // TS_TB_BIANHAO_KeyDown is private, so reflection invokes it with Enter to run the
            // same customer query. The list is cleared first so that item 0 is the result.
            form.GetType().GetMethod("TS_TB_BIANHAO_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { null, new KeyEventArgs(Keys.Enter) });
            Assert.Equal("700", List(form).Items[0].SubItems[1].Text);

            // Picker 6 is the start date and picker 8 the end date. With both on 2020-03-01, the
            // assertion expects only the inserted row in range.
            Ui.Date(form, 6, new DateTime(2020, 3, 1));
            Ui.Date(form, 8, new DateTime(2020, 3, 1));
            Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click"));
            Assert.Single(List(form).Items);
            // A start date one day past the end date is refused.
            Ui.Date(form, 6, new DateTime(2020, 3, 2));
            Assert.Equal(new[] { "开始时间不能大于结束时间" }, Ui.Do(() => Ui.Click(form, "TS_BTN_QUERYALL_Click")));

            // With every info field blank the search asks for input, an unknown company is
            // refused, and the known company lists card 600.
            Ui.Set(form, "TB_BIANHAO", "");
            Ui.Set(form, "TB_KAHAO", "");
            Ui.Set(form, "TB_DANWEI", "");
            Ui.Set(form, "TB_LIANXIREN", "");
            Ui.Set(form, "TB_DIANHUA", "");
            Ui.Set(form, "TB_DIZHI", "");
            Assert.Equal(new[] { "请输入信息" }, Ui.Do(() => Ui.Click(form, "button2_Click")));
            Ui.Set(form, "TB_DANWEI", "己厂");
            Assert.Equal(new[] { "输入信息错误" }, Ui.Do(() => Ui.Click(form, "button2_Click")));
            Ui.Set(form, "TB_DANWEI", "戊厂");
            Assert.Empty(Ui.Do(() => Ui.Click(form, "button2_Click")));
            Assert.Equal("600", List(form).Items[0].SubItems[1].Text);

            // In the quantity search, empty and non-numeric input are refused. The value 10
            // matches the first customer's 10-ton charge, not the inserted 5-ton row.
            ToolStripTextBox quantity = Ui.Get<ToolStripTextBox>(form, "toolStripTextBox1");
            Assert.Equal(new[] { "充值量不能为空！" }, Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));
            quantity.Text = "1x";
            Assert.Equal(new[] { "充值量要为数字！" }, Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));
            quantity.Text = "10";
            Ui.Do(() => Ui.Click(form, "toolStripButton1_Click"));
            Assert.Equal("600", List(form).Items[0].SubItems[1].Text);

            ToolStripTextBox amount = Ui.Get<ToolStripTextBox>(form, "toolStripTextBox2");
            // Both toolbar boxes are expected at width 76.
            Assert.Equal("76 76", quantity.Width + " " + amount.Width);
            Assert.Equal(new[] { "金额不能为空！" }, Ui.Do(() => Ui.Click(form, "toolStripButton4_Click")));
            amount.Text = "y";
            Assert.Equal(new[] { "金额要为数字！" }, Ui.Do(() => Ui.Click(form, "toolStripButton4_Click")));
            // Amount 10.00 matches the inserted row's TotalPrice of 10, so only card 700 is
            // listed.
            amount.Text = "10.00";
            Ui.Do(() => Ui.Click(form, "toolStripButton4_Click"));
            Assert.Single(List(form).Items);
            Assert.Equal("700", List(form).Items[0].SubItems[1].Text);
        }

        [Fact]
        public void PrintAndExport_TheList()
        {
            Recharge form = App.Open<Recharge>();
            // The 41 identical rows go straight into the list, and printing them is expected to
            // give two pages in both static counters.
            for (int i = 0; i < 41; i++)
            {
                List(form).Items.Add(new ListViewItem(new[] { "1", "100", "甲厂", "10", "3.5", "35", "10", "35", "2026-01-01 00:00:00", "1", "张三", "" }));
            }
            Assert.Equal(new[] { "Print" }, Ui.Do(() => Ui.Click(form, "toolStripButton2_Click")));
            Assert.Equal(2, Recharge.l_PageNum);
            Assert.Equal(2, Recharge.l_Page);

            string path = Path.Combine(App.Dir, "charge.xls");
            // The path answers the save dialog.
            Assert.Equal(new[] { "Save As", "Excel 导出完成" }, Ui.Do(() => Ui.Click(form, "toolStripButton3_Click"), path));
            using (FileStream fs = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                // LastRowNum is zero-based, so 41 means 42 rows: one row before the 41 items.
                // Column 2 of row 41 holds the last item's company.
                Assert.Equal(41, sheet.LastRowNum);
                Assert.Equal("甲厂", sheet.GetRow(41).GetCell(2).StringCellValue);
            }
        }
    }
}
