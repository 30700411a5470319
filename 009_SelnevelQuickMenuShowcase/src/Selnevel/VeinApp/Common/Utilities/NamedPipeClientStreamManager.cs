/*
 * Wraps a client-side named pipe stream so it can use the length-prefixed read and write helpers
 * inherited from NamedPipeStreamManager, and adds stream creation, connection to the server and a
 * check for server instances. A typical caller creates the stream with CreateNamedPipeClientStream
 * or PipeUtilities, wraps it, calls ConnectServer, and then exchanges data through ReadBytes and
 * WriteBytes. Every failure is reported as false or null and written to the debug output instead
 * of being thrown.
 */
using System;
using System.IO.Pipes;

namespace Selnevel.VeinApp.Common.Utilities
{
    /// <summary>
    /// 名前付きパイプクライアントの管理クラス
    /// </summary>
    public sealed class NamedPipeClientStreamManager : NamedPipeStreamManager
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="namedPipeClientStream">名前付きパイプストリーム</param>
        public NamedPipeClientStreamManager(NamedPipeClientStream namedPipeClientStream)
            : base(namedPipeClientStream)
        {
        }

        /// <summary>
        /// パイプクライアントストリーム
        /// </summary>
        private NamedPipeClientStream NamedPipeClientStream
        {
            get
            {
                // This is null after the base class has disposed and cleared the stream, and every
                // caller below treats null as failure.
                return PipeStream as NamedPipeClientStream;
            }
        }

        /// <summary>
        /// サーバへ接続する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool ConnectServer()
        {
            // A zero timeout gives the server no time to become ready: if no server instance is
            // available, Connect times out at once and this returns false.
            return ConnectServer(0);
        }

        /// <summary>
        /// サーバへ接続する
        /// </summary>
        /// <param name="timeOut">タイムアウト時間</param>
        /// <returns>処理結果</returns>
        public bool ConnectServer(int timeOut)
        {
            return ConnectServer(NamedPipeClientStream, timeOut);
        }

        /// <summary>
        /// 名前付きパイプクライアントストリームを生成する
        /// </summary>
        /// <param name="pipeName">パイプ名</param>
        /// <returns>パイプストリーム</returns>
        public static NamedPipeClientStream CreateNamedPipeClientStream(string pipeName)
        {
            // A null or empty name yields null here instead of an exception from the stream
            // constructor.
            if ((pipeName == null) || (pipeName.Length <= 0))
            {
                return null;
            }

            try
            {
                // "." targets the local machine. The asynchronous option lets the base class run
                // BeginRead and BeginWrite while it also waits on cancel events.
                return new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            }
            catch (ArgumentOutOfRangeException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// サーバ側の接続状況
        /// </summary>
        /// <returns>サーバは接続しているかどうか</returns>
        public bool IsServerConnected()
        {
            if (NamedPipeClientStream == null)
            {
                return false;
            }
            try
            {
                // NumberOfServerInstances throws when the pipe is not connected or has been
                // closed; the catches below turn those cases into false.
                if (NamedPipeClientStream.NumberOfServerInstances == 0)
                {
                    return false;
                }

                return true;
            }
            catch (ObjectDisposedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (System.IO.IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// サーバへ接続する
        /// </summary>
        /// <param name="pipeClient">パイプクライアント</param>
        /// <param name="timeOut">タイムアウト時間</param>
        /// <returns>処理結果</returns>
        private static bool ConnectServer(NamedPipeClientStream pipeClient, int timeOut)
        {
            // Negative values are refused here, so the infinite wait that Connect accepts for -1
            // cannot be reached through this class.
            if ((pipeClient == null) || (timeOut < 0))
            {
                return false;
            }
            try
            {
                // パイプインスタンスが使用中でタイムアウトを超えると例外が発生する 
                pipeClient.Connect(timeOut);
                // A TimeoutException means no server became available within the timeout, and an
                // IOException covers other connection failures; both end in false.
                return true;
            }
            catch (System.IO.IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (TimeoutException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return false;
        }
    }
}
