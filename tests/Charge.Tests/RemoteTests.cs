/*
 * Checks the Remote form, which depends on GPRSServer.managerDev being set. Without a manager,
 * showing the form reports that the service is not running and leaves the form disposed. With a
 * hand-built manager holding one online station and one stored remote record, the test checks both
 * lists and the input checks before a charge. It then checks that a refused remote charge adds no
 * record. Dispose clears the static so it does not carry into the next test.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace Charge.Tests
{
    /// <summary>
    /// MS SQL Server mode cannot run here: the station list is built by the test, the records go
    /// to the SQLite database, and the gateway stand-in has no terminal to send to.
    /// </summary>
    public class RemoteTests : IDisposable
    {
        public RemoteTests()
        {
            App.Start();
        }

        public void Dispose()
        {
            GPRSServer.managerDev = null;
            App.CloseAll();
        }

        [Fact]
        public void NoGateway_SaysSoAndCloses()
        {
            GPRSServer.managerDev = null;
            Remote form = new Remote();
            // Showing the form with no manager gives one message and leaves the form disposed.
            Assert.Equal(new[] { "GPRS服务未启动，无法远程充值" }, Ui.Do(() => form.Show()));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RemoteCharge_RefusedByGatewayWritesNoRow()
        {
            // GetUninitializedObject creates the manager without running its constructor, so only
            // the station list set below is filled in.
            ManagerDevice devices = (ManagerDevice)FormatterServices.GetUninitializedObject(typeof(ManagerDevice));
            GPRSDev station = new GPRSDev();
            station.m_strStatName = "一号站";
            station.m_strGPRSID = "13900000001";
            station.m_nDevAddr = 1;
            station.SetOnline(true);
            devices.lGPRSDevList = new List<GPRSDev> { station };
            GPRSServer.managerDev = devices;
            StartSql.WriteRemote(new RemoteData { DotName = "一号站", UserID = 9, ComPany = "甲厂", NearSteam = 1, Price = 2, AccuSteam = 1, TotalPrice = 2, GPRSID = "13900000001", strTime = "2026-01-01 00:00:00" });

            Remote form = App.Open<Remote>();
            ListView stations = Ui.Get<ListView>(form, "listView1");
            Assert.Equal("一号站 13900000001 在线", string.Join(" ", stations.Items[0].Text, stations.Items[0].SubItems[1].Text, stations.Items[0].SubItems[2].Text));
            // listView2 shows the record written by WriteRemote above.
            Assert.Single(Ui.Get<ListView>(form, "listView2").Items);

            Ui.Set(form, "TB_BIANHAO", "9");
            Ui.Set(form, "TB_KAHAO", "900");
            Ui.Set(form, "TB_DANJIA", "3.5");
            Ui.Set(form, "TB_CL", "");
            // The input checks run in order: empty quantity, non-numeric quantity, then no station
            // selected.
            Assert.Equal(new[] { "充量不能为空" }, Ui.Do(() => Ui.Click(form, "BT_CHARGE_Click")));
            Ui.Set(form, "TB_CL", "1o");
            Assert.Equal(new[] { "充量要为数字" }, Ui.Do(() => Ui.Click(form, "BT_CHARGE_Click")));
            Ui.Set(form, "TB_CL", "10");
            Assert.Equal(new[] { "请选择站点" }, Ui.Do(() => Ui.Click(form, "BT_CHARGE_Click")));

            // Selecting the station passes the last check, but the gateway refuses the charge, and
            // the Remote table still holds only the one earlier record.
            stations.Items[0].Selected = true;
            Assert.Equal(new[] { "远程充值失败" }, Ui.Do(() => Ui.Click(form, "BT_CHARGE_Click")));
            Assert.Single(StartSql.glSqlManager.DataAdapter("SELECT * FROM Remote").Rows);
        }
    }
}
