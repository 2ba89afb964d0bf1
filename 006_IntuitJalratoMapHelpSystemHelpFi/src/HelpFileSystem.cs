/*
 * Declares the public choices for content kinds and map file kinds. HelpPackage hands back a
 * stream, together with the zip it came from when there is one. FileLocations holds the install
 * and Ocd root paths. DataRetriever checks those locations and builds the FileLocator that
 * performs all path lookups.
 */
using System.IO;

namespace Intuit.Jalrato.Map.HelpSystem.HelpFileSystem
{
	// Choices for content
	public enum ContentType
	{
		Html = 0,
		Images = 1,
		JavaScript = 2,
		StyleSheet = 3
	}

	// Choices for map files
	public enum HelpSystemFileType
	{
		FileIndexMap = 0,
		RtlMap = 1,
		HapIdMap = 2,
		ConditionMap = 3,
		SearchIndex = 4,
        HelpItemMap = 5
	}

	/// <summary>
	/// ZipFile is null when the package wraps a plain file stream, and set when the stream is an
	/// entry read from that zip.
	/// </summary>
	internal class HelpPackage
	{
		private ICSharpCode.SharpZipLib.Zip.ZipFile mZipFile;
		private Stream mEntryStream;

        internal ICSharpCode.SharpZipLib.Zip.ZipFile ZipFile
        {
            get
            {
                return mZipFile;
            }
        }

        internal Stream EntryStream
        {
            get
            {
                return mEntryStream;
            }
        }

        public HelpPackage(Stream stream)
        {
            mEntryStream = stream;
        }
        public HelpPackage(ICSharpCode.SharpZipLib.Zip.ZipFile file, Stream stream)
        {
            mZipFile = file;
            mEntryStream = stream;
        }
	}

    public class FileLocations
    {
        private string mInstallPath;
        private string mOcdPath;
        public FileLocations(string installPath, string ocdPath)
        {
            mInstallPath = installPath;
            mOcdPath = ocdPath;
        }
        /// <summary>
        /// Leaves the Ocd path null, which is the same state FileLocator falls back to when no Ocd
        /// version list exists.
        /// </summary>
        public FileLocations(string installPath)
        {
            mInstallPath = installPath;
        }
        internal string InstallPath
        {
            get
            {
                return mInstallPath;
            }
        }
        internal string OcdPath
        {
            get
            {
                return mOcdPath;
            }
        }
    }
    
        public class DataRetriever
        {
            private FileLocator mLocator;
            internal FileLocator Locator
            {
                get
                {
                    return mLocator;
                }
            }

            /// <summary>
            /// Requires non-null locations and a non-null install path. The Ocd path may be null.
            /// </summary>
            internal DataRetriever(FileLocations locations)
	    {
                if(locations == null)
                    throw new FileSystemException("Data Retriever cannot be instantiated with locations specified as null");
                if(locations.InstallPath == null)
                    throw new FileSystemException("The install path cannot be null. The File System cannot be accessed with a null value for install path");
                // Creating the FileLocator also initializes the version lists that every later
                // lookup reads.
                mLocator = new FileLocator(locations);
                if(mLocator == null)
                    throw new FileSystemException("Could not create instance of Data Retriever.");
	    }
        }
}
