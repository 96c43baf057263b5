// Stand-in for the Jet OLE DB provider's connection: Open() reads the "Data Source" file as an SQL
// script into a new in-memory SQLite database. The workgroup file, user and password are not
// checked.
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string sDataSource;

        internal SqliteConnection cnSqlite;

        public OleDbConnection(string sConnString)
        {
            DbConnectionStringBuilder myBuilder = new DbConnectionStringBuilder
            {
                ConnectionString = sConnString
            };
            sDataSource = Convert.ToString(myBuilder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }

        public ConnectionState State
        {
            get { return cnSqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            string sScript = File.ReadAllText(sDataSource);

            SqliteConnection cn = new SqliteConnection("Data Source=:memory:");
            cn.Open();
            using (SqliteCommand myComm = new SqliteCommand(sScript, cn))
            {
                myComm.ExecuteNonQuery();
            }
            cnSqlite = cn;
        }

        public void Close()
        {
            if (cnSqlite != null)
            {
                cnSqlite.Dispose();
                cnSqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Each connection has its own in-memory database, so there is no pool to release.
        /// </summary>
        public static void ReleaseObjectPool()
        {
        }
    }
}
