using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using Host.Recommendations;
using Intuit.FenriVex.RecommendationsLib;
using Intuit.FenriVex.RecommendationsLib.Consumer.Interfaces;
using Intuit.FenriVex.RecommendationsLib.Interfaces;

namespace Host.Commands
{
    /// <summary>
    /// Recommendations: the host starts the library through the bridge and asks it for the
    /// recommendations of one of its access points; a click posts feedback.
    /// </summary>
    internal static class RecommendationsCommands
    {
        [Command("recommendations", "ACCESS_POINT [--async] [Name=Value ...]  load the recommendations for an access point from the service stand-in and print them")]
        private static int Load(string[] args)
        {
            using (StartService())
            {
                IRecommendationsProvider provider = LoadProvider(args);
                return provider != null && provider.Status == ProviderStatus.Succeeded ? 0 : 1;
            }
        }

        [Command("recommendations-click", "ACCESS_POINT INDEX [Name=Value ...]  load, click the INDEXth recommendation (from 1) and show the feedback the service got")]
        private static int Click(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("an access point and the number of the recommendation are needed");
                return 2;
            }
            using (FingerPrintsService service = StartService())
            {
                IRecommendationsProvider provider = LoadProvider(args.Where((a, i) => i != 1).ToArray());
                int index = int.Parse(args[1]) - 1;
                if (provider == null || index < 0 || index >= provider.Recommendations.Count)
                {
                    Console.WriteLine("no recommendation " + args[1] + " to click");
                    return 1;
                }
                provider.Recommendations[index].OnClick();
                string feedback;
                Console.WriteLine(service.Feedback.TryTake(out feedback, 10000) ? "service got feedback: POST " + feedback : "no feedback reached the service");
                return feedback == null ? 1 : 0;
            }
        }

        internal static FingerPrintsService StartService()
        {
            return new FingerPrintsService(ConfigurationManager.AppSettings["FingerPrintsServiceUri"],
                Path.Combine(Program.DataFolder, "recommendations", "fingerprints.xml"));
        }

        private static IRecommendationsProvider LoadProvider(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("an access point id is needed, e.g. 21");
                return null;
            }
            Module1.InitializeRecommendations();
            IRecommendationsProvider provider = new RecommendationsProvider(args[0]);
            foreach (string pair in args.Skip(1).Where(a => a.Contains('=')))
                provider = provider.AddKeyValuePair(pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1));
            if (args.Contains("--async"))
            {
                var loaded = new ManualResetEvent(false);
                provider.RecommendationsModified += (s, e) => loaded.Set();
                provider.LoadRecommendationsAsync();
                loaded.WaitOne(30000);
            }
            else
            {
                provider.LoadRecommendations();
            }
            Console.WriteLine("access point " + args[0] + ": " + provider.Status + ", " + provider.Recommendations.Count + " recommendation(s)");
            int number = 1;
            foreach (var r in provider.Recommendations)
                Console.WriteLine(number++ + ". " + r.Id + " [" + r.Product + "] score " + r.Score + (r.Takeover ? ", takeover" : "") + ": " + r.Content + " -> " + r.Action);
            return provider;
        }

    }
}
