namespace clUtilities
{
    public class cExceptions
    {
        /// <summary>
        /// Returns the message text sRTDFUNID with each {n} replaced by sMsgs[n], sMsgs[0] being
        /// the message's code; sDecSepForbid in each value is replaced by sDecSep.
        /// </summary>
        public static string ComposeMsg(ref string sRTDFUNID, int iUNIT, string[] sMsgs, string sDecSep, string sDecSepForbid)
        {
            string sMsg = sRTDFUNID, sValue;

            for (int i = 0; i < sMsgs.Length; i++)
            {
                sValue = sMsgs[i];
                if (!string.IsNullOrEmpty(sDecSepForbid))
                    sValue = sValue.Replace(sDecSepForbid, sDecSep);

                sMsg = sMsg.Replace("{" + i + "}", sValue);
            }

            return sMsg;
        }
    }
}
