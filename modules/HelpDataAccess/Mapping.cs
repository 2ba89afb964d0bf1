using System.Collections;
using System.Collections.Generic;

namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping
{
    public enum HelpItemIconType
    {
        HelpItemHelpIcon,
        FORUM,
        INFO,
        INTUIT_KB,
        VIDEO,
        WIZARD,
        ONLINE
    }

    public enum HelpItemType
    {
        CONCEPT,
        TASK,
        URL
    }
}

namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager
{
    using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;

    /// <summary>One line of a related-topics list.</summary>
    public class RtlLineItem
    {
        public HelpItemIconType Icon;
        public HelpItemType ItemType;
        public string HelpItemId;
        public string RedirectUrl;
        public string DisplayText;
    }

    public class RtlLineItemCollection : IEnumerable
    {
        private readonly List<RtlLineItem> mItems = new List<RtlLineItem>();

        public void Add(RtlLineItem item)
        {
            mItems.Add(item);
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
