/*
 * Wraps a server-side named pipe stream so it can use the length-prefixed helpers inherited from
 * NamedPipeStreamManager, and adds stream creation, a cancellable wait for a client, and
 * disconnection. WaitForConnect starts an asynchronous wait through BeginWaitForConnection, blocks
 * on its handle together with the caller's cancel event, and then completes the wait with
 * EndWaitForConnection. Errors are written to the debug output and turned into false or null
 * results.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace Selnevel.VeinApp.Common.Utilities
{
    /// <summary>
    /// 名前付きパイプサーバの管理クラス
    /// </summary>
    public sealed class NamedPipeServerStreamManager : NamedPipeStreamManager
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="namedPipeServerStream">名前付きパイプストリーム</param>
        public NamedPipeServerStreamManager(NamedPipeServerStream namedPipeServerStream)
            : base(namedPipeServerStream)
        {
        }

        /// <summary>
        /// パイプサーバストリーム
        /// </summary>
        private NamedPipeServerStream NamedPipeServerStream
        {
            get
            {
                // This is null after the base class has disposed and cleared the stream; the Begin
                // and End helpers treat null as failure.
                return PipeStream as NamedPipeServerStream;
            }
        }

        /// <summary>
        /// クライアントからの接続を受け付ける
        /// </summary>
        /// <param name="cancelEvent">接続受付を終了を通知するイベント</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        public bool? WaitForConnect(WaitHandle cancelEvent)
        {
            // This starts the asynchronous accept; null means the stream was missing or the call
            // threw, for example because the stream was already connected.
            IAsyncResult ar = BeginWaitForConnection(NamedPipeServerStream);
            if ((ar == null) || (ar.AsyncWaitHandle == null))
            {
                return false;
            }
            // The completion handle goes first, so index 0 from WaitAny always means the
            // connection finished. A null cancel event is left out, and the wait then lasts until
            // a client connects.
            List<WaitHandle> waitEvents = new List<WaitHandle>();
            waitEvents.Add(ar.AsyncWaitHandle);
            if (cancelEvent != null)
            {
                waitEvents.Add(cancelEvent);
            }
            // Any other index means the cancel event fired first, and that is reported as null so
            // callers can tell cancellation apart from failure.
            if (WaitHandle.WaitAny(waitEvents.ToArray()) != 0)
            {
                return null;
            }
            // Completing the accept can still fail, for example when the client has already broken
            // off, and that yields false.
            return EndWaitForConnection(NamedPipeServerStream, ar);
        }

        /// <summary>
        /// 接続を切断する
        /// </summary>
        public void Disconnect()
        {
            // Closes the current client connection so the same stream can wait for another client.
            NamedPipeServerStream.Disconnect();
        }

        /// <summary>
        /// 名前付きパイプサーバストリームを生成する
        /// </summary>
        /// <param name="pipeName">パイプ名</param>
        /// <returns>パイプストリーム</returns>
        public static NamedPipeServerStream CreateNamedPipeServerStream(string pipeName)
        {
            if ((pipeName == null) || (pipeName.Length <= 0))
            {
                return null;
            }
            try
            {
                // The limit of one server instance means a second server under the same name fails
                // with IOException, which ends in null. Byte mode carries no message boundaries,
                // so the base class puts a length prefix in front of every payload.
                return new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            }
            catch (System.IO.IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (ArgumentOutOfRangeException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (PlatformNotSupportedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }

            return null;
        }

        /// <summary>
        /// クライアントからの接続を受け付ける開始処理
        /// </summary>
        /// <param name="pipeServer">名前付きパイプサーバストリーム</param>
        /// <returns>非同期結果</returns>
        private static IAsyncResult BeginWaitForConnection(NamedPipeServerStream pipeServer)
        {
            if (pipeServer == null)
            {
                return null;
            }

            try
            {
                // No callback or state object is passed, so completion is observed only through
                // the wait handle of the returned result.
                return pipeServer.BeginWaitForConnection(null, null);
            }
            catch (InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (System.IO.IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// クライアントからの接続を受け付ける完了処理
        /// </summary>
        /// <param name="pipeServer">名前付きパイプサーバストリーム</param>
        /// <param name="asyncResult">非同期結果</param>
        /// <returns>処理結果</returns>
        private static bool EndWaitForConnection(NamedPipeServerStream pipeServer, IAsyncResult asyncResult)
        {
            if ((pipeServer == null) || (asyncResult == null))
            {
                return false;
            }
            try
            {
                // This returns only once the accept has finished, and any error it raises is
                // caught below.
                pipeServer.EndWaitForConnection(asyncResult);
                return true;
            }
            catch (System.IO.IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return false;
        }
    }
}
