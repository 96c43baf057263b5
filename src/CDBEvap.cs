/*
 * Reads data sets from a caller-opened OLE DB connection through stored queries, and puts each
 * query's rows into a DataTable or DataRow that the caller passes by ref. Each loader follows the
 * same steps: clear the target, build a stored-procedure command with Char input parameters, fill
 * it through an OleDbDataAdapter, pass the result to Utilities.CheckDataTable, and sometimes sort
 * it. GetAllModelsData_E runs five private loaders in a fixed order and stops at the first nonzero
 * error code. No state is shared between calls; results and errors travel only through the ref
 * parameters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using clUtilities;

namespace IXRERA
{
    /// <summary>
    /// Holds only static methods and no fields; the connection is opened and closed by the caller,
    /// never here.
    /// </summary>
    public class CDBEvap
    {
        /// <summary>
        /// Fills myDT from E_CollectDataSQD, filtered by series, shell and NC, and then replaces it
        /// with the table sorted by DEXT descending.
        /// </summary>
        private static void GetModelData_E(ref DataTable myDT, string sProSe, string sProSeSh, string sNC, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0707", sRoutine = "GetModelData_E";

            try
            {
                // Clear drops the rows of an earlier call, so that Fill does not add the new rows
                // to old results.
                myDT.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_CollectDataSQD"
                };

                // The OLE DB provider binds parameters by position, not by name, so the Add order
                // must match the order in which the stored query declares them; the bracketed
                // names only label them.
                myParam = new OleDbParameter
                {
                    ParameterName = "[Series?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sProSe
                };
                myComm.Parameters.Add(myParam);

                myParam = new OleDbParameter
                {
                    ParameterName = "[Shell?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sProSeSh
                };
                myComm.Parameters.Add(myParam);

                // Wraps the NC value in % on both sides so that a LIKE comparison matches it
                // anywhere in the field: "12" becomes "%12%", and an empty sNC gives "%%".
                myParam = new OleDbParameter
                {
                    ParameterName = "[NC?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = "%" + sNC + "%"
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDT);

                // CheckDataTable gets this routine's message id and may set lngError; a positive
                // value returns before sorting, so the caller gets the unsorted rows.
                Utilities.CheckDataTable(myDT, sMsgId, ref lngError, ref sError);
                if (lngError > 0)
                    return;

                // The caller's variable now points to whatever table SortedDataTable returns,
                // which is why myDT is passed by ref.
                myDT = Utilities.SortedDataTable(myDT, "DEXT", "DESC");
            }
            catch (Exception e)
            {
                // Error pattern shared by every routine: the HResult becomes lngError (usually
                // negative), sError becomes "code: message", and both are passed with the routine
                // name to CMsgFixed.MsgFixed for formatting.
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Loads the rows for one distribution code, passed unchanged with no wildcards, and
        /// returns them sorted by DISTR_CODE descending.
        /// </summary>
        private static void GetDistrData_E(ref DataTable myDTd, string sD, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0706", sRoutine = "GetDistrData_E";

            try
            {
                myDTd.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_GetDistrSQD"
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[DISTR_CODE?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sD
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTd);

                Utilities.CheckDataTable(myDTd, sMsgId, ref lngError, ref sError);
                if (lngError > 0)
                    return;

                myDTd = Utilities.SortedDataTable(myDTd, "DISTR_CODE", "DESC");
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Loads tube-length rows for the LT value sD and sorts them by LT ascending;
        /// GetTLDataFiltered_E passes "%" here to fetch the full set.
        /// </summary>
        private static void GetTLData_E(ref DataTable myDTtl, string sD, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0705", sRoutine = "GetTLData_E";

            try
            {
                myDTtl.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_GetTLSQD"
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[LT?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sD
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTtl);

                Utilities.CheckDataTable(myDTtl, sMsgId, ref lngError, ref sError);
                if (lngError > 0)
                    return;

                //? devo ordinare la tabella secondo LT crescente //
                myDTtl = Utilities.SortedDataTable(myDTtl, "LT", "ASC");
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Gets every tube-length row and then narrows it in memory with Utilities.FilterTable on
        /// column LT, passing iMax through unchanged; when sD is "%" the full sorted set is
        /// returned.
        /// </summary>
        private static void GetTLDataFiltered_E(ref DataTable myDTtl, string sD, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, int iMax = 0, string sDataSource = "")
        {
            // sD is not sent to the query, because filtering happens locally after the full
            // ascending load.
            GetTLData_E(ref myDTtl, "%", sMainPath, cn, ref lngError, ref sError, "");
            if (lngError != 0)
                return;

            // Any error from the load returns before this point, so FilterTable only ever sees a
            // table that passed CheckDataTable.
            if (sD != "%")
                Utilities.FilterTable(ref myDTtl, sD, "LT", iMax);
        }


        /// <summary>
        /// Loads shell connection rows for the tube length flTL, bound as [LTMAX?]; the rows keep
        /// the order the query returns them in.
        /// </summary>
        private static void GetShellConn_E(ref DataTable myDTConn, float flTL, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, object flDE = null, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0704", sRoutine = "GetShellConn_E";

            try
            {
                myDTConn.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_GetShellConn"
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[LTMAX?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = flTL
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTConn);

                // No early return is needed because nothing follows; a failure stays in lngError
                // for the caller.
                Utilities.CheckDataTable(myDTConn, sMsgId, ref lngError, ref sError);
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Loads corrective factors for one series and model, and boEvap picks which stored query
        /// runs: true uses E_GetCorrectiveFactors_E, false uses E_GetCorrectiveFactors_C. Both take
        /// the same two parameters in the same order.
        /// </summary>
        public static void GetCorrectiveFactors_E(bool boEvap, ref DataTable myDTcf, string sSeries, string sModel, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0703", sSP, sRoutine = "GetCorrectiveFactors_E";

            try
            {
                myDTcf.Clear();

                if (boEvap)
                {
                    sSP = "E_GetCorrectiveFactors_E";
                }
                else
                {
                    sSP = "E_GetCorrectiveFactors_C";
                }

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = sSP
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[SERIES?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sSeries
                };
                myComm.Parameters.Add(myParam);

                myParam = new OleDbParameter
                {
                    ParameterName = "[MODEL?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sModel
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTcf);

                Utilities.CheckDataTable(myDTcf, sMsgId, ref lngError, ref sError);
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Runs E_GetChkValues for a series into a local table and hands back only its last row; if
        /// CheckDataTable reports an error, myDRchkv keeps its incoming value.
        /// </summary>
        public static void GetSeriesChkVal_E(ref DataRow myDRchkv, string sSeries, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            DataTable myDTSeriesChkV = new DataTable();
            OleDbParameter myParam;
            string sMsgId = "E0702", sSP = "E_GetChkValues", sRoutine = "GetSeriesChkVal_E";

            try
            {
                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = sSP
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[SERIES?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sSeries
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTSeriesChkV);

                Utilities.CheckDataTable(myDTSeriesChkV, sMsgId, ref lngError, ref sError);
                if (lngError > 0)
                    return;

                // With zero rows and no error from the check, Rows[-1] throws
                // IndexOutOfRangeException, which the catch below turns into lngError. The
                // returned row still belongs to the local table.
                myDRchkv = myDTSeriesChkV.Rows[myDTSeriesChkV.Rows.Count - 1];
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Fills myDTmodlist from E_GetModels_SQD. NC is added before Series here, the reverse of
        /// GetModelData_E, because binding is positional and must follow this query's own
        /// declaration order.
        /// </summary>
        public static void GetModelList_E(ref DataTable myDTmodlist, string sSeries, string sNC, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sMsgId = "E0701", sRoutine = "GetModelList_E";

            try
            {
                myDTmodlist.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_GetModels_SQD"
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[NC?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sNC
                };
                myComm.Parameters.Add(myParam);

                myParam = new OleDbParameter
                {
                    ParameterName = "[Series?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = sSeries
                };
                myComm.Parameters.Add(myParam);


                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTmodlist);

                Utilities.CheckDataTable(myDTmodlist, sMsgId, ref lngError, ref sError);
                Utilities.InitRoutine(ref sError, ref lngError);
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Loads the five data sets in this order: models (sProSe, sProSeSh, sNC), tube lengths
        /// (sTubeL, iMaxTL), distribution (sDistr), shell connections (flTubL) and delivery times
        /// (sProSeSh, sNC). Tables that come after a failing step are left untouched.
        /// </summary>
        public static void GetAllModelsData_E(ref DataTable myDTSh, ref DataTable myDTTubL, ref DataTable myDTDistr, ref DataTable myDTShCon, ref DataTable myDTDelivery, string sProSe, string sProSeSh, string sNC, string sTubeL, string sDistr, float flTubL, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, int iMaxTL = 0, string sDataSource = "")
        {
            string sRoutine = "GetAllModelsData_E";

            try
            {
                GetModelData_E(ref myDTSh, sProSe, sProSeSh, sNC, sMainPath, cn, ref lngError, ref sError, "");
                // Any nonzero value stops the chain, including the negative HResults set by a
                // loader's catch, while the loaders themselves skip sorting only on positive
                // values.
                if (lngError != 0)
                    return;

                GetTLDataFiltered_E(ref myDTTubL, sTubeL, sMainPath, cn, ref lngError, ref sError, iMaxTL, "");
                if (lngError != 0)
                    return;

                GetDistrData_E(ref myDTDistr, sDistr, sMainPath, cn, ref lngError, ref sError, "");
                if (lngError != 0)
                    return;

                GetShellConn_E(ref myDTShCon, flTubL, sMainPath, cn, ref lngError, ref sError, null, "");
                if (lngError != 0)
                    return;


                // Last step, so its error code is not tested here; the caller reads it from
                // lngError.
                GetDeliveryTime_E(ref myDTDelivery, sProSeSh, sNC, sMainPath, cn, ref lngError, ref sError, "");
            }
            catch (Exception e)
            {
                lngError = e.HResult;
                sError = lngError.ToString() + ": " + e.Message;
                sError = CMsgFixed.MsgFixed(sError, "", "", "", sRoutine);
            }
        }


        /// <summary>
        /// Fills myDTd from E_GetDelivTSTD with both the shell and the NC wrapped in % for
        /// substring matching. No CheckDataTable call or sort follows, so an empty result comes
        /// back with lngError untouched.
        /// </summary>
        private static void GetDeliveryTime_E(ref DataTable myDTd, string sProSeSh, string sNC, string sMainPath, OleDbConnection cn, ref long lngError, ref string sError, string sDataSource = "")
        {
            OleDbParameter myParam;
            string sRoutine = "GetDeliveryTime_E";

            try
            {
                myDTd.Clear();

                OleDbCommand myComm = new OleDbCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "E_GetDelivTSTD"
                };

                myParam = new OleDbParameter
                {
                    ParameterName = "[ID_SHELL?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = "%" + sProSeSh + "%"
                };
                myComm.Parameters.Add(myParam);

                myParam = new OleDbParameter
                {
                    ParameterName = "[NC_REF?]",
                    Direction = ParameterDirection.Input,
                    OleDbType = OleDbType.Char,
                    Size = 50,
                    Value = "%" + sNC + "%"
                };
                myComm.Parameters.Add(myParam);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myComm);
                myAdapter.Fill(myDTd);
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
