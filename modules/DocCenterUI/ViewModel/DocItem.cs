namespace DocCenterUI.ViewModel
{
    /// <summary>
    /// One document of the Doc Center lists, as the host describes it.
    /// </summary>
    public class DocItem
    {
        public string Description { get; set; }
        public string FileName { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string AddedBy { get; set; }
        public string Size { get; set; }
        public string Keywords { get; set; }
        public string Comments { get; set; }
        public string FileLink { get; set; }
        public string DateAttachedInSeconds { get; set; }
        public string ID { get; set; }
        public bool IsChecked { get; set; }
        public bool IsLocallyAttached { get; set; }
        public short EntityKind { get; set; }
        public short EntityType { get; set; }
        public int EntityIdent { get; set; }
        public string IPPRecordID { get; set; }
        public bool IsAttached { get; set; }
        public string AttachedTo { get; set; }
        public int SizeNumeric { get; set; }
        public string UpdateID { get; set; }
    }
}
