/*
 * Talks to the TWAIN data source manager through one entry point. Load resolves DSM_Entry from
 * TWAIN_32.DLL. OpenManager registers the application identity with the parent window, and
 * GetFirstSource then GetNextSource walk the source list until NotFound. CloseManager ends the
 * session. Load must succeed before any other call, because CallDSM calls m_pDSM_Entry without
 * checking it. m_bLoad and m_bOpenManager make repeated Load and OpenManager calls return at once,
 * and each manager call leaves its code in m_rcTwain.
 */
using System;
using System.Windows.Interop;

namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	/// <summary>
	/// The data source manager half of the controller: loading TWAIN_32.DLL, opening and closing
	/// the manager and walking its source list through DSM_Entry.
	/// </summary>
	public partial class Controller
	{
		private const uint DG_CONTROL = 0x0001;
		private const ushort DAT_PARENT = 0x0004;
		private const ushort DAT_IDENTITY = 0x0003;
		private const ushort MSG_GETFIRST = 0x0004;
		private const ushort MSG_GETNEXT = 0x0005;
		private const ushort MSG_OPENDSM = 0x0301;
		private const ushort MSG_CLOSEDSM = 0x0302;
		private const ushort TWRC_SUCCESS = 0;
		private const ushort TWRC_ENDOFLIST = 7;

		// DSM_Entry, kept as an address as the native code did
		private nint m_pDSM_Entry;

		private unsafe bool Load()
		{
			if (m_bLoad)
			{
				return true;
			}

			fixed (char* path = "TWAIN_32.DLL")
			{
				m_hDSMDLL = NativeMethods.LoadLibraryW(path);
			}
			if (m_hDSMDLL == null)
			{
				return false;
			}

			fixed (byte* name = System.Text.Encoding.ASCII.GetBytes("DSM_Entry\0"))
			{
				m_pDSM_Entry = (nint)NativeMethods.GetProcAddress(m_hDSMDLL, (sbyte*)name);
			}
			if (m_pDSM_Entry == 0)
			{
				// m_bLoad stays false, so the next Load tries again.
				Unload();
				return false;
			}

			m_bLoad = true;
			return true;
		}

		private unsafe bool OpenManager()
		{
			if (m_bOpenManager)
			{
				return true;
			}

			m_twAppID.Clear();
			m_twAppID.Version.MajorNum = 1;
			m_twAppID.Version.Info = "Quick Menu";
			m_twAppID.ProtocolMajor = 1;
			m_twAppID.ProtocolMinor = 9;
			// The value works out to 0x0003.
			m_twAppID.SupportedGroups = DG_CONTROL | 0x0002;
			m_twAppID.Manufacturer = "Selnevel";
			m_twAppID.ProductFamily = "Quick Menu";
			m_twAppID.ProductName = "Quick Menu";

			// Without a parent window, a zero handle is passed. The manager receives the address
			// of this handle as its DAT_PARENT data.
			IntPtr hWnd = m_ParentWindow == null ? IntPtr.Zero : new WindowInteropHelper(m_ParentWindow).Handle;
			TW_IDENTITY appID;
			m_twAppID.GetData(&appID);
			// Manager-level operations pass a null destination.
			m_rcTwain = CallDSM(&appID, null, DG_CONTROL, DAT_PARENT, MSG_OPENDSM, &hWnd);
			// The manager assigns the application its id on open.
			m_twAppID.SetData(&appID);

			// Any code other than TWRC_SUCCESS leaves the manager closed, and that code stays in
			// m_rcTwain.
			m_bOpenManager = (m_rcTwain == TWRC_SUCCESS);
			return m_bOpenManager;
		}

		private unsafe void CloseManager()
		{
			// When the manager was never opened or there is no entry point, there is nothing to
			// send, so only the flag is cleared.
			if (!m_bOpenManager || m_pDSM_Entry == 0)
			{
				m_bOpenManager = false;
				return;
			}

			IntPtr hWnd = m_ParentWindow == null ? IntPtr.Zero : new WindowInteropHelper(m_ParentWindow).Handle;
			TW_IDENTITY appID;
			m_twAppID.GetData(&appID);
			m_rcTwain = CallDSM(&appID, null, DG_CONTROL, DAT_PARENT, MSG_CLOSEDSM, &hWnd);
			// Both flags are cleared whatever MSG_CLOSEDSM returns.
			m_bOpenManager = false;
			m_bSourceSelected = false;
		}

		private Error GetFirstSource(ref TwIdentity ptiIdentity)
		{
			return GetSource(MSG_GETFIRST, ref ptiIdentity);
		}

		private Error GetNextSource(ref TwIdentity ptiIdentity)
		{
			return GetSource(MSG_GETNEXT, ref ptiIdentity);
		}

		/// <summary>
		/// Each source found is a new TwIdentity, so the ones already handed out keep their values.
		/// </summary>
		private unsafe Error GetSource(ushort msg, ref TwIdentity ptiIdentity)
		{
			if (!m_bOpenManager)
			{
				m_LastError = Error.TwainOpenManager;
				return m_LastError;
			}

			TW_IDENTITY appID;
			// The source starts zeroed, and the manager fills it on success.
			TW_IDENTITY source = new TW_IDENTITY();
			m_twAppID.GetData(&appID);
			m_rcTwain = CallDSM(&appID, null, DG_CONTROL, DAT_IDENTITY, msg, &source);
			if (m_rcTwain == TWRC_SUCCESS)
			{
				ptiIdentity = new TwIdentity();
				ptiIdentity.SetData(&source);
				m_LastError = Error.Success;
			}
			else if (m_rcTwain == TWRC_ENDOFLIST)
			{
				// TWRC_ENDOFLIST ends the walk normally, while every other failure code maps to
				// TwainGetSource.
				m_LastError = Error.NotFound;
			}
			else
			{
				m_LastError = Error.TwainGetSource;
			}
			return m_LastError;
		}

		/// <summary>
		/// Network scanners are listed by the driver with "Network" in their product name.
		/// </summary>
		private static bool IsNetworkScanner(string productName)
		{
			// "Selnevel Network Scanner" and "network scan" both match, while null does not.
			return productName != null && productName.IndexOf("Network", StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private unsafe ushort CallDSM(TW_IDENTITY* pOrigin, TW_IDENTITY* pDest, uint DG, ushort DAT, ushort MSG, void* pData)
		{
			// DSM_Entry is called with the stdcall convention.
			var entry = (delegate* unmanaged[Stdcall]<TW_IDENTITY*, TW_IDENTITY*, uint, ushort, ushort, void*, ushort>)m_pDSM_Entry;
			return entry(pOrigin, pDest, DG, DAT, MSG, pData);
		}
	}
}
