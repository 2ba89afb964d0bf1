namespace ManagedCommon.Utils
{
    using System.Globalization;

    /// <summary>
    /// Writes whole numbers as the host reads them: invariant digits, no grouping.
    /// </summary>
    public static class IntConverter
    {
        public static string Convert(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
