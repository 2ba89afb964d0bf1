using System;
using System.Configuration;
using System.IO;
using Intuit.FenriVex.RecommendationsLib;

namespace Intuit.FenriVex.QBRecommendations
{
    /// <summary>
    /// Configures the recommendations library for the program: its access points, the FingerPrints
    /// engine at the service address the program's settings name, and the parameter fetchers.
    /// </summary>
    public static class QBRecommendationConfig
    {
        internal static string DataFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(QBRecommendationConfig).Assembly.Location), "Recommendations"); }
        }

        public static void Initialize()
        {
            AccessPointCollection accessPoints = AccessPointCollection.FromXml(File.ReadAllText(Path.Combine(DataFolder, "AccessPoints.xml")));
            string serviceUri = ConfigurationManager.AppSettings["FingerPrintsServiceUri"];
            new LibraryContext()
                .WithAccessPointCollection(accessPoints)
                .AddRecommendationEngineCreator("FingerPrints", () => new FPRecommendationEngine(serviceUri, accessPoints.FingerprintServerTimeout))
                .AddParameterFetcherCreator(ResourcePropertiesFetcher.Source, () => new ResourcePropertiesFetcher())
                .Initialize();
        }
    }
}
