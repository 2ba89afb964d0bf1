/*
 * Finds where help map files, content packages and the search folder sit on disk, using the
 * version lists for the install and Ocd locations. Every lookup starts the same way: it takes the
 * highest release number in the install list, then uses the entry for that release from the Ocd
 * list if there is one, and otherwise the install list's entry. Paths are joined as base path, the
 * release's relative path, then the resource path, with a backslash added only when the text so
 * far does not end in a separator. GetFileStream asks GetFilePath twice, once for a package path
 * and once for a file path. It then returns either a plain file stream or a zip entry stream read
 * through SharpZipLib, wrapped in a HelpPackage. VersionList must be initialized by the
 * constructor before any of the static lookups can find a list.
 */
using System;
using System.IO;

namespace Intuit.Jalrato.Map.HelpSystem.HelpFileSystem
{

    enum Location
    {
        /// <summary>
        /// Install is explicitly 1, so Ocd takes the next value, 2.
        /// </summary>
        Install = 0x01,
        Ocd
    }

	class FileLocator
	{	
        private FileLocations mLocations;
        /// <summary>
        /// InitlializeVersionFile runs before the Ocd list is checked. When no Ocd list exists, the
        /// locations are replaced with a copy whose Ocd path is null, so GetOCDPath then returns
        /// null.
        /// </summary>
        internal FileLocator(FileLocations locations)
        {
            mLocations = locations;
            VersionList.InitlializeVersionFile(locations);
            if (VersionList.GetInstance(Location.Ocd) == null)
                mLocations = new FileLocations(locations.InstallPath, null);
        }
         
		internal  string GetInstallPath()
		{
            return mLocations.InstallPath;
		}

		internal  string GetOCDPath()
		{
			return mLocations.OcdPath;
		}

		

		/// <summary>
		/// Returns only the package name. The full path is built solely to check that the file
		/// exists, and a missing file throws FileSysAccessException.
		/// </summary>
		internal static string GetContentPackageName(ContentType type, Location location)
		{

            // The latest release always comes from the install list, even when asking about Ocd. A
            // value of -1 means there is no install list or it has no versions.
            int latestRelease = GetLatestReleaseNumber(VersionList.GetInstance(Location.Install));
            if (latestRelease == -1)
                throw new FileSystemException("Latest Release could not be found");
            VersionList v = VersionList.GetInstance(location);
            ReleaseVersion fv = GetReleaseVersion(v, latestRelease);

            // A missing list, or a list without the latest release, yields null here, so an Ocd
            // lookup with no Ocd entry returns null instead of throwing.
            if (fv == null)
                return null;
            string finalPath = null;
            string packageName = fv.GetContentPackageName(type);
            if (location == HelpFileSystem.Location.Install)
                finalPath = v.RootDiretory + @"\" + fv.InstallRelativePath + @"\" + packageName;
            else
                if (location == HelpFileSystem.Location.Ocd && packageName != null)
                    finalPath = v.RootDiretory + @"\" + fv.OcdRelativePath + @"\" + packageName;

            if (finalPath != null)
                if (!File.Exists(finalPath))
                    throw new FileSysAccessException("File Not found: " + finalPath);
            return packageName;
        }

		internal string GetFilePath(HelpSystemFileType type)
		{
            return GetFilePath(type, FileChoice.File);
		}
        /// <summary>
        /// Selects whether GetFilePath returns the zip package path or the path or entry name of
        /// the file itself.
        /// </summary>
        private enum FileChoice { Package = 1, File = 2 };

        /// <summary>
        /// The Ocd entry for the latest release wins over the install entry. An exception is raised
        /// only when neither list has that release.
        /// </summary>
        private string GetFilePath(HelpSystemFileType type, FileChoice choice)
        {
            VersionList v = VersionList.GetInstance(Location.Install);
            int latestRelease = GetLatestReleaseNumber(v);

            if (latestRelease == -1)
                throw new FileSystemException("Latest Release could not be found");
            ReleaseVersion RestoRelease = GetReleaseVersion(VersionList.GetInstance(Location.Ocd), latestRelease);

            if (RestoRelease == null)
                RestoRelease = GetReleaseVersion(v, latestRelease);
            if (RestoRelease == null)
                throw new FileSystemException("The install version file could not be read. The file may be non-existent or not valid");

            string packagePath = RestoRelease.GetResourcePackagePath(type);
            // IsOCD decides whether the result is rooted at the Ocd path or the install path.
            bool ocd = RestoRelease.IsOCD(type);
            switch (choice)
            {
                case FileChoice.Package:
                    if (packagePath != null)
                    {
                        string pathToReturn = null;
                        if (!ocd)
                        {
                            pathToReturn = GetInstallPath();
                            // Example: install path "C:\App", relative path "help" and package
                            // "maps.zip" give "C:\App\help\maps.zip". With "C:\App\" no second
                            // backslash is added.
                            if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                pathToReturn += @"\" + RestoRelease.InstallRelativePath;
                            else
                                pathToReturn += RestoRelease.InstallRelativePath;
                            if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                pathToReturn += @"\" + packagePath;
                            else
                                pathToReturn += packagePath;
                            return pathToReturn;
                        }
                        pathToReturn = GetOCDPath();
                        if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                            pathToReturn += @"\" + RestoRelease.OcdRelativePath;
                        else
                            pathToReturn += RestoRelease.OcdRelativePath;
                        if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                            pathToReturn += @"\" + packagePath;
                        else
                            pathToReturn += packagePath;
                        return pathToReturn;
                    }
                    // With no package for this type, the Package choice yields null, which
                    // GetFileStream takes to mean a plain file.
                    break;
                case FileChoice.File:
                    // When the type lives in a package, the resource path is returned as it
                    // stands, because GetFileStream uses it as the entry name inside the zip, not
                    // as a disk path.
                    if (packagePath != null)
                        return RestoRelease.GetResourcePath(type);
                    else
                        if (packagePath == null && RestoRelease.GetResourcePath(type) != null)
                        {
                            string pathToReturn = null;
                            if (!ocd)
                            {
                                pathToReturn = GetInstallPath();
                                if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                    pathToReturn += @"\" + RestoRelease.InstallRelativePath;
                                else
                                    pathToReturn += RestoRelease.InstallRelativePath;
                                if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                    pathToReturn += @"\" + RestoRelease.GetResourcePath(type);
                                else
                                    pathToReturn += RestoRelease.GetResourcePath(type);
                                return pathToReturn;
                            }
                            pathToReturn = GetOCDPath();
                            if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                pathToReturn += @"\" + RestoRelease.OcdRelativePath;
                            else
                                pathToReturn += RestoRelease.OcdRelativePath;
                            if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                                pathToReturn += @"\" + RestoRelease.GetResourcePath(type);
                            else
                                pathToReturn += RestoRelease.GetResourcePath(type);
                            return pathToReturn;
                        }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Uses the same release choice as GetFilePath, but joins the search folder straight onto
        /// the Ocd or install base with no release relative path in between.
        /// </summary>
        internal string getSearchFolder()
        {
            VersionList v = VersionList.GetInstance(Location.Install);
            int latestRelease = GetLatestReleaseNumber(v);

            if (latestRelease == -1)
                throw new FileSystemException("Latest Release could not be found");
            ReleaseVersion RestoRelease = GetReleaseVersion(VersionList.GetInstance(Location.Ocd), latestRelease);

            if (RestoRelease == null)
                RestoRelease = GetReleaseVersion(v, latestRelease);
            if (RestoRelease == null)
                throw new FileSystemException("The install version file could not be read. The file may be non-existent or not valid");

            // A release with no search folder gives null instead of a path.
            if (RestoRelease.GetSearchFolder() == null)
                return null;
            string pathToReturn = null;
            if (RestoRelease.IsSearchOcd())
            {
                pathToReturn = GetOCDPath();
                if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                    pathToReturn += @"\" + RestoRelease.GetSearchFolder();
                else
                    pathToReturn += RestoRelease.GetSearchFolder();
                
                return pathToReturn;
            }
            pathToReturn = GetInstallPath();
            if (!pathToReturn.EndsWith(@"\") && !pathToReturn.EndsWith(@"/"))
                pathToReturn += @"\" + RestoRelease.GetSearchFolder();
            else
                pathToReturn += RestoRelease.GetSearchFolder();

            return pathToReturn;
        }

		/// <summary>
		/// Both paths are resolved first. A null file path always throws, since it is needed either
		/// as a disk path or as a zip entry name.
		/// </summary>
		internal HelpPackage GetFileStream(HelpSystemFileType type)
		{
            string packagePath = GetFilePath(type, FileChoice.Package);
            string filePath = GetFilePath(type, FileChoice.File);
            if(filePath == null)
                throw new FileSystemException("The associated map file for the type " + type + " was not found");
            if (packagePath == null && filePath == null)
                throw new FileSystemException("The associated map file for the type " + type + " was not found");

            Stream stream;
            // No package means the file path is a full disk path, opened read-only and returned
            // without a zip.
            if (packagePath == null && filePath != null)
            {
                if (!File.Exists(filePath))
                    throw new FileSysAccessException("Error: The mapfile: " + filePath + " was not found ");
                //try to return a normal stream here
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                return new HelpPackage(stream);
            }
            if (!File.Exists(packagePath))
                throw new FileSysAccessException("The package file path specified is invalid. Could not open file");
            ICSharpCode.SharpZipLib.Zip.ZipFile zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(packagePath);
            if (zipFile == null)
                throw new FileSysAccessException("Could not create a zip file stream for the file, " + filePath);
            // The entry is looked up by the file path. Its name must also end with that path when
            // both are lowercased under the en-US culture.
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = zipFile.GetEntry(filePath);
            if (entry == null || !entry.Name.ToLower(new System.Globalization.CultureInfo("en-US", false)).EndsWith(filePath.ToLower(new System.Globalization.CultureInfo("en-US", false))))
                throw new FileSysAccessException("The Zip file is empty or the corresponding file is not present");
            stream = zipFile.GetInputStream(entry);
            // The entry stream reads from the open ZipFile, so both are handed back together in
            // the HelpPackage.
            return new HelpPackage(zipFile, stream);
		}


        /// <summary>
        /// Unlike the other lookups, this returns null instead of throwing when no latest release
        /// can be found.
        /// </summary>
        internal static string GetRelativePath(Location location)
        {
            int latestRelease = GetLatestReleaseNumber(VersionList.GetInstance(Location.Install));
            if (latestRelease == -1)
                return null;
            ReleaseVersion ocd = GetReleaseVersion(VersionList.GetInstance(Location.Ocd), latestRelease);
            ReleaseVersion install = GetReleaseVersion(VersionList.GetInstance(Location.Install), latestRelease);
            switch (location)
            {
                case HelpFileSystem.Location.Ocd:
                    if (ocd != null)
                        return ocd.OcdRelativePath;
                    break;
                case HelpFileSystem.Location.Install:
                    // For Install, the Ocd entry's install relative path takes priority when
                    // present, and only then is the install entry's value used.
                    if (ocd != null && ocd.InstallRelativePath != null)
                        return ocd.InstallRelativePath;
                    if (install != null)
                        return install.InstallRelativePath;
                    
                    break;
            }
            return null;
        }

        /// <summary>
        /// Linear search that returns the first entry whose release equals the given number. It
        /// returns null for a null list or when there is no match.
        /// </summary>
        private static ReleaseVersion GetReleaseVersion(VersionList list, int release)
        {
            if (list == null)
                return null;
            foreach (ReleaseVersion r in list.Versions)
                if (r.Release == release)
                    return r;
            return null;
        }

        /// <summary>
        /// Returns the largest release number, or -1 for a null or empty list, so releases numbered
        /// -1 or lower are never picked.
        /// </summary>
        private static int GetLatestReleaseNumber(VersionList list)
        {
            if(list == null)
                return -1;
            int latestRelease = -1;
            foreach (ReleaseVersion r in list.Versions)
                if (r.Release > latestRelease)
                    latestRelease = r.Release;
            return latestRelease;
        }
	}
}
