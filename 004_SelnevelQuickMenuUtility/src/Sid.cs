/*
 * Looks up the current user name with LookupAccountName to get the account's SID and returns it as
 * a string via ConvertSidToStringSid, or the empty initial value if a step fails. The first lookup
 * call only reports the buffer sizes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Selnevel.QuickMenu.Utility
{
	/// <summary>
	/// Sidクラス
	/// </summary>
    public static class Sid
    {
		/// <summary>
		/// ユーザーSIDを返す関数
		/// </summary>
		/// <returns>ユーザーSID</returns>
        public static string GetLogOnUserSid()
        {
            bool rtn = false;
            string userName = Environment.UserName;
            byte[] Sid = null;
            UInt32 sidSize = 0;
            StringBuilder refDomainName = new StringBuilder();
            UInt32 refDomainNameSize = (UInt32)refDomainName.Capacity;
            UInt32 eUse;
            string strSid = "";
            IntPtr strSidPtr = IntPtr.Zero;

            try
            {
                // SIDに格納する配列の長さを取得する（122 = ERROR_INSUFFICIENT_BUFFER）
                if (!Win32.LookupAccountName(null, userName, Sid, ref sidSize,
                    refDomainName, ref refDomainNameSize, out eUse) &&
                    Marshal.GetLastWin32Error() == 122)
                {
                    // SIDを格納すにめに、適切な長さの配列を作成
                    Sid = new byte[sidSize];
                    // The second call writes the domain name into refDomainName, so its capacity
                    // must reach the size the first call reported.
                    refDomainName.EnsureCapacity((int)refDomainNameSize);

                    // SIDを配列Sidに格納する
                    rtn = Win32.LookupAccountName(null, userName, Sid, ref sidSize,
                        refDomainName, ref refDomainNameSize, out eUse);
                }

                // rtn stays false if the first call did not fail with 122 or the second call
                // failed, and then strSid is returned unchanged.
                if (rtn)
                {
                    // A nonzero result means success; strSidPtr then points to a string the system
                    // allocated, which the finally block frees.
                    int ret = Win32.ConvertSidToStringSid(Sid, ref strSidPtr);
                    if (ret != 0)
                    {
                        strSid = Marshal.PtrToStringAnsi(strSidPtr);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                strSid = "";
            }
            finally
            {
                //Win32.GlobalFreeでは解放が発生しない為、Marshalクラスを使用
                if(strSidPtr != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(strSidPtr);
                }
            }

            return strSid;
        }
    }
}
