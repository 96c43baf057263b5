// Stand-in for the Jet OLE DB provider's parameter types: SQLite binds the values as they are.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Char
    }
}
