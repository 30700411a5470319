/*
 * Keeps one lazily created handle for each of four named mutexes used to coordinate processes
 * around updating and RSS display. For each mutex, Lock... creates the handle on first use, waits
 * up to the given timeout and returns whether the wait succeeded. Close... releases ownership if
 * it is held, disposes the handle and clears the field so the next Lock creates a fresh one. The
 * four sections differ only in the mutex name. A Mutex belongs to the thread that acquired it, so
 * the thread that locks one should also be the one that closes it.
 */
using System;
using System.Threading;
using System.Security.AccessControl;

namespace Selnevel.QuickMenu.Common
{
    public static class MutexManager
    {
        /// <summary>
        /// The default wait, in milliseconds, for every Lock method.
        /// </summary>
        public const int DefaultTimeout = 100;

        private static Mutex _IJUpdateMutex;
        private static Mutex _IJUpdateTermMutex;
        private static Mutex _RssMutex;
        private static Mutex _RssDisplayingMutex;

        #region IJUpdate Mutex

        /// <summary>
        /// A name without the Global\ prefix lives in the session namespace, so these mutexes are
        /// shared only within one user session. The installer mutex opened in EasyPhotoPrintEx uses
        /// Global\ instead.
        /// </summary>
        private static void CreateIJUpdateMutex(bool IsInitiallyOwned, MutexSecurity Security = default(MutexSecurity))
        {
            bool createdNew;
            // createdNew is discarded, so the caller cannot tell whether this process created the
            // mutex. If IsInitiallyOwned is true and the mutex is new, the calling thread already
            // owns it, and the following WaitOne succeeds at once and adds a second ownership
            // count.
            _IJUpdateMutex = new Mutex(IsInitiallyOwned, "Selnevel Quick Menu - Updater IJUpdate Mutex", out createdNew, Security);
        }

        /// <summary>
        /// isInitiallyOwned and security matter only on the call that creates the handle; later
        /// calls reuse the handle and ignore them. The method returns false on timeout. An
        /// AbandonedMutexException from WaitOne, raised when the previous owner exited without
        /// releasing, is not caught here.
        /// </summary>
        public static Boolean LockIJUpdateMutex(Int32 milliseconds = DefaultTimeout, Boolean isInitiallyOwned = false, MutexSecurity security = null)
        {
            if (_IJUpdateMutex == null)
            {
                CreateIJUpdateMutex(isInitiallyOwned, security);
            }
            return _IJUpdateMutex.WaitOne(milliseconds, false);
        }

        public static void CloseIJUpdateMutex()
        {
            if (_IJUpdateMutex == null) return;
            // ReleaseMutex throws when the current thread does not own the mutex, for example
            // after a timed-out Lock or from a different thread. The empty catch absorbs that so
            // the handle is still disposed and the field cleared.
            try
            {
                _IJUpdateMutex.ReleaseMutex();
            }
            catch { }
            finally
            {
                _IJUpdateMutex.Dispose();
                _IJUpdateMutex = null;
            }
        }

        #endregion

        #region IJUpdate Term Mutex

        /// <summary>
        /// Same create, lock and close pattern as the IJUpdate mutex, under a different system
        /// name.
        /// </summary>
        private static void CreateIJUpdateTermMutex(Boolean isInitiallyOwned, MutexSecurity security = null)
        {
            Boolean createdNew;
            _IJUpdateTermMutex = new Mutex(isInitiallyOwned, "Selnevel Quick Menu - IJUpdate Term Mutex", out createdNew, security);
        }

        public static Boolean LockIJUpdateTermMutex(Int32 milliseconds = DefaultTimeout, Boolean isInitiallyOwned = false, MutexSecurity security = null)
        {
            if (_IJUpdateTermMutex == null)
            {
                CreateIJUpdateTermMutex(isInitiallyOwned, security);
            }
            return _IJUpdateTermMutex.WaitOne(milliseconds, false);
        }

        public static void CloseIJUpdateTermMutex()
        {
            if (_IJUpdateTermMutex == null) return;
            try
            {
                _IJUpdateTermMutex.ReleaseMutex();
            }
            catch { }
            finally
            {
                _IJUpdateTermMutex.Dispose();
                _IJUpdateTermMutex = null;
            }
        }

        #endregion

        #region Rss Mutex

        /// <summary>
        /// Same pattern again, for the RSS updater mutex.
        /// </summary>
        private static void CreateRssMutex(bool isInitiallyOwned, MutexSecurity security = null)
        {
            bool createdNew;
            _RssMutex = new Mutex(isInitiallyOwned, "Selnevel Quick Menu - Updater RSS Mutex", out createdNew, security);
        }

        public static Boolean LockRssMutex(Int32 milliseconds = DefaultTimeout, Boolean isInitiallyOwned = false, MutexSecurity security = null)
        {
            if (_RssMutex == null)
            {
                CreateRssMutex(isInitiallyOwned, security);
            }
            return _RssMutex.WaitOne(milliseconds, false);
        }

        public static void CloseRssMutex()
        {
            if (_RssMutex == null) return;
            try
            {
                _RssMutex.ReleaseMutex();
            }
            catch { }
            finally
            {
                _RssMutex.Dispose();
                _RssMutex = null;
            }
        }

        #endregion


        #region Rss Showing Mutex

        private static void CreateRssDisplayingMutex(bool isInitiallyOwned, MutexSecurity security = default(MutexSecurity))
        {
            bool createdNew;
            // Other processes must use exactly this string to share the mutex; the field and
            // method names do not appear in it.
            _RssDisplayingMutex = new Mutex(isInitiallyOwned, "Selnevel Quick Menu - Rss Showing Term Mutex", out createdNew, security);
        }

        public static Boolean LockRssDisplayingMutex(Int32 milliseconds = DefaultTimeout, Boolean isInitiallyOwned = false, MutexSecurity security = null)
        {
            if (_RssDisplayingMutex == null)
            {
                CreateRssDisplayingMutex(isInitiallyOwned, security);
            }
            return _RssDisplayingMutex.WaitOne(milliseconds, false);
        }

        public static void CloseRssDisplayingMutex()
        {
            if (_RssDisplayingMutex == null) return;
            try
            {
                _RssDisplayingMutex.ReleaseMutex();
            }
            catch { }
            finally
            {
                _RssDisplayingMutex.Dispose();
                _RssDisplayingMutex = null;
            }
        }

        #endregion
    }
}
