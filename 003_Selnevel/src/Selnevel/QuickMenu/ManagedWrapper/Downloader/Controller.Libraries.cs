/*
 * Drives the two download libraries through a 104-byte CTimWrapper block: module handles sit at
 * offsets 0 and 4, and function addresses at 20, 68 and 72. LoadFunction fills each slot on first
 * use and keeps it for later calls. GetMIGInstallerData fetches the management file through the
 * preparation library, then parses it into the ApplicationManageInformation. Download runs the
 * main library's download. Each call sets its in-progress flag in NativeMethods while it runs, and
 * ReleaseLibraries hands the block to NativeMethods.ReleaseTimWrapper before freeing it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Selnevel.QuickMenu.ManagedWrapper.Downloader
{
    //! ダウンロードライブラリ（PreparationDLL.dll / MainDLL.dll）を呼び出す側
    public partial class Controller
    {
        //! CTimWrapper の大きさと、ここで使う関数ポインタの位置（32ビットのレイアウト）
        private const int TimWrapperSize = 104;
        private const int PrepGetFileSlot = 20;
        private const int MainDownloadSlot = 68;
        /// <summary>
        /// NativeMethods.CancelMainDownload reads offset 72 directly, so this slot must stay at 72.
        /// </summary>
        private const int MainCancelSlot = 72;

        public unsafe Controller()
        {
            // The block comes from the unmanaged heap, so it does not move while native addresses
            // are kept in it.
            m_twTimWrapper = NativeMethods.ZeroTimWrapper((CTimWrapper*)Marshal.AllocHGlobal(TimWrapperSize).ToPointer());
        }

        //! アプリケーション管理情報ファイルを取得し、ダウンロード情報を読み込む
        public unsafe Error GetMIGInstallerData(ApplicationManageInformation information, System.Windows.Window notify, Credentials credentials)
        {
            // Stays Unknown when PrepGetFile cannot be loaded, and is written to information.Error
            // in that case too.
            Error error = Error.Unknown;
            if (LoadFunction(0, "PreparationDLL.dll", PrepGetFileSlot, "PrepGetFile"))
            {
                var getFile = (delegate* unmanaged[Stdcall]<char*, char*, char*, char*, int>)(nint)(*(int*)(((nint)m_twTimWrapper) + PrepGetFileSlot));
                // The finally clears this flag, so an exception from the call does not leave it
                // set.
                NativeMethods.bPrepIsInProgress = 1;
                try
                {
                    // A null Credentials, or a null name or password, reaches the library as a
                    // null pointer.
                    fixed (char* url = information.Url, path = information.SaveFilePath,
                        user = credentials == null ? null : credentials.UserName,
                        password = credentials == null ? null : credentials.Password)
                    {
                        error = (Error)getFile(url, path, user, password);
                    }
                }
                finally
                {
                    NativeMethods.bPrepIsInProgress = 0;
                }

                // The management file is parsed only after the library has reported that it saved
                // it to SaveFilePath.
                if (Succeeded(error))
                {
                    error = ReadInformationFile(information);
                }
            }
            information.Error = error;
            return error;
        }

        //! 指示に従ってファイルをダウンロードする（進行状況は Notify のウィンドウに通知される）
        public unsafe Error Download(DownloadOrder order)
        {
            // MainCancel is loaded as well, so a cancel during the download finds its address in
            // slot 72. If either function fails to load, the result is Unknown and the flag is not
            // set.
            if (!LoadFunction(4, "MainDLL.dll", MainDownloadSlot, "MainDownload") ||
                !LoadFunction(4, "MainDLL.dll", MainCancelSlot, "MainCancel"))
            {
                return Error.Unknown;
            }

            var download = (delegate* unmanaged[Stdcall]<char*, char*, HWND__*, char*, char*, int>)(nint)(*(int*)(((nint)m_twTimWrapper) + MainDownloadSlot));
            HWND__* notify = order.Notify == null ? null : GetWindowHandle(order.Notify);
            Credentials credentials = order.ProxyCredentials;
            NativeMethods.bMainIsInProgress = 1;
            try
            {
                fixed (char* url = order.TargetUrl, path = order.SaveFilePath,
                    user = credentials == null ? null : credentials.UserName,
                    password = credentials == null ? null : credentials.Password)
                {
                    // The finally clears bMainIsInProgress after this result is taken.
                    return (Error)download(url, path, notify, user, password);
                }
            }
            finally
            {
                NativeMethods.bMainIsInProgress = 0;
            }
        }

        //! ライブラリを読み込み（未読込の場合）、関数のアドレスを CTimWrapper に格納する
        private unsafe bool LoadFunction(int moduleSlot, string libraryName, int functionSlot, string functionName)
        {
            nint wrapper = (nint)m_twTimWrapper;
            // A zero handle slot means the library is not loaded yet. A failed load leaves zero,
            // so the next call tries again.
            if (*(int*)(wrapper + moduleSlot) == 0)
            {
                // The library is loaded from the folder of this assembly, by its full path.
                string path = Path.Combine(Path.GetDirectoryName(typeof(Controller).Assembly.Location), libraryName);
                fixed (char* pathPtr = path)
                {
                    *(int*)(wrapper + moduleSlot) = (int)(nint)NativeMethods.LoadLibraryW(pathPtr);
                }
            }
            var module = (HINSTANCE__*)(nint)(*(int*)(wrapper + moduleSlot));
            if (module == null)
            {
                return false;
            }

            if (*(int*)(wrapper + functionSlot) == 0)
            {
                // GetProcAddress takes an ANSI name, so the name is turned into null-terminated
                // ASCII bytes.
                fixed (byte* name = System.Text.Encoding.ASCII.GetBytes(functionName + "\0"))
                {
                    *(int*)(wrapper + functionSlot) = (int)(nint)NativeMethods.GetProcAddress(module, (sbyte*)name);
                }
            }
            return *(int*)(wrapper + functionSlot) != 0;
        }

        //! 取得した情報ファイル（<app_manage_inf><main><url/>…<size/></main></app_manage_inf>）を読み込む
        private static Error ReadInformationFile(ApplicationManageInformation information)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // Without a resolver, external references in the file are not fetched.
                document.XmlResolver = null;
                document.Load(information.SaveFilePath);

                XmlNode main = document.SelectSingleNode("app_manage_inf/main");
                information.Version = document.SelectSingleNode("app_manage_inf/version")?.InnerText;
                // Urls are cleared first, so a second read replaces the list instead of adding to
                // it.
                information.Main.Urls.Clear();
                foreach (XmlNode url in main.SelectNodes("url"))
                {
                    information.Main.Urls.Add(url.InnerText);
                }
                // A missing main or size node, or a size that is not a number, throws and ends in
                // Unknown. For example, two url nodes and a size of 1024 give two Urls, a
                // DownloadSize of 1024 and Success.
                information.Main.DownloadSize = ulong.Parse(main.SelectSingleNode("size").InnerText);
                return information.Main.Urls.Count == 0 ? Error.Unknown : Error.Success;
            }
            catch (Exception)
            {
                return Error.Unknown;
            }
        }

        //! 読み込んだライブラリと CTimWrapper を解放する
        private unsafe void ReleaseLibraries()
        {
            if (m_twTimWrapper != null)
            {
                // The block is released before it is freed. Setting the field to null makes a
                // second call do nothing.
                NativeMethods.ReleaseTimWrapper(m_twTimWrapper);
                Marshal.FreeHGlobal((IntPtr)m_twTimWrapper);
                m_twTimWrapper = null;
            }
        }
    }
}
