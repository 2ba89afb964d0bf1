namespace ManagedCommon.Utils
{
    using System.IO;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// File helpers the native host calls through the bridge.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Unpacks a zip archive into outFolder, emptying the folder first when cleanOldFolder is
        /// non-zero, and returns the number of entries in the archive.
        /// </summary>
        public static int ExtractZipFile(string archiveFilenameIn, string outFolder, int cleanOldFolder)
        {
            if (cleanOldFolder != 0 && Directory.Exists(outFolder))
            {
                Directory.Delete(outFolder, true);
            }
            new FastZip().ExtractZip(archiveFilenameIn, outFolder, null);
            using (var zipFile = new ZipFile(archiveFilenameIn))
            {
                return (int)zipFile.Count;
            }
        }
    }
}
