/*
 * Runs the evaporator lookups from the command line, with args[0] as the series and args[1] as the
 * NC value. It opens the start-up connection and lists the series' models. It then uses the first
 * model's ID_SHELL and MODEL to load and print shell, tube, distributor, connection, delivery,
 * check-value and factor data, and closes the connection at the end.
 */
using System;
using System.Data;
using System.Data.OleDb;
using IXRERA;

namespace IXRERA.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            OleDbConnection cn = null;
            string sError = "", sSeries = args[0], sNC = args[1];
            long lngError = 0;
            DataTable myDTmodlist = new DataTable(), myDTSh = new DataTable(), myDTTubL = new DataTable(), myDTDistr = new DataTable(), myDTShCon = new DataTable(), myDTDelivery = new DataTable(), myDTcf = new DataTable();
            DataRow myDRchkv = null;

            cDBDLL.OpenStartUpConnection(ref cn, ref sError, ref lngError);
            // The model list is read only if the connection opened with lngError 0; the close at
            // the end runs either way.
            if (lngError == 0)
            {
                CDBEvap.GetModelList_E(ref myDTmodlist, sSeries, sNC, "", cn, ref lngError, ref sError);
                Print("Models", myDTmodlist);
            }

            // An empty model list skips the rest, since row 0 supplies the shell ID and model name
            // that the later queries need.
            if (lngError == 0 && myDTmodlist.Rows.Count > 0)
            {
                DataRow myDRmodel = myDTmodlist.Rows[0];

                CDBEvap.GetAllModelsData_E(ref myDTSh, ref myDTTubL, ref myDTDistr, ref myDTShCon, ref myDTDelivery, sSeries, myDRmodel["ID_SHELL"].ToString(), sNC, "%", "%", 2500, "", cn, ref lngError, ref sError);
                Print("Shell models", myDTSh);
                Print("Tube lengths", myDTTubL);
                Print("Distributors", myDTDistr);
                Print("Shell connections", myDTShCon);
                Print("Delivery times", myDTDelivery);

                // This and the factor lookup below are called whatever lngError the previous call
                // left, because nothing rechecks it inside this block.
                CDBEvap.GetSeriesChkVal_E(ref myDRchkv, sSeries, "", cn, ref lngError, ref sError);
                // The row starts as null, so a series without check values prints nothing here.
                if (myDRchkv != null)
                    Console.WriteLine("Check values: " + string.Join(" | ", myDRchkv.ItemArray));

                CDBEvap.GetCorrectiveFactors_E(true, ref myDTcf, sSeries, myDRmodel["MODEL"].ToString(), "", cn, ref lngError, ref sError);
                Print("Evaporator factors", myDTcf);
            }

            // The error text is printed only when some step left a message in sError.
            if (sError.Length > 0)
                Console.WriteLine("sError: " + sError);

            cDBDLL.CloseDBConn(ref cn);
        }


        /// <summary>
        /// Writes the title, then each row's values joined by " | " and indented four spaces; an
        /// empty table prints only the title.
        /// </summary>
        private static void Print(string sTitle, DataTable myDT)
        {
            Console.WriteLine(sTitle + ":");
            foreach (DataRow myDR in myDT.Rows)
                Console.WriteLine("    " + string.Join(" | ", myDR.ItemArray));
        }
    }
}
