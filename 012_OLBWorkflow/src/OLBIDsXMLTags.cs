namespace OLB_Workflow
{
    /// <summary>
    /// The tags of the list of downloaded transaction IDs sent to the host, for example to accept
    /// several matches or to delete rows.
    /// </summary>
    public class OLBIDsXMLTags
    {
        public string GetHeaderTag() { return "<OLBIDs>"; }
        public string GetFooterTag() { return "</OLBIDs>"; }
        public string GetBeginOLBDataTag() { return "<OLBData>"; }
        public string GetEndOLBDataTag() { return "</OLBData>"; }
        public string GetBeginIDTag() { return "<ID>"; }
        public string GetEndIDTag() { return "</ID>"; }
    }
}
