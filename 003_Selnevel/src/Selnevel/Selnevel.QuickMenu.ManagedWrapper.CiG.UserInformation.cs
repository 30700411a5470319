/*
 * Holds a user name, a password and a save flag, copying incoming strings with string.Copy in each
 * constructor and in SetAll, so the object keeps its own string instances. Clone goes through the
 * copy constructor, and CastedClone returns that result typed as UserInformation. Dispose(true)
 * calls Release, which has no body, so disposing frees nothing.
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
			namespace CiG
			{
				public class UserInformation : 
              System.ICloneable, System.IDisposable
				{
					private string m_UserName;

					private string m_Password;

					private bool m_IsSaveInformation;

					public string UserName
					{
						get
						{
							return m_UserName;
						}
						set
						{
							m_UserName = value;
						}
					}

					public string Password
					{
						get
						{
							return m_Password;
						}
						set
						{
							m_Password = value;
						}
					}

					public bool IsSaveInformation
					{
						[return: MarshalAs(UnmanagedType.U1)]
						get
						{
							return m_IsSaveInformation;
						}
						[param: MarshalAs(UnmanagedType.U1)]
						set
						{
							m_IsSaveInformation = value;
						}
					}

					/// <summary>
					/// Both source strings must be non-null, because string.Copy throws
					/// ArgumentNullException on null. A source built by the parameterless
					/// constructor is fine, since it starts with empty strings. One whose UserName
					/// or Password property was set to null is not.
					/// </summary>
					public UserInformation( Selnevel.QuickMenu.ManagedWrapper.CiG.UserInformation Source )
					{
						m_UserName = string.Copy(Source.m_UserName);
						m_Password = string.Copy(Source.m_Password);
						m_IsSaveInformation = Source.m_IsSaveInformation;
					}

					public UserInformation( System.String LoginUserName, System.String LoginPassword, [MarshalAs(UnmanagedType.U1)] bool IsSaved )
					{
						m_UserName = string.Copy(LoginUserName);
						m_Password = string.Copy(LoginPassword);
						m_IsSaveInformation = IsSaved;
					}

					public UserInformation()
					{
						m_UserName = string.Empty;
						m_Password = string.Empty;
						m_IsSaveInformation = false;
					}

					private void Release()
					{
					}

					public void SetAll( System.String LoginUserName, System.String LoginPassword, [MarshalAs(UnmanagedType.U1)] bool IsSaved )
					{
						m_UserName = string.Copy(LoginUserName);
						m_Password = string.Copy(LoginPassword);
						m_IsSaveInformation = IsSaved;
					}

					public virtual object Clone()
					{
						return new UserInformation(this);
					}

					public Selnevel.QuickMenu.ManagedWrapper.CiG.UserInformation CastedClone()
					{
						// The as cast yields null instead of throwing if an override of Clone
						// returns some other type.
						return Clone() as UserInformation;
					}

					protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
					{
						if (disposing)
						{
							Release();
						}
					}

					public void Dispose()
					{
						Dispose(true);
						System.GC.SuppressFinalize(this);
					}
				}
			}
		}
	}
}
