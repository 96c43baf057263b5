// Stand-in for the Jet OLE DB provider's data adapter: it runs the saved query that the command
// names, as stored in the table MSysQueries (Name, SQL), binding the parameters by position.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private readonly OleDbCommand myComm;

        public OleDbDataAdapter(OleDbCommand myComm)
        {
            this.myComm = myComm;
        }

        public int Fill(DataTable myDT)
        {
            SqliteConnection cn = myComm.Connection.cnSqlite;
            string sSQL;

            using (SqliteCommand myQuery = new SqliteCommand("SELECT SQL FROM MSysQueries WHERE Name = $Name", cn))
            {
                myQuery.Parameters.AddWithValue("$Name", myComm.CommandText);
                sSQL = (string)myQuery.ExecuteScalar() ?? throw new InvalidOperationException("Saved query not found: " + myComm.CommandText);
            }

            using (SqliteCommand myQuery = new SqliteCommand(sSQL, cn))
            {
                for (int i = 0; i < myComm.Parameters.Count; i++)
                    myQuery.Parameters.AddWithValue("?" + (i + 1), myComm.Parameters[i].Value);

                int iRows = myDT.Rows.Count;
                using (SqliteDataReader myReader = myQuery.ExecuteReader())
                {
                    myDT.Load(myReader);
                }
                return myDT.Rows.Count - iRows;
            }
        }
    }
}
