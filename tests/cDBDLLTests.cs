/*
 * Checks that the start-up connection opens with a clean error state, and how it reports a data
 * source it cannot open.
 */
using System.Data;
using System.Data.OleDb;
using IXRERA;
using Xunit;

namespace IXRERA.Tests
{
    public class cDBDLLTests
    {
        [Fact]
        public void OpenStartUpConnection_OpensTheShippedDataAndClosesOnce()
        {
            OleDbConnection cn = null;
            // Stale values show that a successful open resets sError to "" and lngError to 0.
            string sError = "stale";
            long lngError = 1;

            cDBDLL.OpenStartUpConnection(ref cn, ref sError, ref lngError);

            Assert.Equal("", sError);
            Assert.Equal(0, lngError);
            Assert.Equal(ConnectionState.Open, cn.State);

            cDBDLL.CloseDBConn(ref cn);
            Assert.Null(cn);
            // A second close on the now-null connection must not throw.
            cDBDLL.CloseDBConn(ref cn);
        }


        [Fact]
        public void OpenStartUpConnection_ReportsAMissingDataSource()
        {
            OleDbConnection cn = null;
            string sError = "";
            long lngError = 0;

            // The extra argument names another data source. A missing file gives a nonzero
            // lngError, an sError starting "OpenDBConn: <number>: ", and a connection that is not
            // open.
            cDBDLL.OpenStartUpConnection(ref cn, ref sError, ref lngError, "data\\missing.mdb");

            Assert.NotEqual(0, lngError);
            Assert.StartsWith("OpenDBConn: " + lngError + ": ", sError);
            Assert.NotEqual(ConnectionState.Open, cn.State);
        }
    }
}
