using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;
using Intuit.Jalrato.Map.HelpSystem.HelpFileSystem;

namespace Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Manager
{
    /// <summary>
    /// The help set's data: topic addresses and titles by help item id, HAP ids, related topics and
    /// the search folder, read through the help file system from the maps that the version file names.
    /// Map formats: HelpItemMap &lt;item id topic title/&gt;, HapIdMap &lt;hap id helpitem/&gt;,
    /// RtlMap &lt;rtl hap&gt;&lt;line type icon helpitem url text/&gt;&lt;/rtl&gt;,
    /// ConditionMap &lt;condition name filter expression/&gt;.
    /// </summary>
    public class DataAccessManager
    {
        private static DataRetriever sRetriever;
        private static string sInstallPath;
        private static readonly Dictionary<HelpSystemFileType, XElement> sMaps = new Dictionary<HelpSystemFileType, XElement>();

        /// <summary>Opens the help set installed under installPath (and its off-cycle update, if any).</summary>
        public static void Initialize(string installPath, string ocdPath)
        {
            sInstallPath = installPath;
            sRetriever = new DataRetriever(new FileLocations(installPath, ocdPath));
            sMaps.Clear();
            Configuration.ConditionEvaluator.Reset();
        }

        internal static XElement ReadMap(HelpSystemFileType type)
        {
            if (sRetriever == null)
                throw new FileSystemException("The help data has not been initialized");
            if (!sMaps.TryGetValue(type, out XElement map))
            {
                HelpPackage package = sRetriever.Locator.GetFileStream(type);
                using (package.EntryStream)
                    map = XDocument.Load(package.EntryStream).Root;
                if (package.ZipFile != null)
                    package.ZipFile.Close();
                sMaps[type] = map;
            }
            return map;
        }

        private static XElement Find(HelpSystemFileType type, string element, string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            return ReadMap(type).Elements(element).FirstOrDefault(e => string.Equals((string)e.Attribute("id"), id.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The intu-help-qb7: address of the item's topic, or null when the item has none.</summary>
        public static string UrlFromHelpItemId(string helpItemId)
        {
            string topic = (string)Find(HelpSystemFileType.HelpItemMap, "item", helpItemId)?.Attribute("topic");
            if (topic == null)
                return null;
            string folder = sInstallPath.TrimEnd('\\', '/') + "\\" + FileLocator.GetRelativePath(Location.Install) + "\\";
            string path = HelpSystemURL.GetProtocolName() + ":" + folder + FileLocator.GetContentPackageName(ContentType.Html, Location.Install) + "::" + topic;
            return new HelpSystemURL(path, folder, null,
                FileLocator.GetContentPackageName(ContentType.Images, Location.Install),
                FileLocator.GetContentPackageName(ContentType.StyleSheet, Location.Install),
                FileLocator.GetContentPackageName(ContentType.JavaScript, Location.Install)).GetURL();
        }

        public static string HelpItemIdFromHapId(string hapId)
        {
            return (string)Find(HelpSystemFileType.HapIdMap, "hap", hapId)?.Attribute("helpitem");
        }

        /// <summary>The title of the topic the HAP id opens, or null when it has none.</summary>
        public static string GetTopicTitleFromHapId(string hapId)
        {
            return (string)Find(HelpSystemFileType.HelpItemMap, "item", HelpItemIdFromHapId(hapId))?.Attribute("title");
        }

        /// <summary>The topics related to the window with the HAP id.</summary>
        public static RtlLineItemCollection GetRelatedTopics(string hapId)
        {
            var items = new RtlLineItemCollection();
            XElement rtl = ReadMap(HelpSystemFileType.RtlMap).Elements("rtl").FirstOrDefault(e => string.Equals((string)e.Attribute("hap"), hapId, StringComparison.OrdinalIgnoreCase));
            foreach (XElement line in rtl?.Elements("line") ?? Enumerable.Empty<XElement>())
                items.Add(new RtlLineItem
                {
                    ItemType = (HelpItemType)Enum.Parse(typeof(HelpItemType), (string)line.Attribute("type") ?? "CONCEPT", true),
                    Icon = (HelpItemIconType)Enum.Parse(typeof(HelpItemIconType), (string)line.Attribute("icon") ?? "INFO", true),
                    HelpItemId = (string)line.Attribute("helpitem"),
                    RedirectUrl = (string)line.Attribute("url"),
                    DisplayText = (string)line.Attribute("text") ?? (string)Find(HelpSystemFileType.HelpItemMap, "item", (string)line.Attribute("helpitem"))?.Attribute("title")
                });
            return items;
        }

        /// <summary>The ids of every help item in the help set.</summary>
        public static IEnumerable<string> GetHelpItemIds()
        {
            return ReadMap(HelpSystemFileType.HelpItemMap).Elements("item").Select(e => (string)e.Attribute("id")).ToList();
        }

        /// <summary>The folder of the search index, without a separator at its end.</summary>
        public static string GetSearchFolder()
        {
            if (sRetriever == null)
                throw new FileSystemException("The help data has not been initialized");
            return sRetriever.Locator.getSearchFolder().TrimEnd('\\', '/');
        }
    }
}
