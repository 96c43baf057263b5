/*
 * Splits a "/"-separated message string into entries, stores each entry with its trailing "/" in
 * sMsgOUT, and rebuilds the input string from those entries; GetSingleMessage runs the same steps
 * and keeps only the rebuilt string.
 */
using System;
using System.Data.OleDb;
using clUtilities;

namespace IXRERA
{
    public class CDBUtility
    {
        public static void GetMessage(ref string sMsgIN, ref string[] sMsgOUT, string sMainPath, int iUNIT, string sDecSep, string sDecSepForbid, OleDbConnection cn, string sDataSource = "")
        {
            int i = -1;
            string[] sMsgsArray;
            string sRTDFUNID = "";

            // A null or empty input yields a one-element array holding "".
            if (string.IsNullOrEmpty(sMsgIN))
            {
                Array.Resize(ref sMsgOUT, 1);
                sMsgOUT[0] = "";
                return;
            }

            try
            {
                // Removing one trailing "/" stops Split from producing an empty last entry:
                // "A_1/B_2/" gives sMsgOUT {"A_1/","B_2/"} and sMsgIN "A_1/B_2/".
                if (sMsgIN.EndsWith("/"))
                    sMsgIN = sMsgIN.Substring(0, sMsgIN.Length - 1);

                sMsgsArray = sMsgIN.Split('/');
                sMsgIN = "";

                for (i = 0; i < sMsgsArray.Length; i++)
                {
                    var sMsgs = sMsgsArray[i].Split('_');
                    Array.Resize(ref sMsgOUT, i + 1);

                    if (!string.IsNullOrEmpty(sRTDFUNID))
                    {
                        sMsgsArray[i] = cExceptions.ComposeMsg(ref sRTDFUNID, iUNIT, sMsgs, sDecSep, sDecSepForbid);
                    }

                    sMsgOUT[i] = sMsgsArray[i] + "/";
                    sMsgIN += sMsgOUT[i];
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// The local array is thrown away; callers get only the rebuilt sMsg through the ref
        /// parameter.
        /// </summary>
        public static void GetSingleMessage(ref string sMsg, string sMainPath, int iUNIT, string sDecSep, string sDecSepForbid, OleDbConnection cn, string sDataSource = "")
        {
            string[] sMsgOUT = new string[0];

            GetMessage(ref sMsg, ref sMsgOUT, sMainPath, iUNIT, sDecSep, sDecSepForbid, cn, sDataSource);
        }
    }
}
