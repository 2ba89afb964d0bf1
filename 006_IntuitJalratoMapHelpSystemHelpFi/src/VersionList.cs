/*
 * Reads the version file from the install folder and from the off-cycle folder and keeps one list
 * per location in static fields. InitlializeVersionFile must run before GetInstance, and the
 * lookups go through ReleaseVersion objects. Each ReleaseVersion wraps one release element. It
 * reads every attribute except the number at the time it is asked for, so a missing element or
 * attribute gives null or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Intuit.Jalrato.Map.HelpSystem.HelpFileSystem
{
    /// <summary>
    /// The releases of the help set that a version file (helpversion.xml in the install or off-cycle
    /// folder) lists:
    /// &lt;release number install ocd&gt; with &lt;content type package/&gt;,
    /// &lt;map type package? file ocd?/&gt; and &lt;search folder ocd?/&gt;.
    /// </summary>
    internal class VersionList
    {
        internal const string kVersionFileName = "helpversion.xml";
        /// <summary>
        /// Both lists are null until InitlializeVersionFile runs, and a list stays null when its
        /// folder has no version file.
        /// </summary>
        private static VersionList sInstall;
        private static VersionList sOcd;

        internal string RootDiretory { get; private set; }

        internal List<ReleaseVersion> Versions { get; private set; }

        /// <summary>
        /// A second call reads both files again and replaces both lists.
        /// </summary>
        internal static void InitlializeVersionFile(FileLocations locations)
        {
            sInstall = Read(locations.InstallPath);
            sOcd = Read(locations.OcdPath);
        }

        internal static VersionList GetInstance(Location location)
        {
            // Every location other than Install gets the off-cycle list.
            return location == Location.Install ? sInstall : sOcd;
        }

        private static VersionList Read(string root)
        {
            // A null or empty root, or a folder without the file, gives null rather than an empty
            // list.
            if (String.IsNullOrEmpty(root) || !File.Exists(root + @"\" + kVersionFileName))
                return null;
            // A malformed file makes XDocument.Load throw, and the exception reaches the caller of
            // InitlializeVersionFile.
            XElement file = XDocument.Load(root + @"\" + kVersionFileName).Root;
            // Only direct release children of the root are taken, and they keep their order in the
            // file.
            return new VersionList { RootDiretory = root, Versions = file.Elements("release").Select(r => new ReleaseVersion(r)).ToList() };
        }
    }

    internal class ReleaseVersion
    {
        private readonly XElement mRelease;

        internal ReleaseVersion(XElement release)
        {
            mRelease = release;
            // The number is read once, here, so a release without a number that converts to int
            // throws while the file is being read.
            Release = (int)release.Attribute("number");
        }

        internal int Release { get; }

        internal string InstallRelativePath => (string)mRelease.Attribute("install");

        internal string OcdRelativePath => (string)mRelease.Attribute("ocd");

        internal string GetContentPackageName(ContentType type)
        {
            // The type attribute must equal the enum member's name exactly. With no such element,
            // the null-conditional gives null.
            return (string)Item("content", type.ToString())?.Attribute("package");
        }

        internal string GetResourcePackagePath(HelpSystemFileType type)
        {
            return (string)Item("map", type.ToString())?.Attribute("package");
        }

        internal string GetResourcePath(HelpSystemFileType type)
        {
            return (string)Item("map", type.ToString())?.Attribute("file");
        }

        internal bool IsOCD(HelpSystemFileType type)
        {
            // A missing map element or a missing ocd attribute counts as false.
            return (bool?)Item("map", type.ToString())?.Attribute("ocd") ?? false;
        }

        internal string GetSearchFolder()
        {
            return (string)mRelease.Element("search")?.Attribute("folder");
        }

        internal bool IsSearchOcd()
        {
            return (bool?)mRelease.Element("search")?.Attribute("ocd") ?? false;
        }

        private XElement Item(string kind, string type)
        {
            // When several elements share a kind and type, the first one in document order wins.
            return mRelease.Elements(kind).FirstOrDefault(e => (string)e.Attribute("type") == type);
        }
    }

    public class FileSystemException : Exception
    {
        public FileSystemException(string message) : base(message)
        {
        }
    }

    public class FileSysAccessException : Exception
    {
        public FileSysAccessException(string message) : base(message)
        {
        }
    }

    public class HelpSystemURLDecodeException : Exception
    {
        public HelpSystemURLDecodeException(string url) : base("Invalid help URL: " + url)
        {
        }
    }
}
