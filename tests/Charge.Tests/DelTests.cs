/*
 * xUnit tests for the Del window, which closes (销户) an issued card. Each test starts from
 * App.Start and fixes both modes in StartSql._param. A card is issued with App.IssueCard,
 * sometimes charged through the Recharge window, and then closed. The tests check the card blocks,
 * the Del row and the removal of the InitCard row, along with the date query, combined query,
 * print and Excel export.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Charge.Tests
{
    public class DelTests : IDisposable
    {
        public void Dispose()
        {
            App.CloseAll();
        }

        public DelTests()
        {
            App.Start();
            // Fixing both modes here keeps the totals expected from App.Charge independent of any
            // saved settings.
            StartSql._param.strSelect = "chongzhi";
            StartSql._param.strShow = "zongjia";
        }

        static ListView List(Form form)
        {
            return Ui.Get<ListView>(form, "listView1");
        }

        static DataRowCollection Rows(string table)
        {
            // Ordering by rowid keeps insertion order, so row [0] is the first row written.
            return StartSql.glSqlManager.DataAdapter("SELECT * FROM " + table + " order by rowid").Rows;
        }

        [Fact]
        public void Close_BlanksCardWritesTotalsAndRemovesIssueRecord()
        {
            App.IssueCard("1", "100", "张三", "111", "甲厂");
            // The open time is read now because closing deletes the InitCard row. It is compared
            // with Del.OpenTime afterwards.
            string opened = Rows("InitCard")[0]["Time"].ToString();
            Recharge recharge = App.Open<Recharge>();
            App.Charge(recharge, "1", "100", "3.5", "35");
            recharge.Close();

            Del form = App.Open<Del>();
            // Answering the confirmation with Cancel leaves everything as it was: the InitCard row
            // is still there.
            Assert.Equal(new[] { "确认销户" }, Ui.Do(() => Ui.Click(form, "button2_Click"), DialogResult.Cancel));
            Assert.Single(Rows("InitCard"));

            Assert.Equal(new[] { "确认销户", "销户成功" }, Ui.Do(() => Ui.Click(form, "button2_Click")));
            // Closing zeroes block 1 and sets key A in sector 0's trailer back to six FF bytes.
            Assert.Equal(new byte[16], App.Block(1));
            Assert.Equal("FFFFFFFFFFFF", BitConverter.ToString(App.Block(3), 0, 6).Replace("-", ""));
            Assert.Empty(Rows("InitCard"));
            DataRow row = Rows("Del")[0];
            // The charge used price 3.5 and amount 35, so TotalPrice is 35 and AccuSteam is 35 /
            // 3.5 = 10.
            Assert.Equal("1 100 甲厂 10 35", string.Join(" ", row["UserID"], row["UserCard"], row["Company"], row["AccuSteam"], row["TotalPrice"]));
            Assert.Equal(Convert.ToDateTime(opened), Convert.ToDateTime(row["OpenTime"]));
            Assert.Equal("100", List(form).Items[0].SubItems[1].Text);

            // A second close still asks for confirmation, then refuses. The same id and card
            // number can then be issued again.
            Assert.Equal(new[] { "确认销户", "该卡未开卡" }, Ui.Do(() => Ui.Click(form, "button2_Click")));
            Assert.Equal(new[] { "开卡成功" }, App.IssueCard("1", "100"));
        }

        [Fact]
        public void Close_NeverChargedTakesZeroTotals()
        {
            App.IssueCard("2", "200");
            Del form = App.Open<Del>();
            Ui.Do(() => Ui.Click(form, "button2_Click"));
            // A card that was never charged is expected to give 0 for both totals.
            Assert.Equal("0 0", string.Join(" ", Rows("Del")[0]["AccuSteam"], Rows("Del")[0]["TotalPrice"]));
        }

        [Fact]
        public void ReadCard_ShowsIssueRecord()
        {
            Del form = App.Open<Del>();
            Assert.Equal(new[] { "该卡未开卡" }, Ui.Do(() => Ui.Click(form, "button3_Click")));
            // The status label shows 密码验证错误 for a card that has not been issued, and 读卡成功 once it
            // has been.
            Assert.Equal("密码验证错误", Ui.Get<ToolStripLabel>(form, "TS_LBL_IC").Text);
            App.IssueCard("3", "300", "李四", "333", "乙厂");
            Assert.Empty(Ui.Do(() => Ui.Click(form, "button3_Click")));
            Assert.Equal("读卡成功", Ui.Get<ToolStripLabel>(form, "TS_LBL_IC").Text);
            Assert.Equal("3 300 李四 333 乙厂", string.Join(" ", Ui.Get<TextBox>(form, "TB_BIANHAO").Text, Ui.Get<TextBox>(form, "TB_KAHAO").Text,
                Ui.Get<TextBox>(form, "TB_LIANXIREN").Text, Ui.Get<TextBox>(form, "TB_DIANHUA").Text, Ui.Get<TextBox>(form, "TB_DANWEI").Text));
        }

        [Fact]
        public void Queries_PrintWithPreviewAndExport()
        {
            App.IssueCard("4", "400", "王五", "444", "丙厂");
            Del form = App.Open<Del>();
            Ui.Do(() => Ui.Click(form, "button2_Click"));
            // A fixed DelTime makes the date bounds below deterministic. The list is then cleared
            // so that only query results fill it.
            StartSql.glSqlManager.ExecuteUpdate("UPDATE Del SET DelTime = '2020-03-01 08:00:00'");
            List(form).Items.Clear();

            // Picker 4 is the start date and picker 6 the end date, as the order error below
            // shows. The range 3/2–3/2 misses 3/1 08:00, and 3/1–3/2 finds it.
            Ui.Date(form, 4, new DateTime(2020, 3, 2));
            Ui.Date(form, 6, new DateTime(2020, 3, 2));
            Assert.Equal(new[] { "该时间段无销户记录!" }, Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));
            Ui.Date(form, 4, new DateTime(2020, 3, 1));
            Assert.Empty(Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));
            Assert.Single(List(form).Items);
            Ui.Date(form, 6, new DateTime(2020, 2, 1));
            Assert.Equal(new[] { "开始时间不能大于结束时间" }, Ui.Do(() => Ui.Click(form, "toolStripButton1_Click")));

            // With no field filled, the combined query asks for input. An unknown company gives
            // 无此销户记录.
            Assert.Equal(new[] { "请输入信息" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            Ui.Set(form, "TB_DANWEI", "丁厂");
            Assert.Equal(new[] { "无此销户记录" }, Ui.Do(() => Ui.Click(form, "button1_Click")));
            Ui.Set(form, "TB_DANWEI", "丙厂");
            Ui.Set(form, "TB_BIANHAO", "4");
            List(form).Items.Clear();
            Assert.Empty(Ui.Do(() => Ui.Click(form, "button1_Click")));
            Assert.Equal("400", List(form).Items[0].SubItems[1].Text);

            // 84 filler rows plus the one query result make 85 rows, which are expected to print
            // as 3 pages.
            for (int i = 0; i < 84; i++) List(form).Items.Add(new ListViewItem(new[] { "1", "2", "3", "4", "5", "6", "7", "8" }));
            int printed = 0;
            // Runs while the print dialog is up. It counts the PrintPage events of each open
            // preview dialog's document, skipping those drawn by a preview controller, then
            // answers the dialog with OK. Only pages actually sent to the printer are counted.
            Action<Form> print = dialog =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is PrintPreviewDialog)
                    {
                        ((PrintPreviewDialog)f).Document.PrintPage += (s, e) => printed += ((System.Drawing.Printing.PrintDocument)s).PrintController.IsPreview ? 0 : 1;
                    }
                }
                dialog.DialogResult = DialogResult.OK;
            };
            Assert.Equal(new[] { "Print" }, Ui.Do(() => Ui.Click(form, "toolStripButton2_Click"), print));
            Assert.Equal(3, printed);

            string path = Path.Combine(App.Dir, "del.xls");
            Assert.Equal(new[] { "Save As", "Excel 导出完成" }, Ui.Do(() => Ui.Click(form, "toolStripButton3_Click"), path));
            using (FileStream fs = File.OpenRead(path))
            {
                // The sheet holds 85 data rows after its header, although the database has one Del
                // row, so the export takes its rows from the list.
                Assert.Equal(85, new HSSFWorkbook(fs).GetSheetAt(0).PhysicalNumberOfRows - 1);
            }
        }
    }
}
