/*
 * Registry key path and the names of the values stored under it, such as the application path,
 * area, residence, language and version.
 */
using System;

namespace Selnevel.QuickMenu.Common.Environment.Registry.LocalMachine.Software.Selnevel
{
    public static class QuickMenu
    {
        public const string Path = @"SOFTWARE\Selnevel\Quick Menu";
        public const string ApplicationPath = "AppPath";
        public const string Area = "AREA";
        public const string Residence = "RESIDENCE";
        public const string Language = "Language";
        public const string LanguageCode = "LanguageCode";
        public const string Version = "Version";
    }
}
