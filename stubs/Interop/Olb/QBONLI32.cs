// Stand-in for QBONLI32, the native host's online banking API that the downloaded-transactions
// workflow calls through ProxyQBOLB: its command channel and the few direct calls. Each call is
// answered by OlbHost.Current, the host's online banking data (stubs/Host/data/olb).
namespace OLB_Workflow
{
    /// <summary>
    /// The text buffer of a command: the request going in, the reply coming back.
    /// </summary>
    public struct stXML
    {
        public string m_strData;
        public uint m_nSize;
    }

    public static class QBONLI32
    {
        public static int QBOLBWorkflow_ExecuteCmd(string strCmd, ref stXML xml)
        {
            string strData = xml.m_strData;
            int nResult = Interop.Olb.OlbHost.Current.Execute(strCmd, ref strData);
            xml.m_strData = strData ?? "";
            xml.m_nSize = (uint)xml.m_strData.Length;
            return nResult;
        }

        public static int QBOLBWorkflow_GetAutoCreatePref()
        {
            return Interop.Olb.OlbHost.Current.GetPreference("AutoCreate") ? 1 : 0;
        }

        public static int QBOLBWorkflow_GetAskBeforeCreatingPref()
        {
            return Interop.Olb.OlbHost.Current.GetPreference("AskBeforeCreating") ? 1 : 0;
        }

        public static int QBOLB_RunAddMultipleUI()
        {
            return Interop.Olb.OlbHost.Current.RunHostWindow("AddMultiple");
        }

        public static int QBOLB_RunAliasMgmtUI()
        {
            return Interop.Olb.OlbHost.Current.RunHostWindow("RenamingRules");
        }

        public static void QBOLBCenter_TrackEvents(short nEventCode)
        {
            Interop.Olb.OlbHost.Current.Record("TrackEvent " + nEventCode);
        }

        public static void QBOLBCenter_TrackStringEvent(string strEvent)
        {
            Interop.Olb.OlbHost.Current.Record("TrackEvent " + strEvent);
        }

        public static void GetCompanyFileGuid(ref string strGuid)
        {
            strGuid = Interop.Olb.OlbHost.Current.CompanyFileGuid;
        }
    }
}
