namespace DocCenterUI.ViewModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A Doc Center window's document list, which the host fills through the bridge, and the HAP id
    /// the host asks its window for.
    /// </summary>
    public abstract class DocItemsViewModel
    {
        private readonly string _hapId = Guid.NewGuid().ToString();

        public IList<DocItem> DocItems { get; } = new List<DocItem>();

        public string GetHapID()
        {
            return _hapId;
        }
    }

    /// <summary>
    /// The dialog that attaches documents to a transaction or list entry.
    /// </summary>
    public class AttachDialogViewModel : DocItemsViewModel
    {
        public static AttachDialogViewModel Instance { get; } = new AttachDialogViewModel();

        public bool PermissionToAddDocs { get; set; }
    }

    /// <summary>
    /// The Doc Center window.
    /// </summary>
    public class DocCenterViewModel : DocItemsViewModel
    {
        public static DocCenterViewModel Instance { get; } = new DocCenterViewModel();

        public string FTUBarTipsState { get; set; }
    }

    /// <summary>
    /// The small Doc Center beside a transaction form.
    /// </summary>
    public class MiniDocCenterViewModel : DocItemsViewModel
    {
        public static MiniDocCenterViewModel Instance { get; } = new MiniDocCenterViewModel();
    }
}
