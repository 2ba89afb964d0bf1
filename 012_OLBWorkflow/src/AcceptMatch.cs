/*
 * Parses error strings of the form CODE:message, returning the message text or testing the code
 * before the first colon against known record-conflict codes.
 */
using System;

namespace OLB_Workflow
{
    public class AcceptMatch
    {
        public AcceptMatch()
        {

        }
        
        /// <summary>
        /// Splits on ':' and returns the trimmed second part, e.g. "RECORD_IN_USE: locked " yields
        /// "locked"; text after a further colon is dropped, and a string with no colon throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetDisplayMessage( string strErrorMsg )
        {
            string[] strArray = new string[2];
            strArray = strErrorMsg.Split(new char[] { ':' });
            string str = strArray[1];
            string str2 = str.Trim();      
            return str2;
        }

        /// <summary>
        /// Only changed or deleted records call for a refresh, a subset of the codes
        /// IsMultiUserError accepts.
        /// </summary>
        public bool ShouldDataBeRefreshed( string strErrorMsg )
        {
            string[] strArray = new string[2];
            strArray = strErrorMsg.Split(new char[] { ':' });
            if ((strArray[0] == "RECORD_CHANGED") || (strArray[0] == "RECORD_DELETED"))
            {
                return true;
            }
            return false;
        }


        public bool IsMultiUserError( string strErrorMsg )
        {
            string[] strArray = new string[2];
            strArray = strErrorMsg.Split(new char[] { ':' });
            if ((strArray[0] == "RECORD_CHANGED") || (strArray[0] == "RECORD_DELETED") || 
                (strArray[0] == "RECORD_IN_USE") || (strArray[0] == "RECORD_LOCK_ERROR"))
            {
                return true;
            }
            return false;
        }
    }
}
