/*
 * Factory helpers that build a named pipe stream for a pipe name and wrap it in the matching
 * server or client manager, returning null when the stream cannot be created. Each method disposes
 * the raw stream in its finally block if no manager was created around it, because otherwise
 * nothing would own the stream.
 */
using System.IO.Pipes;

namespace Selnevel.VeinApp.Common.Utilities
{
    /// <summary>
    /// PIPE通信に関するユーティリティクラスを提供する
    /// </summary>
    public static class PipeUtilities
    {
        /// <summary>
        /// NamedPipeサーバの管理オブジェクトを生成する
        /// </summary>
        /// <param name="pipeName">パイプ名</param>
        /// <returns>Namedpipeサーバ管理オブジェクト</returns>
        public static NamedPipeServerStreamManager GetNamedPipeServerStreamManager(string pipeName)
        {
            NamedPipeServerStreamManager namedPipeServerStreamManager = null;
            // Null here covers an empty or null name and creation errors, such as a name already
            // served by another instance.
            NamedPipeServerStream namedPipeServerStream = NamedPipeServerStreamManager.CreateNamedPipeServerStream(pipeName);
            try
            {
                if (namedPipeServerStream != null)
                {
                    namedPipeServerStreamManager = new NamedPipeServerStreamManager(namedPipeServerStream);
                }
            }
            finally
            {
                // This block also runs if the constructor throws; once a manager exists it owns
                // the stream, and its Dispose releases it.
                if ((namedPipeServerStreamManager == null) && (namedPipeServerStream != null))
                {
                    namedPipeServerStream.Dispose();
                }
            }

            return namedPipeServerStreamManager;
        }

        /// <summary>
        /// NamedPipeクライアントの管理オブジェクトを生成する
        /// </summary>
        /// <param name="pipeName">パイプ名</param>
        /// <returns>Namedpipeクライアント管理オブジェクト</returns>
        public static NamedPipeClientStreamManager GetNamedPipeClientStreamManager(string pipeName)
        {
            NamedPipeClientStreamManager namedPipeClientStreamManager = null;
            // Creating the client stream does not connect it; the caller still has to call
            // ConnectServer on the returned manager.
            NamedPipeClientStream namedPipeClientStream = NamedPipeClientStreamManager.CreateNamedPipeClientStream(pipeName);
            try
            {
                if (namedPipeClientStream != null)
                {
                    namedPipeClientStreamManager = new NamedPipeClientStreamManager(namedPipeClientStream);
                }
            }
            finally
            {
                // The client path follows the same ownership rule as the server path.
                if ((namedPipeClientStreamManager == null) && (namedPipeClientStream != null))
                {
                    namedPipeClientStream.Dispose();
                }
            }

            return namedPipeClientStreamManager;
        }
    }
}
