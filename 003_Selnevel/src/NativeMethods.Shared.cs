// Native glue that the decompiled NativeMethods bodies call and that no file held: the update launcher's
// shared data, the survey store's button clicks and the module path. 32-bit layout, as the rest.
internal unsafe partial class NativeMethods
{
    // Update launcher shared data: a file mapping and the mutex that guards it.
    private const string SharedDataName = "Selnevel Quick Menu Update Launcher Shared Data";
    private const string SharedDataMutexName = "Selnevel Quick Menu Update Launcher Shared Data Mutex";
    private const uint FILE_MAP_ALL_ACCESS = 0xF001F;
    private const uint MUTEX_ALL_ACCESS = 0x1F0001;

    // The native block: a header of 12728 bytes whose application count is at 12720, then the
    // application records of 4896 bytes; CULUpdateAppInfo holds one in 4904 bytes.
    private const int SharedAppCountOffset = 12720;
    private const int SharedHeaderSize = 12728;
    private const int NativeAppInfoSize = 4896;
    private const int AppInfoSize = 4904;

    internal static int OpenSharedData(CUpdateLauncherSharedDataMgr* h)
    {
        fixed (char* _Name = SharedDataName)
        {
            *(int*)(((nint)(h)) + 4) = (int)OpenFileMappingW(FILE_MAP_ALL_ACCESS, 0, _Name);
        }
        if ((*(int*)(((nint)(h)) + 4)) == 0)
        {
            return 0;
        }
        *(int*)(((nint)(h)) + 8) = (int)MapViewOfFile((void*)(*(int*)(((nint)(h)) + 4)), FILE_MAP_ALL_ACCESS, 0, 0, 0);
        if ((*(int*)(((nint)(h)) + 8)) == 0)
        {
            ResetSharedDataHandles(h);
            return 0;
        }
        fixed (char* _MutexName = SharedDataMutexName)
        {
            if (OpenNamedMutex((CGenericMutex*)(((nint)(h)) + 16), MUTEX_ALL_ACCESS, 0, _MutexName) == 0)
            {
                CloseSharedDataHandles(h);
                return 0;
            }
        }
        RefreshSharedData(h);
        return 1;
    }

    internal static void RefreshSharedData(CUpdateLauncherSharedDataMgr* h)
    {
        var _View = *(int*)(((nint)(h)) + 8);
        if (_View != 0)
        {
            *(int*)(((nint)(h)) + 28) = *(int*)(((nint)_View) + SharedAppCountOffset);
        }
        return;
    }

    internal static int CopySharedFromNative(CUpdateLauncherSharedData* h, tagUL_UPDATE_LAUNCHER_SHARED_DATA* kulsdSharedData)
    {
        var _Src = (nint)kulsdSharedData;
        *(int*)(((nint)(h)) + 4) = *(int*)(_Src + 4);
        *(int*)(((nint)(h)) + 8) = *(int*)(_Src + 8);
        wcscpy_s((char*)(((nint)(h)) + 12), 16, (char*)(_Src + 12));
        wcscpy_s((char*)(((nint)(h)) + 44), 260, (char*)(_Src + 44));
        wcscpy_s((char*)(((nint)(h)) + 564), 8, (char*)(_Src + 564));
        *(int*)(((nint)(h)) + 580) = *(int*)(_Src + 580);
        *(int*)(((nint)(h)) + 584) = *(int*)(_Src + 584);
        CopyResidenceFromNative((CULResidenceXmlInfo*)(((nint)(h)) + 588), (tagUL_RESIDENCE_XML_INFO*)(_Src + 588));
        CopyResidenceFromNative((CULResidenceXmlInfo*)(((nint)(h)) + 4636), (tagUL_RESIDENCE_XML_INFO*)(_Src + 4632));
        CopyResidenceFromNative((CULResidenceXmlInfo*)(((nint)(h)) + 8684), (tagUL_RESIDENCE_XML_INFO*)(_Src + 8676));

        var _Count = (uint)(*(int*)(_Src + SharedAppCountOffset));
        var _List = (NativeStandard.AppInfoList*)(((nint)(h)) + 12732);
        if (ResizeAppList(_List, _Count) == 0)
        {
            return 0;
        }
        var _Myfirst = (nint)(*(int*)_List);
        for (uint i = 0; i < _Count; i++)
        {
            CopyFromNativeAppInfo((CULUpdateAppInfo*)(_Myfirst + (int)(i * AppInfoSize)), (tagUL_UPDATE_APP_INFO*)(_Src + SharedHeaderSize + (int)(i * NativeAppInfoSize)));
        }
        return 1;
    }

    internal static void AssignAppList(NativeStandard.AppInfoList* h, NativeStandard.AppInfoList* kaiAppList)
    {
        if (h == kaiAppList)
        {
            return;
        }
        var _SrcFirst = (nint)(*(int*)kaiAppList);
        var _Count = (uint)(((*(int*)(((nint)(kaiAppList)) + 4)) - (int)_SrcFirst) / AppInfoSize);
        if (ResizeAppList(h, _Count) != 0 && _Count != 0)
        {
            memcpy_s((void*)(*(int*)h), _Count * AppInfoSize, (void*)_SrcFirst, _Count * AppInfoSize);
        }
        return;
    }

    // The list is a vector of CULUpdateAppInfo: first, last and end of its storage.
    private static int ResizeAppList(NativeStandard.AppInfoList* h, uint uiCount)
    {
        var _Old = *(int*)h;
        if (_Old != 0)
        {
            delete((void*)_Old);
        }
        var _New = uiCount == 0 ? null : @new(uiCount * AppInfoSize);
        *(int*)h = (int)_New;
        *(int*)(((nint)(h)) + 4) = (int)_New + (int)(uiCount * AppInfoSize);
        *(int*)(((nint)(h)) + 8) = *(int*)(((nint)(h)) + 4);
        return (int)((uiCount == 0 || _New != null) ? 1 : 0);
    }

    // Survey store: button click records of 136 bytes after a header of 1764 bytes, their count at
    // 1760; a record holds the click type, the application id (16 characters), the function id
    // (48 characters) and a saturating counter.
    internal static void AddButtonClick(CSurveyStoreData* h, BTNCLK_TYPE kbctBtnClickType, char* pkszAppID, char* pkszFuncID)
    {
        var _Count = *(int*)(((nint)(h)) + 1760);
        for (int i = 0; i < _Count; i++)
        {
            var _Record = ((nint)(h)) + 1764 + i * 136;
            if (*(int*)_Record == (int)kbctBtnClickType && _wcsicmp((char*)(_Record + 4), pkszAppID) == 0 && _wcsicmp((char*)(_Record + 36), pkszFuncID) == 0)
            {
                ushort _One = 1;
                AddSurveyCounter(h, (ushort*)(_Record + 132), &_One);
                return;
            }
        }
        var _New = ((nint)(h)) + 1764 + _Count * 136;
        *(int*)_New = (int)kbctBtnClickType;
        wcscpy_s((char*)(_New + 4), 16, pkszAppID);
        wcscpy_s((char*)(_New + 36), 48, pkszFuncID);
        *(short*)(_New + 132) = 1;
        *(int*)(((nint)(h)) + 1760) = _Count + 1;
        return;
    }

    internal static int GetModulePathCore(char* lpszBufPath, uint dwBufSize)
    {
        var _Length = GetModuleFileNameW(null, lpszBufPath, dwBufSize);
        if (_Length == 0 || _Length >= dwBufSize)
        {
            return 0;
        }
        // The path ends at the last separator, which is kept.
        for (int i = (int)_Length - 1; i >= 0; i--)
        {
            if (lpszBufPath[i] == '\\')
            {
                lpszBufPath[i + 1] = '\0';
                return 1;
            }
        }
        return 0;
    }
}
