/*
 * Holds three unsigned 32-bit settings: a minimum retry delay, a no-progress timeout and a
 * compulsory timeout. Each is zero until set, and the code gives them no unit and no range check.
 * DownloadOrder refers to one through its Timeout property.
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
				public class Timeout : System.IDisposable
				{
				public Timeout()
				{
				}

				/// <summary>
				/// Has no body; the type implements IDisposable but owns nothing to release.
				/// </summary>
				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public uint MinimumRetryDelay
				{
					get { return m_MinimumRetryDelay; }
					set { m_MinimumRetryDelay = value; }
				}

				public uint NoProgressTimeout
				{
					get { return m_NoProgressTimeout; }
					set { m_NoProgressTimeout = value; }
				}

				public uint CompulsoryTimeout
				{
					get { return m_CompulsoryTimeout; }
					set { m_CompulsoryTimeout = value; }
				}

				private uint m_MinimumRetryDelay;

				private uint m_NoProgressTimeout;

				private uint m_CompulsoryTimeout;
			}
}}}}
