/*
 * Adds to the downloader Controller a cancel call on the native pointer m_twTimWrapper, sign-based
 * Error checks, and disposal that runs ReleaseLibraries. It also adds a helper that turns a WPF
 * Window into a native window handle from any thread. GetEPPEXInstallerData forwards its three
 * arguments unchanged to GetMIGInstallerData.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Runtime.ExceptionServices;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace Downloader
			{
				public partial class Controller : System.IDisposable
				{
				public Error GetEPPEXInstallerData( Selnevel.QuickMenu.ManagedWrapper.Downloader.ApplicationManageInformation information, System.Windows.Window notify, Selnevel.QuickMenu.ManagedWrapper.Downloader.Credentials credentials )
				{
					return GetMIGInstallerData(information, notify, credentials);
				}

				public unsafe void Cancel()
				{
					NativeMethods.CancelMainDownload(m_twTimWrapper, null);
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public static bool Succeeded( Error error )
				{
					// Zero and every positive value count as success, so Succeeded and Failed are
					// exact opposites for every input.
					return (int)error >= 0;
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public static bool Failed( Error error )
				{
					return (int)error < 0;
				}

				[HandleProcessCorruptedStateExceptions]
				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
					// Runs whether disposing is true or false, so the finalizer path also releases
					// the libraries; Dispose() then suppresses finalization so this does not run a
					// second time.
					ReleaseLibraries();
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				~Controller()
				{
					Dispose(false);
				}

				private static unsafe HWND__* GetWindowHandle( System.Windows.Window window )
				{
					System.IntPtr handle = GetWindowHandleWithAccessCheck(window);
					return (HWND__*)handle.ToPointer();
				}

				private static System.IntPtr GetWindowHandleWithAccessCheck( System.Windows.Window window )
				{
					// Off the window's UI thread, the method re-invokes itself synchronously
					// through the Dispatcher and blocks until the UI thread returns the handle.
					if (!window.Dispatcher.CheckAccess())
					{
						object[] args = new object[1];
						args[0] = window;
						return (System.IntPtr)window.Dispatcher.Invoke(new GetWindowHandleEventHandler(GetWindowHandleWithAccessCheck), args);
					}
					return new System.Windows.Interop.WindowInteropHelper(window).Handle;
				}

				private unsafe CTimWrapper* m_twTimWrapper;
			}
}}}}
