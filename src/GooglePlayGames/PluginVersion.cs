/*
 * Holds the plugin version both as a string and an integer.
 */
using System;


namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const String VersionString = "0.8.00";
        public const int VersionInt = 0x00000800;
    }
}
