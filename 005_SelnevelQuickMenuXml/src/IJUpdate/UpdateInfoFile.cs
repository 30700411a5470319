/*
 * Reads the update information XML for a printer or a scanner and returns its current_inf content
 * as a CurrentInfo. That content covers the last update time, the device id and cd_type, the
 * update URLs, and each application's version, manage URLs and stop versions. The private
 * constructor fills _FileNames, the map from device type to file name; the public constructor and
 * DeleteFiles need it before they resolve a path through GetFilePath. GetCurrentInfo walks _Xml
 * directly, so it depends on the constructor having loaded the file. DeleteFiles removes both the
 * temporary and the regular file for each mapped device type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Selnevel.QuickMenu.Utility;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    public class UpdateInfoFile : UpdateFileParser
    {
        private UpdateInfoFile()
        {
            // The keys of this map decide which device types DeleteFiles iterates over.
            _FileNames = new Dictionary<DeviceType, string>()
            {
                { DeviceType.Printer,  "qm_update_printer.xml" }
                ,{ DeviceType.Scanner,  "qm_update_scanner.xml" }
            };
        }

        public UpdateInfoFile(DeviceType deviceType, Boolean TempolaryFile)
            : this()
        {
            // The boolean selects the temporary or the regular location through GetFilePath.
            // DeleteFiles passes "update" in the same way, so both resolve the same paths.
            string filepath = GetFilePath(deviceType, TempolaryFile, "update");
            LoadXml(filepath);
        }

        public CurrentInfo GetCurrentInfo()
        {
            CurrentInfo current = new CurrentInfo();
            XmlElement currentinf = (XmlElement)_Xml.SelectSingleNode("current_inf");

            // 最新更新日時取得
            string lastupdate_date = currentinf.SelectSingleNode("lastupdate_date").InnerText;
            // DateTime.Parse uses the current culture, so the date text must be in a format that
            // culture accepts; otherwise it throws FormatException.
            current.LastUpdate = DateTime.Parse(lastupdate_date);

            // デバイス情報取得
            XmlElement device = (XmlElement)currentinf.SelectSingleNode("device");
            current.DeviceId = device.GetAttribute("id");
            // The cd_type element is required; if it is missing, SelectSingleNode returns null and
            // InnerText throws.
            current.DeviceCdType = device.SelectSingleNode("cd_type").InnerText;

            // アプリケーション カテゴリ
            current.AppCategory = GetAppCategory(currentinf);

            return current;
        }

        private AppCategory GetAppCategory(XmlElement ParentElement)
        {
            AppCategory Obj = new AppCategory();
            XmlElement application = (XmlElement)ParentElement.SelectSingleNode("application");

            // URL取得ノード
            Obj.Url = GetUrls(application);

            // アプリケーション取得
            Obj.Application = GetApplication(application);

            return Obj;
        }

        private List<string> GetUrls(XmlElement ParentElement)
        {
            List<string> Obj = new List<string>();
            XmlNodeList nodelist = ParentElement.SelectNodes("category_inf/url_set/url");

            foreach (XmlElement urlnode in nodelist)
            {
                // The URL is taken from each url element's id attribute, not from its text.
                Obj.Add(urlnode.GetAttribute("id"));
            }

            return Obj;
        }

        private List<Application> GetApplication(XmlElement ParentElement)
        {
            List<Application> Obj = new List<Application>();

            foreach (XmlElement app_set in ParentElement.SelectNodes("app_set/app"))
            {
                Application app = new Application();

                // The ID comes from the app_id attribute. The name and version child elements are
                // required.
                app.ID = app_set.GetAttribute("app_id");
                app.Name = app_set.SelectSingleNode("name").InnerText;
                app.Version = new Version(app_set.SelectSingleNode("version").InnerText);

                app.ManageUrl = GetManageUrl(app_set);
                app.StopVersionList = GetStopVersionList(app_set);

                Obj.Add(app);
            }
            return Obj;
        }

        private Dictionary<string, string> GetManageUrl(XmlElement ParentElement)
        {
            Dictionary<string, string> Obj = new Dictionary<string, string>();

            foreach (XmlElement manage_url in ParentElement.SelectNodes("manage_url_set/manage_url"))
            {
                string lang = manage_url.GetAttribute("lang");
                string url = manage_url.InnerText;

                // A repeated lang attribute makes Dictionary.Add throw ArgumentException.
                Obj.Add(lang, url);
            }

            return Obj;
        }

        private List<Version> GetStopVersionList(XmlElement ParentElement)
        {
            List<Version> Obj = new List<Version>();

            foreach (XmlElement stop_ver in ParentElement.SelectNodes("stop_inf/version_set/version"))
            {
                // An empty version element has InnerText equal to the empty string, which yields
                // version 0.0.0.0.
                Version ver = new Version(stop_ver.InnerText);
                Obj.Add(ver);
            }
            return Obj;
        }

        public static void DeleteFiles()
        {
            // A throwaway instance built with the private constructor supplies _FileNames and
            // GetFilePath without loading any XML.
            UpdateInfoFile instance = new UpdateInfoFile();

            // The values true and false cover both the temporary and the regular path for each
            // device type, so at most four files are deleted.
            bool[] types = { true, false };
            foreach (var filename in instance._FileNames)
            {
                foreach (var type in types)
                {
                    string path = instance.GetFilePath(filename.Key, type, "update");
                    // Paths that do not exist are skipped.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
        }
    }
}
