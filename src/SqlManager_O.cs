/*
 * Holds one shared SQL Server connection for the program. GetInstance stores the host, database,
 * user and password in static fields, and the constructor reads them to build and open the
 * connection. The instance is kept only while it is open, so callers get null when connecting
 * fails. DataAdapter and the two update methods run raw SQL text over that connection.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Management;
using System.Data;
using NPOI.HSSF.UserModel;
using System.Net.NetworkInformation;

namespace Charge
{
    #region

    class SqlManager_O
    {
        /// <summary>
        /// These are static so that ConnectSQL, which runs from the constructor, can read the
        /// values GetInstance stored just before creating the instance.
        /// </summary>
        public static string strDBHost = "";
        public static string strDBName = "";
        public static string strDBUser = "";
        public static string strDBPass = "";
        private static SqlManager_O _Instance;
        private System.Data.SqlClient.SqlConnection sqlCn;
        /// <summary>
        /// Set true only after Open leaves the connection in the Open state, and cleared again by
        /// DisConnSQL.
        /// </summary>
        private bool bConnected;

        public SqlManager_O()
        {
            ConnectSQL();
        }
        /// <summary>
        /// 实例化数据源对象
        /// </summary>
        /// <returns></returns>
        public static SqlManager_O GetInstance(string server, string db, string user, string pw)
        {
            strDBHost = server;
            strDBName = db;
            strDBUser = user;
            strDBPass = pw;

            // An existing connected instance is reused as it is, so new settings passed here do
            // not reach its connection until DisConnSQL clears it.
            if (_Instance == null)
            {
                _Instance = new SqlManager_O();
            }

            if (!_Instance.bConnected)
            {
                // Dropping a failed instance makes this call return null and lets the next call
                // try a fresh connection.
                _Instance = null;
            }
    
            return _Instance;
        }

        /// <summary>
        /// 初始化数据库
        /// </summary>
        private void ConnectSQL()
        {
            string sqlCon = "Data Source=" + strDBHost + ";User ID = " + strDBUser + " ; Password= " + strDBPass + ";Initial Catalog=" + strDBName;
            sqlCn = new System.Data.SqlClient.SqlConnection(sqlCon);
            if (sqlCn == null)
            {
                
                bConnected = false;
                return;
            }
            try
            {
                sqlCn.Open();
            }
            catch (System.ArgumentException ex)
            {
            }
            catch (Exception ex1)
            {
                
            }
            // Any exception from Open leaves the state not Open, so success is decided here rather
            // than in the catch blocks.
            if (sqlCn.State == ConnectionState.Open)
            {
                bConnected = true;
                return;
            }
            bConnected = false;
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void DisConnSQL()
        {
            if(bConnected)
            {
                sqlCn.Close();
                bConnected  = false;
                // Clearing the shared instance makes the next GetInstance open a new connection.
                _Instance = null;
            }
        }

        /// <summary>
        /// 返回数据库连接状态, True:已经连接 False:未连接
        /// </summary>
        public bool GetConnectStat()
        {
            return bConnected;
        }

        /// <summary>
        /// 使用数据适配器进行查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable DataAdapter(string sql)
        {
            //根据SQL语句生成DataTable
            DataTable dt = new DataTable();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sql, sqlCn);
            da.Fill(dt);
            return dt;

        }

        /// <summary>
        /// 执行数据库更新
        /// 如果返回影响行数是-1或者大于0则表示数据更新成功。
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool ExecuteUpdate(string sql)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, sqlCn);
            int nRows = cmd.ExecuteNonQuery();
            // ExecuteNonQuery returns -1 when no row count applies, for example for CREATE TABLE,
            // so that counts as success, while 0 affected rows counts as failure.
            if (nRows == -1 || nRows > 0)
            {
                return true;
            }
            return false;
        }


        public bool ExecuteUpdateEx(string sql)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, sqlCn);
            int nRows = cmd.ExecuteNonQuery();
            // Unlike ExecuteUpdate, -1 counts as failure here, so only a statement that changed at
            // least one row returns true.
            if ( nRows > 0)
            {
                return true;
            }
            return false;
        }

    }


    #endregion
}
