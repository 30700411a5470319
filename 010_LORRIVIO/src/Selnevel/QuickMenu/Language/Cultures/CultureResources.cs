/*
 * Finds which UI cultures the application ships by scanning the executable's folder for subfolders
 * named after cultures, and switches the generated resource class to a chosen culture. The first
 * instance to be constructed fills a static list that all instances share, and later constructions
 * skip the scan. Bindings register ObjectDataProvider objects here so that ChangeCulture can set
 * the resource culture, refresh each provider and then raise CultureChanged. ResourceFolderPath
 * maps the current thread's UI culture to a folder on disk and falls back to the default language
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Data;

namespace Selnevel.QuickMenu.Language.Cultures
{
    public class CultureResources
    {
        #region Data members for New Framework.

        public static event System.Action CultureChanged;  // Raised when culture is changed.

        #endregion

        #region Constructors

        /// <summary>
        /// Static flag that makes the directory scan run once per process, however many instances
        /// are created.
        /// </summary>
        static bool _AreInstalledCulturesFound = false;
        static List<CultureInfo> _SupportedCultures = new List<CultureInfo>();
        private const string DefaultLanguageName = "en-US";
        public static List<CultureInfo> SupportedCultures { get { return _SupportedCultures; } }
        public static bool AreInstalledCulturesFound { get { return _AreInstalledCulturesFound; } }
        /// <summary>
        /// Because this is a set, registering the same provider twice keeps one entry, so it is
        /// refreshed once per culture change.
        /// </summary>
        private static System.Collections.Generic.HashSet<System.Windows.Data.ObjectDataProvider> ResourceProviders = new System.Collections.Generic.HashSet<System.Windows.Data.ObjectDataProvider>();
        public static ResourceManager ResourceManager
        {
#pragma warning disable 1591
            get { return LORRIVIO.Properties.Resources.ResourceManager; }
        }

        public CultureResources()
        {
            if (!_AreInstalledCulturesFound)
            {
                // Find satellite resources for the executing directory indicting supported languages.
                CultureInfo ci = new CultureInfo("");
                Uri uri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                string CodeBaseDirectoryName = Path.GetDirectoryName(uri.LocalPath);
                uri = null;
                // Only the file name part of CodeBase is kept, so an executable named App gives
                // the search pattern App.resources.dll used below.
                string AssemblyFileNameWitoutExtension = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                foreach (string directory in Directory.GetDirectories(CodeBaseDirectoryName))
                {
                    try   // CultureInfo throws exceptions for invalid directory names.
                    {
                        var di = new DirectoryInfo(directory);
                        // A folder whose name is not a culture, such as bin, throws here and the
                        // catch skips it, so the scan goes on.
                        ci = CultureInfo.GetCultureInfo(di.Name);
                        // A folder counts as supported when it holds this executable's satellite
                        // resource assembly, and the en-US folder is also accepted without one.
                        if (di.GetFiles(Path.GetFileNameWithoutExtension(AssemblyFileNameWitoutExtension) + ".resources.dll").Length > 0)
                        {
                            _SupportedCultures.Add(ci);
                        }
                        else if (String.Compare(di.Name, DefaultLanguageName, true) == 0)
                        {
                            // If the is no Xml resource dll for the default then English language is compiled into main executable.
                            _SupportedCultures.Add(ci);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Not a valid language abbreviation.
                    }
                }
                // Set after the loop even when no folder matched, so an empty list is never
                // rescanned.
                _AreInstalledCulturesFound = true;
            }
        }
        #endregion

        #region Methods
        public LORRIVIO.Properties.Resources GetResourceInstance()
        {
            return new LORRIVIO.Properties.Resources();
        }

        public static void AddResourceProvider(ObjectDataProvider ResourceProvider)
        {
            ResourceProviders.Add(ResourceProvider);
        }

        public static bool RemoveResourceProvider(ObjectDataProvider ResourceProvider)
        {
            return ResourceProviders.Remove(ResourceProvider);
        }

        public static void RemoveAllResourceProviders()
        {
            ResourceProviders.Clear();
        }

        /// <summary>
        /// The resource culture is set before the refresh so that providers re-read their strings
        /// in the new culture, and subscribers are told last. The thread's UI culture is not
        /// changed here.
        /// </summary>
        public static void ChangeCulture(CultureInfo Culture)
        {
            LORRIVIO.Properties.Resources.Culture = Culture;
            // Notify all ResourceProviders to refresh.
            foreach (ObjectDataProvider ResourceProvider in ResourceProviders)
            {
                ResourceProvider.Refresh();
            }
            if (CultureChanged != null)
            {
                CultureChanged();
            }
        }

        public static string ResourceFolderPath
        {
            get
            {
                System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.Assembly SatelliteAssembly = null;
                // This list stays empty until a CultureResources instance has been constructed, so
                // before then every culture takes the fallback path below.
                if (SupportedCultures.Contains(Thread.CurrentThread.CurrentUICulture))
                {
                    // The default culture gets the en-US subfolder of the executable's directory
                    // without any satellite lookup.
                    if (String.Compare(Thread.CurrentThread.CurrentUICulture.Name, DefaultLanguageName, true) == 0)
                    {
                        Uri uri = new Uri(Assembly.CodeBase);
                        return Path.Combine(Path.GetDirectoryName(uri.LocalPath), DefaultLanguageName);
                    }
                    // For any other supported culture, the result is the folder that its satellite
                    // assembly was loaded from.
                    SatelliteAssembly = Assembly.GetSatelliteAssembly(Thread.CurrentThread.CurrentUICulture);
                    Uri uriSatellite = new Uri(SatelliteAssembly.CodeBase);
                    return Path.GetDirectoryName(uriSatellite.LocalPath);
                }
                // A culture that is not in the supported list falls back to the en-US folder.
                Uri uriDefault = new Uri(Assembly.CodeBase);
                return Path.Combine(Path.GetDirectoryName(uriDefault.LocalPath), DefaultLanguageName);
            }
        }
        #endregion
    }
}
