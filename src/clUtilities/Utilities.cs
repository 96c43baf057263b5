using System;
using System.Data;

namespace clUtilities
{
    public class Utilities
    {
        /// <summary>
        /// Resets the error state at the start of a routine.
        /// </summary>
        public static void InitRoutine(ref string sError, ref long lngError)
        {
            sError = "";
            lngError = 0;
        }


        /// <summary>
        /// A null or empty table sets lngError to the number of the message ID (E0707 gives 707)
        /// and sError to the message ID; otherwise both are left as they are.
        /// </summary>
        public static void CheckDataTable(DataTable myDT, string sMsgId, ref long lngError, ref string sError)
        {
            if (myDT == null || myDT.Rows.Count == 0)
            {
                lngError = long.Parse(sMsgId.Substring(1));
                sError = sMsgId;
            }
        }


        /// <summary>
        /// Returns a new table with the rows sorted on sColumn, sOrder being "ASC" or "DESC".
        /// </summary>
        public static DataTable SortedDataTable(DataTable myDT, string sColumn, string sOrder)
        {
            DataView myDV = new DataView(myDT)
            {
                Sort = sColumn + " " + sOrder
            };
            return myDV.ToTable();
        }


        /// <summary>
        /// Keeps the rows whose sColumn value, as text, equals sValue; when iMax > 0, at most the
        /// first iMax of them.
        /// </summary>
        public static void FilterTable(ref DataTable myDT, string sValue, string sColumn, int iMax)
        {
            DataTable myDTf = myDT.Clone();

            foreach (DataRow myDR in myDT.Rows)
            {
                if (iMax > 0 && myDTf.Rows.Count == iMax)
                    break;

                if (Convert.ToString(myDR[sColumn]) == sValue)
                    myDTf.ImportRow(myDR);
            }

            myDT = myDTf;
        }
    }
}
