/*
 * Base WPF application class that keeps the UI culture and the localized resources in step, and
 * can detect a second running copy of a program. Culture changes made here go through the private
 * Culture setter, which updates the calling thread's UI culture and passes the culture to
 * CultureResources, whose CultureChanged event is relayed here. Duplicate-start detection needs a
 * derived class to set MultiplexStartMutexName after this constructor has emptied it, then call
 * IsDuplicateExecution. The mutex acquired there stays in a static field until OnExit releases it.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using Selnevel.QuickMenu.Language.Cultures;
using System.Security.AccessControl;

namespace Selnevel.QuickMenu.Common
{
    public class Application : System.Windows.Application
    {
        /// <summary>
        /// アプリケーションのCultureが代わった時
        /// </summary>
        public static event Action CultureChanged
        {
            add { CultureResources.CultureChanged += value; }
            remove { CultureResources.CultureChanged -= value; }
        }

        /// <summary>
        /// アプリケーションの多重起動を防止するためのミューテックス名
        /// </summary>
        public static string MultiplexStartMutexName { get; protected set; }

        /// <summary>
        /// アプリケーションに設定されているカルチャ
        /// </summary>
        public static CultureInfo Culture
        {
            get { return LORRIVIO.Properties.Resources.Culture; }
            private set
            {
                // Only the thread running this setter gets the new UI culture; other threads keep
                // theirs.
                Thread.CurrentThread.CurrentUICulture = value;
                CultureResources.ChangeCulture(value);
            }
        }

        /// <summary>
        /// アプリケーションの多重起動を防止するためのミューテックス
        /// </summary>
        protected static Mutex MultiplexStartMutex;

        static Application()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Application()
        {
            Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            MultiplexStartMutexName = string.Empty;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~Application()
        {
        }

        /// <summary>
        /// カルチャを変える
        /// </summary>
        /// <param name="name">変えるべきカルチャの名前</param>
        public static void ChangeCulture(string name)
        {
            // new CultureInfo throws for a name the system does not recognize, before the setter
            // runs, so the culture is left unchanged.
            Culture = new CultureInfo(name);
        }

        /// <summary>
        /// カルチャを変える
        /// </summary>
        /// <param name="culture">変えるべきカルチャのコード</param>
        /// <see cref="System.Windows.Input.InputLanguageCollection"/>
        public static void ChangeCulture(int culture)
        {
            Culture = new CultureInfo(culture);
        }

        /// <summary>
        /// 二重起動かどうか
        /// </summary>
        protected bool IsDuplicateExecution(MutexSecurity security = null)
        {
            if (MultiplexStartMutexName.Length != 0)
            {
                bool bCreate;
                MultiplexStartMutex = new Mutex(false, MultiplexStartMutexName, out bCreate, security);

                // A zero timeout tests the mutex without waiting. If another process holds it,
                // this is a second instance, so the handle is closed and true is returned.
                // Otherwise this process now owns the mutex until CloseMultiplexStartMutex
                // releases it.
                if (false == MultiplexStartMutex.WaitOne(0, false))
                {
                    MultiplexStartMutex.Close();
                    MultiplexStartMutex = null;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 多重起動防止Mutex閉じる
        /// </summary>
        protected void CloseMultiplexStartMutex()
        {
            if (MultiplexStartMutex != null)
            {
                MultiplexStartMutex.ReleaseMutex();
                MultiplexStartMutex.Close();
                MultiplexStartMutex = null;
            }
        }

        /// <summary>
        /// Application 終了時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            CloseMultiplexStartMutex();
        }
    }
}
