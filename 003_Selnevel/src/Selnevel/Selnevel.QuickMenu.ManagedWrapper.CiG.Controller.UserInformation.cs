using System ;
using System.Runtime.InteropServices;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace CiG
			{
				/// <summary>
				/// The sign-in library's half: the saved login information and the start-up of a page.
				/// </summary>
				public partial class Controller
				{
					/// <summary>
					/// Reads the saved login information; false when none is saved.
					/// </summary>
					private static unsafe bool LoadUserInformation( ref UserInformation information )
					{
						char* userName = null;
						char* password = null;
						uint userNameLength = 0u;
						uint passwordLength = 0u;
						uint isSaved = 0u;
						try
						{
							if (ConvertUInt32ToErrorCode(NativeMethods.ClApiQueryInfo(&userName, &userNameLength, &password, &passwordLength, &isSaved, null)) != Error.Success)
							{
								return false;
							}
							information.SetAll(new string(userName, 0, (int)userNameLength), new string(password, 0, (int)passwordLength), isSaved != 0u);
							return true;
						}
						finally
						{
							// The library hands out its strings in task memory.
							if (userName != null)
							{
								Marshal.FreeCoTaskMem((IntPtr)userName);
							}
							if (password != null)
							{
								Marshal.FreeCoTaskMem((IntPtr)password);
							}
						}
					}

					/// <summary>
					/// Saves the login information through the sign-in library.
					/// </summary>
					private static unsafe bool SaveUserInformation( UserInformation information )
					{
						fixed (char* userName = information.UserName, password = information.Password)
						{
							return ConvertUInt32ToErrorCode(NativeMethods.ClApiCompare(userName, password, information.IsSaveInformation ? 1u : 0u, null)) == Error.Success;
						}
					}

					/// <summary>
					/// Starts the sign-in with the client information, opening StartUrl.
					/// </summary>
					[return: MarshalAs(UnmanagedType.U1)]
					public unsafe bool StartUpWithUrl( System.String ClientInformation, System.String StartUrl, [MarshalAs(UnmanagedType.U1)] bool ShowLoginPage )
					{
						if (m_pCCLApi == null)
						{
							m_pCCLApi = NativeMethods.ClApiCopy(null);
							if (m_pCCLApi == null)
							{
								return false;
							}
						}
						fixed (char* client = ClientInformation, url = StartUrl)
						{
							return ConvertUInt32ToErrorCode(NativeMethods.ClApiOpenWithOptions(m_pCCLApi, client, url, 0u, ShowLoginPage, null)) == Error.Success;
						}
					}

					private unsafe void CloseClApi()
					{
						if (m_pCCLApi != null)
						{
							NativeMethods.ClApiClose(m_pCCLApi);
							m_pCCLApi = null;
						}
					}
				}
			}
		}
	}
}
