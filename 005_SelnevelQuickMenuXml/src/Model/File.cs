/*
 * Reads a device information XML rooted at qm_device_inf into an Information object.
 * GetInformation reads revision and os directly, then descends in a fixed chain: GetDevice, which
 * uses GetDrivers, and GetDeviceFunctions, which calls GetViews, then GetApplications, then
 * GetCoverAreas, one call per nesting level. Attribute strings are turned into DeviceType and
 * ViewType values through _Node's lookups. Required elements are read without null checks, so a
 * missing one ends the parse with NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.Model
{
	internal class File : Parser
	{
		readonly string RootNode = "qm_device_inf";
		internal File(string filePath)
		{
			LoadXml(filePath);
		}

		/// <summary>
		/// デバイス情報のファイルかどうかを取得する。（同じフォルダにカテゴリのファイルがある）
		/// </summary>
		internal bool IsDeviceFile
		{
			// True only when the document has the qm_device_inf root element.
			get { return _Xml.SelectSingleNode(RootNode) != null; }
		}

		/// <summary>
		/// With DeviceType.None every device_func entry is kept; otherwise an entry is kept when
		/// its type is one of the flags set in deviceType.
		/// </summary>
		internal Information GetInformation(DeviceType deviceType = DeviceType.None)
		{
			XmlElement infoElement = _Xml.SelectSingleNode(RootNode) as XmlElement;
			return new Information()
			{
				Revision = infoElement.SelectSingleNode("revision").InnerText,
				Device = GetDevice(infoElement),
				OS = infoElement.SelectSingleNode("os").InnerText,
				DeviceFunctions = GetDeviceFunctions(infoElement, deviceType),
			};
		}
		private Device GetDevice(XmlElement ParentElement)
		{
			XmlElement deviceElement = ParentElement.SelectSingleNode("device") as XmlElement;
			Device device = new Device();
			device.ID = deviceElement.GetAttribute("id");
			device.DisplayName = deviceElement.SelectSingleNode("disp_name").InnerText;
			device.Type = deviceElement.SelectSingleNode("type").InnerText;

			// The cpp element is optional; when absent the flag keeps its default, and only the
			// exact text "1" sets it true.
			var cpp = deviceElement.SelectSingleNode("cpp");
			if (cpp != null)
			{
				device.IsCreativeParkPremiumSupported = cpp.InnerText == "1";
			}

			device.Drivers = GetDrivers(deviceElement);
			XmlElement driverElement = deviceElement.SelectSingleNode("driver_set") as XmlElement;
			// Missing driver_set or missing use_tcpip attribute gives null, TryParse then fails
			// and tcpip becomes 0, so IsTcpip is false. For example "2" gives true, while "0" or
			// "abc" give false.
			var tcpipString = tryAttributeNodeValue(driverElement, "use_tcpip");
			uint tcpip;
			if (!uint.TryParse(tcpipString, out tcpip))
			{
				tcpip = 0;
			}
			device.IsTcpip = tcpip != 0;
			return device;
		}

		private Drivers GetDrivers(XmlElement ParentElement)
		{
			Drivers drivers = new Drivers();
			XmlNodeList driverInfos = ParentElement.SelectNodes("driver_set/driver");
			foreach (XmlNode driverInfo in driverInfos)
			{
				XmlElement driverElement = driverInfo as XmlElement;
				// Several driver elements with the same device_type merge their names into one
				// list under that key.
				DeviceType deviceKey = _Node.GetDeviceType(driverElement.GetAttribute("device_type"));
				if (!drivers.ContainsKey(deviceKey))
				{
					drivers.Add(deviceKey, new List<String>());
				}
				XmlNodeList driverNames = driverElement.SelectNodes("driver_name");
				foreach (XmlNode driverName in driverNames)
				{
					XmlElement driverNameElement = driverName as XmlElement;
					drivers[deviceKey].Add(driverNameElement.InnerText);
				}
			}
			return drivers;
		}
		private DeviceFunctions GetDeviceFunctions(XmlElement ParentElement, DeviceType deviceType)
		{
			DeviceFunctions deviceFunctions = new DeviceFunctions();
			XmlNodeList deviceInfos = ParentElement.SelectNodes("device_func_set/device_func");
			foreach (XmlNode deviceInfo in deviceInfos)
			{
				XmlElement deviceElement = deviceInfo as XmlElement;
				DeviceType deviceKey = _Node.GetDeviceType(deviceElement.GetAttribute("device_type"));
				if (deviceType == DeviceType.None || deviceType.HasFlag(deviceKey))
				{
					// When device_type repeats, only the first device_func for that type is read.
					if (!deviceFunctions.ContainsKey(deviceKey))
					{
						deviceFunctions.Add(deviceKey, GetViews(deviceElement, deviceKey));
					}
				}
			}
			return deviceFunctions;
		}
		private Views GetViews(XmlElement ParentElement, DeviceType deviceType)
		{
			Views views = new Views();
			XmlNodeList viewInfos = ParentElement.SelectNodes("view_set/view");
			foreach (XmlNode viewInfo in viewInfos)
			{
				XmlElement viewElement = viewInfo as XmlElement;
				ViewType viewKey = _Node.GetViewType(viewElement.GetAttribute("id"));
				// Add throws ArgumentException if two views resolve to the same ViewType.
				views.Add(viewKey, GetApplications(viewElement, deviceType));
			}
			return views;
		}
		private Applications GetApplications(XmlElement ParentElement, DeviceType deviceType)
		{
			Applications applications = new Applications();
			XmlNodeList applicationInfos = ParentElement.SelectNodes("func_set/func");
			foreach (XmlNode applicationInfo in applicationInfos)
			{
				XmlElement applicationElement = applicationInfo as XmlElement;
				String applicationKey = applicationElement.GetAttribute("app");
				// Functions are grouped by the app attribute; for a repeated function id within
				// one app, the first entry wins.
				if (!applications.ContainsKey(applicationKey))
				{
					applications.Add(applicationKey, new Functions());
				}
				String functionKey = applicationElement.GetAttribute("id");
				if (!applications[applicationKey].ContainsKey(functionKey))
				{
					Function function = new Function();
					function.ID = functionKey;
					XmlElement lowElement = applicationElement.SelectSingleNode("low_ver") as XmlElement;
					// low_ver is required; if it is absent, the parse stops with
					// NullReferenceException.
					function.LowVersion = new Version(lowElement.InnerText);
					function.CoverAreas = GetCoverAreas(applicationElement);
					// Stamps each function with the device type it was read under, so callers can
					// tell which device section supplied it.
					function.SupportDevice = deviceType;
					applications[applicationKey].Add(functionKey, function);
				}
			}
			return applications;
		}
		private CoverAreas GetCoverAreas(XmlElement ParentElement)
		{
			CoverAreas coverAreas = new CoverAreas();
			XmlNodeList coverInfos = ParentElement.SelectNodes("cover_area_set/cover_area");
			foreach (XmlNode cover in coverInfos)
			{
				XmlElement coverElement = cover as XmlElement;
				coverAreas.Add(coverElement.GetAttribute("unit"));
			}
			return coverAreas;
		}
		/// <summary>
		/// Returns null, not an empty string, when the element or the attribute is absent, which
		/// lets the caller tell "missing" apart.
		/// </summary>
		private static string tryAttributeNodeValue(XmlElement element, string name)
		{
			string value = null;

			if (element != null)
			{
				var attr = element.GetAttributeNode(name);
				if (attr != null)
				{
					value = attr.Value;
				}
			}

			return value;
		}
	}
}
