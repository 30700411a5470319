/*
 * Holds a user name and a password as plain strings that stay null until set; Dispose releases
 * nothing. DownloadOrder carries an instance as ProxyCredentials, and GetEPPEXInstallerData takes
 * one as its third argument.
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
				public class Credentials : System.IDisposable
				{
				public Credentials()
				{
				}

				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public string UserName
				{
					get { return m_UserName; }
					set { m_UserName = value; }
				}

				public string Password
				{
					get { return m_Password; }
					set { m_Password = value; }
				}

				private string m_UserName;

				private string m_Password;
			}
}}}}
