/*
 * Disposable wrapper around a Mutex so that a using block releases and closes it. The constructors
 * mirror those of Mutex, and the WaitOne overloads forward to the wrapped mutex. Release has to
 * happen on the thread that acquired the mutex.
 */
using System;
using System.Security.AccessControl;
using System.Threading;

namespace Selnevel.QuickMenu.Common
{
    public class SafeMutex : IDisposable
    {
        private Mutex _Mutex;

        public Mutex Mutex { get { return _Mutex; } }

        public SafeMutex() { _Mutex = new Mutex(); }
        public SafeMutex(bool initiallyOwned) { _Mutex = new Mutex(initiallyOwned); }
        public SafeMutex(bool initiallyOwned, string name) { _Mutex = new Mutex(initiallyOwned, name); }
        public SafeMutex(bool initiallyOwned, string name, out bool createdNew) { _Mutex = new Mutex(initiallyOwned, name, out createdNew); }
        public SafeMutex(bool initiallyOwned, string name, out bool createdNew, MutexSecurity mutexSecurity) { _Mutex = new Mutex(initiallyOwned, name, out createdNew, mutexSecurity); }
        /// <summary>
        /// The wrapper takes over the given mutex and closes it on Dispose.
        /// </summary>
        public SafeMutex(Mutex mutex) { _Mutex = mutex; }

        public void Dispose()
        {
            if (_Mutex != null)
            {
                try
                {
                    // The exception Mutex throws when the calling thread does not own it is
                    // ignored, so disposing without ever acquiring still closes the handle. The
                    // field is then nulled, so a second Dispose does nothing.
                    try { _Mutex.ReleaseMutex(); }
                    catch { }
                }
                finally
                {
                    _Mutex.Close();
                    _Mutex.Dispose();
                    _Mutex = null;
                }
            }
        }

        public bool WaitOne()
        {
            // After Dispose, or when built around a null mutex, every WaitOne overload returns
            // true at once without taking any lock.
            return (_Mutex == null) ? true : _Mutex.WaitOne();
        }

        public bool WaitOne(int millisecondsTimeout)
        {
            return (_Mutex == null) ? true : _Mutex.WaitOne(millisecondsTimeout);
        }

        public bool WaitOne(TimeSpan timeout)
        {
            return (_Mutex == null) ? true : _Mutex.WaitOne(timeout);
        }

        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            return (_Mutex == null) ? true : _Mutex.WaitOne(millisecondsTimeout, exitContext);
        }

        public bool WaitOne(TimeSpan timeout, bool exitContext)
        {
            return (_Mutex == null) ? true : _Mutex.WaitOne(timeout, exitContext);
        }
    }
}
