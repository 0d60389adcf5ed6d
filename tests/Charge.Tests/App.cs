using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Charge.Tests
{
    /// <summary>
    /// The program as it starts: a new working directory with its database and card file, and a
    /// logged-in operator.
    /// </summary>
    static class App
    {
        public static string Dir;

        public static void Start(string user = "admin", string password = "admin")
        {
            CloseAll();
            if (StartSql.glSqlManager != null)
            {
                StartSql.glSqlManager.DisConnSQL();
            }
            Dir = Path.Combine(Path.GetTempPath(), "charge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("URF33_CARD", Path.Combine(Dir, "card.txt"));
            StartSql.StartSqlEx();
            StartSql.InitManager();
            StartSql.InitCardKey();
            Assert.True(Login(user, password));
            StartSql.l_Registed = 1;
        }

        /// <summary>
        /// Closes the windows a test left open, so that none is left to the finalizers at exit.
        /// </summary>
        public static void CloseAll()
        {
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms) open.Add(f);
            foreach (Form f in open) f.Dispose();
        }

        public static bool Login(string user, string password)
        {
            Fm_Login login = new Fm_Login();
            Ui.Get<TextBox>(login, "TB_USER").Text = user;
            Ui.Get<TextBox>(login, "TB_PASSWD").Text = password;
            Ui.Do(() => Ui.Click(login, "BT_OK_Click"));
            return login.DialogResult == DialogResult.OK;
        }

        public static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            return form;
        }

        /// <summary>
        /// The 64 blocks of the card in the reader, from the stand-in's card file.
        /// </summary>
        public static byte[] Card()
        {
            byte[] card = new byte[1024];
            int block = 0;
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("URF33_CARD")))
            {
                if (line.StartsWith("#")) continue;
                for (int i = 0; i < 16; i++) card[block * 16 + i] = Convert.ToByte(line.Substring(i * 2, 2), 16);
                block++;
            }
            return card;
        }

        public static byte[] Block(int n)
        {
            byte[] block = new byte[16];
            Array.Copy(Card(), n * 16, block, 0, 16);
            return block;
        }

        /// <summary>
        /// 开卡 through the 发卡 window, as the operator does before charging.
        /// </summary>
        public static List<string> IssueCard(string id, string card, string name = "张三", string phone = "13800000000", string company = "热力公司")
        {
            InitCard form = Open<InitCard>();
            Ui.Set(form, "TB_BIANHAO", id);
            Ui.Set(form, "TB_KAHAO", card);
            Ui.Set(form, "TB_LIANXIREN", name);
            Ui.Set(form, "TB_DIANHUA", phone);
            Ui.Set(form, "TB_DANWEI", company);
            List<string> seen = Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click"));
            form.Close();
            return seen;
        }

        /// <summary>
        /// 充值 in the 充值 window; the receipt's print dialog is cancelled unless print says OK.
        /// </summary>
        public static List<string> Charge(Recharge form, string id, string card, string danjia, string cl, object print = null)
        {
            Ui.Set(form, "TB_BIANHAO", id);
            Ui.Set(form, "TB_KAHAO", card);
            Ui.Set(form, "TB_DANJIA", danjia);
            Ui.Set(form, "TB_CL", cl);
            return Ui.Do(() => Ui.Click(form, "BTN_XINZENG_Click"), DialogResult.OK, print ?? DialogResult.Cancel);
        }

        /// <summary>
        /// Runs a step with no database manager, as when the connection failed, and puts it back.
        /// </summary>
        public static List<string> WithoutDatabase(Func<List<string>> step)
        {
            SqlManager db = StartSql.glSqlManager;
            StartSql.glSqlManager = null;
            try { return step(); }
            finally { StartSql.glSqlManager = db; }
        }

        /// <summary>
        /// Presents another card: a new card file, blank until written.
        /// </summary>
        public static void NewCard()
        {
            Environment.SetEnvironmentVariable("URF33_CARD", Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".card"));
        }
    }
}
