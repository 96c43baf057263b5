// Stand-in for the Jet OLE DB provider's parameter: only its Value is bound, by position.
namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        public string ParameterName { get; set; }

        public ParameterDirection Direction { get; set; }

        public OleDbType OleDbType { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }
    }
}
