using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using System.Data.SQLite;
using System.Data.SqlClient;

namespace Charge
{
    /// <summary>
    /// Static holder, so there is one copy of each field per process and no instance is ever
    /// needed.
    /// </summary>
    class StartSql
    {
        /// <summary>
        /// Relative file name, so FileInfo and FileStream resolve it against the process's current
        /// working directory.
        /// </summary>
        private const string _xmlFile = "DataBaseParam.xml";

        /// <summary>
        /// Settings read from or written to the XML file; UpdateFile and UpdateShow serialize this
        /// whole object back, so any in-memory change to it is persisted then.
        /// </summary>
        public static DataBaseParam _param;
        public static string strUser;
        public static String strPasswd;
        public static int managerID;
        public static int Permission;
        public static int l_Registed;
        public static int l_youke;
        /// <summary>
        /// Once set by ReadCardKey, InitCardKey or UpdateCardKey this is always exactly 6 bytes; it
        /// keeps its last value when none of them reaches that step.
        /// </summary>
        public static byte[] KEYA;

        /// <summary>
        /// Stays null until StartSqlEx or StartSqlEx_Un runs. Most methods check it first, but
        /// InitManager, ReadManager, ReadCardKey and the SQLite branch of InitCardKey use it
        /// directly.
        /// </summary>
        public static SqlManager glSqlManager = null;
        /// <summary>
        /// These lists are cleared and refilled by the matching Read* methods and returned as-is by
        /// the Get* methods.
        /// </summary>
        public static List<OpenCardRecord> lOpenCard = new List<OpenCardRecord>();
        public static List<ChargeCardRecord> lChargeCard = new List<ChargeCardRecord>();
        public static List<SystemLog> lSystemLog = new List<SystemLog>();
        public static List<Manager> lManager = new List<Manager>();
        /// <summary>
        /// Mirrors the CardKey row last read or written; UpdateCardKey archives its contents as the
        /// disabled row before replacing it.
        /// </summary>
        public static CardKey cardkey = new CardKey();

        /// <summary>
        /// These properties read and write the same public static fields declared above, so setting
        /// YOUKE and setting l_youke directly have the same effect.
        /// </summary>
        public static int YOUKE
        {
            set
            {
                l_youke = value;
            }

            get
            {
                return l_youke;
            }
        }

        public static int Registed
        {
            set
            {
                l_Registed = value;
            }

            get
            {
                return l_Registed;
            }
        }

        public static string USER
        {
            set
            {
                strUser = value;
            }

            get
            {
                return strUser;
            }
        }

        public static string PASSWD
        {
            set
            {
                strPasswd = value;
            }

            get
            {
                return strPasswd;
            }
        }

        public static int MANID
        {
            set
            {
                managerID = value;
            }

            get
            {
                return managerID;
            }
        }

        public static int PERMISSION
        {
            set
            {
                Permission = value;
            }

            get
            {
                return Permission;
            }
        }


        /// <summary>
        /// The default branch both fills _param and writes the file, so the next start reads those
        /// values back instead of the defaults.
        /// </summary>
        public static void StartSqlEx()
        {
            FileInfo fi = new FileInfo(_xmlFile);
            // When the file exists its contents fully replace _param; fields absent from the XML
            // take whatever XmlSerializer gives them.
            if (fi.Exists)
            {
                //读XML
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                    _param = (DataBaseParam)xs.Deserialize(fs);
                }
            }
            else
            {
                //缺省值
                _param.strDBHost = "127.0.0.1";
                _param.strDBName = "ChargeManager";
                _param.strDBUser = "sa";
                _param.strDBPass = "CHANGE_ME";
                _param.strSelect = "chongzhi";
                _param.strShow = "zongjia";
                _param.strRemote = "1";
                _param.strDBType = "1";

                //生成XML
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                    xs.Serialize(fs, _param);
                }
            }
            // Only the exact string "1" selects SQLite; any other value, including null from an
            // XML file without that element, selects Microsoft SQL Server. SQLTYPE is set before
            // GetInstance is called, and InitCardKey later branches on it.
            if (_param.strDBType == "1")
            {
                SqlManager.SQLTYPE = (int)SqlManager.SQLTYPEINT.SQLITE;
            }
            else
            {
                SqlManager.SQLTYPE = (int)SqlManager.SQLTYPEINT.MICROSOFT;
            }
            // Built from the four connection fields only; strSelect, strShow and strRemote are not
            // passed on.
            glSqlManager = SqlManager.GetInstance(_param.strDBHost, _param.strDBName, _param.strDBUser, _param.strDBPass);
        }

        /// <summary>
        /// A type of 0 stores "chongzhi" and any other value, negative ones included, stores
        /// "chongliang"; the whole _param is then rewritten to the XML file.
        /// </summary>
        public static void UpdateFile(int type)
        {
            if (type == 0)
            {
                _param.strSelect = "chongzhi";
            }
            else
            {
                _param.strSelect = "chongliang";
            }

            // FileMode.Create truncates an existing file, so the file ends up holding exactly the
            // current _param.
            using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
            {
                XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                xs.Serialize(fs, _param);
            }
        }

        /// <summary>
        /// Same pattern as UpdateFile for strShow: 0 gives "zongjia" and anything else gives
        /// "zongliang".
        /// </summary>
        public static void UpdateShow(int type)
        {
            if (type == 0)
            {
                _param.strShow = "zongjia";
            }
            else
            {
                _param.strShow = "zongliang";
            }

            using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
            {
                XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                xs.Serialize(fs, _param);
            }
        }

        /// <summary>
        /// Overwrites the connection fields of _param in memory without saving them and without
        /// changing SQLTYPE. A later UpdateFile or UpdateShow call serializes _param, so these
        /// values would then be written to the XML file.
        /// </summary>
        public static void StartSqlEx_Un()
        {
            //缺省值
            _param.strDBHost = "127.0.0.1";
            _param.strDBName = "master";
            _param.strDBUser = "sa";
            _param.strDBPass = "CHANGE_ME";

            // Targets the "master" database instead of the configured one.
            glSqlManager = SqlManager.GetInstance(_param.strDBHost, _param.strDBName, _param.strDBUser, _param.strDBPass);
        }

        /********************************新增开户记录*********************************************/
        //读取新增开户记录，未输入起始时间，则需要此接口
        public static void ReadInitCard()
        {
            string strCmd;

            OpenCardRecord add;
            add = new OpenCardRecord();

            // The list is cleared before the connection check, so with no connection it ends up
            // empty rather than keeping old rows.
            lOpenCard.Clear();
            // Newest rows come first, ordered by the Time column.
            strCmd = ("SELECT * FROM InitCard order by Time desc");

            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                //读取记录
                DataRowCollection drc = glSqlManager.DataAdapter(strCmd).Rows;
                foreach (DataRow dr in drc)
                {
                    // Convert throws on DBNull or non-numeric values, and ToUInt16 throws
                    // OverflowException for UserID values outside 0..65535, so one bad row stops
                    // the whole read.
                    add.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    add.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    add.UserID = Convert.ToUInt16(dr["UserID"]);
                    add.strTime = dr["Time"].ToString();
                    add.State = Convert.ToInt32(dr["State"]);
                    add.Address = dr["Address"].ToString();
                    add.Company = dr["Company"].ToString();
                    add.Name = dr["Name"].ToString();
                    add.Phone = dr["Phone"].ToString();
                    lOpenCard.Add(add);
                }
            }
        }

        //重刷卡录入信息
        public static bool WriteReissueCard(ReissueRecord reissueRcd)
        {
            // Every value, numbers included, is written inside single quotes, and text fields pass
            // through SqlText so embedded quotes are doubled.
            bool succ = false;
            StringBuilder CmdString = new StringBuilder("INSERT INTO Reissue(UserCard , ManagerID , UserID , Time, State, Company, Phone, Name, Address) VALUES('");
            CmdString.Append(reissueRcd.UserCard.ToString()).Append("','");
            CmdString.Append(reissueRcd.ManagerID.ToString()).Append("','");
            CmdString.Append(reissueRcd.UserID.ToString()).Append("','");
            CmdString.Append(SqlText(reissueRcd.strTime)).Append("','");
            CmdString.Append(reissueRcd.State.ToString()).Append("','");
            CmdString.Append(SqlText(reissueRcd.Company)).Append("','");
            CmdString.Append(SqlText(reissueRcd.Phone)).Append("','");
            CmdString.Append(SqlText(reissueRcd.Name)).Append("','");
            CmdString.Append(SqlText(reissueRcd.Address)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                // Returns false without touching the database when there is no connection;
                // otherwise the result is whatever ExecuteUpdate reports.
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //注销卡录入信息
        public static bool WriteDelCard(DelRecord delRcd)
        {
            bool succ = false;
            // The eleven values are appended in the same order as the column list above, so
            // reordering either one needs the same change in the other.
            StringBuilder CmdString = new StringBuilder("INSERT INTO Del(UserID, UserCard, ManagerID, Company, OpenTime, DelTime, AccuSteam, TotalPrice, Name, Address, Phone) VALUES('");
            CmdString.Append(delRcd.UserID.ToString()).Append("','");
            CmdString.Append(delRcd.UserCard.ToString()).Append("','");
            CmdString.Append(delRcd.ManagerID.ToString()).Append("','");
            CmdString.Append(SqlText(delRcd.Company)).Append("','");
            CmdString.Append(SqlText(delRcd.OpenTime)).Append("','");
            CmdString.Append(SqlText(delRcd.DelTime)).Append("','");
            CmdString.Append(delRcd.AccuSteam.ToString()).Append("','");
            CmdString.Append(delRcd.TotalPrice.ToString()).Append("','");
            CmdString.Append(SqlText(delRcd.Name)).Append("','");
            CmdString.Append(SqlText(delRcd.Address)).Append("','");
            CmdString.Append(SqlText(delRcd.Phone)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //写入新增开户记录
        //返回更新成功与否
        public static bool WriteInitCard(OpenCardRecord openCardRecord)
        {
            // Same column layout as WriteReissueCard but targets the InitCard table.
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO InitCard(UserCard , ManagerID , UserID , Time, State, Company, Phone, Name, Address) VALUES('");
            CmdString.Append(openCardRecord.UserCard.ToString()).Append("','");
            CmdString.Append(openCardRecord.ManagerID.ToString()).Append("','");
            CmdString.Append(openCardRecord.UserID.ToString()).Append("','");
            CmdString.Append(SqlText(openCardRecord.strTime)).Append("','");
            CmdString.Append(openCardRecord.State.ToString()).Append("','");
            CmdString.Append(SqlText(openCardRecord.Company)).Append("','");
            CmdString.Append(SqlText(openCardRecord.Phone)).Append("','");
            CmdString.Append(SqlText(openCardRecord.Name)).Append("','");
            CmdString.Append(SqlText(openCardRecord.Address)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //更新开户记录
        //返回更新成功与否
        public static bool UpdateInitCard(OpenCardRecord openCardRecord)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("UPDATE InitCard Set Time='");
            // Rewrites every editable column of the row; UserID and UserCard are only used in the
            // WHERE clause below and are never changed.
            CmdString.Append(SqlText(openCardRecord.strTime)).Append("',State='");
            CmdString.Append(openCardRecord.State.ToString()).Append("',Company='");
            CmdString.Append(SqlText(openCardRecord.Company)).Append("',Phone='");
            CmdString.Append(SqlText(openCardRecord.Phone)).Append("',Name='");
            CmdString.Append(SqlText(openCardRecord.Name)).Append("',Address='");
            CmdString.Append(SqlText(openCardRecord.Address)).Append("'  ");
            // Both UserID and UserCard must match, so a record is identified by the pair and not
            // by UserID alone.
            CmdString.Append("Where UserID = '");
            CmdString.Append(openCardRecord.UserID.ToString()).Append("' AND UserCard='");
            CmdString.Append(openCardRecord.UserCard.ToString()).Append("'  ");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //写入修改密码
        //返回更新成功与否
        public static bool UpdateManager(Manager manager)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("UPDATE Manager Set Password='");
            // Only the password changes, and only for the row where both ManagerID and LoginName
            // match.
            CmdString.Append(SqlText(manager.Password)).Append("'  ");
            CmdString.Append("Where ManagerID = '");
            CmdString.Append(manager.ManagerID.ToString()).Append("' AND LoginName='");
            CmdString.Append(SqlText(manager.LoginName)).Append("'  ");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        /********************************系统操作日志*********************************************/
        //读取系统操作日志
        public static void ReadSystemLog()
        {
            string strCmd;

            SystemLog add;
            add = new SystemLog();

            // Clears before the connection check, like ReadInitCard, so a missing connection
            // leaves an empty list.
            lSystemLog.Clear();
            strCmd = ("SELECT * FROM SystemLog");

            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                //读取记录
                DataRowCollection drc = glSqlManager.DataAdapter(strCmd).Rows;
                foreach (DataRow dr in drc)
                {
                    add.ID = dr.Table.Columns.Contains("ID") ? Convert.ToUInt32(dr["ID"]) : 0;//SQLite 的 SystemLog 表没有 ID 列
                    add.Info = dr["Info"].ToString();
                    add.Time = dr["Time"].ToString();
                    lSystemLog.Add(add);
                }
            }
        }

        //写入系统操作日志
        //返回更新成功与否
        public static bool WriteSystemLog(SystemLog systemLog)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO SystemLog(Info , Time) VALUES('");
            CmdString.Append(SqlText(systemLog.Info)).Append("','");
            CmdString.Append(SqlText(systemLog.Time)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //写入系统操作日志
        //返回更新成功与否
        public static bool WriteSystemLog(string strInfo)
        {
            // Builds the log text from the current login: Permission 0 gives the administrator
            // prefix and any other value gives the operator prefix. For example, with Permission
            // 0, strUser "op1" and strInfo "登录", the stored Info is "管理员op1登录".
            bool succ = false;

            string strTemp;
            if (Permission == 0)//管理员
            {
                strTemp = string.Format("管理员{0}", strUser);
            }
            else//操作员
            {
                strTemp = string.Format("操作员{0}", strUser);
            }

            // The caller's text is appended directly after the user name with no separator.
            strTemp += strInfo;
            DateTime dt = DateTime.Now;
            string strtime = dt.ToString("yyyy-MM-dd HH:mm:ss");

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO SystemLog(Info , Time) VALUES('");
            CmdString.Append(SqlText(strTemp)).Append("','");
            // The timestamp is not passed through SqlText because its fixed "yyyy-MM-dd HH:mm:ss"
            // format contains no quotes.
            CmdString.Append(strtime).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        /********************************操作员*********************************************/
        public static void InitManager()
        {
            // Makes sure a default administrator row exists, matching on ManagerID 1, Permissions
            // 0 and LoginName together. A row that shares only some of these values does not
            // count, so an INSERT is still attempted.
            bool find = false;
            string sql = ("SELECT * FROM Manager WHERE ManagerID = '1' AND Permissions = '0' AND LoginName = 'admin'");
            // Only the presence of any row matters, so the loop stops at the first one.
            foreach (System.Data.DataRow dr in glSqlManager.DataAdapter(sql).Rows)
            {
                find = true;//找到记录退出
                break;
            }
            if (!find)
            {
                // The insert result is ignored, so a failure here is silent.
                sql = ("INSERT INTO Manager(ManagerID, Permissions, Password, LoginName) VALUES('1', '0', 'admin', 'admin')");
                glSqlManager.ExecuteUpdate(sql);
            }
        }

        //读取操作员
        public static void ReadManager()
        {
            string strCmd;

            Manager manager;
            manager = new Manager();
            // Unlike the other readers there is no connection check, so this needs glSqlManager to
            // be set and connected before it is called.
            lManager.Clear();

            strCmd = ("SELECT * FROM Manager");
            //读取记录
            DataRowCollection drc = glSqlManager.DataAdapter(strCmd).Rows;
            // Convert.ToInt32 throws on DBNull in ManagerID or Permissions; text columns turn
            // DBNull into an empty string through ToString.
            foreach (DataRow dr in drc)
            {
                manager.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                manager.Name = dr["Name"].ToString();
                manager.Phone = dr["Phone"].ToString();
                manager.Company = dr["Company"].ToString();
                manager.Part = dr["Part"].ToString();
                manager.Permissions = Convert.ToInt32(dr["Permissions"]);
                manager.LoginName = dr["LoginName"].ToString();
                manager.Password = dr["Password"].ToString();
                lManager.Add(manager);
            }
        }

        //写入操作员
        //返回更新成功与否
        public static bool WriteManager(Manager manager)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO Manager(ManagerID, Name , Phone , Company, Part, Permissions, Password, LoginName) VALUES('");
            // Append(int) writes the same digits as ToString, matching the other numeric fields.
            CmdString.Append(manager.ManagerID).Append("','");
            CmdString.Append(SqlText(manager.Name)).Append("','");
            CmdString.Append(SqlText(manager.Phone)).Append("','");
            CmdString.Append(SqlText(manager.Company)).Append("','");
            CmdString.Append(SqlText(manager.Part)).Append("','");
            CmdString.Append(manager.Permissions.ToString()).Append("','");
            CmdString.Append(SqlText(manager.Password)).Append("','");
            CmdString.Append(SqlText(manager.LoginName)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //读取充值记录
        public static void ReadChargeCard()
        {
            string strCmd;

            ChargeCardRecord charge;
            charge = new ChargeCardRecord();

            // Cleared before the connection check, so without a connection the list ends up empty.
            lChargeCard.Clear();
            strCmd = ("SELECT * FROM ChargeCard");

            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                //读取记录
                DataRowCollection drc = glSqlManager.DataAdapter(strCmd).Rows;
                foreach (DataRow dr in drc)
                {
                    charge.UserCard = Convert.ToUInt32(dr["UserCard"]);
                    charge.ManagerID = Convert.ToInt32(dr["ManagerID"]);
                    charge.UserID = Convert.ToUInt16(dr["UserID"]);
                    charge.strTime = dr["Time"].ToString();
                    string strTemp = dr["NearSteam"].ToString();
                    // Each decimal goes through its string form; a DBNull column gives an empty
                    // string and Convert.ToDecimal then throws FormatException, and the parse
                    // follows the current culture's decimal separator.
                    charge.NearSteam = System.Convert.ToDecimal(strTemp);
                    strTemp = dr["AccuSteam"].ToString();
                    charge.AccuSteam = System.Convert.ToDecimal(strTemp);
                    strTemp = dr["Price"].ToString();
                    charge.Price = System.Convert.ToDecimal(strTemp);
                    strTemp = dr["TotalPrice"].ToString();
                    charge.TotalPrice = System.Convert.ToDecimal(strTemp);
                    strTemp = dr["NowPrice"].ToString();
                    charge.NowPrice = System.Convert.ToDecimal(strTemp);
                    charge.ChargeInfo = dr["ChargeInfo"].ToString();

                    lChargeCard.Add(charge);
                }
            }
        }

        //写入充值记录
        //返回更新成功与否
        public static bool WriteChargeCard(ChargeCardRecord ChargeCardRcd)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO ChargeCard(UserCard , ManagerID , UserID , Time, NearSteam, AccuSteam, Price, TotalPrice, ChargeInfo,Name, NowPrice, Company) VALUES('");
            // Twelve values in the same order as the column list; Name and Company are written
            // here but ReadChargeCard does not read them back.
            CmdString.Append(ChargeCardRcd.UserCard.ToString()).Append("','");
            CmdString.Append(ChargeCardRcd.ManagerID.ToString()).Append("','");
            CmdString.Append(ChargeCardRcd.UserID.ToString()).Append("','");
            CmdString.Append(SqlText(ChargeCardRcd.strTime)).Append("','");
            CmdString.Append(ChargeCardRcd.NearSteam.ToString()).Append("','");
            CmdString.Append(ChargeCardRcd.AccuSteam.ToString()).Append("','");
            CmdString.Append(ChargeCardRcd.Price.ToString()).Append("','");
            CmdString.Append(ChargeCardRcd.TotalPrice.ToString()).Append("','");
            CmdString.Append(SqlText(ChargeCardRcd.ChargeInfo)).Append("','");
            CmdString.Append(SqlText(ChargeCardRcd.Name)).Append("','");
            CmdString.Append(ChargeCardRcd.NowPrice.ToString()).Append("','");
            CmdString.Append(SqlText(ChargeCardRcd.Company)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //写入远程抄表数据
        //返回更新成功与否
        public static bool WriteRemote(RemoteData remoteData)
        {
            bool succ = false;

            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("INSERT INTO Remote(DotName , UserID , ComPany , NearSteam , AccuSteam, Price, TotalPrice, GPRSID, Time) VALUES('");
            // DotName, ComPany, AccuSteam, GPRSID and strTime go through SqlText, while UserID,
            // NearSteam, Price and TotalPrice are written with ToString.
            CmdString.Append(SqlText(remoteData.DotName)).Append("','");
            CmdString.Append(remoteData.UserID.ToString()).Append("','");
            CmdString.Append(SqlText(remoteData.ComPany)).Append("','");
            CmdString.Append(remoteData.NearSteam.ToString()).Append("','");
            CmdString.Append(SqlText(remoteData.AccuSteam)).Append("','");
            CmdString.Append(remoteData.Price.ToString()).Append("','");
            CmdString.Append(remoteData.TotalPrice.ToString()).Append("','");
            CmdString.Append(SqlText(remoteData.GPRSID)).Append("','");
            CmdString.Append(SqlText(remoteData.strTime)).Append("')");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                succ = glSqlManager.ExecuteUpdate(CmdString.ToString());
            }
            return succ;
        }

        //初始化KEYA
        public static void InitCardKey()
        {
            // Ensures an enabled CardKey row exists and loads it. On SQL Server the table itself
            // may be missing, so its existence is checked in sys.tables first; the SQLite branch
            // assumes the table exists and only looks for an enabled row.
            if (SqlManager.SQLTYPE == (int)SqlManager.SQLTYPEINT.MICROSOFT)
            {
                //查询系统表中是否存在CardKey表
                bool find = false;
                string cmd = "SELECT * FROM sys.tables WHERE NAME = 'CardKey'";
                if (glSqlManager != null && glSqlManager.GetConnectStat())
                {
                    // The reader is closed right after HasRows is read, before any other command
                    // runs on the connection.
                    SqlDataReader sqldr = glSqlManager.ExecuteReader(cmd);
                    find = sqldr.HasRows;
                    sqldr.Close();
                }

                // With no connection find stays false, and the create path below also fails its
                // connection check, so nothing happens and KEYA is left unchanged.
                if (find)//存在
                {
                    ReadCardKey();
                }
                else//不存在则创建一个
                {
                    // The table is created with nullable KeyB; the seed row is inserted only if
                    // CREATE TABLE itself reports success.
                    cmd = "CREATE TABLE CardKey(Enable int NOT NULL, KeyA varchar(255) NOT NULL, KeyB varchar(255), Time datetime NOT NULL)";
                    if (glSqlManager != null && glSqlManager.GetConnectStat() && glSqlManager.ExecuteUpdate(cmd))
                    {
                        CardKey card = new CardKey();
                        card.Enable = 1;
                        card.KeyA = "";
                        DateTime dt = DateTime.Now;
                        card.Time = dt.ToString("yyyy-MM-dd HH:mm:ss");
                        //构造SQL语句
                        StringBuilder CmdString = new StringBuilder("INSERT INTO CardKey(Enable, KeyA, KeyB, Time) VALUES('");
                        CmdString.Append(card.Enable.ToString()).Append("','");
                        CmdString.Append(SqlText(card.KeyA)).Append("','");
                        CmdString.Append(SqlText(card.KeyB)).Append("','");
                        CmdString.Append(card.Time).Append("')");
                        //获取更新结果
                        if (glSqlManager.ExecuteUpdate(CmdString.ToString()))
                        {
                            // Derives the six-byte key: the UTF-8 bytes of KeyA are copied into a
                            // zeroed 6-byte array, keeping at most the first 6. For example,
                            // "ABCDEFGH" (8 bytes) keeps "ABCDEF", and "AB" gives 0x41 0x42
                            // followed by four zero bytes.
                            KEYA = Encoding.UTF8.GetBytes(card.KeyA);
                            byte[] arr = new byte[6];
                            int len = (KEYA.Length > 6) ? 6 : KEYA.Length;
                            Array.Copy(KEYA, arr, len);
                            KEYA = (byte[])arr.Clone();
                        }
                        // cardkey is replaced even when the insert failed, so it can describe a
                        // row that is not in the table.
                        cardkey = card;
                    }
                }
            }
            else
            {
                bool find = false;
                // Only an enabled row counts as present; rows with Enable 0 are the disabled rows
                // written by UpdateCardKey.
                string cmd = string.Format("SELECT * FROM CardKey WHERE Enable = '1'");
                foreach (System.Data.DataRow dr in glSqlManager.DataAdapter(cmd).Rows)
                {
                    find = true;//找到记录退出
                    break;
                }
                // When no enabled row exists a fresh one is inserted, and KEYA is derived from it
                // the same way as in ReadCardKey.
                if (!find)
                {
                    CardKey card = new CardKey();
                    card.Enable = 1;
                    card.KeyA = "";
                    DateTime dt = DateTime.Now;
                    card.Time = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    //构造SQL语句
                    StringBuilder CmdString = new StringBuilder("INSERT INTO CardKey(Enable, KeyA, KeyB, Time) VALUES('");
                    CmdString.Append(card.Enable.ToString()).Append("','");
                    CmdString.Append(SqlText(card.KeyA)).Append("','");
                    CmdString.Append(SqlText(card.KeyB)).Append("','");
                    CmdString.Append(card.Time).Append("')");
                    //获取更新结果
                    if (glSqlManager.ExecuteUpdate(CmdString.ToString()))
                    {
                        KEYA = Encoding.UTF8.GetBytes(card.KeyA);
                        byte[] arr = new byte[6];
                        int len = (KEYA.Length > 6) ? 6 : KEYA.Length;
                        Array.Copy(KEYA, arr, len);
                        KEYA = (byte[])arr.Clone();
                    }
                    cardkey = card;
                }
                else
                {
                    ReadCardKey();
                }
            }
        }

        //读取KEYA
        public static void ReadCardKey()
        {
            string strCmd;

            CardKey card = new CardKey();
            // Reads every row, including the disabled rows that UpdateCardKey adds.
            strCmd = ("SELECT * FROM CardKey");
            //读取记录
            DataRowCollection drc = glSqlManager.DataAdapter(strCmd).Rows;
            // cardkey is set on every row, so if no row has Enable 1 it ends up holding the last
            // row read and KEYA keeps its previous value; an empty table changes neither.
            foreach (DataRow dr in drc)
            {
                card.Enable = Convert.ToInt32(dr["Enable"]);
                card.KeyA = dr["KeyA"].ToString();
                card.KeyB = dr["KeyB"].ToString();
                card.Time = dr["Time"].ToString();
                cardkey = card;
                // The first enabled row sets KEYA and ends the loop, so any later rows are not
                // read.
                if (card.Enable == 1)
                {
                    KEYA = Encoding.UTF8.GetBytes(card.KeyA);
                    byte[] arr = new byte[6];
                    int len = (KEYA.Length > 6) ? 6 : KEYA.Length;
                    Array.Copy(KEYA, arr, len);
                    KEYA = (byte[])arr.Clone();

                    break;
                }

            }
        }

        //更新KEYA
        public static bool UpdateCardKey(CardKey card)
        {
            // The new key replaces the enabled row in place, and the previous key is then stored
            // again as a new row with Enable 0. The result reflects only the first UPDATE.
            bool succ = false;

            //更新修改时间
            DateTime dt = DateTime.Now;
            card.Time = dt.ToString("yyyy-MM-dd HH:mm:ss");
            // Enable and KeyB are forced here, so the caller's values for them are ignored and the
            // object assigned to cardkey at the end always has Enable 1 and an empty KeyB.
            card.Enable = 1;
            card.KeyB = "";
            //构造SQL语句
            StringBuilder CmdString = new StringBuilder("UPDATE CardKey SET KeyA = '");
            CmdString.Append(SqlText(card.KeyA)).Append("', Time = '");
            CmdString.Append(card.Time).Append("' ");
            // Every row with Enable 1 is updated, so if there are several they all receive the new
            // KeyA.
            CmdString.Append("WHERE Enable = '1'");
            //获取更新结果
            if (glSqlManager != null && glSqlManager.GetConnectStat())
            {
                // KEYA is refreshed only after the database accepts the change, so a failed update
                // leaves both KEYA and cardkey as they were.
                if (glSqlManager.ExecuteUpdate(CmdString.ToString()))
                {
                    KEYA = Encoding.UTF8.GetBytes(card.KeyA);
                    byte[] arr = new byte[6];
                    int len = (KEYA.Length > 6) ? 6 : KEYA.Length;
                    Array.Copy(KEYA, arr, len);
                    KEYA = (byte[])arr.Clone();

                    succ = true;
                }
                else
                {
                    // Returning here skips the archive insert, so no disabled row is written for
                    // an update that did not happen.
                    return succ;
                }

                // cardkey still holds the old key at this point, and this is what gets archived as
                // a disabled row.
                cardkey.Enable = 0;
                // The stored time is reparsed and reformatted into the same pattern used
                // elsewhere; a Time that Convert.ToDateTime cannot parse throws FormatException
                // here, after the UPDATE has already been applied.
                DateTime dt1 = Convert.ToDateTime(cardkey.Time);
                cardkey.Time = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                CmdString = new StringBuilder("INSERT INTO CardKey(Enable, KeyA, KeyB, Time) VALUES('");
                CmdString.Append(cardkey.Enable.ToString()).Append("','");
                CmdString.Append(SqlText(cardkey.KeyA)).Append("','");
                CmdString.Append(SqlText(cardkey.KeyB)).Append("','");
                CmdString.Append(cardkey.Time).Append("')");
                // The archive insert's result is not checked, so succ stays true even if this step
                // fails.
                glSqlManager.ExecuteUpdate(CmdString.ToString());
                // From here on cardkey describes the new enabled row.
                cardkey = card;
            }
            return succ;
        }

        /// <summary>
        /// These getters return the cached list objects themselves, so callers see the effect of
        /// the next Read* call's Clear and Add on the same list.
        /// </summary>
        public static List<OpenCardRecord> GetOpenCard()
        {
            return lOpenCard;
        }
        public static List<ChargeCardRecord> GetChargeCard()
        {
            return lChargeCard;
        }

        public static List<SystemLog> GetSystemLog()
        {
            return lSystemLog;
        }

        public static List<Manager> GetManager()
        {
            return lManager;
        }

        //转义SQL字符串中的单引号
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, so null fields are stored as '' rather than
            // SQL NULL.
            if (value == null)
            {
                return "";
            }
            // Doubling each single quote keeps the text inside the surrounding quotes; for
            // example, "it's" becomes "it''s".
            return value.ToString().Replace("'", "''");
        }
    }
}
