/*
 * Wraps a TWAIN data source manager for a WPF window. Initialize loads the manager library and
 * opens the manager, records any failure in m_LastError, and undoes everything through
 * Uninitialize on failure. Source lookups walk GetFirstSource and then GetNextSource until a call
 * fails: GetAllSources collects every identity, while FindSource stops at the first matching name.
 * CheckScannerName runs a one-off lookup on a temporary controller. Uninitialize, ReleaseResources
 * and Unload reset the same handle and entry-point fields, so running teardown again frees the
 * library at most once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
    public partial class Controller : IDisposable
    {
        public enum TargetScanner : int
        {
            Unspecified,
            Local,
            Network
        }

		/// <summary>
		/// Only sets fields; nothing is loaded until Initialize is called.
		/// </summary>
		public unsafe Controller( Window hParentWnd )
		{
			m_pDSM_Entry    = 0;
			m_hDSMDLL         = null;
			m_bLoad           = false;
			m_bOpenManager    = false;
			m_bSourceSelected = false;
            m_rcTwain        = 0;
            m_ParentWindow = hParentWnd;

            m_LastError = Error.Success;
            m_twAppID = new TwIdentity();
            m_twMatchID = new TwIdentity();
        }

        /// <summary>
        /// When disposing is false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        private unsafe void ReleaseResources()
		{
			CloseManager();

			if ( m_hDSMDLL != null )
			{
				NativeMethods.FreeLibrary( m_hDSMDLL );
				m_hDSMDLL = null;
			}

			m_pDSM_Entry  = 0;
			m_bLoad       = false;
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool Initialize()
		{
			bool bRet = false;

			if ( Load() )
			{
				if ( OpenManager() )
				{
					m_LastError = Error.Success;
					bRet = true;
				}
				else
				{
					m_LastError = Error.TwainOpenManager;
				}

			}
			else
			{
				m_LastError = Error.TwainLoad;
			}

			// Both failure paths end here, so a library that loaded before OpenManager failed is
			// still freed before false is returned.
			if ( m_LastError != Error.Success )
			{
				bRet = false;
				Uninitialize();
			}

			return bRet;
		}

		public unsafe void Uninitialize()
		{
			CloseManager();

			if ( m_hDSMDLL != null )
			{
				NativeMethods.FreeLibrary( m_hDSMDLL );
				m_hDSMDLL = null;
			}

			m_pDSM_Entry  = 0;
			m_bLoad       = false;
		}

		public ushort GetTwainRc()
		{
			return m_rcTwain;
		}

		public void SetParentWnd( Window hParentWnd )
		{
			m_ParentWindow = hParentWnd;
		}

		public Window GetParentWnd()
		{
			return m_ParentWindow;
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetAllSources( List<TwIdentity> tiaIdentities )
		{
			TwIdentity tiIdentity = null;
			tiaIdentities.Clear();

			// The list is cleared first, so when there is no first source the caller gets an empty
			// list and false.
			if ( GetFirstSource( ref tiIdentity ) == Error.Success ) {
                do
                {
                    tiaIdentities.Add( tiIdentity );
                } while (GetNextSource(ref tiIdentity) == Error.Success);
            }
            else
            {
                return false;
            }

            // The loop stops on any non-success result, and true is returned only if m_LastError
            // then holds NotFound rather than some other error.
            return (m_LastError == Error.NotFound);
		}

        [return : MarshalAs(UnmanagedType.U1)]
        public bool FindSource(string pkcScannerName, 
            [MarshalAs(UnmanagedType.U1)] bool bCompareFrontPart,
            TargetScanner Target, ref TwIdentity ptiIdentity)
        {
            TwIdentity twIdentity = new TwIdentity();

            if (GetFirstSource(ref twIdentity) != Error.Success)
            {
                return false;
            }

            while (true)
            {

                // Unspecified accepts every source. Otherwise a source must be a network scanner
                // exactly when Target is Network. For example, with Target Local a network scanner
                // gives (false == true) == false and is skipped.
                if ((Target == TargetScanner.Unspecified) ||
                    (((Target == TargetScanner.Network) == IsNetworkScanner(twIdentity.ProductName)) ==  true))
                {

                    if (bCompareFrontPart)
                    {
                        // This is a case-insensitive prefix match, so the name "abc" matches a
                        // product named "ABC-100".
                        if (twIdentity.ProductName.StartsWith(pkcScannerName, StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                    }
                    else
                    {

                        if (twIdentity.ProductName.Equals(pkcScannerName, StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                    }

                }

                if (GetNextSource(ref twIdentity) != Error.Success)
                {
                    return false;
                }
            }

            // The identity is copied out only when the caller passes a non-null reference.
            // CheckScannerName passes null and uses only the result.
            if (ptiIdentity != null)
            {
                ptiIdentity = twIdentity;
            }

            return true;
        }

		[return : MarshalAs(UnmanagedType.U1)]
		public static bool CheckScannerName(Window hWnd, string pkcScannerName, [MarshalAs(UnmanagedType.U1)] bool bCompareFrontPart)
		{
			// A null or empty name fails without loading the library.
			if( string.IsNullOrEmpty( pkcScannerName ) ){
				return false;
			}

			Controller     DsmController = new Controller( hWnd );
			try
			{
				if( !DsmController.Initialize() ){
					return false;
				}

	            bool bCheckScannerName = false;
	            TwIdentity TargetIdentity = null;
	            bCheckScannerName = DsmController.FindSource(pkcScannerName, bCompareFrontPart, Controller.TargetScanner.Unspecified, ref TargetIdentity);

				// Dispose in the finally block calls teardown again, but m_hDSMDLL is already null
				// by then, so FreeLibrary is not repeated.
				DsmController.Uninitialize();

				return bCheckScannerName;
			}
			finally
			{
				DsmController.Dispose();
			}
		}

		public Error GetLastError()
		{
			return m_LastError;
		}

		private unsafe void Unload()
		{
			if ( m_hDSMDLL != null )
			{
				NativeMethods.FreeLibrary( m_hDSMDLL );
				m_hDSMDLL = null;
			}

            m_pDSM_Entry = 0;
            m_bLoad = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Non-null only while the library is loaded, and checked before every FreeLibrary call.
        /// </summary>
        private unsafe HINSTANCE__* m_hDSMDLL;
        private TwIdentity m_twAppID;
        private bool m_bLoad;
        private bool m_bOpenManager;
        private bool m_bSourceSelected;
        /// <summary>
        /// Set to zero here and only read back through GetTwainRc.
        /// </summary>
        private ushort m_rcTwain;
        private TwIdentity m_twMatchID;
        private Window m_ParentWindow;
        private Error m_LastError;
	}
}
