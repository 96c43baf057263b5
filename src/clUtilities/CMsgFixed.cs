namespace clUtilities
{
    public class CMsgFixed
    {
        /// <summary>
        /// Returns the message for display with the routine's name first; each of the three
        /// middle values that is not empty follows, after a space.
        /// </summary>
        public static string MsgFixed(string sMsg, string sMsg1, string sMsg2, string sMsg3, string sRoutine)
        {
            string sMsgFixed = sRoutine + ": " + sMsg;

            foreach (string sPart in new[] { sMsg1, sMsg2, sMsg3 })
            {
                if (!string.IsNullOrEmpty(sPart))
                    sMsgFixed += " " + sPart;
            }

            return sMsgFixed;
        }
    }
}
