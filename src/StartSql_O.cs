/*
 * Loads the database settings from an XML file in the working directory, or writes default
 * settings to that file when it is absent, then uses them to set up the shared SqlManager_O
 * connection.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Charge
{
    class StartSql_O
    {

        private const string _xmlFile = "DataBaseParam_O.xml";
        public static DataBaseParam _param;
        public static SqlManager_O glSqlManager_O = null;

        public static List<Stat> lStat = new List<Stat>();
        
        //start sqlserver
        public static void StartSqlEx_O()
        {
            FileInfo fi = new FileInfo(_xmlFile);
            if (fi.Exists)
            {
                //read
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                    _param = (DataBaseParam)xs.Deserialize(fs);
                }
            }
            else
            {
                // These defaults are saved to the file, so later starts read them back and editing
                // the file changes the connection target.
                _param.strDBHost = "127.0.0.1";
                _param.strDBName = "IMS";
                _param.strDBUser = "sa";
                _param.strDBPass = "<db-password>";

                //set
                using (FileStream fs = new FileStream(_xmlFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DataBaseParam));
                    xs.Serialize(fs, _param);
                }
            }
            
            // glSqlManager_O ends up null when the connection could not be opened, because
            // GetInstance returns null in that case.
            glSqlManager_O = SqlManager_O.GetInstance(_param.strDBHost, _param.strDBName, _param.strDBUser, _param.strDBPass);
        }

    }
}
