using MelonLoader;
using System;

[assembly: MelonInfo(typeof(BetterBloodAlpha.BetterBloodAlpha), BetterBloodAlpha.BuildInfo.Name, BetterBloodAlpha.BuildInfo.Version, BetterBloodAlpha.BuildInfo.Author, BetterBloodAlpha.BuildInfo.DownloadLink)]

// If no MelonModGameAttribute is found or any of the Values for any MelonModGame on the Mod is null or empty it will be assumed the Mod is Universal.
[assembly: MelonGame(null, null)]

namespace BetterBloodAlpha
{
    public static class BuildInfo
    {
        public const string Name = "BetterBloodProtoType"; // Name of the Mod.
        public const string Author = "example_modder"; // Author of the Mod.
        public const string Company = null; // Company that made the Mod.
        public const string Version = "1.0.0"; // Version of the Mod.
        public const string DownloadLink = null; // Download Link for the Mod.
    }
}
