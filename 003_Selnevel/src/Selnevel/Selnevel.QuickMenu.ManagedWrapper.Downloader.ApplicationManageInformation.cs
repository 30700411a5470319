/*
 * Collects the data for one application download as settable properties. These are identifying
 * strings, a URL, a save path, a version, an error value, and three DownloadInformation groups
 * named Main, Patch and InformationZip. Nothing is computed; each property reads or writes its
 * backing field directly. The groups are created empty so they can be filled without a null check.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace Downloader
			{
				public class ApplicationManageInformation : System.IDisposable
				{
				public ApplicationManageInformation()
				{
					// Each group gets its own instance with an empty Urls list; a setter can later
					// replace any of them or set it to null.
					m_Main = new DownloadInformation();
					m_Patch = new DownloadInformation();
					m_InformationZip = new DownloadInformation();
				}

				/// <summary>
				/// Releases nothing, and the three DownloadInformation objects are not disposed
				/// here.
				/// </summary>
				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.Error Error
				{
					get { return m_Error; }
					set { m_Error = value; }
				}

				public string ApplicationID
				{
					get { return m_ApplicationID; }
					set { m_ApplicationID = value; }
				}

				public string DeviceID
				{
					get { return m_DeviceID; }
					set { m_DeviceID = value; }
				}

				public string CDType
				{
					get { return m_CDType; }
					set { m_CDType = value; }
				}

				public string LanguageCode
				{
					get { return m_LanguageCode; }
					set { m_LanguageCode = value; }
				}

				public string Url
				{
					get { return m_Url; }
					set { m_Url = value; }
				}

				public string SaveFilePath
				{
					get { return m_SaveFilePath; }
					set { m_SaveFilePath = value; }
				}

				public string Version
				{
					get { return m_Version; }
					set { m_Version = value; }
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.DownloadInformation Main
				{
					get { return m_Main; }
					set { m_Main = value; }
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.DownloadInformation Patch
				{
					get { return m_Patch; }
					set { m_Patch = value; }
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.DownloadInformation InformationZip
				{
					get { return m_InformationZip; }
					set { m_InformationZip = value; }
				}

				public string EULAType
				{
					get { return m_EULAType; }
					set { m_EULAType = value; }
				}

				/// <summary>
				/// The constructor does not set this or the string fields, so Error holds the enum
				/// value numbered zero and the strings stay null until assigned.
				/// </summary>
				private Error m_Error;

				private string m_ApplicationID;

				private string m_DeviceID;

				private string m_CDType;

				private string m_LanguageCode;

				private string m_Url;

				private string m_SaveFilePath;

				private string m_Version;

				private DownloadInformation m_Main;

				private DownloadInformation m_Patch;

				private DownloadInformation m_InformationZip;

				private string m_EULAType;
			}
}}}}
