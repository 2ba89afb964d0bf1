// Stand-in for the IAM sign-in service's hydration call, which turns a page address into a signed-in
// link. Sign-in is a service that is not rebuilt: nobody is signed in here, so it hands back no link
// (the caller then opens the plain address) and records the address it was asked for.
using System.Collections.Generic;

namespace IPPLogin.Utils.Hydration
{
    public static class Hydration
    {
        public static readonly List<string> Requests = new List<string>();

        public static string GetHydrationURLFromIAM(string targetURL)
        {
            Requests.Add(targetURL);
            return string.Empty;
        }
    }
}
