/*
 * Drives the XML readers end to end by writing small documents into the install folder, the
 * redirected app-data folder and files named by machine registry values, then checking the parsed
 * models. Each test gets a fresh instance, so the constructor's temporary folder and
 * XDG_CONFIG_HOME value apply to one test only, and Dispose restores the variable and deletes the
 * installed files, the machine registry keys and the folder afterwards. The menu test shows the
 * main joining path: category views list functions, the device file decides which of them apply
 * and with what minimum version, and the application file supplies labels and how to find the
 * executable.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Selnevel.QuickMenu.Xml;
using Xunit;
using File = System.IO.File;
using UtilityApplication = Selnevel.QuickMenu.Utility.Application;

namespace Selnevel.QuickMenu.Tests
{
    /// <summary>
    /// XML files go where the code reads them: the install folder (the folder of CNQMUTIL.dll, here
    /// the test output), the app-data folder (under XDG_CONFIG_HOME, pointed at a temporary folder)
    /// and paths the registry names.
    /// </summary>
    public class XmlTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance, so tests never see each other's app-data files.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "qm-xml-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the variable, so Dispose can put the old
        /// value back.
        /// </summary>
        private readonly string _SavedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public XmlTests()
        {
            Directory.CreateDirectory(_Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _Folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _SavedConfigHome);
            // Files written into the install folder outlive the temporary folder, so each path
            // WriteInstalled is given here is deleted by name.
            foreach (var name in new[] { "CatInfo", "AppInfo" })
            {
                string path = Path.Combine(UtilityApplication.FolderPath, name);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            File.Delete(Path.Combine(UtilityApplication.FolderPath, "LanguageList.xml"));
            // Deleting with false tolerates keys that the current test never created.
            foreach (var key in new[] { "WRes", "WSpt", "WRtl", "QMTest" })
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Selnevel\" + key, false);
            Directory.Delete(_Folder, true);
        }

        /// <summary>
        /// Writes XML at a path relative to the install folder, creating any missing directories
        /// first; paths with forward slashes such as CatInfo/Xml/CIM.xml go to Path.Combine as they
        /// stand.
        /// </summary>
        private static void WriteInstalled(string relativePath, string xml)
        {
            string path = Path.Combine(UtilityApplication.FolderPath, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, xml);
        }

        /// <summary>
        /// Template for one application function: {0} fills the id and the parameter, {1} the
        /// English label and the start of the tooltip, so F1 and Print give the label Print and the
        /// tooltip Print photos.
        /// </summary>
        private const string Function = "<func id=\"{0}\"><state_inf_set><state_inf can_shortcut=\"1\"><icon>i.png</icon><shortcut_icon>s.png</shortcut_icon>"
            + "<exec>app.exe</exec><parameter>/{0}</parameter><select_dev>1</select_dev><key_set><key state=\"1\"/></key_set></state_inf></state_inf_set>"
            + "<display_set><display><key_set><key state=\"1\"/></key_set><string_set><string lang=\"en\"><label>{1}</label><tooltip>{1} photos</tooltip></string></string_set></display></display_set></func>";

        [Fact]
        public void MenuModelJoinsCategoryDeviceAndApplication()
        {
            // View 0 lists F1 and F9 from APP1 and F1 from an application with no file; view 1
            // holds two categories with orders 0 and 1.
            WriteInstalled(@"CatInfo/Xml/CIM.xml", "<qm_category_inf><revision>1</revision><os>W10</os><view_set>"
                + "<view id=\"0\"><category_set><category order=\"1\"><name>Photo</name><string_set><string lang=\"en\"><label>Photos</label><caption>Photo functions</caption></string></string_set>"
                + "<func_set><func order=\"1\" app=\"APP1\">F1</func><func order=\"2\" app=\"APP1\">F9</func><func order=\"3\" app=\"NOAPP\">F1</func></func_set></category></category_set></view>"
                + "<view id=\"1\"><category_set><category order=\"0\"><name>L</name><func_set><func order=\"1\" app=\"APP1\">F1</func></func_set></category>"
                + "<category order=\"1\"><name>R</name><func_set><func order=\"1\" app=\"APP1\">F2</func></func_set></category></category_set></view>"
                + "</view_set></qm_category_inf>");
            // The default device enables only F1 in view 0, with its own minimum version and one
            // cover area, and F1 and F2 in view 1.
            WriteInstalled(@"CatInfo/Xml/CategoryInfo.xml", "<qm_device_inf><revision>1</revision><os>W10</os>"
                + "<device id=\"DEFAULT\"><disp_name>Default</disp_name><type>0</type><driver_set/></device>"
                + "<device_func_set><device_func device_type=\"default\"><view_set>"
                + "<view id=\"0\"><func_set><func app=\"APP1\" id=\"F1\"><low_ver>1.2.0</low_ver><cover_area_set><cover_area unit=\"JP\"/></cover_area_set></func></func_set></view>"
                + "<view id=\"1\"><func_set><func app=\"APP1\" id=\"F1\"><low_ver>1.0</low_ver></func><func app=\"APP1\" id=\"F2\"><low_ver>1.0</low_ver></func></func_set></view>"
                + "</view_set></device_func></device_func_set></qm_device_inf>");
            // The exec_inf tells the reader to find the executable through the AppPath entry of a
            // machine registry key, which the test creates later.
            WriteInstalled(@"AppInfo/Xml/APP1.xml", "<app_inf><!-- Photo App --><revision>1.2.3</revision><name>Photo App</name><app_os>W10</app_os><func_set>"
                + string.Format(Function, "F1", "Print") + string.Format(Function, "F2", "Scan") + "</func_set>"
                + "<exec_inf use=\"1\"><exec>app.exe</exec><ref_set><ref id=\"1\"><location>SOFTWARE\\Selnevel\\QMTest</location>"
                + "<entry_set><entry id=\"1\">AppPath</entry></entry_set></ref></ref_set></exec_inf></app_inf>");

            // Only F1 survives the join: F9 has neither a device entry nor an application
            // function, and the NOAPP entry has no application file, so the single category holds
            // a single function.
            var menu = new MergedCategories(null, null);

            var function = menu.Single().Functions.Single();
            Assert.Equal("F1", function.ID);
            Assert.Equal("Print", function.Display["en"].Label);
            // LowVersion comes from the device file, not from the application's revision.
            Assert.Equal("1.2.0", function.LowVersion.ToString());
            Assert.Equal("JP", function.CoverAreas.Single());
            // In view 1 the category with order 0 supplies the Left shortcuts and the one with
            // order 1 the Right ones.
            Assert.Equal("F1", menu.DefaultShortcuts[Direction.Left].Single().ID);
            Assert.Equal("F2", menu.DefaultShortcuts[Direction.Right].Single().ID);

            // The application's version is read from the file the registry names.
            Assert.Equal("0.0.0", MergedFunction.GetCoreData("APP1").Version.ToString());
            // Before this key exists the lookup finds no file and reports 0.0.0; once it exists,
            // the major figure matches the test assembly's file version.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel\QMTest"))
                key.SetValue("AppPath", typeof(XmlTests).Assembly.Location);
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(XmlTests).Assembly.Location);
            Assert.Equal(version.FileMajorPart, MergedFunction.GetCoreData("APP1").Version.Major);
            // An application with no XML file throws FileNotFoundException instead of returning
            // empty data.
            Assert.Throws<FileNotFoundException>(() => MergedFunction.GetApplicationInformation("NOAPP"));
        }

        [Fact]
        public void DeviceIsFoundByDriverPrefixOrId()
        {
            // The category file lies beside the device files and is passed over.
            WriteInstalled(@"CatInfo/Xml/CIM.xml", "<qm_category_inf><revision>1</revision><os>W10</os><view_set/></qm_category_inf>");
            // One device lists a printer and a scanner driver name; use_tcpip set to 1 is read as
            // IsTcpip.
            WriteInstalled(@"CatInfo/Xml/PR100.xml", "<qm_device_inf><revision>1</revision><os>W10</os>"
                + "<device id=\"PR100\"><disp_name>PR-100</disp_name><type>MFP</type><driver_set use_tcpip=\"1\">"
                + "<driver device_type=\"printer\"><driver_name>PR-100 series</driver_name></driver>"
                + "<driver device_type=\"scanner\"><driver_name>PR-100 ser</driver_name></driver></driver_set></device>"
                + "<device_func_set/></qm_device_inf>");
            var manager = new Xml.Model.Manager();

            // The query begins with the printer driver name once case is ignored, so the prefix
            // match finds PR100 despite the trailing word.
            var device = manager.GetDevice(DeviceType.Printer, "pr-100 series Printer");
            Assert.Equal("PR100", device.ID);
            Assert.True(device.IsTcpip);
            // Lookup by ID also ignores case.
            Assert.Equal("PR-100", manager.GetDevice("pr100").DisplayName);
            // A scanner name that doesn't begin with the listed scanner driver name, and an
            // unknown ID, both throw FileNotFoundException rather than return null.
            Assert.Throws<FileNotFoundException>(() => manager.GetDevice(DeviceType.Scanner, "PR-200"));
            Assert.Throws<FileNotFoundException>(() => manager.GetDevice("PR200"));
        }

        [Fact]
        public void RssFeedReadsItsChannelAndDropsBrokenItems()
        {
            string path = Path.Combine(_Folder, "feed.xml");
            File.WriteAllText(path, "<rss version=\"2.0\" xmlns:smex=\"http://www.selnevel.com/ns/rss/2010/08/ijrss\"><channel><title>News</title>"
                + "<pubDate>Tue, 01 Dec 2026 09:00:00 GMT</pubDate>"
                + "<item><title>Update</title><description>New driver</description><pubDate>Wed, 02 Dec 2026 10:00:00 EST</pubDate>"
                + "<smex:target><smex:filter><smex:device>PR100</smex:device><smex:exc_area>EU</smex:exc_area></smex:filter></smex:target>"
                + "<smex:linkoption><smex:param>-x</smex:param></smex:linkoption></item>"
                + "<item><title>Broken</title><description>no date</description></item>"
                + "</channel></rss>");

            // GetChannel reads the feed file from the per-test folder.
            var channel = new Xml.RSS.Feed(path).GetChannel("provider");

            Assert.Equal("News", channel.Title);
            // A GMT time keeps its clock value.
            Assert.Equal(new DateTime(2026, 12, 1, 9, 0, 0), channel.PubDate);
            // The second item has no pubDate, so it is dropped and exactly one item remains.
            var item = channel.Items.Single();
            // A time given in EST is moved to UTC: 10:00 plus five hours gives 15:00.
            Assert.Equal(new DateTime(2026, 12, 2, 15, 0, 0), item.PubDate);
            // The smex filter splits into accepted device IDs and excluded areas.
            Assert.Equal("PR100", item.Filters.Single().DeviceID.Accepts.Single());
            Assert.Equal("EU", item.Filters.Single().Area.Excludes.Single());
            Assert.Equal("-x", item.LinkOption.Parameter);

            // Only RSS 2.0 is accepted; version 1.0 throws NotSupportedException when the channel
            // is read.
            File.WriteAllText(path, "<rss version=\"1.0\"><channel/></rss>");
            Assert.Throws<NotSupportedException>(() => new Xml.RSS.Feed(path).GetChannel("provider"));
        }

        [Fact]
        public void UpdateInformationAndDateFilesAreReadFromAppData()
        {
            // The app-data path is built under XDG_CONFIG_HOME, so it lies inside this test's
            // folder.
            string data = UtilityApplication.ApplicationDataFolderPath;
            Assert.StartsWith(_Folder, data);
            Directory.CreateDirectory(Path.Combine(data, "update"));
            Directory.CreateDirectory(Path.Combine(data, "Updatedate"));
            // Current-update file names end in the device type; this one is for printers.
            File.WriteAllText(Path.Combine(data, "update", "_tmp_qm_update_printer.xml"),
                "<current_inf><lastupdate_date>2026-11-30</lastupdate_date><device id=\"PR100\"><cd_type>A</cd_type></device>"
                + "<application><category_inf><url_set><url id=\"U1\"/></url_set></category_inf><app_set><app app_id=\"APP1\"><name>Photo App</name><version>1.2.3</version>"
                + "<manage_url_set><manage_url lang=\"en\">http://localhost/app1</manage_url></manage_url_set><stop_inf><version_set><version>1.0</version></version_set></stop_inf></app></app_set></application></current_inf>");
            File.WriteAllText(Path.Combine(data, "Updatedate", "qm_updatedate_scanner.xml"),
                "<lastupdate_inf><device id=\"SC1\"><cd_type>B</cd_type></device><os>W10</os><url>http://localhost/u</url><date>2026-12-01</date>"
                + "<eid_inf><revision>2.0</revision><url>e</url></eid_inf><area_inf><revision>3.0</revision><url>a</url></area_inf><rtl_inf><revision>4.0</revision><url>r</url></rtl_inf></lastupdate_inf>");

            var current = new Xml.IJUpdate.UpdateInfoFile(DeviceType.Printer, true).GetCurrentInfo();
            Assert.Equal("PR100", current.DeviceId);
            var application = current.AppCategory.Application.Single();
            Assert.Equal("1.2.3", application.Version.ToString());
            Assert.Equal("http://localhost/app1", application.ManageUrl["en"]);
            // Two-figure versions such as 1.0 come back with three figures, as 1.0.0.
            Assert.Equal("1.0.0", application.StopVersionList.Single().ToString());

            // The last-update file is chosen by the scanner type and gives the device id, date and
            // per-list revisions; the area list's 3.0 prints as 3.0.0.
            var last = new Xml.IJUpdate.UpdateTimeDateFile(DeviceType.Scanner, false).GetLastUpdateInfo();
            Assert.Equal(new object[] { "SC1", new DateTime(2026, 12, 1), "3.0.0" }, new object[] { last.DeviceId, last.Date, last.Area.Revision.ToString() });

            // DeleteFiles is static and removes the update file written above from the app-data
            // folder.
            Xml.IJUpdate.UpdateInfoFile.DeleteFiles();
            Assert.False(File.Exists(Path.Combine(data, "update", "_tmp_qm_update_printer.xml")));
        }

        [Fact]
        public void ResidenceListsAreReadFromTheRegisteredFiles()
        {
            // Each list file sits in the temporary folder and is found through the Path value of
            // its own machine registry key.
            string residence = Path.Combine(_Folder, "WResList");
            File.WriteAllText(residence, "<residence_inf><version>1.0</version><residence_set><residence id=\"JP\">"
                + "<name_set><name lang=\"en\">Japan</name></name_set><area_set><area id=\"JP01\"><name_set><name lang=\"en\">Tokyo</name></name_set></area></area_set>"
                + "</residence></residence_set></residence_inf>");
            string support = Path.Combine(_Folder, "WSptList");
            File.WriteAllText(support, "<websupport_inf><version>2.0</version><residence_set><residence id=\"JP\"><serverregion>ASIA</serverregion></residence></residence_set></websupport_inf>");
            string retail = Path.Combine(_Folder, "WRtlList");
            // The retail list spells its area id in lower case.
            File.WriteAllText(retail, "<rtl_inf><version>1.0</version><residence_set><residence id=\"JP\"><area_set><area id=\"jp01\"/></area_set></residence></residence_set></rtl_inf>");
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel\WRes")) key.SetValue("Path", residence);
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel\WSpt")) key.SetValue("Path", support);
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel\WRtl")) key.SetValue("Path", retail);

            var residences = new Xml.Residence.File().GetResidences();
            // Residences are indexed by id, their areas by id, and each name by language.
            Assert.Equal("Tokyo", residences["JP"].Areas["JP01"]["en"]);
            Assert.Equal("Japan", residences.GetResidenceFromAreaID("JP01").Name["en"]);
            // An area that no residence lists gives null rather than throwing.
            Assert.Null(residences.GetResidenceFromAreaID("US01"));
            // The web-support list maps a residence id to its server region.
            Assert.Equal("ASIA", new Xml.WSpt.File().GetResidences()["JP"]);

            Assert.Equal(retail, Xml.WRtl.File.RetailPhotoFilePath);
            // The lower-case jp01 comes back as JP01, so area ids are upper-cased on reading.
            Assert.Equal("JP01", new Xml.WRtl.File().GetResidences()["JP"].Single());

            // A newer copy in the user's folder wins over the installed one.
            Directory.CreateDirectory(UtilityApplication.ApplicationDataIJWSptFolderPath);
            // The copy differs from the installed file only in its version, 1.1 against 1.0, so
            // the version comparison alone decides which path is returned.
            string user = Path.Combine(UtilityApplication.ApplicationDataIJWSptFolderPath, "WRtlList");
            File.WriteAllText(user, File.ReadAllText(retail).Replace("<version>1.0</version>", "<version>1.1</version>"));
            Assert.Equal(user, Xml.WRtl.File.RetailPhotoFilePath);
        }

        [Fact]
        public void LanguageListIsReadFromTheInstallFolder()
        {
            // The format and version elements are separate; only version is checked below, and 1.1
            // prints as 1.1.0.
            WriteInstalled("LanguageList.xml", "<qm_language_inf><format>1.0</format><version>1.1</version><language_set>"
                + "<language id=\"ja\"><name_set><name lang=\"en\">Japanese</name><name lang=\"ja\">日本語</name></name_set>"
                + "<language_val>ja-JP</language_val><ds_language_val>ja</ds_language_val><name>Japanese</name></language></language_set></qm_language_inf>");

            var languages = new Xml.Language.File().GetLanguages();

            Assert.Equal("1.1.0", languages.Version.ToString());
            // language_val feeds LanguageValue, and indexing a language by a code returns its name
            // in that language.
            Assert.Equal("ja-JP", languages["ja"].LanguageValue);
            Assert.Equal("日本語", languages["ja"]["ja"]);
        }
    }
}
