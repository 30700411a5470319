/*
 * P/Invoke declarations for account, window, cursor and credential APIs, plus small wrappers that
 * turn native out values into managed ones. GetCursorPos turns a native POINT into a WPF Point.
 * IsAuthCredentialsSaved frees any credential it reads. GetCredentials shows the credential dialog
 * for a generic target and writes back the user name and password only when the dialog returns
 * NO_ERROR.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// Win32 API の宣言とそのラッパーです。
    /// </summary>
    public static class Win32
    {
        #region Security

        /// <summary>
        /// Uses the two-call pattern: the buffer sizes are passed by ref and set to the required
        /// sizes when the buffers are too small.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool LookupAccountName(string lpSystemName, string lpAccountName, byte[] Sid, ref uint cbSid,
            StringBuilder ReferencedDomainName, ref uint cchReferencedDomainName, out uint peUse);

        /// <summary>
        /// ANSI entry point. On success ptrSid points to a native string that the caller releases
        /// with LocalFree.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "ConvertSidToStringSidA", SetLastError = true)]
        public static extern int ConvertSidToStringSid(byte[] pSID, ref IntPtr ptrSid);

        #endregion

        #region Window

        /// <summary>
        /// SetWindowPos flags that keep the current size and position and show the window.
        /// </summary>
        internal const uint SWP_NOSIZE = 0x0001;
        internal const uint SWP_NOMOVE = 0x0002;
        internal const uint SWP_SHOWWINDOW = 0x0040;
        /// <summary>
        /// -1 puts the window above all non-topmost windows and makes it topmost. -2 puts it above
        /// all non-topmost windows without the topmost state.
        /// </summary>
        internal static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        internal static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        /// <summary>
        /// SetLastError lets callers read Marshal.GetLastWin32Error after a zero result from these
        /// two calls.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// lpdwProcessId is an IntPtr so callers can pass IntPtr.Zero and skip the process id.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

        [DllImport("user32.dll")]
        internal static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("kernel32.dll")]
        internal static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Two sequential 32-bit ints, the layout the native GetCursorPos fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        private static extern bool GetCursorPosNative(out POINT lpPoint);

        /// <summary>
        /// マウスカーソルの位置（デバイス座標）を取得します。
        /// </summary>
        public static bool GetCursorPos(ref Point point)
        {
            POINT p;
            // On failure, point keeps its incoming value and false is returned.
            if (!GetCursorPosNative(out p))
                return false;
            // Screen coordinates in device pixels are copied as doubles without any DPI
            // conversion.
            point = new Point(p.X, p.Y);
            return true;
        }

        #endregion

        #region Credentials

        /// <summary>
        /// CredUIPromptForCredentials の戻り値
        /// </summary>
        public enum CredUIReturnCodes
        {
            /// <summary>
            /// The values are the Win32 error codes themselves, so the native result maps straight
            /// to a member; for example, a cancelled dialog gives ERROR_CANCELLED.
            /// </summary>
            NO_ERROR = 0,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_INVALID_FLAGS = 1004,
            ERROR_NOT_FOUND = 1168,
            ERROR_CANCELLED = 1223,
            ERROR_NO_SUCH_LOGON_SESSION = 1312,
            ERROR_INVALID_ACCOUNT_NAME = 1315,
        }

        private const int CRED_TYPE_GENERIC = 1;
        /// <summary>
        /// Lengths in characters, used both as the StringBuilder capacities and as the limits
        /// passed to the prompt.
        /// </summary>
        private const int CREDUI_MAX_USERNAME_LENGTH = 513;
        private const int CREDUI_MAX_PASSWORD_LENGTH = 256;
        /// <summary>
        /// Shows the dialog even when a stored credential could satisfy the request; GetCredentials
        /// adds this only when alwaysShowUI is true.
        /// </summary>
        private const int CREDUI_FLAGS_ALWAYS_SHOW_UI = 0x00080;
        private const int CREDUI_FLAGS_GENERIC_CREDENTIALS = 0x40000;
        private const int CREDUI_FLAGS_SHOW_SAVE_CHECK_BOX = 0x00040;

        /// <summary>
        /// cbSize must hold the marshaled size of this struct, which GetCredentials sets with
        /// Marshal.SizeOf.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        /// <summary>
        /// The user name and password are StringBuilders so the dialog can write into their
        /// buffers.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Unicode)]
        private static extern CredUIReturnCodes CredUIPromptForCredentials(ref CREDUI_INFO pUiInfo, string pszTargetName, IntPtr Reserved,
            int dwAuthError, StringBuilder pszUserName, int ulUserNameMaxChars, StringBuilder pszPassword, int ulPasswordMaxChars,
            ref bool pfSave, int dwFlags);

        /// <summary>
        /// On success, credentialPtr refers to a native credential block that must be released with
        /// CredFree.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, int type, int reservedFlag, out IntPtr credentialPtr);

        [DllImport("advapi32.dll")]
        private static extern void CredFree(IntPtr buffer);

        /// <summary>
        /// 指定したターゲットの認証情報が保存されているかどうかを返します。
        /// </summary>
        public static bool IsAuthCredentialsSaved(string targetName)
        {
            IntPtr credential;
            // Only the generic type is looked up, so a credential stored under another type counts
            // as not saved.
            if (!CredRead(targetName, CRED_TYPE_GENERIC, 0, out credential))
                return false;
            // The credential's contents are never read; the block is freed at once and only its
            // presence is reported.
            CredFree(credential);
            return true;
        }

        /// <summary>
        /// 認証情報の入力ダイアログを表示し、入力されたユーザー名とパスワードを返します。
        /// </summary>
        public static CredUIReturnCodes GetCredentials(Window owner, string targetName, string caption, string message,
            ref string userName, ref string password, ref bool save, bool alwaysShowUI)
        {
            CREDUI_INFO info = new CREDUI_INFO();
            info.cbSize = Marshal.SizeOf(info);
            // A null owner leaves the dialog without a parent window.
            info.hwndParent = owner == null ? IntPtr.Zero : new WindowInteropHelper(owner).Handle;
            info.pszCaptionText = caption;
            info.pszMessageText = message;

            // The existing values prefill the dialog; a null string gives an empty builder.
            StringBuilder user = new StringBuilder(userName, CREDUI_MAX_USERNAME_LENGTH);
            StringBuilder pass = new StringBuilder(password, CREDUI_MAX_PASSWORD_LENGTH);
            int flags = CREDUI_FLAGS_GENERIC_CREDENTIALS | CREDUI_FLAGS_SHOW_SAVE_CHECK_BOX;
            if (alwaysShowUI)
                flags |= CREDUI_FLAGS_ALWAYS_SHOW_UI;

            // save carries the check box's starting state in and the user's choice out.
            CredUIReturnCodes result = CredUIPromptForCredentials(ref info, targetName, IntPtr.Zero, 0,
                user, CREDUI_MAX_USERNAME_LENGTH, pass, CREDUI_MAX_PASSWORD_LENGTH, ref save, flags);
            // On cancel or any error, both ref strings keep their input values.
            if (result == CredUIReturnCodes.NO_ERROR)
            {
                userName = user.ToString();
                password = pass.ToString();
            }
            return result;
        }

        #endregion
    }
}
