/*
 * Checks how CDBUtility splits "/"-terminated message entries into an array and rebuilds a single
 * message ID, empty input included; the separators "." and "," and the null last argument are
 * passed the same way in every call.
 */
using IXRERA;
using Xunit;

namespace IXRERA.Tests
{
    public class CDBUtilityTests
    {
        [Fact]
        public void GetMessage_SplitsEachEntryEndingInSlash()
        {
            string sMsgIN = "A_1/B_2/";
            string[] sMsgOUT = new string[0];

            // Each entry keeps its trailing "/" and sMsgIN is left unchanged; empty input gives
            // one empty entry, not an empty array.
            CDBUtility.GetMessage(ref sMsgIN, ref sMsgOUT, "", 0, ".", ",", null);

            Assert.Equal(new[] { "A_1/", "B_2/" }, sMsgOUT);
            Assert.Equal("A_1/B_2/", sMsgIN);

            sMsgIN = "";
            CDBUtility.GetMessage(ref sMsgIN, ref sMsgOUT, "", 0, ".", ",", null);

            Assert.Equal(new[] { "" }, sMsgOUT);
        }


        [Fact]
        public void GetSingleMessage_RebuildsTheMessage()
        {
            string sMsg = "E0702";
            // A bare ID comes back with "/" appended, while an empty message stays empty.
            CDBUtility.GetSingleMessage(ref sMsg, "", 0, ".", ",", null);
            Assert.Equal("E0702/", sMsg);

            sMsg = "";
            CDBUtility.GetSingleMessage(ref sMsg, "", 0, ".", ",", null);
            Assert.Equal("", sMsg);
        }
    }
}
