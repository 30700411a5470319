internal unsafe partial class NativeMethods
{
    // Product libraries whose file names are lost: each is loaded under one name here.

    /// <summary>The cloud sign-in (CL API) library.</summary>
    internal const string ClApiLibrary = "CNQMCLAPI.dll";

    /// <summary>The WSD device (FD) controller library behind the remote UI.</summary>
    internal const string FdWsdLibrary = "CNQMFDWSD.dll";

    /// <summary>The usage survey log library (a shared store read by the usage-survey process).</summary>
    internal const string SurveyLogLibrary = "CNQMSURV.dll";
}

internal unsafe partial class NativeMethods
{
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* GetProcAddress(HINSTANCE__* p0, sbyte* p1);
}

internal unsafe partial class NativeMethods
{
    // Set while a call into the preparation or the main download library runs.
    internal static int bPrepIsInProgress;
    internal static int bMainIsInProgress;

    // Cancels the main library's download, when that library is loaded.
    internal static void CancelMainDownload(CTimWrapper* h, void* p1)
    {
        var _Cancel = *(int*)(((nint)(h)) + 72);
        if (_Cancel != 0)
        {
            ((delegate* unmanaged[Stdcall]<void>)(nint)_Cancel)();
        }
        return;
    }
}
