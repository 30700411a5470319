/*
 * Registry key paths and value names under the program's own software key, grouped into nested
 * classes per subkey. The subkeys cover the application list, eco, RSS, dialog state, ink,
 * shortcut, update and web information, with value-name groups for the small and large menus and
 * for install dates. Every nested Path is built by appending a subkey name to the root Path, so
 * changing the root moves all subkeys with it. The enums name the values 0 and 1 of two-state
 * settings. Only names are held here; no member reads or writes the registry.
 */
using Microsoft.Win32;

namespace Selnevel.QuickMenu.Common.Environment.Registry.CurrentUser.Software.Selnevel
{
/// <summary>
/// Provides the access to the registry of Quick Menu(SOFTWARE\\Selnevel\\Quick Menu)
/// </summary>
public static class QuickMenu
{
	#region public property

	/// <summary>
	/// Path of «Quick Menu»
	/// </summary>
	public const string Path = @"SOFTWARE\Selnevel\Quick Menu";

	/// <summary>
	/// Name of $(KEY_VALUE_LANGUAGE_DISPLAY)
	/// </summary>
	public const string Language = "Language";

	/// <summary>
	/// Name of $(KEY_VALUE_LANGUAGE_CODE)
	/// </summary>
	public const string LanguageCode = "LanguageCode";

	/// <summary>
	/// Name of $(KEY_VALUE_SELF_INFO)
	/// </summary>
	public const string LoginInfo = "LoginInfo";

	/// <summary>
	/// Name of $(KEY_VALUE_OS_LANGUAGE)
	/// </summary>
	public const string OperationSystemLanguage = "OSLanguage";

	/// <summary>
	/// Name of $(KEY_VALUE_NAME_PRINTER_FRIENDLY_NAME)
	/// </summary>
	public const string PrinterFriendlyName = "printer";

	/// <summary>
	/// Name of $(KEY_VALUE_NAME_PRINTER_DRIVER_NAME)
	/// </summary>
	public const string PrinterDriverName = "printer_driver";

	/// <summary>
	/// Name of $(KEY_VALUE_NAME_SCANNER_FRIENDLY_NAME)
	/// </summary>
	public const string ScannerName = "scanner";

	/// <summary>
	/// Name of $(KEY_VALUE_BOOT_MODE)
	/// </summary>
	public const string Startup = "Startup";

	/// <summary>
	/// Name of $(KEY_VALUE_UPDATE_STATE)
	/// </summary>
	public const string Version = "Version";

	/// <summary>
	/// Name of $(KEY_VALUE_REMINDED)
	/// </summary>
	public const string RemindMeLater = "UREG_REMINDED";

	#endregion

	#region nested type: ApplicationList

	/// <summary>
	/// Path is a static field rather than a const and is set from the root Path when the class is
	/// initialised. SubKeyEntries lists value names, not key names.
	/// </summary>
	public static class ApplicationList
	{
		#region public property

		/// <summary>
		/// Is the path of «Application List»
		/// </summary>
		public static string Path =
			QuickMenu.Path + @"\AppList";

		#endregion

		#region nested type: SubKeyEntries

		/// <summary>
		/// Registry value names are case-insensitive, so mixed casing such as "URL" beside
		/// "version" does not change which value a lookup finds.
		/// </summary>
		public static class SubKeyEntries
		{
			#region public property

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_CAPACITY)
			/// </summary>
			public const string Capacity = "capacity";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_DEVICEID)
			/// </summary>
			public const string DeviceID = "DeviceID";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_LANGID)
			/// </summary>
			public const string LanguageID = "LangID";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_DISPORDER)
			/// </summary>
			public const string DisplayOrder = "order";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_DOWNLOADSIZE)
			/// </summary>
			public const string DownloadSize = "size";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_DOWNLOADURL)
			/// </summary>
			public const string DownloadUrl = "URL";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_PRODUCT_VERSION)
			/// </summary>
			public const string Version = "version";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_APPVER)
			/// </summary>
			public const string ResidenceVersion = "WResVer";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_SPVER)
			/// </summary>
			public const string EidSupportAreaVersion = "WSptVer";

			/// <summary>
			/// $(KEY_APPLICATIONLIST_NAME_LISTVER)
			/// </summary>
			public const string RetailPhotoAreaVersion = "WRtlList";

			#endregion
		}

		#endregion
	}

	#endregion

	#region nested type: EcoInformation

	/// <summary>
	/// These value names repeat the root's "printer" and "printer_driver" names. Because they are
	/// read under the EcoInfo subkey, each key keeps its own value under the same name.
	/// </summary>
	public static class EcoInformation
	{
		#region public property

		public const string CountPrint = "CountPrint";
		public const string CountCopy = "CountCopy";
		public const string CountEtc = "CountEtc";

		public const string PrinterFriendlyName = "printer";
		public const string PrinterDriverName = "printer_driver";

		/// <summary>
		/// pos_x and pos_y also appear under RssInfo and UpdateInfo. The subkey path, not the value
		/// name, keeps those saved positions apart.
		/// </summary>
		public const string PositionX = "pos_x";
		public const string PositionY = "pos_y";

		/// <summary>
		/// \SOFTWARE\Selnevel\Quick Menu\EcoInfo
		/// </summary>
		public static string Path = QuickMenu.Path + @"\EcoInfo";

		#endregion
	}

	#endregion

	#region nested type: RssInformation

	/// <summary>
	/// Path is a const here, so SiteList.Path can be a compile-time constant built from it. Printer
	/// and Scanner instead assign their Path in static constructors.
	/// </summary>
	public static class RssInformation
	{
		#region public property

		/// <summary>
		/// HKCU:Software\Selnevel\Quick Menu\RssInfo
		/// </summary>
		public const string Path = QuickMenu.Path + @"\RssInfo";

		public const string Area = "AREA";
		public const string DisplayIcon = "Icon_disp";
		public const string LanguageCode = "LanguageCode";
		public const string LastConnectDate = "LastConnectDate";

		public const string PositionX = "pos_x";
		public const string PositionY = "pos_y";
		public const string DescriptionPositionX = "desc_pos_x";
		public const string DescriptionPositionY = "desc_pos_y";

		public const string Residence = "RESIDENCE";

		#endregion

		#region nested type: Device

		/// <summary>
		/// Value names shared by the printer and scanner subkeys. Printer and Scanner inherit these
		/// constants, so Printer.Active and Scanner.Active are the same string and differ only in
		/// the Path they are read under.
		/// </summary>
		public class Device
		{
			#region public property

			public const string Active = "Active";
			public const string Model = "Model";

			#endregion
		}

		#endregion

		#region nested type: Values

		public class Values
		{
			#region construct

			public Values()
			{
			}

			#endregion
		}

		#endregion

		#region nested type: Printer

		public class Printer : Device
		{
			#region public property

			/// <summary>
			/// HKCU:Software\Selnevel\Quick Menu\RssInfo\printer
			/// </summary>
			public static string Path; 

			public const string CPPSupported = "CPP";

			#endregion

			#region construct

			/// <summary>
			/// Runs before Path is first read. Reading the const CPPSupported alone does not
			/// trigger it, because consts are inlined at compile time.
			/// </summary>
			static Printer()
			{
				Path = RssInformation.Path + @"\printer";
			}

			#endregion
		}

		#endregion

		#region nested type: Scanner

		public class Scanner : Device
		{
			#region public property

			/// <summary>
			/// HKCU:Software\Selnevel\Quick Menu\RssInfo\scanner
			/// </summary>
			public static string Path;

			#endregion

			#region construct

			/// <summary>
			/// Same pattern as Printer: Path becomes the RssInfo path plus the scanner subkey when
			/// the type is first initialised.
			/// </summary>
			static Scanner()
			{
				Path = RssInformation.Path + @"\scanner";
			}

			#endregion
		}

		#endregion

		#region nested type: SiteList

		public class SiteList
		{
			#region public property

			/// <summary>
			/// Nested one level below the RssInfo key.
			/// </summary>
			public const string Path = QuickMenu.RssInformation.Path + @"\SiteList";

			#endregion

			#region nested type: SubKeyEntries

			public static class SubKeyEntries
			{
				#region public property

				public const string PublicationDate = "pubDate";

				#endregion
			}

			#endregion
		}

		#endregion
	}

	#endregion

	#region nested type: DialogState

	public static class DialogState
	{
		#region public property

		public const string Path = QuickMenu.Path + @"\DialogState";

		#endregion
	}

	#endregion

	#region nested type: InkInformation

	public static class InkInformation
	{
		#region public property

		/// <summary>
		/// InkInfo keeps its own "printer" and "printer_driver" values, separate from those of the
		/// root and of EcoInfo even though the names match.
		/// </summary>
		public const string Path = QuickMenu.Path + @"\InkInfo";

		public const string ID = "ID"; // as DEVID
		public const string PrinterFriendlyName = "printer";
		public const string PrinterDriverName = "printer_driver";

		#endregion
	}

	#endregion

	#region nested type: LargeMenu

	public static class LargeMenu
	{
		#region public property

		/// <summary>
		/// LargeMenu and SmallMenu define no Path of their own. The large_ and small_ prefixes keep
		/// their position names distinct from each other and from the pos_x names elsewhere.
		/// </summary>
		public const string PositionX = "large_pos_x";
		public const string PositionY = "large_pos_y";

		#endregion
	}

	#endregion

	#region nested type: MasterSetup

	public static class MasterSetup
	{
		#region public property

		public const string InstalledDate = "MS_INSTDATE"; // historical
		public const string PrinterInstalledDate = "MS_INSTDATE_PRINTER";
		public const string ScannerInstalledDate = "MS_INSTDATE_SCANNER";

		#endregion
	}

	#endregion

	#region nested type: NoticeUpdateService

	/// <summary>
	/// Like the other two-state enums in this class, Off and On map to 0 and 1.
	/// </summary>
	public enum NoticeUpdateService
	{
		Off = 0,
		On = 1
	}

	#endregion

	#region nested type: OpenState

	public enum OpenState
	{
		Close = 0,
		Open = 1
	}

	#endregion

	#region nested type: Shortcut

	public static class Shortcut
	{
		#region public property

		/// <summary>
		/// HKCU:Software\Selnevel\Quick Menu\Shortcut
		/// </summary>
		public const string Path = QuickMenu.Path + @"\Shortcut";

		/// <summary>
		/// Two separate value names under the Shortcut key, one ending in _dd and one in _context,
		/// so each flag is stored and read on its own.
		/// </summary>
		public const string ShortcutDeleted = "Delete_shortcut_dd";
		public const string ShortcutDeleted_Context = "Delete_shortcut_context";

		#endregion

		#region nested type: SubKeyEntries

		public static class SubKeyEntries
		{
			#region public property

			public const string ApplicationID = "AppID";
			public const string FunctionID = "FuncID";
			public const string Type = "Type";

			#endregion
		}

		#endregion
	}

	#endregion

	#region nested type: ShortcutHaveDeleted

	public enum ShortcutHaveDeleted
	{
		No = 0,
		Yes = 1
	}

	#endregion

	#region nested type: ShortcutType

	public enum ShortcutType
	{
		Others = 0,
		Shortcut = 1
	}

	#endregion

	#region nested type: SmallMenu

	public static class SmallMenu
	{
		#region public property

		public const string OpenState = "small_open";

		public const string Horizontal = "small_horizontal";
		public const string Vertical = "small_vertical";

		public const string PositionX = "small_pos_x";
		public const string PositionY = "small_pos_y";

		public const string ScreenBounds = "small_screen_bounds";
		public const string ScreenWorkingArea = "small_screen_work";

		public const string Visible = "small_visible";

		#endregion
	}

	#endregion

	#region nested type: StartupSetting

	public enum StartupSetting
	{
		Off = 0,
		On = 1
	}

	#endregion

	#region nested type: UpdateInformation

	public static class UpdateInformation
	{
		#region public property

		/// <summary>
		/// Path is const, so the nested Printer.Path below is a compile-time constant. This differs
		/// from RssInformation.Printer.Path, which is assigned at type initialisation.
		/// </summary>
		public const string Path = QuickMenu.Path + @"\UpdateInfo";

		public const string DisplayIcon = "Icon_disp";
		public const string LastConnectDate = "LastConnectDate";
		public const string LastConnectOS = "LastConnectOS";

		public const string PositionX = "pos_x";
		public const string PositionY = "pos_y";

		#region nested type: Printer

		/// <summary>
		/// A static class with its own Active and Model constants rather than a subclass of
		/// RssInformation.Device. The strings are equal, so either spelling yields the same value
		/// name.
		/// </summary>
		public static class Printer
		{
			#region public property

			/// <summary>
			/// HKCU:Software\Selnevel\Quick Menu\UpdateInfo\printer
			/// </summary>
			public const string Path = QuickMenu.UpdateInformation.Path + @"\printer";

			public const string Active = "Active";
			public const string LastUpdateDate = "LastUpdateDate";
			public const string Location = "Location";
			public const string Model = "Model";

			#endregion
		}

		#endregion

		#endregion
	}

	#endregion

	#region nested type: UserRegistrationReminded

	public enum UserRegistrationReminded
	{
		Off = 0,
		On = 1
	}

	#endregion

	#region nested type: Visibility

	/// <summary>
	/// Inside this class the name Visibility refers to this enum, so code here that means
	/// System.Windows.Visibility must qualify it. Outside the class, callers reach this enum as
	/// QuickMenu.Visibility.
	/// </summary>
	public enum Visibility
	{
		Hidden = 0,
		Visible = 1
	}

	#endregion

	#region nested type: WebInfo

	public static class WebInfo
	{
		#region public property

		/// <summary>
		/// HKCU:Software\Selnevel\Quick Menu\WebInfo
		/// </summary>
		public const string Path = QuickMenu.Path + @"\WebInfo";

		public const string Service = "Service";

		#endregion
	}

	#endregion
}
}
