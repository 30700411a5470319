/*
 * Wraps native objects for an updater program. Most methods take a raw pointer and read or write a
 * field at a fixed byte offset, or pass the sub-object found there to another helper, so callers
 * must supply a live object of the stated type. The main groups are the RSS update manager and its
 * thread parameters, download-order and info-record containers, application startup and shutdown,
 * and C++/CLI module load and unload bookkeeping. The containers use either a three-word vector
 * (first, last, end) or a tree whose root sits in a head node. ExitInstance tears the application
 * down in a fixed order that ends with releasing four mutexes. Module unload counts app domains
 * with interlocked operations, so only the last domain uninitializes the default domain.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
	internal unsafe static char* getUserSettingsString(CUserSettings* p)
	{
		// The string object sits inside the settings at byte offset 40. Only its buffer pointer is
		// returned, so the pointer stays valid only while that string is left unchanged.
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 40));
	}

	/// <summary>
	/// Resets the manager for reuse. Two counters are zeroed, the embedded settings are freed, and
	/// the download orders and the timer wrapper are released. The separate settings object is
	/// freed only when bClearSettings is nonzero.
	/// </summary>
	internal unsafe static void clearRssUpdateManager(CRssUpdateManager* p, int bClearSettings)
	{
		*(int*)((nint)p + 64) = 0;
		*(int*)((nint)p + 60) = 0;
		// The settings at offset 8 are embedded in the manager. The ones read from offset 4 below
		// are reached through a pointer and may be absent.
		freeRssSettings((CRssSettings*)((nint)p + 8));
		if (bClearSettings != 0)
		{
			// Offset 4 holds a pointer, not an embedded object, so a zero value means there is
			// nothing to free.
			uint settings = (uint)(*(int*)((nint)p + 4));
			if (settings != 0)
			{
				freeRssSettings(settings);
			}
		}
		// The download-order vector is released before the timer at offset 72 is killed.
		releaseDownloadOrders((std.RssDownloadOrderVector*)((nint)p + 180));
		killTimerProc((CTimWrapper*)((nint)p + 72));
	}

	/// <summary>
	/// Reports the scheduled task's status, or 1 when it cannot be checked.
	/// </summary>
	internal unsafe static int checkRssTaskStatus(CRssUpdateManager* p)
	{
		*(int*)((nint)p + 176) = 1;
		// Despite its declared type, this points to the CTimWrapper embedded at offset 72, and
		// every use casts it back to that type.
		CRssUpdateManager* timWrapper = (CRssUpdateManager*)((nint)p + 72);
		// Stays 1 when the task is not installed or the task scheduler is unsupported. In either
		// case checkTaskStatus is never called.
		int result = 1;
		// The install check runs first. With &&, isTaskSchedulerSupported is only consulted for an
		// installed task.
		if (isTaskInstalled((CTimWrapper*)timWrapper) != 0 && isTaskSchedulerSupported() != 0)
		{
			result = checkTaskStatus((CTimWrapper*)timWrapper, 0);
		}
		return result;
	}

	/// <summary>
	/// Runs the download order through runBitsCommand and returns 0 or E_FAIL. The order's source
	/// (offset 12) and destination (offset 16) must both be non-null and non-empty strings, and the
	/// task must be installed. Otherwise nothing runs and E_FAIL comes back.
	/// </summary>
	internal unsafe static int updateToLatestVersion(CRssUpdateManager* p, _DOWNLOAD_ORDER_* order, __MIDL_IBackgroundCopyJob2_0005* pID4Proxy, uint* dwRetCode)
	{
		if (isTaskInstalled((CTimWrapper*)((nint)p + 72)) == 0)
		{
			// -2147467259 is the standard COM HRESULT E_FAIL.
			return -2147467259;
		}
		uint source = (uint)(*(int*)((nint)order + 12));
		// With a limit of int.MaxValue, wcsnlen here only tests whether the string is empty; a
		// length of 0 means an empty source.
		if (source != 0 && wcsnlen(source, 2147483647u) != 0)
		{
			uint destination = (uint)(*(int*)((nint)order + 16));
			if (destination != 0 && wcsnlen(destination, 2147483647u) != 0)
			{
				*(int*)((nint)order + 8) = (int)pID4Proxy;
				// The proxy is stored in the order at offset 8 only for the length of this call.
				// Right after the call it is cleared, so the order keeps no pointer to it.
				int hr = runBitsCommand((CTimWrapper*)((nint)p + 72), order);
				*(int*)dwRetCode = *(int*)((nint)p + 80);
				*(int*)((nint)order + 8) = 0;
				// Success needs both a non-negative HRESULT and a return code below 100. The code
				// is compared as unsigned, so a negative code counts as a huge value and fails.
				// For example, hr = 0 with code 5 gives 0, while hr = 0 with code -1 gives E_FAIL.
				int result;
				if (hr >= 0 && (uint)(*(int*)dwRetCode) < 100u)
				{
					result = 0;
				}
				else
				{
					result = -2147467259;
				}
				return result;
			}
		}
		return -2147467259;
	}

	/// <summary>
	/// Empties a vector laid out as first (offset 0), last (4) and end of capacity (8). Storage is
	/// freed only when first is non-null, then all three words are zeroed, so a second call is
	/// harmless.
	/// </summary>
	internal unsafe static void clearDownloadOrderList(std.RssDownloadOrderVector* list)
	{
		if (*(int*)list != 0)
		{
			// Iterators are orphaned before the storage they point into is deleted.
			orphanAllIterators((std._Container_base0*)list);
			operator_delete((void*)(*(int*)list));
		}
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
	}

	/// <summary>
	/// Appends one element pointer (4 bytes) to the vector. The first branch handles _Val pointing
	/// into the vector's own storage, that is first &lt;= _Val &lt; last. It saves the element's
	/// index before reserving, then re-reads the element through the current base. This way the
	/// right element is copied even if reserveDownloadOrders moves the storage.
	/// </summary>
	internal unsafe static void pushBackDownloadOrder(std.RssDownloadOrderVector* p, CRssDownloadOrder** _Val)
	{
		uint last = (uint)(*(int*)((nint)p + 4));
		if ((nuint)_Val < last && (uint)(*(int*)p) <= (nuint)_Val)
		{
			// Turns a byte distance into an element index. For example, first = 0x1000 and _Val =
			// 0x1008 give (8 >> 2) = 2.
			nint index = (nint)_Val - *(int*)p >> 2;
			// Extra room is reserved only when last has reached the end of capacity at offset 8.
			if ((int)last == *(int*)((nint)p + 8))
			{
				reserveDownloadOrders(p, 1u);
			}
			// The address is rebuilt from the index and the base read after the reserve call. For
			// index 2 it is base + 8.
			CRssDownloadOrder** source = (CRssDownloadOrder**)(index * 4 + *(int*)p);
			CRssDownloadOrder** target = (CRssDownloadOrder**)(*(int*)((nint)p + 4));
			CRssDownloadOrder** allocated = target;
			// The flag is set only after the copy, so the finally block frees target only if the
			// copy threw. Copying a pointer here does not throw, so in practice the delete branch
			// is skipped.
			bool constructed = false;
			try
			{
				// A null target is skipped, yet last is still advanced by 4 below.
				if (target != null)
				{
					*(int*)target = *(int*)source;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					operator_delete((void*)allocated, (void*)target);
				}
			}
			*(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4;
		}
		else
		{
			// In this branch _Val lies outside the vector, so it stays valid across the reserve
			// call and is read directly.
			if ((int)last == *(int*)((nint)p + 8))
			{
				reserveDownloadOrders(p, 1u);
			}
			void* target = (void*)(*(int*)((nint)p + 4));
			CRssDownloadOrder** allocated = (CRssDownloadOrder**)target;
			bool constructed = false;
			try
			{
				if (target != null)
				{
					*(int*)target = *(int*)_Val;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					operator_delete((void*)allocated, target);
				}
			}
			*(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4;
		}
	}

	/// <summary>
	/// The size argument is ignored; the whole block is released with a single operator_delete.
	/// </summary>
	internal unsafe static void deallocateDownloadOrders(std.RssDownloadOrderAllocator* p, CRssDownloadOrder** _Ptr, uint __unnamed001)
	{
		operator_delete((void*)_Ptr);
	}

	/// <summary>
	/// Copies the pointers from [_First, _Last) to _Ptr and returns the address just past the last
	/// one written. For example, 3 elements give 12 bytes and a result of _Ptr + 12. memmove is
	/// used, so the ranges may overlap.
	/// </summary>
	internal unsafe static CRssDownloadOrder** moveDownloadOrders(std.RssDownloadOrderVector* p, CRssDownloadOrder** _First, CRssDownloadOrder** _Last, CRssDownloadOrder** _Ptr)
	{
		// Rounds the byte distance down to whole 4-byte elements before converting back to bytes.
		uint size = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
		return (CRssDownloadOrder**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size);
	}

	/// <summary>
	/// Returns 1 only when all six fields are nonzero: the words at offsets 4, 8, 12, 16 and 84,
	/// and the 64-bit value at offset 24. Unlike isThreadParamReady, it does not ask the manager
	/// anything.
	/// </summary>
	internal unsafe static int isThreadParamValid(CRssUpdateThreadParam* p)
	{
		int result;
		if (*(int*)((nint)p + 4) != 0 && *(int*)((nint)p + 8) != 0 && *(long*)((nint)p + 24) != 0L && *(int*)((nint)p + 12) != 0 && *(int*)((nint)p + 16) != 0 && *(int*)((nint)p + 84) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Checks the same fields as isThreadParamValid. Once they pass, it defers to
	/// isRssUpdateManagerReady on the manager pointer at offset 16. The manager is called only when
	/// that pointer is non-null and the word at offset 84 is set; otherwise the result is 0.
	/// </summary>
	internal unsafe static int isThreadParamReady(CRssUpdateThreadParam* p)
	{
		if (*(int*)((nint)p + 4) != 0 && *(int*)((nint)p + 8) != 0 && *(long*)((nint)p + 24) != 0L && *(int*)((nint)p + 12) != 0)
		{
			CRssUpdateManager* manager = (CRssUpdateManager*)(*(int*)((nint)p + 16));
			if (manager != null && *(int*)((nint)p + 84) != 0)
			{
				return isRssUpdateManagerReady(manager);
			}
		}
		return 0;
	}

	/// <summary>
	/// The HRESULT at offset 100 is reset to E_FAIL by clearThreadParam.
	/// </summary>
	internal unsafe static void setThreadParamResult(CRssUpdateThreadParam* p, int hrResult)
	{
		*(int*)((nint)p + 100) = hrResult;
	}

	internal unsafe static void setThreadParamNewing(CRssUpdateThreadParam* p, int bNewing)
	{
		*(int*)((nint)p + 96) = bNewing;
	}

	/// <summary>
	/// Destroys and deletes the owned manager, then zeroes the pointer and state fields. The result
	/// at offset 100 is set to E_FAIL, so a cleared parameter never reports success until
	/// setThreadParamResult runs. The embedded settings at offset 32 are freed only when
	/// bClearSettings is nonzero.
	/// </summary>
	internal unsafe static void clearThreadParam(CRssUpdateThreadParam* p, int bClearSettings)
	{
		CRssUpdateManager* manager = (CRssUpdateManager*)(*(int*)((nint)p + 16));
		if (manager != null)
		{
			// The manager is destroyed before its memory is deleted, and the pointer is zeroed
			// straight afterwards, so a repeat call finds null and deletes nothing.
			destroyRssUpdateManager(manager);
			operator_delete((void*)manager);
		}
		*(int*)((nint)p + 16) = 0;
		*(int*)p = 0;
		*(int*)((nint)p + 4) = 0;
		*(int*)((nint)p + 8) = 0;
		*(long*)((nint)p + 24) = 0L;
		*(int*)((nint)p + 12) = 0;
		*(int*)((nint)p + 88) = 0;
		*(int*)((nint)p + 92) = 0;
		*(int*)((nint)p + 96) = 0;
		*(int*)((nint)p + 100) = -2147467259;
		*(int*)((nint)p + 84) = 0;
		if (bClearSettings != 0)
		{
			freeRssSettings((CRssSettings*)((nint)p + 32));
		}
	}

	/// <summary>
	/// The string sits at offset 28 of the device data. The buffer pointer returned is tied to that
	/// string's lifetime.
	/// </summary>
	internal unsafe static char* getDeviceDataString(CDeviceData* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 28));
	}

	/// <summary>
	/// Shuts the application down in a fixed order. First the state is set to Exiting, then the app
	/// and the resource DLL are finalized, COM is uninitialized, and two handles are closed. Last,
	/// the four mutexes at offsets 200, 212, 224 and 236 are released. The return value is
	/// exitAppBase's, which is always 1.
	/// </summary>
	internal unsafe static int ExitInstance(CGARVOZAApp* p)
	{
		// The state is marked Exiting first, so it already reads Exiting while the later teardown
		// steps run.
		setAppState((CAppState*)((nint)p + 260), CAppState.APP_STATE.Exiting);
		finalizeApp(p);
		freeResourceDll((CSMEXAppBase*)p);
		CoUninitialize();
		closeAppHandle((CSMEXAppBase*)p);
		finalizeImp(p);
		// The handle is zeroed after closing, so a later close attempt finds 0 and skips
		// CloseHandle.
		uint handle = (uint)(*(int*)((nint)p + 248));
		if (handle != 0)
		{
			CloseHandle(handle);
			*(int*)((nint)p + 248) = 0;
		}
		// All four mutex objects are released whether or not they are held. The same offsets back
		// the wait and lock helpers below.
		releaseMutex((CGenericMutex*)((nint)p + 200));
		releaseMutex((CGenericMutex*)((nint)p + 212));
		releaseMutex((CGenericMutex*)((nint)p + 224));
		releaseMutex((CGenericMutex*)((nint)p + 236));
		return exitAppBase((CSMEXAppBase*)p);
	}

	internal unsafe static uint waitAppMutex(CGARVOZAApp* p, uint dwMilliseconds)
	{
		// Waits on the mutex at offset 200 for up to dwMilliseconds and returns whatever waitMutex
		// reports.
		return waitMutex((CGenericMutex*)((nint)p + 200), dwMilliseconds);
	}

	internal unsafe static int isAppMutexLocked(CGARVOZAApp* p)
	{
		return isMutexLocked((CGenericMutex*)((nint)p + 200));
	}

	internal unsafe static uint waitUpdateMutex(CGARVOZAApp* p, uint dwMilliseconds)
	{
		// The update mutex at offset 212 is also released by ExitInstance.
		return waitMutex((CGenericMutex*)((nint)p + 212), dwMilliseconds);
	}

	internal unsafe static void releaseUpdateMutex(CGARVOZAApp* p)
	{
		releaseMutex((CGenericMutex*)((nint)p + 212));
	}

	internal unsafe static uint waitXmlMutex(CGARVOZAApp* p, uint dwMilliseconds)
	{
		// The XML mutex sits at offset 224.
		return waitMutex((CGenericMutex*)((nint)p + 224), dwMilliseconds);
	}

	internal unsafe static int isXmlMutexLocked(CGARVOZAApp* p)
	{
		return isMutexLocked((CGenericMutex*)((nint)p + 224));
	}

	internal unsafe static uint waitSecurityInfoMutex(CGARVOZAApp* p, uint dwMilliseconds)
	{
		// The security-info mutex sits at offset 236.
		return waitMutex((CGenericMutex*)((nint)p + 236), dwMilliseconds);
	}

	internal unsafe static void releaseSecurityInfoMutex(CGARVOZAApp* p)
	{
		releaseMutex((CGenericMutex*)((nint)p + 236));
	}

	/// <summary>
	/// Returns 0 without touching the culture if the user settings cannot be read. Otherwise it
	/// switches the managed culture using the string at offset 360 and the default language, and
	/// returns 1.
	/// </summary>
	internal unsafe static int InitInstance(CGARVOZAApp* p)
	{
		if (readUserSettings(p) == 0)
		{
			return 0;
		}
		// Both native buffers are copied into managed strings before the call, so ChangeCulture
		// holds no native pointers.
		ManagedHelper.ChangeCulture(new string(getStringBuffer((ATL.CSimpleStringW*)((nint)p + 360))), new string(getDefaultLanguage()));
		return 1;
	}

	internal unsafe static void setRssAutoUpdating(CGARVOZAApp* p, int bRssAutoUpdating)
	{
		// The updater state is embedded at offset 260, the same object ExitInstance treats as a
		// CAppState. This flag lands at offset 20 of it.
		setRssAutoUpdating((CUpdaterAppState*)((nint)p + 260), bRssAutoUpdating);
	}

	internal unsafe static void setRssManualUpdating(CGARVOZAApp* p, int bRssManualUpdating)
	{
		setRssManualUpdating((CUpdaterAppState*)((nint)p + 260), bRssManualUpdating);
	}

	internal unsafe static void setIJUpdating(CGARVOZAApp* p, int bIJUpdating)
	{
		setIJUpdating((CUpdaterAppState*)((nint)p + 260), bIJUpdating);
	}

	/// <summary>
	/// Follows the same three-word vector layout and empty-then-zero steps as
	/// clearDownloadOrderList.
	/// </summary>
	internal unsafe static void clearSupportEnvInfoList(std.SupportEnvInfoVector* list)
	{
		if (*(int*)list != 0)
		{
			orphanAllIterators((std._Container_base0*)list);
			operator_delete((void*)(*(int*)list));
		}
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
	}

	internal unsafe static void deallocateSupportEnvInfo(std.SupportEnvInfoAllocator* p, _SUPPORTENVINFO* _Ptr, uint __unnamed001)
	{
		operator_delete((void*)_Ptr);
	}

	/// <summary>
	/// The allocator is the object at offset 12 of the vector. The copy itself is handed to
	/// uncheckedMoveSupportEnvInfo.
	/// </summary>
	internal unsafe static _SUPPORTENVINFO* moveSupportEnvInfo(std.SupportEnvInfoVector* p, _SUPPORTENVINFO* _First, _SUPPORTENVINFO* _Last, _SUPPORTENVINFO* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return uncheckedMoveSupportEnvInfo(_First, _Last, _Ptr, (std.SupportEnvInfoAllocator*)((nint)p + 12), 0, tag);
	}

	internal unsafe static uint GetApplicationRecoveryPingInterval(CWinApp* p)
	{
		// A fixed 5000 is returned regardless of p.
		return 5000u;
	}

	internal unsafe static void* GetApplicationRecoveryParameter(CWinApp* p)
	{
		return null;
	}

	internal unsafe static uint GetApplicationRestartFlags(CWinApp* p)
	{
		return 0u;
	}

	internal unsafe static int RestoreAutosavedFilesAtRestart(CWinApp* p)
	{
		// Each of these six flag tests masks a single bit of the word at offset 172 and returns
		// the masked value, not 0 or 1. Here a set flag returns 32, so callers must test for
		// nonzero rather than compare with 1.
		return (*(int*)((nint)p + 172)) & 32;
	}

	internal unsafe static int ReopenPreviousFilesAtRestart(CWinApp* p)
	{
		return (*(int*)((nint)p + 172)) & 16;
	}

	internal unsafe static int SupportsAutosaveAtInterval(CWinApp* p)
	{
		return (*(int*)((nint)p + 172)) & 8;
	}

	internal unsafe static int SupportsAutosaveAtRestart(CWinApp* p)
	{
		return (*(int*)((nint)p + 172)) & 4;
	}

	internal unsafe static int SupportsApplicationRecovery(CWinApp* p)
	{
		return (*(int*)((nint)p + 172)) & 2;
	}

	internal unsafe static int SupportsRestartManager(CWinApp* p)
	{
		// Bit 1 is the lowest of the six flags, with bits 2, 4, 8, 16 and 32 tested by the methods
		// above.
		return (*(int*)((nint)p + 172)) & 1;
	}

	/// <summary>
	/// Unlike enableWnd and disableWnd, this accepts a null window and then returns a null handle.
	/// Otherwise it returns the handle stored at offset 32.
	/// </summary>
	internal unsafe static HWND__* GetSafeHwnd(CWnd* p)
	{
		int handle;
		if (p == null)
		{
			handle = 0;
		}
		else
		{
			handle = *(int*)((nint)p + 32);
		}
		return (HWND__*)handle;
	}

	internal unsafe static void* operatorNewArray(uint nSize)
	{
		return operator_new(nSize);
	}

	internal unsafe static void operatorDeleteArray(void* p)
	{
		operator_delete(p);
	}

	internal unsafe static void registerAtExit()
	{
		_atexit_m((delegate*<void>)(&atExitCallback));
	}

	internal unsafe static void setRssAutoUpdating(CUpdaterAppState* p, int bRssAutoUpdating)
	{
		*(int*)((nint)p + 20) = bRssAutoUpdating;
	}

	internal unsafe static void setRssManualUpdating(CUpdaterAppState* p, int bRssManualUpdating)
	{
		*(int*)((nint)p + 24) = bRssManualUpdating;
	}

	internal unsafe static void setIJUpdating(CUpdaterAppState* p, int bIJUpdating)
	{
		*(int*)((nint)p + 28) = bIJUpdating;
	}

	/// <summary>
	/// Only counts the parameters, incrementing the word at offset 44. The text, flag and
	/// last-parameter arguments are ignored.
	/// </summary>
	internal unsafe static void ParseParam(CUpdaterCmdLineInfo* p, char* pszParam, int bFlag, int bLast)
	{
		*(int*)((nint)p + 44) = (*(int*)((nint)p + 44)) + 1;
	}

	internal unsafe static CRuntimeClass* GetRuntimeClass()
	{
		return getThisClass();
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(CUpdaterWnd* p)
	{
		return getThisMessageMap();
	}

	/// <summary>
	/// Computes how long to wait until tsBaseDate plus the RSS interval. If that moment has already
	/// passed, 10 units are used. The count is then multiplied by -10,000,000 and the method always
	/// returns 1. Example: interval 3600, base 1000 and now 2000 give 4600 &gt; 2000, so 3600 +
	/// (1000 - 2000) = 2600, which becomes -26,000,000,000. When the time is overdue the result is
	/// -100,000,000.
	/// </summary>
	internal unsafe static int calcRssTimerDueTime(CUpdaterWnd* p, long tsBaseDate, _LARGE_INTEGER* liElapse)
	{
		long now = getCurrentTime();
		// The check uses <= so that exactly reaching the due moment also takes the 10-unit
		// fallback.
		if (getRssUpdateInterval() + tsBaseDate <= now)
		{
			*(long*)liElapse = 10L;
		}
		else
		{
			*(long*)liElapse = getRssUpdateInterval() + (tsBaseDate - now);
		}
		*(long*)liElapse = *(long*)liElapse * -10000000L;
		return 1;
	}

	/// <summary>
	/// Same calculation as calcRssTimerDueTime but with the check interval. For example, interval
	/// 60, base 100 and now 200 give 160 &lt;= 200, so the overdue value -100,000,000 is used.
	/// </summary>
	internal unsafe static int calcCheckTimerDueTime(CUpdaterWnd* p, long tsBaseDate, _LARGE_INTEGER* liElapse)
	{
		long now = getCurrentTime();
		if (getCheckInterval() + tsBaseDate <= now)
		{
			*(long*)liElapse = 10L;
		}
		else
		{
			*(long*)liElapse = getCheckInterval() + (tsBaseDate - now);
		}
		*(long*)liElapse = *(long*)liElapse * -10000000L;
		return 1;
	}

	internal unsafe static void enableWnd(CWnd* p)
	{
		// Reads the handle at offset 32 without a null check, so p must be a live window.
		EnableWindow(*(int*)((nint)p + 32), 1);
	}

	internal unsafe static void disableWnd(CWnd* p)
	{
		EnableWindow(*(int*)((nint)p + 32), 0);
	}

	/// <summary>
	/// Exchanges no data.
	/// </summary>
	internal unsafe static void DoDataExchange(CWnd* p, CDataExchange* pDX)
	{
	}

	internal unsafe static void OnEndSession(CWnd* p, int bEnding)
	{
		handleEndSession(p);
	}

	internal unsafe static char* getPath(CInstallInfoBase* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 12));
	}

	internal unsafe static void destroyRefInfoPair(std.RefInfoPair* p)
	{
		destroyRefInfo((CRefInfo*)((nint)p + 4));
	}

	/// <summary>
	/// Frees a whole subtree without rebalancing. Right children are handled by recursion and left
	/// children by the loop, so the recursion depth follows the tree height. A node whose nil flag
	/// (offset 45) is nonzero is the sentinel, which ends the walk and is never freed here.
	/// </summary>
	internal unsafe static void eraseRefInfoTree(std.RefInfoTree* p, std.RefInfoTreeVal._Node* _Rootnode)
	{
		std.RefInfoTreeVal._Node* node = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 45) == 0)
		{
			do
			{
				// The right subtree is erased first, while the node still exists to supply its
				// right link.
				eraseRefInfoTree(p, (std.RefInfoTreeVal._Node*)(*(int*)((nint)node + 8)));
				// The left link is saved before the current node is freed, because it cannot be
				// read afterwards.
				node = (std.RefInfoTreeVal._Node*)(*(int*)node);
				std.RefInfoNodeValue* value = (std.RefInfoNodeValue*)((nint)_Rootnode + 12);
				// The node's value starts at offset 12 and holds a 4-byte key followed by the
				// CRefInfo, which is destroyed before the node's memory is released.
				destroyRefInfo((CRefInfo*)((nint)value + 4));
				operator_delete((void*)_Rootnode);
				_Rootnode = node;
			}
			while (*(sbyte*)((nint)node + 45) == 0);
		}
	}

	/// <summary>
	/// The tree's head node pointer is at offset 4. The root is kept in the head's parent link, at
	/// offset 4 of the head.
	/// </summary>
	internal unsafe static std.RefInfoTreeVal._Node** getRefInfoRoot(std.RefInfoTree* p)
	{
		return (std.RefInfoTreeVal._Node**)(*(int*)((nint)p + 4) + 4);
	}

	internal unsafe static void freeRefInfoHead(std.RefInfoTreeStorage* p)
	{
		operator_delete((void*)(*(int*)((nint)p + 4)));
	}

	internal unsafe static sbyte* isRefInfoNodeNil(std.RefInfoTreeVal._Node* _Pnode)
	{
		// Returns the address of the nil flag rather than its value. A nonzero byte marks the
		// sentinel head.
		return (sbyte*)((nint)_Pnode + 45);
	}

	internal unsafe static std.RefInfoTreeVal._Node** getRefInfoLeft(std.RefInfoTreeVal._Node* _Pnode)
	{
		// Node layout: left link at offset 0, parent at 4, right at 8, value at 12, color byte at
		// 44 and nil byte at 45.
		return (std.RefInfoTreeVal._Node**)_Pnode;
	}

	internal unsafe static std.RefInfoTreeVal._Node** getRefInfoParent(std.RefInfoTreeVal._Node* _Pnode)
	{
		return (std.RefInfoTreeVal._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static std.RefInfoTreeVal._Node** getRefInfoRight(std.RefInfoTreeVal._Node* _Pnode)
	{
		return (std.RefInfoTreeVal._Node**)((nint)_Pnode + 8);
	}

	internal unsafe static std.RefInfoNodeValue* getRefInfoValue(std.RefInfoTreeVal._Node* _Pnode)
	{
		return (std.RefInfoNodeValue*)((nint)_Pnode + 12);
	}

	internal unsafe static void deallocateRefInfoNode(std.RefInfoNodeAllocator* p, std.RefInfoTreeVal._Node* _Ptr, uint __unnamed001)
	{
		operator_delete((void*)_Ptr);
	}

	internal unsafe static sbyte* getRefInfoColor(std.RefInfoTreeVal._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 44);
	}

	internal unsafe static std.RefInfoNodeValue* forwardRefInfoValue(std.RefInfoNodeValue* _Val)
	{
		return _Val;
	}

	internal unsafe static void destroyRefInfoValue(std.RefInfoValueAllocator* _Alval, std.RefInfoNodeValue* _Pdest)
	{
		destroyRefInfo((CRefInfo*)((nint)_Pdest + 4));
	}

	/// <summary>
	/// Copy-constructs a node value in place, copying the 4-byte key first and then the CRefInfo. A
	/// null destination constructs nothing but still counts as done. The destination is released
	/// only if copyRefInfo throws before the flag is set.
	/// </summary>
	internal unsafe static void constructRefInfoValue(std.RefInfoValueAllocator* _Alval, std.RefInfoNodeValue* _Pdest, std.RefInfoPair* _Src)
	{
		std.RefInfoNodeValue* allocated = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(int*)_Pdest = *(int*)_Src;
				copyRefInfo((CRefInfo*)((nint)_Pdest + 4), (CRefInfo*)((nint)_Src + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				operator_delete((void*)allocated, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Stores the state as an int at offset 4.
	/// </summary>
	internal unsafe static void setAppState(CAppState* p, CAppState.APP_STATE asAppState)
	{
		*(int*)((nint)p + 4) = (int)asAppState;
	}

	internal unsafe static void setErrorCode(CAppState* p, int lErrorCode)
	{
		*(int*)((nint)p + 16) = lErrorCode;
	}

	internal unsafe static char* getName(CInstallInfoBase* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 4));
	}

	internal unsafe static char* getVersion(CInstallInfoBase* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 8));
	}

	internal unsafe static char* getRegPath(CInstallAppInfo* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 16));
	}

	internal unsafe static char* getRegEntry(CInstallAppInfo* p)
	{
		return getStringBuffer((ATL.CSimpleStringW*)((nint)p + 20));
	}

	/// <summary>
	/// setRegPath and setRegEntry write the strings that getRegPath and getRegEntry read at offsets
	/// 16 and 20.
	/// </summary>
	internal unsafe static void setRegPath(CInstallAppInfo* p, char* pkcRegPath)
	{
		assignString((ATL.CStringW*)((nint)p + 16), pkcRegPath);
	}

	internal unsafe static void setRegEntry(CInstallAppInfo* p, char* pkcRegEntry)
	{
		assignString((ATL.CStringW*)((nint)p + 20), pkcRegEntry);
	}

	/// <summary>
	/// Empties the three base strings (name, version and path), then the registry path and registry
	/// entry strings. No memory is freed here.
	/// </summary>
	internal unsafe static void clearInstallAppInfo(CInstallAppInfo* p)
	{
		clearInstallInfo((CInstallInfoBase*)p);
		emptyString((ATL.CSimpleStringW*)((nint)p + 16));
		emptyString((ATL.CSimpleStringW*)((nint)p + 20));
	}

	/// <summary>
	/// Returns 0 for an empty path without touching the file system. Otherwise it returns
	/// PathFileExistsW's result for the path at offset 12.
	/// </summary>
	internal unsafe static int existsInstallPath(CInstallAppInfo* p)
	{
		CInstallAppInfo* path = (CInstallAppInfo*)((nint)p + 12);
		if (isStringEmpty((ATL.CSimpleStringW*)path))
		{
			return 0;
		}
		return PathFileExistsW(getStringBuffer((ATL.CSimpleStringW*)path));
	}

	/// <summary>
	/// The version is parsed from the stored copy at offset 8, not from pkcVersion, into the
	/// structure at offset 24. The two therefore always match after this call.
	/// </summary>
	internal unsafe static void setAppVersion(CInstallAppInfo* p, char* pkcVersion)
	{
		setVersion((CInstallInfoBase*)p, pkcVersion);
		parseVersion(getStringBuffer((ATL.CSimpleStringW*)((nint)p + 8)), 3, (tagAPP_VERSION*)((nint)p + 24));
	}

	internal unsafe static void destroyInstallAppInfoPair(std.InstallAppInfoPair* p)
	{
		destroyInstallAppInfo((CInstallAppInfo*)((nint)p + 4));
	}

	internal unsafe static std.InstallAppInfoTreeVal._Node** getInstallAppInfoRoot(std.InstallAppInfoTree* p)
	{
		// Follows the same head-and-parent-link layout as getRefInfoRoot.
		return (std.InstallAppInfoTreeVal._Node**)(*(int*)((nint)p + 4) + 4);
	}

	internal unsafe static void freeInstallAppInfoHead(std.InstallAppInfoTreeStorage* p)
	{
		operator_delete((void*)(*(int*)((nint)p + 4)));
	}

	internal unsafe static sbyte* isInstallAppInfoNodeNil(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		// In this node type the value is larger, so the color byte sits at offset 56 and the nil
		// byte at 57.
		return (sbyte*)((nint)_Pnode + 57);
	}

	internal unsafe static std.InstallAppInfoTreeVal._Node** getInstallAppInfoLeft(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		return (std.InstallAppInfoTreeVal._Node**)_Pnode;
	}

	internal unsafe static std.InstallAppInfoTreeVal._Node** getInstallAppInfoParent(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		return (std.InstallAppInfoTreeVal._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static std.InstallAppInfoTreeVal._Node** getInstallAppInfoRight(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		return (std.InstallAppInfoTreeVal._Node**)((nint)_Pnode + 8);
	}

	internal unsafe static std.InstallAppInfoNodeValue* getInstallAppInfoValue(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		return (std.InstallAppInfoNodeValue*)((nint)_Pnode + 12);
	}

	internal unsafe static void deallocateInstallAppInfoNode(std.InstallAppInfoNodeAllocator* p, std.InstallAppInfoTreeVal._Node* _Ptr, uint __unnamed001)
	{
		operator_delete((void*)_Ptr);
	}

	internal unsafe static sbyte* getInstallAppInfoColor(std.InstallAppInfoTreeVal._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 56);
	}

	internal unsafe static std.InstallAppInfoNodeValue* forwardInstallAppInfoValue(std.InstallAppInfoNodeValue* _Val)
	{
		return _Val;
	}

	internal unsafe static void setName(CInstallInfoBase* p, char* pkcName)
	{
		assignString((ATL.CStringW*)((nint)p + 4), pkcName);
	}

	internal unsafe static void setVersion(CInstallInfoBase* p, char* pkcVersion)
	{
		assignString((ATL.CStringW*)((nint)p + 8), pkcVersion);
	}

	internal unsafe static void setPath(CInstallInfoBase* p, char* pkcPath)
	{
		assignString((ATL.CStringW*)((nint)p + 12), pkcPath);
	}

	internal unsafe static void clearInstallInfo(CInstallInfoBase* p)
	{
		emptyString((ATL.CSimpleStringW*)((nint)p + 4));
		emptyString((ATL.CSimpleStringW*)((nint)p + 8));
		emptyString((ATL.CSimpleStringW*)((nint)p + 12));
	}

	/// <summary>
	/// Copies name, version and path. Assigning an object to itself returns at once without
	/// touching the strings.
	/// </summary>
	internal unsafe static CInstallInfoBase* assignInstallInfo(CInstallInfoBase* p, CInstallInfoBase* kiiInstallInfo)
	{
		if ((nint)p == (nint)kiiInstallInfo)
		{
			return p;
		}
		assignString((ATL.CStringW*)((nint)p + 4), (ATL.CStringW*)((nint)kiiInstallInfo + 4));
		assignString((ATL.CStringW*)((nint)p + 8), (ATL.CStringW*)((nint)kiiInstallInfo + 8));
		assignString((ATL.CStringW*)((nint)p + 12), (ATL.CStringW*)((nint)kiiInstallInfo + 12));
		return p;
	}

	internal unsafe static void destroyEntryInfoPair(std.EntryInfoPair* p)
	{
		destroyEntryInfo((CEntryInfo*)((nint)p + 4));
	}

	/// <summary>
	/// Mirrors eraseRefInfoTree, but the nil flag here is at offset 29. The value starts at offset
	/// 12 with the CEntryInfo at offset 16 of the node.
	/// </summary>
	internal unsafe static void eraseEntryInfoTree(std.EntryInfoTree* p, std.EntryInfoTreeVal._Node* _Rootnode)
	{
		std.EntryInfoTreeVal._Node* node = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 29) == 0)
		{
			do
			{
				eraseEntryInfoTree(p, (std.EntryInfoTreeVal._Node*)(*(int*)((nint)node + 8)));
				node = (std.EntryInfoTreeVal._Node*)(*(int*)node);
				std.EntryInfoNodeValue* value = (std.EntryInfoNodeValue*)((nint)_Rootnode + 12);
				destroyEntryInfo((CEntryInfo*)((nint)value + 4));
				operator_delete((void*)_Rootnode);
				_Rootnode = node;
			}
			while (*(sbyte*)((nint)node + 29) == 0);
		}
	}

	/// <summary>
	/// The root is again the head node's parent link.
	/// </summary>
	internal unsafe static std.EntryInfoTreeVal._Node** getEntryInfoRoot(std.EntryInfoTree* p)
	{
		return (std.EntryInfoTreeVal._Node**)(*(int*)((nint)p + 4) + 4);
	}

	internal unsafe static void freeEntryInfoHead(std.EntryInfoTreeStorage* p)
	{
		operator_delete((void*)(*(int*)((nint)p + 4)));
	}

	internal unsafe static sbyte* isEntryInfoNodeNil(std.EntryInfoTreeVal._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 29);
	}

	internal unsafe static std.EntryInfoTreeVal._Node** getEntryInfoLeft(std.EntryInfoTreeVal._Node* _Pnode)
	{
		return (std.EntryInfoTreeVal._Node**)_Pnode;
	}

	internal unsafe static std.EntryInfoTreeVal._Node** getEntryInfoParent(std.EntryInfoTreeVal._Node* _Pnode)
	{
		return (std.EntryInfoTreeVal._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static std.EntryInfoTreeVal._Node** getEntryInfoRight(std.EntryInfoTreeVal._Node* _Pnode)
	{
		return (std.EntryInfoTreeVal._Node**)((nint)_Pnode + 8);
	}

	internal unsafe static std.EntryInfoNodeValue* getEntryInfoValue(std.EntryInfoTreeVal._Node* _Pnode)
	{
		return (std.EntryInfoNodeValue*)((nint)_Pnode + 12);
	}

	internal unsafe static void deallocateEntryInfoNode(std.EntryInfoNodeAllocator* p, std.EntryInfoTreeVal._Node* _Ptr, uint __unnamed001)
	{
		operator_delete((void*)_Ptr);
	}

	internal unsafe static sbyte* getEntryInfoColor(std.EntryInfoTreeVal._Node* _Pnode)
	{
		// The color byte sits at offset 28, just before the nil byte at 29.
		return (sbyte*)((nint)_Pnode + 28);
	}

	internal unsafe static std.EntryInfoNodeValue* forwardEntryInfoValue(std.EntryInfoNodeValue* _Val)
	{
		return _Val;
	}

	internal unsafe static void destroyEntryInfoValue(std.EntryInfoValueAllocator* _Alval, std.EntryInfoNodeValue* _Pdest)
	{
		destroyEntryInfo((CEntryInfo*)((nint)_Pdest + 4));
	}

	/// <summary>
	/// This overload copies from another node value, and the next one copies from a pair. Both copy
	/// a 4-byte key and then the CEntryInfo, and both release the destination only if the copy
	/// throws.
	/// </summary>
	internal unsafe static void constructEntryInfoValue(std.EntryInfoValueAllocator* _Alval, std.EntryInfoNodeValue* _Pdest, std.EntryInfoNodeValue* _Src)
	{
		std.EntryInfoNodeValue* allocated = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(int*)_Pdest = *(int*)_Src;
				copyEntryInfo((CEntryInfo*)((nint)_Pdest + 4), (CEntryInfo*)((nint)_Src + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				operator_delete((void*)allocated, (void*)_Pdest);
			}
		}
	}

	internal unsafe static void constructEntryInfoValue(std.EntryInfoValueAllocator* _Alval, std.EntryInfoNodeValue* _Pdest, std.EntryInfoPair* _Src)
	{
		std.EntryInfoNodeValue* allocated = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*(int*)_Pdest = *(int*)_Src;
				copyEntryInfo((CEntryInfo*)((nint)_Pdest + 4), (CEntryInfo*)((nint)_Src + 4));
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				operator_delete((void*)allocated, (void*)_Pdest);
			}
		}
	}

	/// <summary>
	/// Always succeeds; the base class has nothing to initialize.
	/// </summary>
	internal unsafe static int initAppBase(CSMEXAppBase* p)
	{
		return 1;
	}

	internal unsafe static int exitAppBase(CSMEXAppBase* p)
	{
		return 1;
	}

	/// <summary>
	/// The handle at offset 192 is closed only if it is set, then zeroed.
	/// </summary>
	internal unsafe static void closeAppHandle(CSMEXAppBase* p)
	{
		uint handle = (uint)(*(int*)((nint)p + 192));
		if (handle != 0)
		{
			CloseHandle(handle);
			*(int*)((nint)p + 192) = 0;
		}
	}

	internal unsafe static HWND__* getOwnerWindow(CSMEXAppBase* p)
	{
		return null;
	}

	/// <summary>
	/// Two steps undo the resource setup. If a saved instance exists at offset 184, it is written
	/// back into the module state at offset 12 and cleared. If a library handle exists at offset
	/// 188, it is freed and cleared. The module state is restored before the library is freed.
	/// </summary>
	internal unsafe static void freeResourceDll(CSMEXAppBase* p)
	{
		uint previousInstance = (uint)(*(int*)((nint)p + 184));
		if (previousInstance != 0)
		{
			HINSTANCE__* resourceHandle = (HINSTANCE__*)previousInstance;
			*(HINSTANCE__**)((nint)AfxGetModuleState() + 12) = resourceHandle;
			*(int*)((nint)p + 184) = 0;
		}
		uint library = (uint)(*(int*)((nint)p + 188));
		if (library != 0)
		{
			FreeLibrary(library);
			*(int*)((nint)p + 188) = 0;
		}
	}

	internal unsafe static int readCategoryNode(CCategoryXmlBase* p, IXMLDOMNode* kpxdnTargetNode)
	{
		return 0;
	}

	/// <summary>
	/// Managed code may run when the loader is not inside DllMain (reason still uint.MaxValue) or
	/// when the vcclrit reason is set. Otherwise it may run only if the DllMain reason is neither
	/// DLL_PROCESS_ATTACH (1) nor DLL_PROCESS_DETACH (0).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool isSafeForManagedCode()
	{
		int inDllMain;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			inDllMain = 0;
		}
		else
		{
			inDllMain = 1;
		}
		if ((byte)inDllMain == 0)
		{
			return true;
		}
		int inVcclrit;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			inVcclrit = 0;
		}
		else
		{
			inVcclrit = 1;
		}
		if ((byte)inVcclrit != 0)
		{
			return true;
		}
		int safe;
		if ((byte)((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0u) ? 1 : 0) == 0)
		{
			safe = 1;
		}
		else
		{
			safe = 0;
		}
		return (byte)safe != 0;
	}

	/// <summary>
	/// Both exceptions are kept in the new exception, so the first cause is not lost.
	/// </summary>
	internal static void throwNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void throwModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void throwModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void registerModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a managed Guid from the native layout: a 32-bit field at offset 0, two 16-bit fields
	/// at offsets 4 and 6, then eight single bytes at offsets 8 to 15.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid fromGUID(_GUID* guid)
	{
		Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	/// <summary>
	/// Ignores the cookie and always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int doNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Initialization is needed in two cases. The first is when per-process setup exists but the
	/// default domain has not done it. The second is when native setup exists, has not run for the
	/// default domain, and the native startup state is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool needsInitialization()
	{
		int result;
		if ((hasPerProcess() && !defaultDomainPerProcessInitialized) || (hasNative() && !defaultDomainNativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool needsUninitialization()
	{
		return defaultDomainEntered;
	}

	internal static void resetInitialized()
	{
		initialized = 0;
	}

	internal static void resetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void resetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void resetInitializedVtables()
	{
		initializedVtables = Progress.State.notStarted;
	}

	internal static void resetInitializedNative()
	{
		initializedNative = Progress.State.notStarted;
	}

	internal static void resetInitializedPerProcess()
	{
		initializedPerProcess = Progress.State.notStarted;
	}

	internal static void resetInitializedPerAppDomain()
	{
		initializedPerAppDomain = Progress.State.notStarted;
	}

	/// <summary>
	/// Records this stage's failure message in the string root, then runs the default-domain
	/// initialization.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void initializeDefaultAppDomain(LanguageSupport* p)
	{
		assignStringRoot((StringRoot*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		initializeDefaultAppDomainCore();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void initializeUninitializer(LanguageSupport* p)
	{
		// The message is set before the unload handler is registered, so it describes this step.
		assignStringRoot((StringRoot*)p, "The C++ module failed to load during registration for the unload events.\n");
		registerModuleUninitializer(new EventHandler(domainUnload));
	}

	[SecurityCritical]
	internal static void uninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks and clears the per-process flag. Native CRT shutdown (_cexit) and
	/// the reset of the startup state happen only if native init ran from the static constructor.
	/// Always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int uninitializeDefaultDomainCallback(void* cookie)
	{
		_exit_callback();
		defaultDomainPerProcessInitialized = false;
		if (nativeInitializedFromCctor)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeInitializedFromCctor = false;
		}
		defaultDomainNativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// The exchange lets only the first unload after initialization proceed, and later calls do
	/// nothing. Each domain decrements the shared count, and the domain that brings it to zero also
	/// uninitializes the default domain.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void domainUnload(object source, EventArgs arguments)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			uninitializeAppDomain();
			if (lastDomain)
			{
				uninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Runs the same domain teardown as domainUnload but without the once-only guard. Any exception
	/// thrown during teardown is rethrown as a nested load exception that keeps innerException, so
	/// the original failure stays visible.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void cleanup(LanguageSupport* p, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			uninitializeAppDomain();
			if (lastDomain)
			{
				uninitializeDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			throwNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			throwNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Constructs the string root in place, which starts LanguageSupport, and returns the same
	/// pointer.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* constructLanguageSupport(LanguageSupport* p)
	{
		constructStringRoot((StringRoot*)p);
		return p;
	}

	[SecurityCritical]
	internal unsafe static void destroyLanguageSupport(LanguageSupport* p)
	{
		destroyStringRoot((StringRoot*)p);
	}
}
