/*
 * Keeps one shared database connection, either to SQL Server or to a local SQLite file, chosen by
 * the static nSqlType, and runs raw SQL strings on it. Callers set SQLTYPE first and then call
 * GetInstance, which stores the credentials in static fields before the constructor's ConnectSQL
 * reads them. If the connection fails, GetInstance returns null. For SQLite, ConnectSQL also
 * creates any of nine missing tables. DataAdapter and ExecuteUpdate choose the connection from
 * nSqlType on each call, while ExecuteUpdateEx and ExecuteReader use only the SQL Server
 * connection. DisConnSQL clears the shared instance, so the next GetInstance opens a fresh
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Charge
{
    public class SqlManager
    {
        /// <summary>
        /// Written on every GetInstance call but read only by ConnectSQL, and only in its SQL
        /// Server branch.
        /// </summary>
        public static string strDBHost = "";
        public static string strDBName = "";
        public static string strDBUser = "";
        public static string strDBPass = "";
        /// <summary>
        /// Read both when connecting and in each query method, so it must not change while an
        /// instance is connected; otherwise the queries would use the other connection field.
        /// </summary>
        public static int nSqlType = 0;
        public enum SQLTYPEINT
        {
            MICROSOFT = 0,
            SQLITE = 1,
        }

        /// <summary>
        /// Shared instance; set back to null both by GetInstance after a failed connect and by
        /// DisConnSQL.
        /// </summary>
        private static SqlManager _Instance;
        /// <summary>
        /// True only when the connection is open and, for SQLite, CheckSqliteDB has also succeeded.
        /// </summary>
        private bool bConnected = false;
        private SqlConnection sqlCn;

        private SQLiteConnection sqliteCn;
        public static int SQLTYPE
        {
            get { return nSqlType; }
            set { nSqlType = value; }
        }
        public SqlManager()
        {
            ConnectSQL();
        }
        /// <summary>
        /// The credentials take effect only when a new instance is built; an instance that is
        /// already connected is returned unchanged even if different arguments are passed. After a
        /// failure the method returns null and clears the field, so the next call tries again.
        /// </summary>
        public static SqlManager GetInstance(string server,string db,string user,string pw)
        {
            strDBHost = server;
            strDBName = db;
            strDBUser = user;
            strDBPass = pw;

            if (_Instance == null)
                _Instance = new SqlManager();
            if (!_Instance.bConnected)
                _Instance = null;
            return _Instance;
        }
        /// <summary>
        /// For each of the nine tables, counts sqlite_master entries with that name and runs the
        /// matching CREATE TABLE when the count is 0. Existing tables are not checked for their
        /// columns.
        /// </summary>
        public bool CheckSqliteDB()
        {
            string sql = "SELECT COUNT(*) FROM sqlite_master WHERE TYPE='table' AND NAME='";
            for (int i = 0; i < 9; i++)
            {
                string name="";
                string createSql="";
                switch (i)
                {
                    case 0:
                        // The name carries the closing quote, so sql + name forms a complete
                        // literal, for example ...NAME='CardKey'.
                        name = "CardKey'";
                        createSql = "CREATE TABLE CardKey (Enable INTEGER NOT NULL, KeyA TEXT(255) NOT NULL, KeyB TEXT(255), Time DATETIME NOT NULL)";
                        break;
                    case 1:
                        name = "ChargeCard'";
                        createSql = "CREATE TABLE ChargeCard (UserCard INTEGER NOT NULL, NearSteam DECIMAL(18,2) NOT NULL, ManagerID INTEGER NOT NULL, UserID INTEGER NOT NULL, Time DATETIME NOT NULL, AccuSteam DECIMAL(18,2) NOT NULL, Price DECIMAL(18,2) NOT NULL, TotalPrice DECIMAL(18,2) NOT NULL, ChargeInfo TEXT(50), Company TEXT(50), Name TEXT(50), NowPrice DECIMAL(18,2))";
                        break;
                    case 2:
                        name = "Del'";
                        createSql = "CREATE TABLE Del (UserID INTEGER, UserCard INTEGER, ManagerID INTEGER, Company TEXT(50), OpenTime DATETIME, DelTime DATETIME, AccuSteam DECIMAL(18,2), TotalPrice DECIMAL(18,2), Name TEXT(50), Address TEXT(100), Phone TEXT(50))";
                        break;
                    case 3:
                        name = "InitCard'";
                        createSql = "CREATE TABLE InitCard (UserCard INTEGER, ManagerID INTEGER NOT NULL, UserID INTEGER NOT NULL, Time DATETIME NOT NULL, State INTEGER NOT NULL, Company TEXT(50), Phone TEXT(50), Name TEXT(50), Address TEXT(100))";
                        break;
                    case 4:
                        name = "Manager'";
                        createSql = "CREATE TABLE Manager (ManagerID INTEGER NOT NULL, Name TEXT(50), Phone TEXT(50), Company TEXT(50), Part TEXT(50), Permissions INTEGER NOT NULL, Password TEXT(16) NOT NULL, LoginName TEXT(50) NOT NULL)";
                        break;
                    case 5:
                        name = "Regist'";
                        createSql = "CREATE TABLE Regist (Info TEXT(50), Passwd TEXT(50))";
                        break;
                    case 6:
                        name = "Reissue'";
                        createSql = "CREATE TABLE Reissue (UserCard INTEGER, ManagerID INTEGER, UserID INTEGER, Time DATETIME, State INTEGER, Company TEXT(50), Phone TEXT(50), Name TEXT(50), Address TEXT(100), Count INTEGER)";
                        break;
                    case 7:
                        name = "Remote'";
                        createSql = "CREATE TABLE Remote (DotName TEXT(50), UserID INTEGER, Company TEXT(50), NearSteam DECIMAL(18,2), AccuSteam DECIMAL(18,2), Price DECIMAL(18,2), TotalPrice DECIMAL(18,2), GPRSID TEXT(16), Time DATETIME)";
                        break;
                    case 8:
                        name = "SystemLog'";
                        createSql = "CREATE TABLE SystemLog (Info TEXT(100) NOT NULL, Time DATETIME NOT NULL)";
                        break;
                }
                SQLiteCommand command = new SQLiteCommand(sql + name, sqliteCn);
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    command.Connection = sqliteCn;
                    command.CommandText = createSql;
                    // Any non-zero result from the CREATE stops the loop and makes the connect
                    // fail.
                    if (command.ExecuteNonQuery() != 0)
                        return false;
                }
            }
            return true;
        }
        private void ConnectSQL()
        {
            if (nSqlType == (int)SQLTYPEINT.MICROSOFT)//MS SQL 数据库
            {
                // Built from the static fields, using SQL Server login with a user ID and
                // password.
                string strSql = "Data Source=" + strDBHost + ";User ID = " + strDBUser + " ; Password= " + strDBPass + ";Initial Catalog=" + strDBName;

                sqlCn = new SqlConnection(strSql);
                if (sqlCn == null) { bConnected = false; return; }
                // Exceptions from Open are swallowed; success is judged only by the State checked
                // afterwards.
                try
                {
                    sqlCn.Open();
                }
                catch (System.Exception) { }
                if (sqlCn.State == ConnectionState.Open) { bConnected = true; return; }
                bConnected = false;
            }
            else//SQLite 数据库
            {
                // A relative file name, resolved against the current directory; it is the same
                // file that ImportSqliteDB overwrites.
                sqliteCn = new SQLiteConnection("Data Source = ChargeManager.db;");
                if (sqliteCn == null) { bConnected = false; return; }
                try
                {
                    sqliteCn.Open();
                }
                catch (System.Exception) { }
                if (sqliteCn.State == ConnectionState.Open) 
                {
                    // Tables are checked only after the file opens; if the check fails, the
                    // connection is closed again.
                    if (CheckSqliteDB())
                        bConnected = true;
                    else
                    {
                        bConnected = false;
                        sqliteCn.Close();
                    }
                    return; 
                }
                bConnected = false;
            }
        }
        /// <summary>
        /// Does nothing when not connected. Otherwise it closes the connection and clears the
        /// shared instance, so callers must call GetInstance again before the next query.
        /// </summary>
        public void DisConnSQL()
        {
            if (bConnected)
            {
                if (nSqlType == (int)SQLTYPEINT.MICROSOFT)
                    sqlCn.Close();
                else
                    sqliteCn.Close();
                bConnected = false;
                _Instance = null;
            }
        }
        public bool GetConnectStat() { return bConnected; }
        /// <summary>
        /// Opens the target file, or creates it if absent, and copies the whole main database in
        /// one step: -1 means all pages, with no callback and no retry delay. On an error after the
        /// target has opened, the partial file is closed and deleted. This needs the SQLite
        /// connection to be open.
        /// </summary>
        public bool BackupSqliteDB(string path)
        {
            SQLiteConnection cn = new SQLiteConnection("Data Source = " + path);
            try
            {
                cn.Open();
                sqliteCn.BackupDatabase(cn, "main", "main",-1,null,0);
                cn.Close();
            }
            catch (System.Exception)
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                    System.IO.File.Delete(path);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Disconnects first so the live file is not held open, then overwrites ChargeManager.db in
        /// the current directory. It does not reconnect; the next GetInstance opens the imported
        /// file.
        /// </summary>
        public bool ImportSqliteDB(string path)
        { 
            string path_ = System.Environment.CurrentDirectory + "\\ChargeManager.db";
            DisConnSQL();
            try
            {
                System.IO.File.Copy(path, path_, true);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        
        }
        /// <summary>
        /// A query with no matching rows gives a DataTable with its columns but no rows; exceptions
        /// from Fill reach the caller.
        /// </summary>
        public DataTable DataAdapter(string sql)
        {
            DataTable dt = new DataTable();
            if (nSqlType == (int)SQLTYPEINT.MICROSOFT)
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, sqlCn);
                adapter.Fill(dt);
            }
            else
            {
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql,sqliteCn);
                adapter.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Counts -1, which ADO.NET returns for statements that report no row count, as success. An
        /// UPDATE that matches no rows returns 0 and gives false.
        /// </summary>
        public bool ExecuteUpdate(string sql)
        {
            int n = 0;
            if (nSqlType == (int)SQLTYPEINT.MICROSOFT)
            {
                SqlCommand cmd = new SqlCommand(sql, sqlCn);
                n = cmd.ExecuteNonQuery();
            }
            else
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, sqliteCn);
                n = cmd.ExecuteNonQuery();
            }
            if (n == -1 || n > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Uses the SQL Server connection whatever nSqlType says, and, unlike ExecuteUpdate, treats
        /// -1 as failure.
        /// </summary>
        public bool ExecuteUpdateEx(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, sqlCn);
            int n = cmd.ExecuteNonQuery();
            if (n > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Returns an open reader on the shared connection; the caller must close it before running
        /// other commands on the same connection.
        /// </summary>
        public SqlDataReader ExecuteReader(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, sqlCn);
            cmd.ExecuteScalar();
            return cmd.ExecuteReader();
        }
        /// <summary>
        /// SQLite version of ExecuteReader; the returned reader also stays open until the caller
        /// closes or disposes it.
        /// </summary>
        public SQLiteDataReader ExecuteReader_sqlite(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, sqliteCn);
            cmd.ExecuteScalar();
            return cmd.ExecuteReader();
        }
    }
}
