// Stand-in for the Jet OLE DB provider's command: it names a saved query and holds its parameters.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();
    }
}
