/*
 * Opens and closes Jet OLE DB connections to an Access database file that uses a workgroup system
 * database. OpenStartUpConnection resets the error values and then opens the connection with the
 * default paths, and CloseDBConn releases the connection and its pool.
 */
using System;
using System.Data.OleDb;
using clUtilities;

namespace IXRERA
{
    public class cDBDLL
    {
        public static void OpenDBConn(string sMainSource, ref OleDbConnection cn, ref string sError, ref long lngError, string sDataSource = "")
        {
            string sProvider = "", pwsPSWD = "", sConnString = "", sSystemDB = "", sRDSUSER = "", sRoutine = "OpenDBConn";


            try
            {
                // With no source given, the paths below are built from the application's base
                // directory.
                if (string.IsNullOrEmpty(sMainSource))
                {
                    sMainSource = AppDomain.CurrentDomain.BaseDirectory;
                }


                pwsPSWD = "YOUR_DB_PASSWORD";

                // Paths are joined by plain concatenation, so sMainSource must end with a
                // backslash: "C:\app\" gives "C:\app\data\stgen.mdb". A null sDataSource throws
                // here and lands in the catch.
                if (sDataSource.Length == 0)
                    sDataSource = sMainSource + "data\\stgen.mdb";

                // The Jet System Database is the workgroup information file that checks the User
                // ID and Password in the connection string.
                sSystemDB = sMainSource + "data\\stgen.mdw";

                sRDSUSER = "YOUR_DB_USER";

                sProvider = "Microsoft.Jet.OLEDB.4.0";

                sConnString = "Provider=" + sProvider + "; Data Source=" + sDataSource + "; Jet OLEDB:System Database=" + sSystemDB + "; User ID=" + sRDSUSER + "; Password=" + pwsPSWD;

                // cn is assigned before Open, so if Open throws, the caller still holds an
                // unopened connection that CloseDBConn can dispose.
                cn = new OleDbConnection(sConnString);
                cn.Open();
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        public static void CloseDBConn(ref OleDbConnection cn)
        {
            if (cn != null)
            {
                cn.Close();
                cn.Dispose();
                // Lets the OLE DB pool be released once its last connection is freed; setting cn
                // to null makes repeat calls do nothing.
                OleDbConnection.ReleaseObjectPool();
                cn = null;
            }
        }


        public static void OpenStartUpConnection(ref OleDbConnection cn, ref string sError, ref long lngError, string sDataSource = "")
        {
            string sRoutine = "OpenStartUpConnection";
            try
            {
                Utilities.InitRoutine(ref sError, ref lngError);

                // An empty main source makes OpenDBConn use the base directory and the default
                // database file, unless sDataSource is given.
                OpenDBConn("", ref cn, ref sError, ref lngError, sDataSource);
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }
    }
}
