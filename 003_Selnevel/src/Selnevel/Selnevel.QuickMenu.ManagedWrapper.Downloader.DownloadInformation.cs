/*
 * Describes one downloadable item as a list of URL strings, a download size kept as an unsigned
 * 64-bit number, and an install size kept as a double. ApplicationManageInformation holds three of
 * these.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Collections.Generic;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace Downloader
			{
				public class DownloadInformation : System.IDisposable
				{
				public DownloadInformation()
				{
					// Urls starts as an empty list so callers can add to it at once, but the
					// setter accepts any list, null included.
					m_Urls = new System.Collections.Generic.List<string>();
				}

				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public System.Collections.Generic.List<string> Urls
				{
					get { return m_Urls; }
					set { m_Urls = value; }
				}

				public ulong DownloadSize
				{
					get { return m_DownloadSize; }
					set { m_DownloadSize = value; }
				}

				public double InstallSize
				{
					get { return m_InstallSize; }
					set { m_InstallSize = value; }
				}

				private System.Collections.Generic.List<string> m_Urls;

				private ulong m_DownloadSize;

				private double m_InstallSize;
			}
}}}}
