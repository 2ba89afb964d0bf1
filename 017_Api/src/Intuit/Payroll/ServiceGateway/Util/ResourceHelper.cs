using System.Resources;

namespace Intuit.Payroll.ServiceGateway.Util
{
    /// <summary>
    /// The credential validation's strings (Strings.resx beside this file).
    /// </summary>
    internal static class ResourceHelper
    {
        private static readonly ResourceManager resources = new ResourceManager("Intuit.Payroll.ServiceGateway.Util.Strings", typeof(ResourceHelper).Assembly);

        public static string GetString(string name)
        {
            return resources.GetString(name);
        }
    }
}
