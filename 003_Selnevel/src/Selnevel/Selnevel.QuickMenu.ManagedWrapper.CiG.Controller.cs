/*
 * Wraps the native pointer m_pCCLApi and a few static helpers. User name, password and save flag
 * move between ref or string arguments and a UserInformation object, which goes to the
 * LoadUserInformation or SaveUserInformation overloads. The three native calls here count as true
 * only when they return 1. Error numbers are mapped onto the Error enum. Dispose, called directly
 * or from the finalizer, runs CloseClApi.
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
			namespace CiG
			{
				public partial class Controller : System.IDisposable
				{
					private unsafe CCLApi* m_pCCLApi;

					public static bool HasProxyAccessed
					{
						[return: MarshalAs(UnmanagedType.U1)]
						get
						{
							return m_bHasProxyAccessed;
						}
						[param: MarshalAs(UnmanagedType.U1)]
						set
						{
							m_bHasProxyAccessed = value;
						}
					}

					/// <summary>
					/// Static, so one value is shared by every Controller on every thread; the
					/// property adds no locking.
					/// </summary>
					private static bool m_bHasProxyAccessed = false;

					[return: MarshalAs(UnmanagedType.U1)]
					public static bool LoadUserInformation( ref string LoginUserName, ref string LoginPassword, ref bool IsSaved )
					{
						UserInformation information = new UserInformation();
						// Delegates to the UserInformation overload; when that returns false, the
						// three ref arguments keep the values the caller passed in.
						if (!LoadUserInformation(ref information))
						{
							return false;
						}
						LoginUserName = information.UserName;
						LoginPassword = information.Password;
						IsSaved = information.IsSaveInformation;
						if (information != null)
						{
							((System.IDisposable)information).Dispose();
						}
						return true;
					}

					[return: MarshalAs(UnmanagedType.U1)]
					public static bool SaveUserInformation( System.String LoginUserName, System.String LoginPassword, [MarshalAs(UnmanagedType.U1)] bool SaveInformation )
					{
						// The constructor copies both strings with string.Copy, so a null name or
						// password throws ArgumentNullException before anything is saved.
						UserInformation information = new UserInformation(LoginUserName, LoginPassword, SaveInformation);
						bool saved = SaveUserInformation(information);
						if (information != null)
						{
							((System.IDisposable)information).Dispose();
						}
						return saved;
					}

					[return: MarshalAs(UnmanagedType.U1)]
					public static unsafe bool QueryUserRegistered()
					{
						bool registered = 1u == NativeMethods.ClApiClose(null);
						return registered;
					}

					public static Error ConvertUInt32ToErrorCode( System.UInt32 ErrorCode )
					{
						Error result;
						// Enum.TryParse accepts any numeric string within the enum's underlying
						// range, so a number that names no member comes back unchanged; only a
						// parse failure gives Error.Default.
						if (!System.Enum.TryParse<Error>(ErrorCode.ToString(), out result))
						{
							result = Error.Default;
						}
						return result;
					}

					[return: MarshalAs(UnmanagedType.U1)]
					public bool StartUpWithUrl( System.String ClientInformation, System.String StartUrl )
					{
						// Passes true as the third argument of the three-argument overload.
						return StartUpWithUrl(ClientInformation, StartUrl, true);
					}

					[return: MarshalAs(UnmanagedType.U1)]
					public unsafe bool OpenTandcPage()
					{
						return NativeMethods.GetClApiState(m_pCCLApi, null) == 1u;
					}

					[return: MarshalAs(UnmanagedType.U1)]
					public unsafe bool OpenMaintenancePage()
					{
						return NativeMethods.GetClApiStatus(m_pCCLApi, null) == 1u;
					}

					[HandleProcessCorruptedStateExceptions]
					protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
					{
						CloseClApi();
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
				}
			}
		}
	}
}
