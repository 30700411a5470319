/*
 * Loads image files into frozen WPF BitmapImage objects by reading each file asynchronously, in
 * 4096-byte chunks, into a MemoryStream. Load opens a FileStream per FileInformation through the
 * overridable CreateStreamData, records it in a queue keyed by its StreamData and a byte map keyed
 * by its FileStream, and starts the first read. EndReadCallback chains reads until the file size
 * is reached. EndFileLoad then decodes the bytes, sets ImageData and ImageDataLoadResult, and
 * raises Completed. _Exclusive guards all this shared state, and Dispose sets it to null so late
 * callbacks stop.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Showcase
{
    public class ImageLoadManager : IDisposable
    {
        #region サブクラス

        /// <summary>
        /// Per-file read state: the open stream, the reused chunk buffer, the length sampled before
        /// opening, and the running count of bytes read. Disposing it closes only the stream.
        /// </summary>
        protected class StreamData : IDisposable
        {
            public string FilePath
            { get; set; }

            public FileStream Stream
            { get; set; }

            public byte[] Data
            { get; set; }

            public long FileSize
            { get; set; }

            public long ReadSize
            { get; set; }

            #region IDisposable メンバ

            protected bool _Disposed;

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// _Disposed makes repeated calls dispose the stream once; a call with disposing false
            /// leaves the stream alone.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this._Disposed)
                {
                    if (disposing && this.Stream != null)
                    {
                        this.Stream.Dispose();
                    }
                }
                this._Disposed = true;
            }

            #endregion.
        }
        #endregion.

        protected const int _BufferSize = 4096;

        /// <summary>
        /// One lock for the queue, the byte map and the completed list. Dispose sets it to null,
        /// and EndReadCallback checks for that before locking.
        /// </summary>
        protected object _Exclusive = new object();

        protected bool _Disposed;

        /// <summary>
        /// Accumulated bytes per open file, keyed by its FileStream; after decoding, the entry may
        /// be replaced by a re-encoded stream.
        /// </summary>
        private Dictionary<FileStream, System.IO.MemoryStream> _AllBytesList = new Dictionary<FileStream, MemoryStream>();
        /// <summary>
        /// Items still being read. The keys are the StreamData passed as async state, so a callback
        /// whose StreamData is no longer here belongs to a cancelled or finished item and is
        /// ignored.
        /// </summary>
        private Dictionary<StreamData, FileInformation> _LoadingQueue = new Dictionary<StreamData, FileInformation>();

        /// <summary>
        /// Items whose ImageData is set. Each BitmapImage holds its MemoryStream as StreamSource,
        /// and Dispose or MaintenanceLoadTarget disposes it through that property.
        /// </summary>
        private List<FileInformation> _CompletedFileInformations = new List<FileInformation>();

        public int LoadingQueueCount
        {
            get { return this._LoadingQueue.Count; }
        }

        /// <summary>
        /// Raised once per finished item, on success or failure, on the read-callback thread while
        /// the lock is held.
        /// </summary>
        public event Action<FileInformation> Completed;

        #region IDisposable メンバ

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order matters. Completed is cleared first so no handler runs during teardown. CancelAll
        /// must run before _Disposed is set, because it throws once the flag is set. _Exclusive is
        /// nulled last, so pending callbacks return instead of touching cleared state.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._Disposed)
            {
                if (disposing)
                {
                    this.Completed = null;
                    this.CancelAll();

                    foreach (FileInformation info in this._CompletedFileInformations)
                    {
                        info.ImageData.StreamSource.Dispose();
                    }
                    _CompletedFileInformations.Clear();

                    this._Exclusive = null;
                }
            }
            this._Disposed = true;
        }

        #endregion.

        protected void ThrowExceptionIfDisposed()
        {
            if (this._Disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }

        #region オペレーション

        /// <summary>
        /// Skips items already queued or completed, so overlapping lists start reads only for new
        /// items. Each new item's result is reset to null until a callback sets it. If starting the
        /// first read throws, the item is dropped with no Completed event and its result stays
        /// null.
        /// </summary>
        public void Load(List<FileInformation> informations)
        {
            this.ThrowExceptionIfDisposed();

            lock (_Exclusive)
            {
                foreach (FileInformation info in informations)
                {
                    if (this.IsExists(info))
                    {
                        continue;
                    }

                    info.ImageDataLoadResult = null;
                    StreamData data = this.CreateStreamData(info);
                    this._LoadingQueue.Add(data, info);
                    this._AllBytesList.Add(data.Stream, new MemoryStream());
                    try
                    {
                        data.Stream.BeginRead(
                            data.Data,
                            0,
                            ImageLoadManager._BufferSize,
                            EndReadCallback,
                            data);
                    }
                    catch (Exception)
                    {
                        this._LoadingQueue.Remove(data);
                        this._AllBytesList.Remove(data.Stream);
                        data.Dispose();
                    }
                }// end foreach
            }// end lock
        }

        /// <summary>
        /// Base choice of file to read; CacheImageLoadManager overrides it to prefer a cached copy.
        /// </summary>
        protected virtual StreamData CreateStreamData(FileInformation information)
        {
            return this.CreateStreamData(information.FilePath);
        }

        /// <summary>
        /// The length is sampled before opening, and EndReadCallback counts down to it. The stream
        /// is opened for asynchronous I/O and shares delete access, so the file can be removed
        /// mid-read; the read loop notices this through File.Exists.
        /// </summary>
        protected StreamData CreateStreamData(string filePath)
        {
            StreamData data = new StreamData();
            data.FilePath = filePath;
            data.FileSize = new FileInfo(filePath).Length;
            data.Data = new byte[ImageLoadManager._BufferSize];
            data.ReadSize = 0L;
            data.Stream = new FileStream(
                data.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete,
                ImageLoadManager._BufferSize, true);
            return data;
        }

        /// <summary>
        /// Uses Contains and ContainsValue, so it follows FileInformation's equality, while
        /// RemoveLoadingQueue matches by reference. It takes no lock itself; Load calls it inside
        /// its lock.
        /// </summary>
        public bool IsExists(FileInformation information)
        {
            if (this._CompletedFileInformations.Contains(information) ||
                this._LoadingQueue.ContainsValue(information))
            {
                return true;
            }
            return false;
        }

        public void Cancel(FileInformation information)
        {
            this.ThrowExceptionIfDisposed();

            lock (_Exclusive)
            {
                this.RemoveLoadingQueue(information);
            }
        }

        /// <summary>
        /// Each nested Cancel re-enters the same lock, so read callbacks see the whole batch
        /// removed at once.
        /// </summary>
        public void Cancel(List<FileInformation> informations)
        {
            this.ThrowExceptionIfDisposed();

            lock (_Exclusive)
            {
                foreach (FileInformation info in informations)
                {
                    this.Cancel(info);
                }
            }
        }

        /// <summary>
        /// Disposing each StreamData closes its FileStream. The second loop disposes those streams
        /// again, which does no harm, along with the MemoryStreams of all unfinished reads. Reads
        /// still in flight then find their StreamData gone and return.
        /// </summary>
        public void CancelAll()
        {
            this.ThrowExceptionIfDisposed();

            lock (_Exclusive)
            {
                foreach (KeyValuePair<StreamData, FileInformation> pair in this._LoadingQueue)
                {
                    pair.Key.Dispose();
                }
                this._LoadingQueue.Clear();

                foreach (KeyValuePair<FileStream, MemoryStream> pair in this._AllBytesList)
                {
                    pair.Key.Dispose();
                    pair.Value.Dispose();
                }
                this._AllBytesList.Clear();
            }
        }

        #endregion.

        #region コールバック

        /// <summary>
        /// Copies _Exclusive into a local first, because Dispose may set the field to null on
        /// another thread and locking null would throw.
        /// </summary>
        private void EndReadCallback(IAsyncResult asyncResult)
        {
            object exclusive_ = this._Exclusive;
            if (this._Disposed || exclusive_ == null)
            {
                return;
            }

            lock (exclusive_)
            {
                StreamData data = asyncResult.AsyncState as StreamData;
                // Cancelled or already finished reads arrive here after their StreamData was
                // removed.
                if (!this._LoadingQueue.ContainsKey(data))
                {
                    return;
                }
                FileInformation info = this._LoadingQueue[data];
                try
                {
                    int length_ = data.Stream.EndRead(asyncResult);
                    // A zero-length read means end of stream. This also covers a file that shrank
                    // below the size sampled at open.
                    if (length_ == 0)
                    {
                        this.EndFileLoad(info, data);
                    }
                    else
                    {
                        MemoryStream ms = this._AllBytesList[data.Stream];
                        ms.Write(data.Data, 0, length_);

                        data.ReadSize += length_;
                        // Example: a 10000-byte file reads 4096, 4096 and 1808 bytes. After the
                        // third chunk the remaining count is 0, so the load finishes without
                        // another read.
                        long remainingLength_ = data.FileSize - data.ReadSize;
                        if (remainingLength_ == 0)
                        {
                            this.EndFileLoad(info, data);
                        }
                        else if (File.Exists(data.FilePath))
                        {
                            // The same buffer is reused for the next chunk, and this method runs
                            // again when it arrives.
                            data.Stream.BeginRead(
                                data.Data,
                                0,
                                ImageLoadManager._BufferSize,
                                this.EndReadCallback,
                                data);
                        }
                        else
                        {
                            // The file was deleted mid-read, which FileShare.Delete permits, so
                            // the item is reported as failed.
                            this.LoadFileExceptionProcedure(info, data);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any read or processing error ends the item as failed instead of escaping the
                    // callback.
                    this.LoadFileExceptionProcedure(info, data);
                }
            }
        }

        private void EndFileLoad(FileInformation information, StreamData data)
        {
            if (this._Disposed)
            {
                return;
            }

            // Called from EndReadCallback while its lock is held; taking the lock again is
            // re-entrant.
            lock (_Exclusive)
            {
                if (this._AllBytesList.ContainsKey(data.Stream))
                {
                    try
                    {
                        MemoryStream memoryStream_ = this._AllBytesList[data.Stream];
                        // Rewinds the accumulated bytes so the decoder starts at the beginning.
                        memoryStream_.Seek(0, SeekOrigin.Begin);

                        try
                        {
                            BitmapDecoder decoder_ = BitmapDecoder.Create(memoryStream_, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.None);
                            // TransformImage may return a different BitmapSource for the first
                            // frame. Only in that case is the image re-encoded as JPEG into a
                            // fresh stream, which replaces the original bytes both here and in the
                            // byte map.
                            BitmapSource source_ = Utility.Image.TransformImage(decoder_.Frames[0]);
                            if (!object.ReferenceEquals(source_, decoder_.Frames[0]))
                            {
                                JpegBitmapEncoder encoder_ = new JpegBitmapEncoder();
                                MemoryStream dummyStream_ = memoryStream_;
                                memoryStream_ = new MemoryStream(); // 明示的なフラッシュは不要

                                // 回転後の画像イメージをエンコードして、新たなストリームを生成する
                                encoder_.Frames.Add(BitmapFrame.Create(source_));
                                encoder_.Save(memoryStream_);

                                dummyStream_.Close();
                                this._AllBytesList[data.Stream] = memoryStream_;
                            }
                        }
                        catch
                        {
                            // 読み込みに失敗しても、キャッシュを深追いする必要は無い。
                        }
                        finally
                        {
                            // Rewinds whichever stream is current for BitmapImage. If decoding
                            // failed, the raw bytes are used unchanged.
                            memoryStream_.Seek(0, SeekOrigin.Begin);
                        }

                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.StreamSource = memoryStream_;
                        // OnLoad makes EndInit read the whole stream at once, so the bitmap does
                        // not depend on the file stream closed next.
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.EndInit();

                        // disposeするとロードできない。jpegのキャッシュは処理が異なる
                        data.Stream.Close();
                        // A frozen bitmap can be read from threads other than this callback's,
                        // such as a UI thread.
                        if (bitmap.CanFreeze)
                        {
                            bitmap.Freeze();
                        }

                        information.ImageData = bitmap;
                        information.ImageDataLoadResult = true;
                        this._CompletedFileInformations.Add(information);
                    }
                    catch
                    {
                        information.ImageDataLoadResult = false;
                    }
                    finally
                    {
                        // Runs on both success and failure. It removes the item from the queue and
                        // the byte map and disposes its StreamData, but leaves the MemoryStream
                        // alone, because on success it is the bitmap's source.
                        this.RemoveLoadingQueue(information, data);

                        if (this.Completed != null)
                        {
                            this.Completed(information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Failure path shared by read errors and deleted files. It closes the stream, marks the
        /// result false, dequeues the item and still raises Completed, so listeners see every
        /// queued item end.
        /// </summary>
        private void LoadFileExceptionProcedure(FileInformation information, StreamData data)
        {
            data.Stream.Close();
            information.ImageDataLoadResult = false;
            this.RemoveLoadingQueue(information, data);

            if (this.Completed != null)
            {
                this.Completed(information);
            }
        }

        #endregion.

        /// <summary>
        /// Collects first and removes afterwards, because changing the dictionary while enumerating
        /// it would throw. Matching is by reference, so every queued read of this exact object is
        /// cancelled.
        /// </summary>
        private void RemoveLoadingQueue(FileInformation information)
        {
            // 上書き保存等で 2 回以上登録されている可能性があるので、目的の物を全て削除する
            Dictionary<StreamData, FileInformation> items = new Dictionary<StreamData, FileInformation>();
            foreach (KeyValuePair<StreamData, FileInformation> pair in this._LoadingQueue)
            {
                if (object.ReferenceEquals(information, pair.Value))
                {
                    items.Add(pair.Key, pair.Value);
                }
            }
            foreach (KeyValuePair<StreamData, FileInformation> pair in items)
            {
                this.RemoveLoadingQueue(information, pair.Key);
            }
        }

        private void RemoveLoadingQueue(FileInformation information, StreamData data)
        {
            if (this._LoadingQueue.ContainsKey(data))
            {
                this._LoadingQueue.Remove(data);
            }
            if (this._AllBytesList.ContainsKey(data.Stream))
            {
                this._AllBytesList.Remove(data.Stream);
            }
            data.Dispose();
        }

        /// <summary>
        /// 読み込み対象を再構成する
        /// </summary>
        /// <param name="informations">再構成対象。存在しないものは削除し、存在するものはコレクションをそのまま利用する</param>
        public void MaintenanceLoadTarget(List<FileInformation> informations)
        {
            this.ThrowExceptionIfDisposed();

            // Cancels queued items that are absent from the list and releases completed ones,
            // again collecting before changing the collections; Cancel re-enters this lock. A
            // released item loses its ImageData and its stream, so a later Load of the same object
            // reads it again.
            lock (this._Exclusive)
            {
                List<FileInformation> deleteItems = new List<FileInformation>();

                // 存在しない情報要素をキャンセル
                foreach (KeyValuePair<StreamData, FileInformation> pair in this._LoadingQueue)
                {
                    if (!informations.Contains(pair.Value))
                    {
                        deleteItems.Add(pair.Value);
                    }
                }
                foreach (FileInformation info in deleteItems)
                {
                    this.Cancel(info);
                }
                deleteItems.Clear();

                // 存在しない情報要素を削除
                foreach (FileInformation info in this._CompletedFileInformations)
                {
                    if (!informations.Contains(info))
                    {
                        deleteItems.Add(info);
                    }
                }
                foreach (FileInformation item in deleteItems)
                {
                    item.ImageData.StreamSource.Dispose();
                    item.ImageData = null;
                    this._CompletedFileInformations.Remove(item);
                }
            }
        }
    }
}
