/*
 * Owns one pipe stream and moves byte payloads over it in a simple frame: a four-byte length
 * followed by that many bytes. Reads and writes use the stream's Begin/End asynchronous pattern
 * and block on the operation's wait handle together with any cancel events, so another thread can
 * end a wait by signalling an event. Each operation reports one of three results: true on success,
 * false on an error or a short read, and null when a cancel event fired first. The client and
 * server subclasses reuse these helpers and reach the stream through the protected PipeStream
 * property, which is cleared on disposal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Selnevel.VeinApp.Common.Utilities
{
    /// <summary>
    /// 名前付きパイプの管理クラス
    /// </summary>
    public class NamedPipeStreamManager : IDisposable
    {
        /// <summary>
        /// オブジェクトが破棄済みかどうか
        /// </summary>
        private bool disposed;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pipeStream">パイプストリーム</param>
        public NamedPipeStreamManager(PipeStream pipeStream)
        {
            // The manager takes ownership of the stream, and Dispose(true) disposes it.
            PipeStream = pipeStream;
        }

        /// <summary>
        /// インスタンスを破棄する
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// インスタンスを破棄する
        /// </summary>
        /// <param name="disposing">リソース破棄フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag stops the stream from being disposed twice.
            if (!disposed)
            {
                if (disposing)
                {
                    if (PipeStream != null)
                    {
                        PipeStream.Dispose();
                        // With the property cleared, the subclass accessors return null
                        // afterwards, so later calls fail with false instead of touching a
                        // disposed stream.
                        PipeStream = null;
                    }
                }
                disposed = true;
            }
        }

        /// <summary>
        /// パイプストリームの生成
        /// </summary>
        protected PipeStream PipeStream { get; private set; }

        /// <summary>
        /// 名前付きパイプからデータを読み込む
        /// </summary>
        /// <param name="cancelEvent">終了を通知するイベント</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        public virtual bool? ReadBytes(WaitHandle cancelEvent, out byte[] data)
        {
            // A null cancelEvent is allowed; the helpers drop null entries and then wait only for
            // the read itself.
            return ReadPipeStreamDataEx(PipeStream, new WaitHandle[] { cancelEvent }, out data);
        }

        /// <summary>
        /// 名前付きパイプへデータを書き込む
        /// </summary>
        /// <param name="cancelEvent">終了を通知するイベント</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        public virtual bool? WriteBytes(WaitHandle cancelEvent, byte[] data)
        {
            return WritePipeStreamDataEx(PipeStream, new WaitHandle[] { cancelEvent }, data);
        }

        /// <summary>
        /// 送信データサイズを含めたデータを受け取る
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="cancelEvents">終了を通知するイベント配列</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        protected static bool? ReadPipeStreamDataEx(Stream pipeStream, WaitHandle[] cancelEvents, out byte[] data)
        {
            data = null;
            byte[] sizeData;
            // sizeof(int) is four bytes, which matches the prefix that WritePipeStreamDataEx
            // writes.
            bool? result = ReadPipeStreamData(pipeStream, cancelEvents, sizeof(int), out sizeData);
            if (result != true)
            {
                return result;
            }
            int? len = BinaryUtilities.BinaryToInt32(sizeData);
            // A prefix that cannot be decoded counts as failure, and data stays null.
            if (len == null)
            {
                return false;
            }
            // 受信済みのデータ分だけ領域を確保するよう、分割して読み込む
            const int chunkSize = 4096;
            using (MemoryStream received = new MemoryStream())
            {
                // Example: a length of 10000 is read as chunks of 4096, 4096 and 1808 bytes. A
                // length of 0 makes one zero-size read that returns an empty array, so data ends
                // up empty. A negative length gives a negative read size, which ReadPipeStreamData
                // refuses, so the method returns false.
                int remaining = len.Value;
                do
                {
                    byte[] chunk;
                    result = ReadPipeStreamData(pipeStream, cancelEvents, Math.Min(remaining, chunkSize), out chunk);
                    if (result != true)
                    {
                        // A cancelled or failed chunk abandons the partial payload, and data stays
                        // null.
                        return result;
                    }
                    received.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                while (remaining > 0);
                data = received.ToArray();
            }
            return true;
        }

        /// <summary>
        /// 名前付きパイプからデータを受け取る
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="cancelEvents">終了を通知するイベント配列</param>
        /// <param name="readSize">読み込みサイズ</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        protected static bool? ReadPipeStreamData(Stream pipeStream, WaitHandle[] cancelEvents, int readSize, out byte[] data)
        {
            data = null;
            // A size of zero is allowed and skips the stream entirely.
            if ((pipeStream == null) || (readSize < 0))
            {
                return false;
            }
            byte[] buff = new byte[readSize];
            if (readSize > 0)
            {
                // The whole buffer is requested in one asynchronous read.
                IAsyncResult ar = BeginReadByPipeStream(pipeStream, buff);
                if ((ar == null) || (ar.AsyncWaitHandle == null))
                {
                    return false;
                }
                // Index 0 of the wait list is always the read's completion handle, and null cancel
                // entries are skipped so that WaitAny receives only real handles.
                List<WaitHandle> waitEvents = new List<WaitHandle>();
                waitEvents.Add(ar.AsyncWaitHandle);
                if (cancelEvents != null)
                {
                    for (int i = 0; i < cancelEvents.Length; i++)
                    {
                        if (cancelEvents[i] != null)
                        {
                            waitEvents.Add(cancelEvents[i]);
                        }
                    }
                }
                // WaitAny returns the index of the first handle signalled; any value other than 0
                // means a cancel event won, and that is reported as null.
                if (WaitHandle.WaitAny(waitEvents.ToArray()) != 0)
                {
                    return null;
                }
                int? readLen = EndReadByPipeStream(pipeStream, ar);
                if (readLen == null)
                {
                    return false;
                }
                // Only one read is made, so getting fewer bytes than requested, for example when
                // the peer closes the pipe, counts as failure.
                if (readLen != readSize)
                {
                    return false;
                }
            }
            // For a size of zero this is an empty array, not null.
            data = buff;
            return true;
        }

        /// <summary>
        /// 送信データサイズを含めたデータを送る
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="cancelEvents">終了を通知するイベント配列</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        protected static bool? WritePipeStreamDataEx(Stream pipeStream, WaitHandle[] cancelEvents, byte[] data)
        {
            // Null is refused, but an empty array is still sent as a four-byte zero length, which
            // the reader turns into an empty payload.
            if (data == null)
            {
                return false;
            }
            List<byte> sendData = new List<byte>();
            // Example: a 3-byte payload becomes a 7-byte buffer, the 4-byte length followed by the
            // 3 bytes, and it is sent in a single write.
            sendData.AddRange(BinaryUtilities.Int32ToBinary(data.Length));
            sendData.AddRange(data);
            return WritePipeStreamData(pipeStream, cancelEvents, sendData.ToArray());
        }

        /// <summary>
        /// 名前付きパイプへデータを送る
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="cancelEvents">終了を通知するイベント配列</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果：Null=キャンセル、True=成功、False=失敗</returns>
        protected static bool? WritePipeStreamData(Stream pipeStream, WaitHandle[] cancelEvents, byte[] data)
        {
            // For writes, an empty buffer makes BeginWriteByPipeStream return null and so yields
            // false; WritePipeStreamDataEx never passes an empty buffer because of its prefix.
            IAsyncResult ar = BeginWriteByPipeStream(pipeStream, data);
            if ((ar == null) || (ar.AsyncWaitHandle == null))
            {
                return false;
            }
            // The ordering matches the read path: index 0 is the write's completion handle,
            // followed by the non-null cancel events.
            List<WaitHandle> waitEvents = new List<WaitHandle>();
            waitEvents.Add(ar.AsyncWaitHandle);
            if (cancelEvents != null)
            {
                for (int i = 0; i < cancelEvents.Length; i++)
                {
                    if (cancelEvents[i] != null)
                    {
                        waitEvents.Add(cancelEvents[i]);
                    }
                }
            }
            if (WaitHandle.WaitAny(waitEvents.ToArray()) != 0)
            {
                return null;
            }
            // The write counts as done only once EndWrite returns without an error.
            return EndWriteByPipeStream(pipeStream, ar);
        }

        /// <summary>
        /// 名前付きパイプからデータを読み込む開始処理
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="data">データ</param>
        /// <returns>非同期結果</returns>
        protected static IAsyncResult BeginReadByPipeStream(Stream pipeStream, byte[] data)
        {
            // Unusable input gives null, so callers handle it the same way as a start that failed.
            if ((pipeStream == null) || (data == null) || (data.Length <= 0))
            {
                return null;
            }
            try
            {
                // The whole buffer is requested here; the number of bytes actually read comes back
                // from EndRead.
                return pipeStream.BeginRead(data, 0, data.Length, null, null);
            }
            catch (IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (ObjectDisposedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (NotSupportedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 名前付きパイプからデータを読み込む完了処理
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="asyncResult">非同期処理結果</param>
        /// <returns>読込みデータ長</returns>
        protected static int? EndReadByPipeStream(Stream pipeStream, IAsyncResult asyncResult)
        {
            if ((pipeStream == null) || (asyncResult == null))
            {
                return null;
            }
            try
            {
                // Returns the byte count the read delivered, which ReadPipeStreamData compares
                // against the requested size.
                return pipeStream.EndRead(asyncResult);
            }
            catch (IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (ArgumentException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 名前付きパイプにデータを書き込む開始処理
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="data">データ</param>
        /// <returns>非同期結果</returns>
        protected static IAsyncResult BeginWriteByPipeStream(Stream pipeStream, byte[] data)
        {
            if ((pipeStream == null) || (data == null) || (data.Length <= 0))
            {
                return null;
            }
            try
            {
                // The whole buffer, including the length prefix when called through
                // WritePipeStreamDataEx, goes out in one asynchronous write.
                return pipeStream.BeginWrite(data, 0, data.Length, null, null);
            }
            catch (IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (ObjectDisposedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (NotSupportedException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 名前付きパイプにデータを書き込む完了処理
        /// </summary>
        /// <param name="pipeStream">名前付きパイプのストリーム</param>
        /// <param name="asyncResult">非同期結果</param>
        /// <returns>処理結果</returns>
        protected static bool EndWriteByPipeStream(Stream pipeStream, IAsyncResult asyncResult)
        {
            if ((pipeStream == null) || (asyncResult == null))
            {
                return false;
            }
            try
            {
                // EndWrite rethrows errors from the asynchronous write, such as a broken pipe, and
                // the catches below turn them into false.
                pipeStream.EndWrite(asyncResult);
                return true;
            }
            catch (IOException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            catch (ArgumentException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return false;
        }
    }
}
