// Stand-ins for the native host's bridges of the forms' ribbon: ProxyToQBForms is the bridge a ribbon
// entry's qbw: command is sent through (no member is called in this code), and FormsFeaturesBridge
// answers the host's feature switches from its data (formnavbar/features.xml).
using System.Xml.Linq;
using Interop;

namespace QBFormNavBar
{
    public class ProxyToQBForms
    {
    }

    public static class FormsFeaturesBridge
    {
        public static bool GetPrintCreditMemoStatus()
        {
            return (bool?)XDocument.Load(HostData.PathOf("formnavbar/features.xml")).Root.Attribute("PrintCreditMemo") ?? false;
        }
    }
}
