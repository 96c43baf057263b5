/*
 * Checks the evaporator queries in CDBEvap against the data opened by the start-up connection:
 * which rows each returns, in what order, and what lngError and sError hold when a lookup finds
 * nothing. xUnit creates a new instance for each test, so every test gets its own connection from
 * the constructor, which Dispose closes. sError and lngError are shared by the calls within one
 * test.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using IXRERA;
using Xunit;

namespace IXRERA.Tests
{
    public class CDBEvapTests : IDisposable
    {
        private OleDbConnection cn;
        private string sError = "";
        private long lngError = 0;

        public CDBEvapTests()
        {
            cDBDLL.OpenStartUpConnection(ref cn, ref sError, ref lngError);
        }

        public void Dispose()
        {
            cDBDLL.CloseDBConn(ref cn);
        }

        /// <summary>
        /// Returns one column's values in row order so a whole column can be compared with
        /// Assert.Equal; the values keep their stored types, which is why the expected arrays use
        /// 2000L and 0.30.
        /// </summary>
        private static object[] Column(DataTable myDT, string sColumn)
        {
            return myDT.Rows.Cast<DataRow>().Select(myDR => myDR[sColumn]).ToArray();
        }


        [Fact]
        public void GetModelList_E_ListsTheSeriesModels_AndAnUnknownSeriesIsNoError()
        {
            DataTable myDT = new DataTable();

            CDBEvap.GetModelList_E(ref myDT, "EX1", "2", "", cn, ref lngError, ref sError);
            Assert.Equal(new object[] { "EX1-100B", "EX1-100C", "EX1-200" }, Column(myDT, "MODEL"));

            // An unknown series gives an empty table, yet lngError stays 0 and sError stays "",
            // unlike the other lookups below.
            CDBEvap.GetModelList_E(ref myDT, "NONE", "2", "", cn, ref lngError, ref sError);
            Assert.Empty(myDT.Rows);
            Assert.Equal(0, lngError);
            Assert.Equal("", sError);
        }


        [Fact]
        public void GetSeriesChkVal_E_KeepsTheLastRow_AndGivesE0702ForAnUnknownSeries()
        {
            DataRow myDR = null;

            CDBEvap.GetSeriesChkVal_E(ref myDR, "EX1", "", cn, ref lngError, ref sError);
            // CHKVAL is compared with the double 12.0, so the column must come back as a double
            // for the assert to pass.
            Assert.Equal(12.0, myDR["CHKVAL"]);

            DataRow myDRbefore = myDR;
            // An unknown series sets E0702 (lngError 702) but leaves the ref row as it was, which
            // Assert.Same checks by reference.
            CDBEvap.GetSeriesChkVal_E(ref myDR, "NONE", "", cn, ref lngError, ref sError);
            Assert.Equal(702, lngError);
            Assert.Equal("E0702", sError);
            Assert.Same(myDRbefore, myDR);
        }


        [Fact]
        public void GetCorrectiveFactors_E_ReadsEvaporatorOrCondenser_AndGivesE0703WhereThereAreNone()
        {
            DataTable myDT = new DataTable();

            // The first argument picks the evaporator (true) or condenser (false) factor for the
            // same model, 0.95 against 1.05.
            CDBEvap.GetCorrectiveFactors_E(true, ref myDT, "EX1", "EX1-100B", "", cn, ref lngError, ref sError);
            Assert.Equal(new object[] { 0.95 }, Column(myDT, "FACTOR"));

            CDBEvap.GetCorrectiveFactors_E(false, ref myDT, "EX1", "EX1-100B", "", cn, ref lngError, ref sError);
            // myDT is reused, and the single expected value shows that the table now holds only
            // the condenser row.
            Assert.Equal(new object[] { 1.05 }, Column(myDT, "FACTOR"));
            Assert.Equal(0, lngError);

            // EX1-100A is not in the series' model list above and has no factors, so the call
            // gives 703 and "E0703".
            CDBEvap.GetCorrectiveFactors_E(true, ref myDT, "EX1", "EX1-100A", "", cn, ref lngError, ref sError);
            Assert.Equal(703, lngError);
            Assert.Equal("E0703", sError);
        }


        [Fact]
        public void GetAllModelsData_E_LoadsEveryTableSorted()
        {
            DataTable myDTSh = new DataTable(), myDTTubL = new DataTable(), myDTDistr = new DataTable(), myDTShCon = new DataTable(), myDTDelivery = new DataTable();

            // With "%" for both filters every table is loaded. The expected orders show the
            // sorting: DEXT descending (0.30, 0.25), LT ascending with duplicates kept (2000,
            // 2500, 3000, 3000), and DISTR_CODE descending.
            CDBEvap.GetAllModelsData_E(ref myDTSh, ref myDTTubL, ref myDTDistr, ref myDTShCon, ref myDTDelivery, "EX1", "S100", "2", "%", "%", 2500, "", cn, ref lngError, ref sError);

            Assert.Equal(0, lngError);
            Assert.Equal(new object[] { 0.30, 0.25 }, Column(myDTSh, "DEXT"));
            Assert.Equal(new object[] { 2000L, 2500L, 3000L, 3000L }, Column(myDTTubL, "LT"));
            Assert.Equal(new object[] { "D30", "D20", "D10" }, Column(myDTDistr, "DISTR_CODE"));
            Assert.Equal(new object[] { 3000L, 4000L }, Column(myDTShCon, "LTMAX"));
            Assert.Equal(new object[] { 25L }, Column(myDTDelivery, "DAYS"));
        }


        [Fact]
        public void GetAllModelsData_E_FiltersTheTubeLengths()
        {
            DataTable myDTSh = new DataTable(), myDTTubL = new DataTable(), myDTDistr = new DataTable(), myDTShCon = new DataTable(), myDTDelivery = new DataTable();

            // Passing "3000" as the tube-length filter keeps only the two rows of that length,
            // compared here by their DL values 0.05 and 0.10.
            CDBEvap.GetAllModelsData_E(ref myDTSh, ref myDTTubL, ref myDTDistr, ref myDTShCon, ref myDTDelivery, "EX1", "S100", "2", "3000", "%", 3000, "", cn, ref lngError, ref sError);
            Assert.Equal(new object[] { 0.05, 0.10 }, Column(myDTTubL, "DL"));

            // The extra last argument, 1, caps the tube lengths at the first matching row, leaving
            // only DL 0.05.
            CDBEvap.GetAllModelsData_E(ref myDTSh, ref myDTTubL, ref myDTDistr, ref myDTShCon, ref myDTDelivery, "EX1", "S100", "2", "3000", "%", 3000, "", cn, ref lngError, ref sError, 1);
            Assert.Equal(new object[] { 0.05 }, Column(myDTTubL, "DL"));
            Assert.Equal(0, lngError);
        }


        [Fact]
        public void GetAllModelsData_E_StopsAtE0707_LeavingTheLaterTablesUntouched()
        {
            DataTable myDTSh = new DataTable(), myDTTubL = new DataTable(), myDTDistr = new DataTable(), myDTShCon = new DataTable(), myDTDelivery = new DataTable();
            // A marker row in the tube-length table shows whether the failing call below replaced
            // it.
            myDTTubL.Columns.Add("LT");
            myDTTubL.Rows.Add("kept");

            // Shell ID NONE finds no shell models, so the call stops with E0707 / 707. The tube
            // lengths keep the marker row, and the distributor table is never filled, so it has no
            // columns.
            CDBEvap.GetAllModelsData_E(ref myDTSh, ref myDTTubL, ref myDTDistr, ref myDTShCon, ref myDTDelivery, "EX1", "NONE", "2", "%", "%", 2500, "", cn, ref lngError, ref sError);

            Assert.Equal(707, lngError);
            Assert.Equal("E0707", sError);
            Assert.Equal(new object[] { "kept" }, Column(myDTTubL, "LT"));
            Assert.Empty(myDTDistr.Columns);
        }
    }
}
