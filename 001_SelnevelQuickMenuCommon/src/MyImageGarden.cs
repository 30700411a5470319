/*
 * Static gateway to an external application whose executable path, launch-option commands and list
 * locations are all read from its registry keys. Launch methods build a command string, replace
 * %name% placeholders and start the executable. Values such as an original path or a URL are first
 * written to a numbered text file under the roaming application-data folder and passed as that
 * file's path. Image and work list XML files are located through registry values and parsed, and
 * work lists are cached in one shared Manager. Install starts a downloader and, when it exits,
 * passes the saved function type and command to InstallFinished handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Selnevel.QuickMenu.Utility;
using Selnevel.QuickMenu.Xml.Showcase;
using Selnevel.QuickMenu.Xml.Showcase.WorkList;
using Selnevel.QuickMenu.Common.ImageDisplay.CommandLine;
using Selnevel.QuickMenu.Xml.Showcase.ImageList;
using Informations = Selnevel.QuickMenu.Xml.Showcase.Informations;

namespace Selnevel.QuickMenu.Common
{
public static class MyImageGarden
{
	#region public enum

	/// <summary>
	/// The members are distinct bits, so Image | Work (value 3) can be held in RequestingType at
	/// once. The alias members repeat those bits, so either name may appear when a value is
	/// printed.
	/// </summary>
	[Flags]
	public enum RequestType
	{
		Image = 0x1,
		Work = 0x2,
		DeleteWork = 0x4,

		// The names the Showcase uses for the same requests.
		EsSlideshowUpdateRequest = Image,
		EsSelectUpdateRequest = Work,
		DeleteWorks = DeleteWork
	}

	/// <summary>
	/// Result codes the photo program replies with on the pipe, beside the list codes 1 and 2 of
	/// RequestType.
	/// </summary>
	public enum ResultCode
	{
		ESREQUESTIMAGELISTRESULTPROCESSING = 0,
		ESREQUESTIMAGELISTRESULTUSERCANCEL = -1,
		ESREQUESTIMAGELISTRESULTFAILED = -2,
		ESREQUESTIMAGELISTRESULTUPDATED = 3,
		ESREQUESTIMAGELISTRESULTNOMODE = 4
	}

	public enum FunctionType
	{
		Unknown = 0,
		LaunchImageDisplay = 1,
		LaunchMyImageGarden = 2,
		ShowCreativeParkPremiumTopPage = 3,
		ShowCreativeParkPremiumContent = 4
	}

	#endregion

	#region public event
        
	public delegate void InstallFinishedEventHandler(FunctionType type, string command);
	public static event InstallFinishedEventHandler InstallFinished;
        
	#endregion

	#region public field

	/// <summary>
	/// Template for CreateCommand. %printerName% and %scannerName% become the given names with each
	/// double quote escaped; for example, a printer named A"B yields -p="A\"B", so the value stays
	/// inside its quoted argument.
	/// </summary>
	public const string _DefaultCommandParameter =
		"-f=\"SM\" -p=\"%printerName%\" -s=\"%scannerName%\"";

	#endregion

	#region private field

	private const string XmlFileExtension = ".xml";
	/// <summary>
	/// In Directory.GetFiles each '?' matches zero or one character, so names with shorter suffixes
	/// are found too. GetWorkListFilePaths then drops any file whose five characters after the
	/// prefix do not parse as an int.
	/// </summary>
	private const string WorkListWildCard = "?????";

	/// <summary>
	/// One shared work-list cache, built lazily by GetWorkListForSlideshow or GetWorkListRecord and
	/// replaced by ReloadWorkLists.
	/// </summary>
	private static Xml.Showcase.WorkList.Manager
		_WorkListManager;
	/// <summary>
	/// Saved by Install and handed to InstallFinished subscribers when the installer exits, then
	/// reset.
	/// </summary>
	private static FunctionType
		_BeforeInstallType;
	private static string
		_BeforeInstallCommand;
	/// <summary>
	/// Rotating suffixes 1 to 9 for option files. Starting from 0, successive writes use 1, 2, ...,
	/// 9 and then 1 again, so the tenth write overwrites the first file. Each counter serves its
	/// own folder.
	/// </summary>
	private static int
		_QuickMenuCounter = 0;
	private static int
		_ImageDisplayCounter = 0;
        

	/// <summary>
	/// The installer started by Install; Installer_Exited clears it and ExitInstalling waits on it.
	/// </summary>
	private static Process
		_InstallerProcess = null;

	#endregion

	#region private property & field

	/// <summary>
	/// Minimum application version, compared over all four parts, for IsDeleteWorksSupported to
	/// return true.
	/// </summary>
	private static readonly Utility.Version.Information
		_DeletionWorksSupportedVersion =
			new Utility.Version.Information(1, 1, 0, 0);

	#endregion

	#region public property

	public static bool IsInstalled
	{
		get
		{
			string appPath = ApplicationPath;
			if (string.IsNullOrEmpty(appPath))
				return false;

			return System.IO.File.Exists(appPath);
		}
	}

	/// <summary>
	/// Opening the global installer mutex succeeds only while some process holds it open, and the
	/// handle is released at once. Any exception, including the mutex not existing or access being
	/// refused, reads as not installing.
	/// </summary>
	public static bool IsInstalling
	{
		get
		{
			try
			{
				var mutex = System.Threading.Mutex.OpenExisting(
					@"Global\Selnevel Quick Menu - Installer Mutex",
					MutexRights.Modify | MutexRights.Synchronize);

				mutex.Dispose();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static bool IsDeleteWorksSupported
	{
		get
		{
			try
			{
				string appPath = ApplicationPath;
				
				if (!string.IsNullOrEmpty(appPath) && System.IO.File.Exists(appPath))
				{
					var appVer = Utility.Application.GetVersion(appPath);
					if (Utility.Version.CompareVersion(
						appVer, _DeletionWorksSupportedVersion,
						Utility.Version.VersionFigure.Quadruple) >= 0)
					{
						object deletePrInfo = Utility.Registry.GetLocalMachineValue(
							Registry.LocalMachine.Path,
							Registry.LocalMachine.DeletePRInfo, null);
						if (deletePrInfo != null && (int)deletePrInfo == 1)
						{
							return true;
						}
					}//バージョンが1.1以上のとき
				}//アプリケーションパスが取得できたとき
			}
			catch
			{
			}

			return false;
		}
	}

	#endregion

	#region private property

	/// <summary>
	/// Null when the value is absent or is not a string. IsInstalled and the launch methods all
	/// start from this path.
	/// </summary>
	private static string ApplicationPath
	{
		get
		{
			return Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Path,
				Registry.LocalMachine.ApplicationPath, null) as string;
		}
	}

	private static string RequestCreatingListsCommand
	{
		get
		{
			return Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Presentation.Path,
				Registry.LocalMachine.Presentation.String, null) as string;
		}
	}

	/// <summary>
	/// Defaults to an empty string rather than null, as does the top-page command below.
	/// </summary>
	private static string ShowCreativeParkPremiumContentCommand
	{
		get
		{
			return Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.CPPRSS.Path,
				Registry.LocalMachine.CPPRSS.String, string.Empty) as string;
		}
	}

	private static string ShowCreativeParkPremiumTopPageCommand
	{
		get
		{
			return Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.CPPTop.Path,
				Registry.LocalMachine.CPPTop.String, string.Empty) as string;
		}
	}

	private static string RequestDeleteWorksCommand
	{
		get
		{
			return Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.DeleteWorks.Path,
				Registry.LocalMachine.DeleteWorks.String, null) as string;
		}
	}

	/// <summary>
	/// Get path of Image List file
	/// </summary>
	private static string ImageListFilePath
	{
		get
		{
			var path = Utility.Registry.GetCurrentUserValue(
				Registry.CurrentUser.Path,
				Registry.CurrentUser.FolderPathPictureList, string.Empty) as string;
			var fileName = Utility.Registry.GetCurrentUserValue(
				Registry.CurrentUser.Path,
				Registry.CurrentUser.FileNamePictureList, null) as string;

			// A missing file name is concatenated as an empty string. With folder "lists" the
			// result is lists\.xml, which the caller's File.Exists check rejects unless such a
			// file exists.
			return System.IO.Path.Combine(path, fileName + XmlFileExtension);
		}
	}

	/// <summary>
	/// Get path of sample Image List file
	/// </summary>
	private static string SampleImageListFilePath
	{
		get
		{
			var path = Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Path,
				Registry.LocalMachine.FolderPathPictureList, string.Empty) as string;
			var fileName = Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Path,
				Registry.LocalMachine.FileNamePictureList, null) as string;

			return System.IO.Path.Combine(path, fileName + XmlFileExtension);
		}
	}

	/// <summary>
	/// Get the paths of Work List files
	/// </summary>
	/// <value>
	/// The List::Count equal 0 if both MyImageGarden.FolderPathWorkList and FileNameWorkList registration key doesn't exist
	/// </value>
	private static List<string> WorkListFilePaths
	{
		get
		{
			var path = Utility.Registry.GetCurrentUserValue(
				Registry.CurrentUser.Path,
				Registry.CurrentUser.FolderPathWorkList, null) as string;
			var fileName = Utility.Registry.GetCurrentUserValue(
				Registry.CurrentUser.Path,
				Registry.CurrentUser.FileNameWorkList, null) as string;

			return GetWorkListFilePaths(path, fileName);
		}
	}

	/// <summary>
	/// Get the location directory of sample Work List file
	/// </summary>
	/// <value>
	/// MyImageGarden.FolderPathWorkList registration key
	/// </value>
	private static string SampleWorkListFolderPath
	{
		get
		{
			var path = Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Path,
				Registry.LocalMachine.FolderPathWorkList, null) as string;
			return path;
		}
	}

	/// <summary>
	/// Get the file name of sample Work List file
	/// </summary>
	/// <value>
	/// MyImageGarden.FileNameWorkList registration key
	/// </value>
	private static List<string> SampleWorkListFilePaths
	{
		get
		{
			var fileName = Utility.Registry.GetLocalMachineValue(
				Registry.LocalMachine.Path,
				Registry.LocalMachine.FileNameWorkList, null) as string;
			return GetWorkListFilePaths(SampleWorkListFolderPath, fileName);
		}
	}

	#endregion

	#region public property

	/// <summary>
	/// Set by RequestCreatingLists and RequestDeleteWorks. Nothing in this class resets it, so any
	/// clearing happens through this public setter.
	/// </summary>
	public static RequestType RequestingType { get; set; }

	public static bool IsRequesting
	{
		get { return RequestingType != 0; }
	}

	#endregion

	#region public method

	/// <summary>
	/// Uses the default template and no original path, so no option file is written and
	/// %OptionFilePath% becomes empty.
	/// </summary>
	public static void Execute(string printerName, string scannerName,
		bool installIfNotExist)
	{
		Execute(
			CreateCommand(_DefaultCommandParameter, printerName, scannerName,
				string.Empty),
			installIfNotExist);
	}

	/// <summary>
	/// Execute My Image Garden application with arguments
	/// </summary>
	/// <param name="option">arguments</param>
	/// <param name="printerName">printer friendly name. using %printerName% in option parameter</param>
	/// <param name="scannerName">scanner friendly name. using %scannerName% in option parameter</param>
	/// <param name="originalPath">original path, writing to OptionFile </param>
	/// <exception cref="System.ComponentModel.Win32Exception">
	/// occurs when application caused an error or MyImageGarden is not installed
	/// </exception>
	public static void Execute(string option, string printerName,
		string scannerName, string originalPath)
	{
		Execute(CreateCommand(option, printerName, scannerName, originalPath));
	}

	public static void Execute(string command)
	{
		Process.Start(ApplicationPath, command);
	}

	/// <summary>
	/// Execute My Image Garden application with arguments
	/// </summary>
	/// <param name="command">arguments</param>
	/// <param name="installIfNotExist"></param>
	/// <exception cref="System.ComponentModel.Win32Exception">
	/// occurs when MyImageGarden is not installed and installIfNotExist is true.
	/// occurs when application caused an error.
	/// </exception>
	public static void Execute(string command, bool installIfNotExist)
	{
		// The install check applies only when installIfNotExist is true. Otherwise a missing
		// application surfaces as whatever Process.Start throws.
		if (installIfNotExist == true && IsInstalled == false)
			throw new Win32Exception("My Image Garden is not installed");

		Execute(command);
	}

	/// <summary>
	/// Placeholders are found with %\w+% in the original option string. Names outside the table
	/// stay as written, so %foo% is left in place, and each known name is replaced at every
	/// occurrence by String.Replace.
	/// </summary>
	private static string CreateCommand(string option, string printerName, 
		string scannerName, string originalPath)
	{
		/*!
		 * @param option:string application command
		 * @param printerName:string 
		 * @param scannerName:string
		 * @param originalPath:string
		 * @return application command
		 */
            
		string filePath = string.Empty;
		// The counter advances only when an option file is written, so calls without an original
		// path keep the current suffix.
		if (!string.IsNullOrEmpty(originalPath))
		{
			if (_ImageDisplayCounter >= 9)
			{
				_ImageDisplayCounter = 1;
			}
			else
			{
				_ImageDisplayCounter++;
			}
			string folder =
				System.IO.Path.Combine(
					System.Environment.GetFolderPath(
						System.Environment.SpecialFolder.ApplicationData),
					@"Selnevel\IJ Image Display\caches");
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			filePath =
				System.IO.Path.Combine(folder,
					@"qm_launchopt" + _ImageDisplayCounter.ToString() + @".txt");
			// File.CreateText writes UTF-8 and overwrites any file left by an earlier call with
			// the same suffix.
			var sw = System.IO.File.CreateText(filePath);
			sw.Write(originalPath);
			sw.Close();
		}// originalPathを使用する場合

		var reg = new Regex(@"%\w+%");
		var dic = new Dictionary<string, string>
		{
			{"%printerName%", printerName ?? string.Empty},
			{"%scannerName%", scannerName ?? string.Empty},
			{"%OptionFilePath%", filePath ?? string.Empty}
		};

		foreach (Match m in reg.Matches(option))
		{
			if (dic.ContainsKey(m.Value))
			{
				var value = dic[m.Value];
				value = value.Replace("\"", "\\\"");
				option = option.Replace(m.Value, value);
			}
		}

		return option;
	}

	/// <summary>
	/// Same placeholder scan as CreateCommand, but only %FilePathCommandList% is known and the path
	/// is inserted without quote escaping.
	/// </summary>
	private static string CreateCommandForDeleteWorks(string option, 
		string filePath)
	{
		var reg = new Regex(@"%\w+%");
		var dic = new Dictionary<string, string>
		{
			{"%FilePathCommandList%", filePath}
		};

		foreach (Match m in reg.Matches(option))
		{
			if (dic.ContainsKey(m.Value))
			{
				var value = dic[m.Value];
				option = option.Replace(m.Value, value);
			}
		}

		return option;
	}

	/// <summary>
	/// Request My Image Garden to create 4 image lists
	/// </summary>
	public static void RequestCreatingLists()
	{
		try
		{
			// Any failure to read the command or start the process is swallowed. RequestingType is
			// set only after Process.Start returns, so a failed launch leaves it unchanged.
			string command = RequestCreatingListsCommand;
			Process.Start(ApplicationPath, command);

			RequestingType = RequestType.Image | RequestType.Work;
		}// Launch .Net-Process 
		catch
		{
		}
	}

	/// <summary>
	/// Throws Win32Exception before launching when the application file is missing. The command
	/// comes from its launch-option key and is passed without substitution.
	/// </summary>
	public static void ShowCreativeParkPremiumTopPage()
	{
		if (false == IsInstalled)
			throw new Win32Exception("My Image Garden is not installed");

		string command = ShowCreativeParkPremiumTopPageCommand;
		Process.Start(ApplicationPath, command);
	}

	/// <summary>
	/// Show Creative Park Premium
	/// </summary>
	/// <param name="url">place to jump</param>
	public static void ShowCreativeParkPremiumContent(string url)
	{
		if (false == IsInstalled)
			throw new Win32Exception("My Image Garden is not installed");

		// Uses its own 1-to-9 counter and folder, separate from the option files CreateCommand
		// writes.
		if (_QuickMenuCounter >= 9)
		{
			_QuickMenuCounter = 1;
		}
		else
		{
			_QuickMenuCounter++;
		}
		string folder =
			System.IO.Path.Combine(
				System.Environment.GetFolderPath(
					System.Environment.SpecialFolder.ApplicationData),
				@"Selnevel\Quick Menu\RssData");
		if (!Directory.Exists(folder))
			Directory.CreateDirectory(folder);
		string filePath = System.IO.Path.Combine(folder,
			@"qm_launchopt" + _QuickMenuCounter.ToString() + @".txt");
		var sw = System.IO.File.CreateText(filePath);
		sw.Write(url);
		sw.Close();
                
		string command = ShowCreativeParkPremiumContentCommand;
		// A plain Replace of the single placeholder %FilePathCPPURL%, with no regex scan or quote
		// escaping. If the command is empty, an empty argument string is passed.
		command = command.Replace("%FilePathCPPURL%", filePath);
		Process.Start(ApplicationPath, command);
	}

	/// <summary>
	/// Request My Image Garden to delete works
	/// </summary>
	/// <param name="filePath">File path of request work delete command list</param>
	public static void RequestDeleteWorks(string filePath)
	{
		string command = CreateCommandForDeleteWorks(
			RequestDeleteWorksCommand, filePath);

		Process.Start(ApplicationPath, command);

		// Assigns rather than ORs, so any Image or Work bits from a pending list request are
		// dropped.
		RequestingType = RequestType.DeleteWork;
	}

	/// <summary>
	/// Get display information of sample Image List
	/// </summary>
	/// <returns>Displayed order and caption to be shown in image</returns>
	public static Informations GetSortedSampleImageListInformations()
	{
		return GetSortedImageListInformations(SampleImageListFilePath);
	}
	
	/// <summary>
	/// Get display information of Image List
	/// </summary>
	/// <returns>Displayed order and caption to be shown in image</returns>
	public static Informations GetSortedImageListInformations()
	{
		return GetSortedImageListInformations(ImageListFilePath);
	}

	/// <summary>
	/// A missing file, or any exception while reading it, yields an empty Informations, so callers
	/// never see a parse error.
	/// </summary>
	private static Informations GetSortedImageListInformations(string filePath)
	{
		// can't open image list file
		if (!System.IO.File.Exists(filePath))
			return new Informations();

		try
		{
			var file = new Xml.Showcase.ImageList.File(filePath);

			return file.GetImageList();
		}
		catch
		{
			return new Informations();
		}
	}

	/// <summary>
	/// Get a list of work registered for slideshow
	/// </summary>
	/// <returns></returns>
	public static List<Xml.Showcase.WorkList.File> GetWorkListForSlideshow(
		bool loadSamples = false)
	{
		// loadSamples matters only when the cache is empty. Once a manager exists, later calls
		// reuse it whichever lists it was built from, until ReloadWorkLists replaces it.
		if (_WorkListManager == null)
		{
			var paths = loadSamples ? SampleWorkListFilePaths : WorkListFilePaths;

			// (re)create new handler
			_WorkListManager = new Manager(paths, SampleWorkListFolderPath);
		}
		return _WorkListManager.GetWorkListForSlideshow();
	}

	/// <summary>
	/// Get work-list information(distinguish folder or category)
	/// </summary>
	/// <returns>Formed Key-Key-value information and sorted by them</returns>
	public static SortedList<int,
		List<Xml.Showcase.WorkList.File>> GetWorkListRecord()
	{
		// Builds from the user's lists, never the samples, when no manager is cached yet.
		if (_WorkListManager == null)
		{
			// (re)create new handler
			_WorkListManager =
				new Manager(WorkListFilePaths, SampleWorkListFolderPath);
		}
		return _WorkListManager.GetWorkListRecord();
	}

	/// <summary>
	/// Discard cached work-lists and reload them
	/// </summary>
	public static void ReloadWorkLists(bool loadSamples = false)
	{
		// Does nothing when no manager exists yet; the next getter then builds one.
		if (_WorkListManager != null)
		{
			_WorkListManager.ClearCache();

			var paths = loadSamples ? SampleWorkListFilePaths : WorkListFilePaths;
			_WorkListManager = new Manager(paths, SampleWorkListFolderPath);
		}
	}

	/// <summary>
	/// Starts the downloader with the UI culture, e.g. /Language en-US. The Exited handler is
	/// attached only if no installer mutex is open at that moment, so when another installer is
	/// already running this call never raises InstallFinished.
	/// </summary>
	public static void Install(FunctionType type, string command = null)
	{
		// When installer is started in same time other Quick Menu's processes,
		// user may install MyImageGarden twice.

		_BeforeInstallType = type;
		_BeforeInstallCommand = command;

		var p = new Process();
		p.StartInfo.FileName = File.MyImageGardenDownloaderFilePath;
		p.StartInfo.Arguments = @"/Language "+CultureInfo.CurrentUICulture.Name;

		if (IsInstalling == false)
		{
			p.EnableRaisingEvents = true;
			p.Exited += Installer_Exited;
		}
		p.Start();
		// The stored process is replaced when none is tracked or the tracked one is still running.
		// A tracked process that has exited but not yet been cleared by Installer_Exited is kept.
		if (_InstallerProcess == null || _InstallerProcess.HasExited == false)
		{
			_InstallerProcess = p;
		}
	}

	/// <summary>
	/// Send exit command and Exit Installer.exe
	/// </summary>
	public static void ExitInstalling()
	{
		if (_InstallerProcess != null && _InstallerProcess.HasExited == false)
		{
			// Parallel.Invoke runs both actions and blocks until both finish. One asks the
			// downloader to exit with /Exit; the other waits for the tracked installer to end.
			Parallel.Invoke(
				() => Process.Start(File.MyImageGardenDownloaderFilePath,
					"/Exit"),
				() =>
				{
					// Copied to a local because Installer_Exited can set the field to null from
					// the thread that raises Exited.
					var installer = _InstallerProcess;
					if (installer != null)
					{
						installer.WaitForExit();
					}
				});
		}
	}

	#endregion

	#region private method
        
	/// <summary>
	/// Raised on a thread-pool thread, not the UI thread, since no SynchronizingObject is set. The
	/// saved type and command are reset only when a subscriber exists; otherwise they remain until
	/// the next Install overwrites them.
	/// </summary>
	private static void Installer_Exited(object sender, EventArgs e)
	{
		if (InstallFinished != null)
		{
			InstallFinished(_BeforeInstallType, _BeforeInstallCommand);
			_BeforeInstallType = FunctionType.Unknown;
			_BeforeInstallCommand = null;
		}
		_InstallerProcess = null;
	}

	/// <summary>
	/// Example with prefix WL: WL00012.xml gives Substring "00012", which parses, so the file is
	/// kept. WL12.xml makes Substring throw, counterStr stays "WL12" and fails to parse, so it is
	/// skipped. A null folder makes Directory.Exists return false and gives an empty list.
	/// </summary>
	private static List<string> GetWorkListFilePaths(string folderPath,
		string fileNameWithoutExtension)
	{
		var files = new List<string>();
		if (false == Directory.Exists(folderPath))
			return files;

		string[] founds =
			Directory.GetFiles(folderPath,
				fileNameWithoutExtension + WorkListWildCard + XmlFileExtension);

		foreach (var found in founds)
		{
			int counter = -1;
			string counterStr = null;

			try
			{
				counterStr = System.IO.Path.GetFileNameWithoutExtension(found);
				counterStr = counterStr.Substring(fileNameWithoutExtension.Length,
					WorkListWildCard.Length);
			}
			catch
			{
			}

			if (!string.IsNullOrEmpty(counterStr) &&
			    int.TryParse(counterStr, out counter))
			{
				files.Add(found);
			}
		}
		return files;
	}

	#endregion

	#region  my image garden registry

	/// <summary>
	/// Registry names of the external application. CurrentUser gives the per-user list folders and
	/// file names. LocalMachine gives the install path, the sample lists and the launch-option
	/// subkeys, each of which stores its command under a value named String.
	/// </summary>
	private static class Registry
	{
		#region current user

		public static class CurrentUser
		{
			#region public property

			public const string Path = "SOFTWARE\\Selnevel\\My Image Garden";
			public const string FolderPathPictureList = "FolderPathPictureList";
			public const string FolderPathWorkList = "FolderPathWorkList";

			public const string FileNamePictureList = "FileNamePictureList";
			public const string FileNameWorkList = "FileNameWorkList";

			#endregion
		}

		#endregion

		#region local machine

		public static class LocalMachine
		{
			#region public property

			public const string Path = "SOFTWARE\\Selnevel\\My Image Garden";
			public const string ApplicationPath = "AppPath";
			public const string FolderPathWorkList = "FolderPathWorkList";
			public const string FileNameWorkList = "FileNameWorkList";
			public const string FolderPathPictureList = "FolderPathPictureList";
			public const string FileNamePictureList = "FileNamePictureList";
			public const string DeletePRInfo = "DeletePRInfo";

			#region subkey 1

			public static class CPPRSS
			{
				#region public property

				public const string Path = "SOFTWARE\\Selnevel\\My Image Garden\\LaunchOptions\\CPP_RSS";
				public const string String = "String";

				#endregion
			}

			#endregion

			#region subkey 2

			public static class CPPTop
			{
				#region public property

				public const string Path = "SOFTWARE\\Selnevel\\My Image Garden\\LaunchOptions\\CPP_TOP";
				public const string String = "String";

				#endregion
			}

			#endregion

			#region subkey 2

			public static class DeleteWorks
			{
				#region public property

				public const string Path = "SOFTWARE\\Selnevel\\My Image Garden\\LaunchOptions\\DeletePR";
				public const string String = "String";
				#endregion
			}

			#endregion


			#region subkey 2

			public static class Presentation
			{
				#region public property

				public const string Path = "SOFTWARE\\Selnevel\\My Image Garden\\LaunchOptions\\Presentation";
				public const string String = "String";

				#endregion
			}

			#endregion

			#endregion
		}

		#endregion
	}

	#endregion
}
}
