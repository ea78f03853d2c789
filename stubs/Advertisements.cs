// A stand-in for Unity Ads, an ad service that is not rebuilt: it only says when an ad would be shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => Console.WriteLine("(an ad is shown)");
    }
}
