/*
 * Bundles the inputs of one transfer as settable properties: a WPF Window, an unsigned index,
 * proxy Credentials, a target URL, a save file path, a Timeout object, and a total size as an
 * unsigned 64-bit number. No property validates or converts its value, and no member reads
 * another.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace Downloader
			{
				public class DownloadOrder : System.IDisposable
				{
				public DownloadOrder()
				{
				}

				/// <summary>
				/// Releases nothing; the Credentials and Timeout it refers to are not disposed
				/// along with it.
				/// </summary>
				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public System.Windows.Window Notify
				{
					get { return m_Notify; }
					set { m_Notify = value; }
				}

				public uint Index
				{
					get { return m_Index; }
					set { m_Index = value; }
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.Credentials ProxyCredentials
				{
					get { return m_ProxyCredentials; }
					set { m_ProxyCredentials = value; }
				}

				public string TargetUrl
				{
					get { return m_TargetUrl; }
					set { m_TargetUrl = value; }
				}

				public string SaveFilePath
				{
					get { return m_SaveFilePath; }
					set { m_SaveFilePath = value; }
				}

				public Selnevel.QuickMenu.ManagedWrapper.Downloader.Timeout Timeout
				{
					get { return m_Timeout; }
					set { m_Timeout = value; }
				}

				public ulong TotalDownloadSize
				{
					get { return m_TotalDownloadSize; }
					set { m_TotalDownloadSize = value; }
				}

				/// <summary>
				/// The constructor sets nothing, so the reference fields start null and the numeric
				/// ones start at zero.
				/// </summary>
				private System.Windows.Window m_Notify;

				private uint m_Index;

				private Credentials m_ProxyCredentials;

				private string m_TargetUrl;

				private string m_SaveFilePath;

				private Timeout m_Timeout;

				private ulong m_TotalDownloadSize;
			}
}}}}
