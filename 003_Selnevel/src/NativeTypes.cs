// Native types the decompiled code uses only through pointers: opaque here, laid out by the native side.
// Some of these names are also internal types of PresentationCore; these local ones are the ones the code binds to.

internal struct CCLApi { }
internal struct CFdWsdController { }
internal struct CGenericMutex { }
internal struct CGopherLocator { }
internal partial struct CSurveyLog { }
internal struct CSurveySelnevelIJPLM { }
internal struct CSurveyStoreData { }
internal struct CTimWrapper { }
internal struct CULResidenceXmlInfo { }
internal struct CULUpdateAppInfo { }
internal struct CUpdateLauncherSharedData { }
internal struct CUpdateLauncherSharedDataMgr { }
internal struct HDC__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HWND__ { }
internal struct IUnknown { }
internal struct SURVEYSTOREDATA { }
internal struct WSAData { }
internal struct _ACL { }
internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
internal struct _OSVERSIONINFOW { }
internal struct _OVERLAPPED { }
internal struct _PRINTER_DEFAULTSW { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _SECURITY_DESCRIPTOR { }
internal struct _SYSTEMTIME { }
internal struct _WIN32_FIND_DATAW { }
internal struct _WSAPROTOCOL_INFOW { }
internal struct _devicemodeW { }
internal struct _s__ThrowInfo { }
internal struct sockaddr { }
internal struct tagUL_RESIDENCE_XML_INFO { }
internal struct tagUL_UPDATE_APP_INFO { }
internal struct tagUL_UPDATE_LAUNCHER_SHARED_DATA { }
internal struct tagVARIANT { }

/// <summary>Kind of a button click the survey log records.</summary>
internal enum BTNCLK_TYPE { }

namespace ATL
{
    internal struct WideString { }
    internal struct SimpleWideString { }
    internal struct StringManagerHolder { }
    internal struct IAtlStringMgr { }
}

namespace NativeStandard
{
    internal struct AppInfoList { }
    internal struct exception { }
    internal struct _Container_base0 { }
    internal struct NativeString { }
    internal struct ButtonClickMap { }
    internal struct locale
    {
        internal struct facet { }
    }
}
