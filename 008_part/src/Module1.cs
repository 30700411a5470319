internal partial class Module1
{
    /// <summary>
    /// Guard for the domain-unload path: OnDomainUnload swaps in 1 with Interlocked.Exchange and
    /// goes on only if the old value was 0, so a second unload notification skips the exit
    /// callbacks. ResetUninitializeStarted sets it back to 0. FixedAddressValueType gives this
    /// field and each field below one fixed address per domain, so native code may keep pointers to
    /// them.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int uninitializeStarted;
    /// <summary>
    /// Each b.Progress.State field here is set back to its default value by its own Reset method:
    /// ResetVtablesState, ResetNativeState, ResetPerAppDomainState and ResetPerProcessState.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static b.Progress.State vtablesState;
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static bool nativeStarted;
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static b.Progress.State nativeState;
    /// <summary>
    /// OnDomainUnload returns at once while this is 0, so exit callbacks do not run for a module
    /// that is not marked initialized. ResetModuleInitialized writes 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int moduleInitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static b.Progress.State perAppDomainState;
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static b.Progress.State perProcessState;
    /// <summary>
    /// Capacity of the per-domain exit list in entries, not bytes. _initatexit_app_domain allocates
    /// 128 bytes and stores 32 here because each entry is a 4-byte function pointer. _atexit_helper
    /// compares this value with the used count to decide when to grow.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-domain exit list, held in EncodePointer form. It must go through
    /// DecodePointer before any arithmetic or dereference, and each write stores a newly encoded
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// One past the last registered entry, also encoded. It equals the begin pointer while the list
    /// is empty, and the byte distance between the two, divided by 4, is the number of registered
    /// functions.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value for the lock object. GetLockHandle turns it back into a GCHandle and
    /// returns null while it is null. SetLockObject clears it before calling ahr.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static unsafe void* lockHandle;
    /// <summary>
    /// Reference count for the lock. AddLockReference restarts it at 0 when it creates the lock
    /// object and then adds 1; RemoveLockReference subtracts 1 and calls aht when it reaches 0. It
    /// is updated with plain arithmetic, not Interlocked, unlike the sr counter.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType] internal static int lockCount;

    /// <summary>
    /// Reverses EncodePointer. _atexit_helper decodes the stored begin and end of an exit list
    /// before it measures or grows the list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer", CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public static extern unsafe void* DecodePointer(void* Ptr);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Encodes a pointer for storage. _atexit_helper and both _initatexit methods keep exit-list
    /// pointers only in this form, so DecodePointer must be applied to get a usable address back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer", CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* EncodePointer(void* Ptr);

    /// <summary>
    /// MethodImplOptions.Unmanaged without a DllImport means the body is native code inside this
    /// same module, not an import. The same holds for each extern below that is declared this way.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.STAThread]
    internal static extern unsafe uint _wWinMainCRTStartup();

    /// <summary>
    /// ThisCall makes p0 the native string object the member runs on. MarshalAs U1 returns the
    /// result as a single byte, so only that byte decides true or false.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool StringIsEmpty(ATL.l* p0);

    /// <summary>
    /// ThisCall with p0 as the native string; p1 is a wide C string compared against it, and the
    /// int result carries the ordering.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringCompare(ATL.m* p0, char* p1);

    /// <summary>
    /// Assigns one native string from another. The overload below that takes char* is picked when
    /// the source is a wide C string, and each dialog setter in this class uses that form.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringAssign(ATL.m* p0, ATL.m* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringEmpty(ATL.l* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringAssign(ATL.m* p0, char* p1);

    /// <summary>
    /// Copy-construct overload. ConstructValue uses it to build the string half of a tree value
    /// from the source value's string at offset 4.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringConstruct(ATL.m* p0, ATL.m* p1);

    /// <summary>
    /// Runs the native string destructor without freeing the memory the string lives in.
    /// DestroyValue, DestroyPairValue and both tree erasers call it before the node itself is
    /// released.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringDestruct(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringConstruct(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    /// <summary>
    /// Single-object delete. The two-argument overload with the same name further down is a
    /// separate managed method with an empty body, so the argument count decides which one runs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringCompareNoCase(ATL.m* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ExceptionDestruct(std.exception* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowOutOfRange(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringConstruct(ATL.m* p0, char* p1);

    /// <summary>
    /// Returns the length of p0 but never more than p1, so the scan stops after p1 characters even
    /// when no terminator is found. ResidenceXmlHasPath passes a cap of 2020.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint wcsnlen(char* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _com_raise_error(int p0, IErrorInfo* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* StringGetText(ATL.l* p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a name. AllocateMemory forwards to it, and
    /// FreeMemory releases the block with delete.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// p1 is the destination capacity in characters, including the terminator, not bytes. Each copy
    /// in this class passes the capacity of the field it writes, for example 2020 for a residence
    /// path and 16 for an application ID.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateBlock(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryStringValue(HKEY__* p0, char* p1, ATL.m* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCommonAppDataFolder(ATL.m* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetModuleFolder(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* PathAddBackslashW(char* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FileExists(char* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTempFolder(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// Takes the template as a wide string pointer. The DialogCreate overload further down turns a
    /// numeric resource ID into such a pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogCreate(CDialog* p0, char* p1, CWnd* p2);

    /// <summary>
    /// A nonzero p1 enables the window and 0 disables it. WindowEnable and WindowDisable pass 1 and
    /// 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogOnCancel(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogOnOK(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int MulDiv(int p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GdiAttach(CGdiObject* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogOnInitDialog(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GdiDeleteObject(CGdiObject* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.l* StringConstructWithManager(ATL.l* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringRelease(ATL.l* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogDestruct(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialog* DialogConstruct(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* DialogGetRuntimeClass();

    /// <summary>
    /// Copies p2 bytes and handles overlapping ranges. It returns p0, which DownloadOrderMove
    /// offsets to find the end of the copied range.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerOrphanAll(std._Container_base0* p0);

    /// <summary>
    /// Sets element p1 and grows the array when p1 is past the end. InstallItemArrayAdd passes the
    /// current size, so the call appends.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PtrArraySetAtGrow(CPtrArray* p0, int p1, void* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimFreeObject(CTimWrapper* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimInstall(CTimWrapper* p0, _INSTALL_ORDER_* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CopyFileW(char* p0, char* p1, int p2);

    /// <summary>
    /// The code here reads two fields of the returned state: offset 16 in AfxGetAppName, and offset
    /// 12, the resource module that the AppBase methods swap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ShowMessageDialog(HWND__* p0, char* p1, char* p2, char* p3, uint p4, char* p5, uint p6, int* p7, int p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimDownload(CTimWrapper* p0, _DOWNLOAD_ORDER_* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetLastResult();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WindowSetText(CWnd* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WindowGetDlgItem(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WindowShow(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimCancelInstall(CTimWrapper* p0, uint* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimCancelDownload(CTimWrapper* p0, uint* p1);

    /// <summary>
    /// Queues the message and returns without waiting. The dialogs and the window use it for their
    /// private messages, so the handler runs later from the window thread's queue.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimGetDownloadProgress(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimGetInstallProgress(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double RoundValue(double p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WindowSetPos(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SystemParametersInfoW(uint p0, uint p1, void* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FrameWindowDestruct(CWnd* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimRelease(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimTerminate(CTimWrapper* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PtrArrayDestruct(CPtrArray* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPtrArray* PtrArrayConstruct(CPtrArray* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimFreeBuffer(CTimWrapper* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimFreeStringItem(CTimWrapper* p0, _STRING_ITEM_* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PtrArraySetSize(CPtrArray* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _STRING_ITEM_* TimCreateStringItem(CTimWrapper* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* _wcsdup(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* TimGetDownloadItem(CTimWrapper* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* TimGetInstallItem(CTimWrapper* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimGetDownloadCount(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimGetInstallCount(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimSetDownloadFolder(CTimWrapper* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TimSetInstallFolder(CTimWrapper* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringMove(ATL.m* p0, ATL.m* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TimDestruct(CTimWrapper* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CTimWrapper* TimConstruct(CTimWrapper* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DialogEnd(CDialog* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TerminateThread(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ResumeThread(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMenu* MenuFromHandle(HMENU__* p0);

    /// <summary>
    /// With p1 set to 0, this returns the window's current system menu rather than restoring the
    /// default copy.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMENU__* GetSystemMenu(HWND__* p0, int p1);

    /// <summary>
    /// Sends synchronously and returns the handler's result. When called from the window's own
    /// thread, the handler runs before this call returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StaticDestruct(CStatic* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WindowConstruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WindowDestruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProgressCtrlDestruct(CProgressCtrl* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageTimeoutW(HWND__* p0, uint p1, uint p2, int p3, uint p4, uint p5, uint* p6);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppParseCommandLine(CWinApp* p0, CCommandLineInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MutexClose(CGenericMutex* p0);

    /// <summary>
    /// Callers in this class treat 0 as acquired and any other value as failure. SharedDataMgrRead
    /// passes uint.MaxValue, and SharedDataMgrRefresh passes its caller's timeout.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint MutexLock(CGenericMutex* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MutexCreate(CGenericMutex* p0, _SECURITY_ATTRIBUTES* p1, int p2, char* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetSecurityDescriptorDacl(void* p0, int p1, _ACL* p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeSecurityDescriptor(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindow(HWND__* p0);

    /// <summary>
    /// Pairs with CoInitialize. AppExitInstance calls it after the resource modules are freed and
    /// before the base handle is closed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern void CoUninitialize();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WindowKillTimer(CWnd* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HelperInitialize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* HelperGetPath();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HelperCheck();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppSetRegistryKey(CWinApp* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoInitialize(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* _wsetlocale(int p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MutexDestruct(CGenericMutex* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGenericMutex* MutexConstruct(CGenericMutex* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CommandLineInfoDestruct(CCommandLineInfo* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCommandLineInfo* CommandLineInfoConstruct(CCommandLineInfo* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnmapViewOfFile(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* OpenFileMappingW(uint p0, int p1, char* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MutexUnlock(CGenericMutex* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringAppend(ATL.l* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StringAppend(ATL.l* p0, ATL.l* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringAssignFrom(ATL.m* p0, ATL.l* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringMakeLower(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.m* StringMakeUpper(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WindowDestroy(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AfxRegisterClass(tagWNDCLASSW* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WindowCreateEx(CWnd* p0, uint p1, char* p2, char* p3, uint p4, int p5, int p6, int p7, int p8, HWND__* p9, HMENU__* p10, void* p11);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogDoModal(CDialog* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetResourceFolder(ATL.m* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DialogCreateIndirect(CDialog* p0, DLGTEMPLATE* p1, CWnd* p2, void* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* WindowGetRuntimeClass();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HelperShutdown();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HelperStartup();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LockResource(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PathAppendW(char* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int HelperTerminate();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppDestruct(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, ExactSpelling = false, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWinApp* AppConstruct(CWinApp* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// DomainExitCallback calls this only when su is set, then resets the native startup state and
    /// clears su.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Exchanges two bytes through a temporary. When both pointers name the same byte, the value
    /// stays as it was.
    /// </summary>
    internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Ch = *_Left;
        *_Left = *_Right;
        *_Right = _Ch;
    }

    /// <summary>
    /// Two-argument overload with an empty body. The construct helpers call it in their finally
    /// blocks when construction did not finish, so it releases nothing and the storage stays owned
    /// by whoever supplied it.
    /// </summary>
    internal static unsafe void delete(void* p, void* place)
    {
    }

    /// <summary>
    /// Destroys only the ATL string at offset 4 of the pair. The 4-byte integer at offset 0 needs
    /// no cleanup, and the pair's own memory is not freed.
    /// </summary>
    internal static unsafe void DestroyPairValue(std.bd* p)
    {
        StringDestruct((ATL.m*)((nint)p + 4));
        return;
    }

    /// <summary>
    /// Erases a subtree of red-black nodes. Each right subtree is handled by recursion while the
    /// loop walks down the left links, so recursion depth grows only with right-child steps on a
    /// path. Each node has its string destroyed and its memory deleted, and a nil node ends both
    /// the loop and the recursion.
    /// </summary>
    internal static unsafe void EraseTree(std.be* p, std.bj._Node* _Rootnode)
    {
        std.bj._Node* next = _Rootnode;
        // Byte 21 is the nil flag. A nil node means an empty subtree, so nothing is freed.
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                // On each pass, next equals _Rootnode at this point, so this erases the right
                // subtree of the node that is about to be freed.
                EraseTree(p, (std.bj._Node*)*(int*)((nint)next + 8));
                // The left link at offset 0 is read before the node is deleted, because reading it
                // afterwards would touch freed memory. Example: root A with left child B. The loop
                // frees A, moves to B, frees B, then stops at B's nil left link.
                next = (std.bj._Node*)*(int*)next;
                // The node value starts at 12 and its string member sits 4 bytes into it, so the
                // string is at the node address plus 16.
                StringDestruct((ATL.m*)((nint)_Rootnode + 12 + 4));
                delete((void*)_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 21) == 0);
        }
        return;
    }

    /// <summary>
    /// Offset 4 of the tree holds the head node. The head's parent link, at the head's own offset
    /// 4, is the root, so this returns the address of that link, and writing through it replaces
    /// the root.
    /// </summary>
    internal static unsafe std.bj._Node** GetRootNode(std.be* p)
    {
        return (std.bj._Node**)((nint)*(int*)((nint)p + 4) + 4);
    }

    /// <summary>
    /// Deletes the head node whose pointer sits at offset 4. The pointer itself is not cleared, so
    /// it must not be used afterwards.
    /// </summary>
    internal static unsafe void FreeHeadNode(std.bk* p)
    {
        delete((void*)*(int*)((nint)p + 4));
        return;
    }

    /// <summary>
    /// Node layout shared by this accessor and the ones below: left link at 0, parent at 4, right
    /// at 8, value at 12, color byte at 20, nil flag byte at 21. Each accessor returns an address,
    /// so callers can write the field through it.
    /// </summary>
    internal static unsafe sbyte* NodeIsNil(std.bj._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe std.bj._Node** NodeLeft(std.bj._Node* _Pnode)
    {
        return (std.bj._Node**)_Pnode;
    }

    internal static unsafe std.bj._Node** NodeParent(std.bj._Node* _Pnode)
    {
        return (std.bj._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.bj._Node** NodeRight(std.bj._Node* _Pnode)
    {
        return (std.bj._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.bh* NodeValue(std.bj._Node* _Pnode)
    {
        return (std.bh*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Deletes the node. The count argument is ignored, so one call frees one node whatever that
    /// value is.
    /// </summary>
    internal static unsafe void DeallocateNode(std.bl* p, std.bj._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
        return;
    }

    internal static unsafe sbyte* NodeColor(std.bj._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    /// <summary>
    /// Returns its argument unchanged; only the pointer type is restated.
    /// </summary>
    internal static unsafe std.bh* ForwardValue(std.bh* _Val)
    {
        return (std.bh*)_Val;
    }

    /// <summary>
    /// Same cleanup as DestroyPairValue: only the string at offset 4 is destroyed, and the storage
    /// is kept.
    /// </summary>
    internal static unsafe void DestroyValue(std.bi* _Alval, std.bh* _Pdest)
    {
        StringDestruct((ATL.m*)((nint)_Pdest + 4));
        return;
    }

    /// <summary>
    /// Builds a tree value in place. The integer at offset 0 is copied by value and the string at
    /// offset 4 through the native copy constructor. A null destination skips both copies but still
    /// counts as constructed.
    /// </summary>
    internal static unsafe void ConstructValue(std.bi* _Alval, std.bh* _Pdest, std.bd* _Src)
    {
        std.bh* _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                StringConstruct((ATL.m*)((nint)_Pdest + 4), (ATL.m*)((nint)_Src + 4));
            }
            constructed = true;
        }
        finally
        {
            // Reached with constructed still false only when the string copy throws. The empty
            // placement delete then runs and the exception keeps propagating.
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
        return;
    }

    /// <summary>
    /// Frees, with array delete, the buffer whose pointer sits in the first 4 bytes. The pointer is
    /// not cleared afterwards.
    /// </summary>
    internal static unsafe void FreeCharBuffer(msclr.interop.details.bs* p)
    {
        DeleteArray((void*)*(int*)p);
        return;
    }

    /// <summary>
    /// Reports the MFC dialog runtime class as the base class of this dialog.
    /// </summary>
    internal static unsafe CRuntimeClass* BaseDlgGetBaseClass()
    {
        return DialogGetRuntimeClass();
    }

    /// <summary>
    /// Base hook with an empty body: fonts are left as they are. ProgressDlgSetFonts calls it first
    /// and then does its own work, so a derived dialog adds to this step rather than replacing it.
    /// </summary>
    internal static unsafe void BaseDlgSetFonts(CBaseDlg* p)
    {
        return;
    }

    internal static unsafe void BaseDlgSetTexts(CBaseDlg* p)
    {
        return;
    }

    /// <summary>
    /// Reports success with 1 without doing any initialization work.
    /// </summary>
    internal static unsafe int BaseDlgInitialize(CBaseDlg* p)
    {
        return 1;
    }

    /// <summary>
    /// Hands OK to the MFC dialog's default handling with no added step. BaseDlgOnCancel does the
    /// same for Cancel.
    /// </summary>
    internal static unsafe void BaseDlgOnOK(CBaseDlg* p)
    {
        DialogOnOK((CDialog*)p);
        return;
    }

    internal static unsafe void BaseDlgOnCancel(CBaseDlg* p)
    {
        DialogOnCancel((CDialog*)p);
        return;
    }

    /// <summary>
    /// Turns a numeric template ID into the pointer form the native call expects by keeping only
    /// its low 16 bits. For example, ID 0x10065 becomes 0x0065, so an ID above 65535 selects a
    /// different template.
    /// </summary>
    internal static unsafe int DialogCreate(CDialog* p, uint nIDTemplate, CWnd* pParentWnd)
    {
        return DialogCreate(p, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// The window handle lives at offset 32 of the MFC window object; WindowGetSafeHandle and the
    /// progress dialog read it there too.
    /// </summary>
    internal static unsafe void WindowEnable(CWnd* p)
    {
        EnableWindow((HWND__*)*(int*)((nint)p + 32), 1);
        return;
    }

    internal static unsafe void WindowDisable(CWnd* p)
    {
        EnableWindow((HWND__*)*(int*)((nint)p + 32), 0);
        return;
    }

    /// <summary>
    /// Empty override: no controls are bound here, unlike ProgressDlgDoDataExchange.
    /// </summary>
    internal static unsafe void WindowDoDataExchange(CWnd* p, CDataExchange* pDX)
    {
        return;
    }

    /// <summary>
    /// Serialization, validity checks and dumping do nothing for these objects.
    /// </summary>
    internal static unsafe void ObjectSerialize(CObject* p, CArchive* ar)
    {
        return;
    }

    internal static unsafe void ObjectAssertValid(CObject* p)
    {
        return;
    }

    internal static unsafe void ObjectDump(CObject* p, CDumpContext* dc)
    {
        return;
    }

    /// <summary>
    /// Returns 1 when the 2020-character path buffer at offset 4 has at least one character before
    /// its terminator, and 0 for an empty path. The wcsnlen cap keeps the scan inside that buffer
    /// even when no terminator is present.
    /// </summary>
    internal static unsafe int ResidenceXmlHasPath(CULResidenceXmlInfo* p)
    {
        return wcsnlen((char*)((nint)p + 4), 2020u) != 0u ? 1 : 0;
    }

    /// <summary>
    /// AppInfo field layout used by these getters and by the copy routines: ID at 8 (16
    /// characters), a 128-character field at 40, version at 296 (8 characters), path at 312 (260
    /// characters), a 4-byte value at 832, URL at 836 (2020 characters), the 64-bit size at 4880,
    /// and three result codes at 4888, 4892 and 4896. One entry spans 4904 bytes.
    /// </summary>
    internal static unsafe char* AppInfoGetId(CULUpdateAppInfo* p)
    {
        return (char*)((nint)p + 8);
    }

    internal static unsafe char* AppInfoGetVersion(CULUpdateAppInfo* p)
    {
        return (char*)((nint)p + 296);
    }

    internal static unsafe char* AppInfoGetPath(CULUpdateAppInfo* p)
    {
        return (char*)((nint)p + 312);
    }

    internal static unsafe char* AppInfoGetUrl(CULUpdateAppInfo* p)
    {
        return (char*)((nint)p + 836);
    }

    /// <summary>
    /// Reads the signed 64-bit value at 4880 and reinterprets it as unsigned, so a stored -1 comes
    /// back as 18446744073709551615.
    /// </summary>
    internal static unsafe ulong AppInfoGetSize(CULUpdateAppInfo* p)
    {
        return (ulong)(*(long*)((nint)p + 4880));
    }

    /// <summary>
    /// The application list is a vector at offset 12732, with begin at +0 and end at +4. The byte
    /// distance divided by the 4904-byte entry size is the count; for example, 14712 bytes gives 3.
    /// </summary>
    internal static unsafe uint SharedDataGetAppCount(CUpdateLauncherSharedData* p)
    {
        return (uint)(((*(int*)((nint)p + 12732 + 4) - *(int*)((nint)p + 12732)) / 4904));
    }

    internal static unsafe CRuntimeClass* InstallProgressDlgGetBaseClass()
    {
        return yu();
    }

    internal static unsafe AFX_MSGMAP* InstallProgressDlgGetMessageMap(CInstallProgressDlg* p)
    {
        return wz();
    }

    /// <summary>
    /// Delegates to the progress dialog's data exchange, so the install dialog binds the same two
    /// controls and adds none of its own.
    /// </summary>
    internal static unsafe void InstallProgressDlgDoDataExchange(CInstallProgressDlg* p, CDataExchange* pDX)
    {
        ProgressDlgDoDataExchange((CProgressDlg*)p, pDX);
        return;
    }

    /// <summary>
    /// Stores five resource strings in consecutive 4-byte ATL string slots from 420 to 436. The
    /// install setter below continues at 440, so both sets live side by side and neither call
    /// overwrites the other.
    /// </summary>
    internal static unsafe void InstallProgressDlgSetDownloadResources(CInstallProgressDlg* p, char* pkszTitleRscID, char* pkszDescriptionRscID, char* pkszProgressMBFormatRscID, char* pkszProgressGBFormatRscID, char* pkszCancelBtnRscID)
    {
        StringAssign((ATL.m*)((nint)p + 420), pkszTitleRscID);
        StringAssign((ATL.m*)((nint)p + 424), pkszDescriptionRscID);
        StringAssign((ATL.m*)((nint)p + 428), pkszProgressMBFormatRscID);
        StringAssign((ATL.m*)((nint)p + 432), pkszProgressGBFormatRscID);
        StringAssign((ATL.m*)((nint)p + 436), pkszCancelBtnRscID);
        return;
    }

    /// <summary>
    /// Fills the three install-stage slots at 440, 444 and 448.
    /// </summary>
    internal static unsafe void InstallProgressDlgSetInstallResources(CInstallProgressDlg* p, char* pkszTitleRscID, char* pkszDescriptionRscID, char* pkszInstallProgressFormatRscID)
    {
        StringAssign((ATL.m*)((nint)p + 440), pkszTitleRscID);
        StringAssign((ATL.m*)((nint)p + 444), pkszDescriptionRscID);
        StringAssign((ATL.m*)((nint)p + 448), pkszInstallProgressFormatRscID);
        return;
    }

    internal static unsafe void InstallItemArrayDestruct(ch* p)
    {
        PtrArrayDestruct((CPtrArray*)p);
        return;
    }

    /// <summary>
    /// Empty handler: a close request runs no cancel step here.
    /// </summary>
    internal static unsafe void InstallProgressDlgOnClose(CInstallProgressDlg* p)
    {
        return;
    }

    /// <summary>
    /// Cancels only while the state at offset 416 is 0 or 1; any other state leaves the dialog
    /// untouched. The embedded wrapper at 13268 gets both a download cancel and an install cancel.
    /// The flag at 13372 is then set to 1 before zn runs with the dialog.
    /// </summary>
    internal static unsafe void InstallProgressDlgOnCancel(CInstallProgressDlg* p)
    {
        int state = *(int*)((nint)p + 416);
        if (state == 0 || state == 1)
        {
            CInstallProgressDlg* wrapper = (CInstallProgressDlg*)((nint)p + 13268);
            TimCancelDownload((CTimWrapper*)wrapper, null);
            TimCancelInstall((CTimWrapper*)wrapper, null);
            *(int*)((nint)p + 13372) = 1;
            zn((CProgressDlg*)p);
        }
        return;
    }

    /// <summary>
    /// Hands the progress message to zp and returns 0 to the message loop whatever zp does.
    /// </summary>
    internal static unsafe int InstallProgressDlgOnProgress(CInstallProgressDlg* p, uint wParam, int lParam)
    {
        zp((CProgressDlg*)p, wParam, lParam);
        return 0;
    }

    /// <summary>
    /// The unsigned compare admits only states 0 and 1, since a negative state becomes a large
    /// unsigned number; a nonzero lParam also skips the step. Example: state 1 with lParam 0 calls
    /// xt with 1 and 0, while state -1 does nothing.
    /// </summary>
    internal static unsafe int InstallProgressDlgOnStepDone(CInstallProgressDlg* p, uint wParam, int lParam)
    {
        int state = *(int*)((nint)p + 416);
        if ((uint)state <= 1u && lParam == 0)
        {
            xt(p, (uint)state, 0);
        }
        return 0;
    }

    /// <summary>
    /// The notification is accepted and ignored with 0, as is the install notification below.
    /// </summary>
    internal static unsafe int InstallProgressDlgOnDownloadNotify(CInstallProgressDlg* p, uint wParam, int lParam)
    {
        return 0;
    }

    internal static unsafe int InstallProgressDlgOnInstallNotify(CInstallProgressDlg* p, uint wParam, int lParam)
    {
        return 0;
    }

    /// <summary>
    /// Copies the vector's begin pointer into the caller's iterator and returns that iterator, so
    /// the result stays valid only until the vector's storage is reallocated.
    /// </summary>
    internal static unsafe std.ci* AppInfoVectorBegin(std.bt* p, std.ci* result)
    {
        *(int*)result = *(int*)p;
        return result;
    }

    /// <summary>
    /// Same for the end pointer at offset 4, one past the last entry.
    /// </summary>
    internal static unsafe std.ci* AppInfoVectorEnd(std.bt* p, std.ci* result)
    {
        *(int*)result = *(int*)((nint)p + 4);
        return result;
    }

    /// <summary>
    /// Releases the storage and returns the vector to empty. Begin, end and capacity end at offsets
    /// 0, 4 and 8 are zeroed even when nothing was allocated, and ContainerOrphanAll runs on the
    /// vector before its block is deleted.
    /// </summary>
    internal static unsafe void DownloadOrderVectorTidy(std.cj* p)
    {
        if (*(int*)p != 0)
        {
            ContainerOrphanAll((std._Container_base0*)p);
            delete((void*)*(int*)p);
        }
        *(int*)p = 0;
        *(int*)((nint)p + 4) = 0;
        *(int*)((nint)p + 8) = 0;
        return;
    }

    internal static unsafe uint DownloadOrderVectorSize(std.cj* p)
    {
        // Entries are 4-byte pointers, so the byte distance is shifted right by 2. For example,
        // begin 0x1000 and end 0x100C give 3.
        return (uint)((*(int*)((nint)p + 4) - *(int*)p) >> 2);
    }

    /// <summary>
    /// Appends one pointer. When _Val points into the vector's own storage, its index is taken
    /// first and the source address is rebuilt from the begin pointer after any ym call, so the
    /// copy reads from whatever block begin then points to. On either path, end advances by 4.
    /// </summary>
    internal static unsafe void DownloadOrderVectorPushBack(std.cj* p, _DOWNLOAD_ORDER_** _Val)
    {
        uint last = *(uint*)((nint)p + 4);
        // Inside means begin <= _Val < end. A value equal to end, or one in the spare capacity,
        // takes the outside path.
        bool isInside = (nuint)(nint)_Val < last && (uint)*(int*)p <= (nuint)(nint)_Val;
        if (isInside)
        {
            // Example: _Val at begin plus 8 gives index 2, and the source is then begin plus 8 as
            // read after ym.
            nint index = ((nint)_Val - *(int*)p) >> 2;
            // When end equals the capacity end at offset 8 there is no free slot, so ym is called
            // with 1 before the write.
            if (last == *(uint*)((nint)p + 8))
            {
                ym(p, 1u);
            }
            _DOWNLOAD_ORDER_** source = (_DOWNLOAD_ORDER_**)((index * 4) + *(int*)p);
            _DOWNLOAD_ORDER_** target = (_DOWNLOAD_ORDER_**)*(int*)((nint)p + 4);
            bool constructed = false;
            try
            {
                // A null target skips the copy, but the slot still counts and end still advances.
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
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4;
        }
        else
        {
            if (last == *(uint*)((nint)p + 8))
            {
                ym(p, 1u);
            }
            void* target = (void*)*(int*)((nint)p + 4);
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
                    delete(target, target);
                }
            }
            *(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4;
        }
        return;
    }

    /// <summary>
    /// Appends by writing at the index equal to the current size at offset 8, which the
    /// set-and-grow call extends by one. It returns that index, so the first element added to an
    /// empty array gets 0.
    /// </summary>
    internal static unsafe int InstallItemArrayAdd(ch* p, _INSTALL_ITEM_* newElement)
    {
        int index = *(int*)((nint)p + 8);
        PtrArraySetAtGrow((CPtrArray*)p, index, (void*)newElement);
        return index;
    }

    /// <summary>
    /// Iterators compare by their stored pointer only.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.cl* p, std.cl* _Right)
    {
        return *(int*)p != *(int*)_Right;
    }

    /// <summary>
    /// The count argument is ignored; the whole block is deleted.
    /// </summary>
    internal static unsafe void DownloadOrderDeallocate(std.cm* p, _DOWNLOAD_ORDER_** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
        return;
    }

    /// <summary>
    /// Moves the pointers in [_First, _Last) to _Ptr with memmove, so overlapping ranges are
    /// handled, and returns the end of the destination. Example: 3 entries are 12 bytes, so the
    /// result is _Ptr plus 12 bytes, three slots on.
    /// </summary>
    internal static unsafe _DOWNLOAD_ORDER_** DownloadOrderMove(std.cj* p, _DOWNLOAD_ORDER_** _First, _DOWNLOAD_ORDER_** _Last, _DOWNLOAD_ORDER_** _Ptr)
    {
        uint byteCount = (uint)(((nint)_Last - (nint)_First >> 2) * 4);
        _DOWNLOAD_ORDER_** result = (_DOWNLOAD_ORDER_**)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
        return result;
    }

    /// <summary>
    /// Reads the application-name pointer at offset 16 of the MFC module state. No copy is made, so
    /// the text stays owned by the module state.
    /// </summary>
    internal static unsafe char* AfxGetAppName()
    {
        return (char*)*(int*)((nint)AfxGetModuleState() + 16);
    }

    /// <summary>
    /// Returns null for a null window object, and otherwise the handle at offset 32.
    /// </summary>
    internal static unsafe HWND__* WindowGetSafeHandle(CWnd* p)
    {
        HWND__* handle;
        if (p == null)
        {
            handle = null;
        }
        else
        {
            handle = (HWND__*)*(int*)((nint)p + 32);
        }
        return handle;
    }

    /// <summary>
    /// Sets the size to 0. The pointers held are not freed, so the caller still owns whatever they
    /// point to.
    /// </summary>
    internal static unsafe void PtrArrayRemoveAll(CPtrArray* p)
    {
        PtrArraySetSize(p, 0, -1);
        return;
    }

    internal static unsafe CRuntimeClass* ProgressDlgGetBaseClass()
    {
        return vq();
    }

    /// <summary>
    /// Binds control 4002 to the window object at offset 156 and control 4003 to the one at 272.
    /// Their handles therefore sit at 188 and 304 (object offset plus 32), which the progress and
    /// font code address directly.
    /// </summary>
    internal static unsafe void ProgressDlgDoDataExchange(CProgressDlg* p, CDataExchange* pDX)
    {
        DDX_Control(pDX, 4002, (CWnd*)((nint)p + 156));
        DDX_Control(pDX, 4003, (CWnd*)((nint)p + 272));
        return;
    }

    /// <summary>
    /// Fills four text slots at 392, 396, 400 and 404, plus the cancel-visible flag at 408 that
    /// ProgressDlgOnInitDialog reads. Slot 400 is also overwritten by ProgressDlgSetProgress.
    /// Always returns 1.
    /// </summary>
    internal static unsafe int ProgressDlgSetTexts(CProgressDlg* p, char* pkszTitle, char* pkszDescription, char* pkszProgress, char* pkszCancelBtn, int bIsCancelBtnVisible)
    {
        StringAssign((ATL.m*)((nint)p + 392), pkszTitle);
        StringAssign((ATL.m*)((nint)p + 396), pkszDescription);
        StringAssign((ATL.m*)((nint)p + 400), pkszProgress);
        StringAssign((ATL.m*)((nint)p + 404), pkszCancelBtn);
        *(int*)((nint)p + 408) = bIsCancelBtnVisible;
        return 1;
    }

    /// <summary>
    /// Sends the font to the dialog itself and to three controls: label 4001, control 4003 through
    /// its handle at 304, and the button with ID 2. Message 48 is WM_SETFONT, and only the dialog's
    /// own send asks for a redraw (lParam 1). The font object sits at offset 148, with its handle 4
    /// bytes into it.
    /// </summary>
    internal static unsafe void ProgressDlgSetFonts(CProgressDlg* p)
    {
        BaseDlgSetFonts((CBaseDlg*)p);
        CProgressDlg* font = (CProgressDlg*)((nint)p + 148);
        void* buttonFont;
        void* textFont;
        void* labelFont;
        void* dialogFont;
        if (font == null)
        {
            dialogFont = null;
        }
        else
        {
            dialogFont = (void*)*(int*)((nint)font + 4);
        }
        SendMessageW((HWND__*)*(int*)((nint)p + 32), 48u, (uint)dialogFont, 1);
        CWnd* label = WindowGetDlgItem((CWnd*)p, 4001);
        if (font == null)
        {
            labelFont = null;
        }
        else
        {
            labelFont = (void*)*(int*)((nint)font + 4);
        }
        SendMessageW((HWND__*)*(int*)((nint)label + 32), 48u, (uint)labelFont, 0);
        if (font == null)
        {
            textFont = null;
        }
        else
        {
            textFont = (void*)*(int*)((nint)font + 4);
        }
        SendMessageW((HWND__*)*(int*)((nint)p + 304), 48u, (uint)textFont, 0);
        CWnd* cancelButton = WindowGetDlgItem((CWnd*)p, 2);
        if (font == null)
        {
            buttonFont = null;
        }
        else
        {
            buttonFont = (void*)*(int*)((nint)font + 4);
        }
        SendMessageW((HWND__*)*(int*)((nint)cancelButton + 32), 48u, (uint)buttonFont, 0);
        return;
    }

    /// <summary>
    /// A zero flag at 408 hides button 2. Message 1028 (PBM_SETSTEP) gives the bar at handle 188 a
    /// step of 1, and when the system menu exists, item 61536 (SC_CLOSE) is grayed with flag 1
    /// (MF_GRAYED). Returning 1 lets Windows set the default focus.
    /// </summary>
    internal static unsafe int ProgressDlgOnInitDialog(CProgressDlg* p)
    {
        if (*(int*)((nint)p + 408) == 0)
        {
            WindowShow(WindowGetDlgItem((CWnd*)p, 2), 0);
        }
        SendMessageW((HWND__*)*(int*)((nint)p + 188), 1028u, 1u, 0);
        CMenu* systemMenu = MenuFromHandle(GetSystemMenu((HWND__*)*(int*)((nint)p + 32), 0));
        if (systemMenu != null)
        {
            EnableMenuItem((HMENU__*)*(int*)((nint)systemMenu + 4), 61536u, 1u);
        }
        return 1;
    }

    /// <summary>
    /// Stores the value at 412 and the text in slot 400, then sends private message 33968 to the
    /// dialog synchronously. ProgressDlgOnUpdate is the method that copies these two fields into
    /// the controls. Returns 1.
    /// </summary>
    internal static unsafe int ProgressDlgSetProgress(CProgressDlg* p, int iProgress, char* pkszText)
    {
        *(int*)((nint)p + 412) = iProgress;
        StringAssign((ATL.m*)((nint)p + 400), pkszText);
        SendMessageW((HWND__*)*(int*)((nint)p + 32), 33968u, 0u, 0);
        return 1;
    }

    /// <summary>
    /// Reports 0 for every cancel request, with no other work.
    /// </summary>
    internal static unsafe int ProgressDlgOnCancelRequest(CProgressDlg* p)
    {
        return 0;
    }

    /// <summary>
    /// Posts private message 33969 rather than sending it, so the close runs later from the message
    /// queue and this returns 0 at once.
    /// </summary>
    internal static unsafe uint ProgressDlgClose(CProgressDlg* p)
    {
        PostMessageW((HWND__*)*(int*)((nint)p + 32), 33969u, 0u, 0);
        return 0u;
    }

    internal static unsafe AFX_MSGMAP* ProgressDlgGetMessageMap(CProgressDlg* p)
    {
        return zk();
    }

    internal static unsafe void ProgressDlgOnFinish(CProgressDlg* p)
    {
        return;
    }

    /// <summary>
    /// Message 1026 (PBM_SETPOS) moves the bar to the value stored at 412, then the control at 272
    /// gets the text from slot 400. Example: after ProgressDlgSetProgress(p, 40, text), the bar
    /// shows 40 and the control shows text. Returns 0.
    /// </summary>
    internal static unsafe int ProgressDlgOnUpdate(CProgressDlg* p, uint wParam, int lParam)
    {
        SendMessageW((HWND__*)*(int*)((nint)p + 188), 1026u, (uint)*(int*)((nint)p + 412), 0);
        WindowSetText((CWnd*)((nint)p + 272), StringGetText((ATL.l*)((nint)p + 400)));
        return 0;
    }

    /// <summary>
    /// Teardown order: aae, the shared-data manager at 204, the mutex at 268, the resource modules,
    /// COM, then the handle at 192. The window whose handle is at 200 gets message 32883 by post
    /// only when that handle is nonzero and still names a window. AppBaseExitInstance returns 1, so
    /// this returns 1 as well.
    /// </summary>
    internal static unsafe int AppExitInstance(CSELNORIOApp* p)
    {
        aae(p);
        SharedDataMgrClose((CUpdateLauncherSharedDataMgr*)((nint)p + 204));
        MutexClose((CGenericMutex*)((nint)p + 268));
        AppBaseFreeResources((CSMEXAppBase*)p);
        CoUninitialize();
        AppBaseCloseHandle((CSMEXAppBase*)p);
        uint notifyWindow = *(uint*)((nint)p + 200);
        if (notifyWindow != 0u && IsWindow((HWND__*)notifyWindow) != 0)
        {
            PostMessageW((HWND__*)*(int*)((nint)p + 200), 32883u, 0u, 0);
        }
        int result = AppBaseExitInstance((CSMEXAppBase*)p);
        return result;
    }

    /// <summary>
    /// Closes the same mutex at 268 that AppExitInstance closes.
    /// </summary>
    internal static unsafe void AppReleaseMutex(CSELNORIOApp* p)
    {
        MutexClose((CGenericMutex*)((nint)p + 268));
    }

    /// <summary>
    /// Returns the constant 5000. The reserved pointer and default flags below are constants too
    /// (null and 0).
    /// </summary>
    internal static unsafe uint AppGetTimeout(CWinApp* p)
    {
        return 5000u;
    }

    internal static unsafe void* AppGetReserved(CWinApp* p)
    {
        return null;
    }

    internal static unsafe uint AppGetDefaultFlags(CWinApp* p)
    {
        return 0u;
    }

    /// <summary>
    /// Masks bit 5 of the option word at 172 and returns the masked value, not 0 or 1. With options
    /// 0x24, this returns 32, AppHasOptionBit2 returns 4 and AppHasOptionBit0 returns 0, so callers
    /// must test for nonzero.
    /// </summary>
    internal static unsafe int AppHasOptionBit5(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 32);
    }

    internal static unsafe int AppHasOptionBit4(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 16);
    }

    internal static unsafe int AppHasOptionBit3(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 8);
    }

    internal static unsafe int AppHasOptionBit2(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 4);
    }

    internal static unsafe int AppHasOptionBit1(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 2);
    }

    internal static unsafe int AppHasOptionBit0(CWinApp* p)
    {
        return (int)(*(uint*)((nint)p + 172) & 1);
    }

    /// <summary>
    /// Thin wrapper over the native new; memory from it is released with FreeMemory, which calls
    /// the matching delete.
    /// </summary>
    internal static unsafe void* AllocateMemory(uint nSize)
    {
        return (void*)@new(nSize);
    }

    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
        return;
    }

    /// <summary>
    /// Registers aat through _atexit_m; the return value is not checked.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m((delegate*<void>)(&aat));
        return;
    }

    /// <summary>
    /// Stores the code at 4044, just past the 2020-character path that starts at offset 4 (4 + 4040
    /// bytes).
    /// </summary>
    internal static unsafe void ResidenceXmlSetDownloadResult(CULResidenceXmlInfo* p, uint dwDownloadResultCode)
    {
        *(int*)((nint)p + 4044) = (int)dwDownloadResultCode;
        return;
    }

    /// <summary>
    /// Copies the path from the start of the plain struct into offset 4, and the code from struct
    /// offset 4040 to 4044. The struct is the class layout shifted down by 4 bytes.
    /// </summary>
    internal static unsafe void ResidenceXmlLoad(CULResidenceXmlInfo* p, tagUL_RESIDENCE_XML_INFO* kulrxiResidenceXmlInfo)
    {
        wcscpy_s((char*)((nint)p + 4), 2020u, (char*)kulrxiResidenceXmlInfo);
        *(int*)((nint)p + 4044) = *(int*)((nint)kulrxiResidenceXmlInfo + 4040);
        return;
    }

    /// <summary>
    /// Reverse of ResidenceXmlLoad: writes the class's path and code back into the struct.
    /// </summary>
    internal static unsafe void ResidenceXmlStore(CULResidenceXmlInfo* p, tagUL_RESIDENCE_XML_INFO* ulrxiResidenceXmlInfo)
    {
        wcscpy_s((char*)ulrxiResidenceXmlInfo, 2020u, (char*)((nint)p + 4));
        *(int*)((nint)ulrxiResidenceXmlInfo + 4040) = *(int*)((nint)p + 4044);
        return;
    }

    /// <summary>
    /// Self-assignment returns at once. Otherwise only the path and the code are copied, and the
    /// first 4 bytes of the object keep their value.
    /// </summary>
    internal static unsafe CULResidenceXmlInfo* ResidenceXmlAssign(CULResidenceXmlInfo* p, CULResidenceXmlInfo* kulResidenceXmlInfo)
    {
        if (p == kulResidenceXmlInfo)
        {
            return p;
        }
        wcscpy_s((char*)((nint)p + 4), 2020u, (char*)((nint)kulResidenceXmlInfo + 4));
        *(int*)((nint)p + 4044) = *(int*)((nint)kulResidenceXmlInfo + 4044);
        return p;
    }

    /// <summary>
    /// Each result-code setter writes its own slot: download at 4888, extract at 4892, install at
    /// 4896.
    /// </summary>
    internal static unsafe void AppInfoSetDownloadResult(CULUpdateAppInfo* p, uint dwDownloadResultCode)
    {
        *(int*)((nint)p + 4888) = (int)dwDownloadResultCode;
        return;
    }

    internal static unsafe void AppInfoSetExtractResult(CULUpdateAppInfo* p, uint dwExtractZipResultCode)
    {
        *(int*)((nint)p + 4892) = (int)dwExtractZipResultCode;
        return;
    }

    internal static unsafe void AppInfoSetInstallResult(CULUpdateAppInfo* p, uint dwInstallResultCode)
    {
        *(int*)((nint)p + 4896) = (int)dwInstallResultCode;
        return;
    }

    /// <summary>
    /// Writes each field into the plain struct, whose offsets are the class offsets minus 8: ID 8
    /// to 0, path 312 to 304, URL 836 to 828, size 4880 to 4872, results 4888 to 4880 and onward.
    /// Each wcscpy_s uses the field's character capacity.
    /// </summary>
    internal static unsafe void AppInfoStore(CULUpdateAppInfo* p, tagUL_UPDATE_APP_INFO* uluaiUpdateAppInfo)
    {
        wcscpy_s((char*)uluaiUpdateAppInfo, 16u, (char*)((nint)p + 8));
        wcscpy_s((char*)((nint)uluaiUpdateAppInfo + 32), 128u, (char*)((nint)p + 40));
        wcscpy_s((char*)((nint)uluaiUpdateAppInfo + 288), 8u, (char*)((nint)p + 296));
        wcscpy_s((char*)((nint)uluaiUpdateAppInfo + 304), 260u, (char*)((nint)p + 312));
        wcscpy_s((char*)((nint)uluaiUpdateAppInfo + 828), 2020u, (char*)((nint)p + 836));
        *(int*)((nint)uluaiUpdateAppInfo + 824) = *(int*)((nint)p + 832);
        *(long*)((nint)uluaiUpdateAppInfo + 4872) = *(long*)((nint)p + 4880);
        *(int*)((nint)uluaiUpdateAppInfo + 4880) = *(int*)((nint)p + 4888);
        *(int*)((nint)uluaiUpdateAppInfo + 4884) = *(int*)((nint)p + 4892);
        *(int*)((nint)uluaiUpdateAppInfo + 4888) = *(int*)((nint)p + 4896);
        return;
    }

    /// <summary>
    /// Self-assignment returns unchanged. Otherwise each field from offset 8 onward is copied with
    /// its own capacity, and the first 8 bytes are not copied.
    /// </summary>
    internal static unsafe CULUpdateAppInfo* AppInfoAssign(CULUpdateAppInfo* p, CULUpdateAppInfo* kuluaiUpdateAppInfo)
    {
        if (p == kuluaiUpdateAppInfo)
        {
            return p;
        }
        wcscpy_s((char*)((nint)p + 8), 16u, (char*)((nint)kuluaiUpdateAppInfo + 8));
        wcscpy_s((char*)((nint)p + 40), 128u, (char*)((nint)kuluaiUpdateAppInfo + 40));
        wcscpy_s((char*)((nint)p + 296), 8u, (char*)((nint)kuluaiUpdateAppInfo + 296));
        wcscpy_s((char*)((nint)p + 312), 260u, (char*)((nint)kuluaiUpdateAppInfo + 312));
        wcscpy_s((char*)((nint)p + 836), 2020u, (char*)((nint)kuluaiUpdateAppInfo + 836));
        *(int*)((nint)p + 832) = *(int*)((nint)kuluaiUpdateAppInfo + 832);
        *(long*)((nint)p + 4880) = *(long*)((nint)kuluaiUpdateAppInfo + 4880);
        *(int*)((nint)p + 4888) = *(int*)((nint)kuluaiUpdateAppInfo + 4888);
        *(int*)((nint)p + 4892) = *(int*)((nint)kuluaiUpdateAppInfo + 4892);
        *(int*)((nint)p + 4896) = *(int*)((nint)kuluaiUpdateAppInfo + 4896);
        return p;
    }

    /// <summary>
    /// Copies only the three result codes, leaving ID, path, URL and size as they were.
    /// </summary>
    internal static unsafe void AppInfoCopyResults(CULUpdateAppInfo* p, CULUpdateAppInfo* kuluaiUpdateAppInfo)
    {
        *(int*)((nint)p + 4888) = *(int*)((nint)kuluaiUpdateAppInfo + 4888);
        *(int*)((nint)p + 4892) = *(int*)((nint)kuluaiUpdateAppInfo + 4892);
        *(int*)((nint)p + 4896) = *(int*)((nint)kuluaiUpdateAppInfo + 4896);
        return;
    }

    /// <summary>
    /// Counts each parameter in the field at 44, and keeps only the first one, and only when it is
    /// not a flag, in the string at 48. Example: "file /x" stores file, while "/x file" stores
    /// nothing, because file arrives as the second parameter.
    /// </summary>
    internal static unsafe void CmdLineParseParam(CUpdateLauncherCmdLineInfo* p, char* pszParam, int bFlag, int bLast)
    {
        int paramCount = *(int*)((nint)p + 44);
        int paramIndex = paramCount;
        *(int*)((nint)p + 44) = paramCount + 1;
        if (bFlag == 0 && paramIndex == 0)
        {
            StringAssign((ATL.m*)((nint)p + 48), pszParam);
        }
        return;
    }

    /// <summary>
    /// The install result at 580 and the reboot request at 584 are single 4-byte fields,
    /// overwritten on each call.
    /// </summary>
    internal static unsafe void SharedDataSetInstallResult(CUpdateLauncherSharedData* p, uint dwInstallResultCode)
    {
        *(int*)((nint)p + 580) = (int)dwInstallResultCode;
        return;
    }

    internal static unsafe void SharedDataSetRebootRequest(CUpdateLauncherSharedData* p, uint dwRequestRebootCode)
    {
        *(int*)((nint)p + 584) = (int)dwRequestRebootCode;
        return;
    }

    /// <summary>
    /// The three residence records sit at 588, 4636 and 8684, each 4048 bytes (4-byte head,
    /// 2020-character path, 4-byte code). This getter and the two below copy one record out into
    /// the caller's struct.
    /// </summary>
    internal static unsafe void SharedDataGetResListInfo(CUpdateLauncherSharedData* p, tagUL_RESIDENCE_XML_INFO* ulrxiWResListInfo)
    {
        ResidenceXmlStore((CULResidenceXmlInfo*)((nint)p + 588), ulrxiWResListInfo);
        return;
    }

    internal static unsafe void SharedDataGetSptListInfo(CUpdateLauncherSharedData* p, tagUL_RESIDENCE_XML_INFO* lurxiWSptListInfo)
    {
        ResidenceXmlStore((CULResidenceXmlInfo*)((nint)p + 4636), lurxiWSptListInfo);
        return;
    }

    internal static unsafe void SharedDataGetRtlListInfo(CUpdateLauncherSharedData* p, tagUL_RESIDENCE_XML_INFO* lurxiWRtlListInfo)
    {
        ResidenceXmlStore((CULResidenceXmlInfo*)((nint)p + 8684), lurxiWRtlListInfo);
        return;
    }

    /// <summary>
    /// Fails with 0x80004005 (E_FAIL) when uiIndex is not below the count, for example index 3 with
    /// 3 entries. Otherwise it copies entry uiIndex, found at begin plus uiIndex times 4904, into
    /// the caller's object and returns 0.
    /// </summary>
    internal static unsafe int SharedDataGetAppInfo(CUpdateLauncherSharedData* p, uint uiIndex, CULUpdateAppInfo* uluaiAppInfo)
    {
        int first = *(int*)((nint)p + 12732);
        if ((uint)(((*(int*)((nint)p + 12732 + 4) - first) / 4904)) <= uiIndex)
        {
            return -2147467259;
        }
        AppInfoAssign(uluaiAppInfo, (CULUpdateAppInfo*)((int)(uiIndex * 4904u) + first));
        return 0;
    }

    /// <summary>
    /// Self-assignment returns at once. Otherwise this copies the scalar fields at 4, 8, 580 and
    /// 584, the three strings at 12, 44 and 564 with capacities 16, 260 and 8, and the three
    /// residence records. The application vector at 12732 goes through ace last.
    /// </summary>
    internal static unsafe CUpdateLauncherSharedData* SharedDataAssign(CUpdateLauncherSharedData* p, CUpdateLauncherSharedData* kulsdSharedData)
    {
        if (p == kulsdSharedData)
        {
            return p;
        }
        *(int*)((nint)p + 4) = *(int*)((nint)kulsdSharedData + 4);
        *(int*)((nint)p + 8) = *(int*)((nint)kulsdSharedData + 8);
        *(int*)((nint)p + 580) = *(int*)((nint)kulsdSharedData + 580);
        *(int*)((nint)p + 584) = *(int*)((nint)kulsdSharedData + 584);
        wcscpy_s((char*)((nint)p + 12), 16u, (char*)((nint)kulsdSharedData + 12));
        wcscpy_s((char*)((nint)p + 44), 260u, (char*)((nint)kulsdSharedData + 44));
        wcscpy_s((char*)((nint)p + 564), 8u, (char*)((nint)kulsdSharedData + 564));
        ResidenceXmlAssign((CULResidenceXmlInfo*)((nint)p + 588), (CULResidenceXmlInfo*)((nint)kulsdSharedData + 588));
        ResidenceXmlAssign((CULResidenceXmlInfo*)((nint)p + 4636), (CULResidenceXmlInfo*)((nint)kulsdSharedData + 4636));
        ResidenceXmlAssign((CULResidenceXmlInfo*)((nint)p + 8684), (CULResidenceXmlInfo*)((nint)kulsdSharedData + 8684));
        ace((std.bt*)((nint)p + 12732), (std.bt*)((nint)kulsdSharedData + 12732));
        return p;
    }

    internal static unsafe void AppInfoVectorDestroy(std.bt* p)
    {
        ack(p);
        return;
    }

    /// <summary>
    /// Appends a copy of one 4904-byte entry using the same pattern as DownloadOrderVectorPushBack.
    /// An argument inside the vector is turned into an index before acj can run and rebuilt from
    /// begin afterwards. The copy is made by abc, and end advances by 4904.
    /// </summary>
    internal static unsafe void AppInfoVectorPushBack(std.bt* p, CULUpdateAppInfo* _Val)
    {
        uint last = *(uint*)((nint)p + 4);
        bool isInside = (nuint)(nint)_Val < last && (uint)*(int*)p <= (nuint)(nint)_Val;
        if (isInside)
        {
            // Example: _Val at begin plus 9808 gives index 2.
            nint index = (((nint)_Val - *(int*)p) / 4904);
            if (last == *(uint*)((nint)p + 8))
            {
                acj(p, 1u);
            }
            CULUpdateAppInfo* source = (CULUpdateAppInfo*)((index * 4904) + *(int*)p);
            CULUpdateAppInfo* target = (CULUpdateAppInfo*)*(int*)((nint)p + 4);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    abc(target, source);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4904;
        }
        else
        {
            if (last == *(uint*)((nint)p + 8))
            {
                acj(p, 1u);
            }
            void* target = (void*)*(int*)((nint)p + 4);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    abc((CULUpdateAppInfo*)target, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            *(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 4904;
        }
        return;
    }

    internal static unsafe void AppInfoDeallocate(std.eo* p, CULUpdateAppInfo* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
        return;
    }

    /// <summary>
    /// Assigns entries one by one until source reaches _Last, and returns the slot after the last
    /// one written. An empty range returns _Dest unchanged. Both pointers advance 4904 bytes per
    /// entry.
    /// </summary>
    internal static unsafe CULUpdateAppInfo* AppInfoCopyRange(CULUpdateAppInfo* _First, CULUpdateAppInfo* _Last, CULUpdateAppInfo* _Dest)
    {
        CULUpdateAppInfo* source;
        CULUpdateAppInfo* target = _Dest;
        source = _First;
        if (_First != _Last)
        {
            do
            {
                AppInfoAssign(target, source);
                target = (CULUpdateAppInfo*)((nint)target + 4904);
                source = (CULUpdateAppInfo*)((nint)source + 4904);
            }
            while (source != _Last);
        }
        return target;
    }

    /// <summary>
    /// Passes the allocator at offset 12 of the vector to acs with a default tag and returns its
    /// result as is. AppInfoUninitializedMove does the same with acu and an extra 0.
    /// </summary>
    internal static unsafe CULUpdateAppInfo* AppInfoUninitializedCopy(std.bt* p, CULUpdateAppInfo* _First, CULUpdateAppInfo* _Last, CULUpdateAppInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Smem = default(std._Nonscalar_ptr_iterator_tag);
        return (CULUpdateAppInfo*)acs(_First, _Last, _Ptr, (std.eo*)((nint)p + 12), _Smem);
    }

    /// <summary>
    /// Constructs one entry through abc when the destination is not null. If abc throws, only the
    /// empty placement delete runs before the exception continues.
    /// </summary>
    internal static unsafe void AppInfoConstruct(std.eo* _Alval, CULUpdateAppInfo* _Pdest, CULUpdateAppInfo* _Src)
    {
        CULUpdateAppInfo* _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                abc(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
        return;
    }

    internal static unsafe CULUpdateAppInfo* AppInfoUninitializedMove(std.bt* p, CULUpdateAppInfo* _First, CULUpdateAppInfo* _Last, CULUpdateAppInfo* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag _Smem = default(std._Nonscalar_ptr_iterator_tag);
        return (CULUpdateAppInfo*)acu(_First, _Last, _Ptr, (std.eo*)((nint)p + 12), 0, _Smem);
    }

    /// <summary>
    /// Same steps as AppInfoConstruct, also using abc.
    /// </summary>
    internal static unsafe void AppInfoConstructMoved(std.eo* _Alval, CULUpdateAppInfo* _Pdest, CULUpdateAppInfo* _Src)
    {
        CULUpdateAppInfo* _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                abc(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Pdest);
            }
        }
        return;
    }

    internal static unsafe void StringMapDestroy(std.et* p)
    {
        adl((std.eu*)(p));
    }

    /// <summary>
    /// Prepares security attributes for shared objects. The descriptor is initialized at revision 1
    /// and then set with bDaclPresent 0 and no DACL. The attributes get length 12, the descriptor
    /// pointer and inherit flag 1. Returns 0 as soon as either Win32 call fails, leaving the
    /// attributes unwritten.
    /// </summary>
    internal static unsafe int SharedDataMgrInitSecurity(CUpdateLauncherSharedDataMgr* p, _SECURITY_ATTRIBUTES* saSecurityAttributes, _SECURITY_DESCRIPTOR* sdSecurityDescriptor)
    {
        if (InitializeSecurityDescriptor((void*)sdSecurityDescriptor, 1u) == 0)
        {
            return 0;
        }
        if (SetSecurityDescriptorDacl((void*)sdSecurityDescriptor, 0, null, 0) == 0)
        {
            return 0;
        }
        *(int*)saSecurityAttributes = 12;
        *(int*)((nint)saSecurityAttributes + 4) = (int)sdSecurityDescriptor;
        *(int*)((nint)saSecurityAttributes + 8) = 1;
        return 1;
    }

    /// <summary>
    /// Returns 1 without further work when the field at 20 is nonzero, or when both the mapping
    /// handle at 4 and the view at 8 are set. Otherwise the result is 1 only when adb returns
    /// nonzero.
    /// </summary>
    internal static unsafe int SharedDataMgrEnsureOpen(CUpdateLauncherSharedDataMgr* p)
    {
        if (*(int*)((nint)p + 20) == 0)
        {
            if (*(int*)((nint)p + 4) == 0 || *(int*)((nint)p + 8) == 0)
            {
                int result = adb(p) != 0 ? 1 : 0;
                return result;
            }
        }
        return 1;
    }

    /// <summary>
    /// Unmaps the view before closing the mapping handle, zeroing each after release so a repeated
    /// call skips it. Fields 12 and 28 are cleared, then the mutex at 16 is closed.
    /// SharedDataMgrUnmap does the same but leaves the mutex open.
    /// </summary>
    internal static unsafe void SharedDataMgrClose(CUpdateLauncherSharedDataMgr* p)
    {
        uint view = *(uint*)((nint)p + 8);
        if (view != 0u)
        {
            UnmapViewOfFile((void*)view);
            *(int*)((nint)p + 8) = 0;
        }
        uint mapping = *(uint*)((nint)p + 4);
        if (mapping != 0u)
        {
            CloseHandle((void*)mapping);
            *(int*)((nint)p + 4) = 0;
        }
        *(int*)((nint)p + 28) = 0;
        *(int*)((nint)p + 12) = 0;
        MutexClose((CGenericMutex*)((nint)p + 16));
        return;
    }

    /// <summary>
    /// Same release steps as SharedDataMgrClose without the mutex close, so later locked reads and
    /// refreshes still have the mutex at 16.
    /// </summary>
    internal static unsafe void SharedDataMgrUnmap(CUpdateLauncherSharedDataMgr* p)
    {
        uint view = *(uint*)((nint)p + 8);
        if (view != 0u)
        {
            UnmapViewOfFile((void*)view);
            *(int*)((nint)p + 8) = 0;
        }
        uint mapping = *(uint*)((nint)p + 4);
        if (mapping != 0u)
        {
            CloseHandle((void*)mapping);
            *(int*)((nint)p + 4) = 0;
        }
        *(int*)((nint)p + 28) = 0;
        *(int*)((nint)p + 12) = 0;
        return;
    }

    /// <summary>
    /// Returns 0 if the mapping or view is missing, or if locking was asked for and the lock call
    /// returns nonzero. With bLock set, the wait uses uint.MaxValue and the unlock runs only after
    /// the lock was taken. Otherwise the result comes from abz, given the mapped view.
    /// </summary>
    internal static unsafe int SharedDataMgrRead(CUpdateLauncherSharedDataMgr* p, CUpdateLauncherSharedData* ulsdSharedData, int bLock)
    {
        if (*(int*)((nint)p + 4) == 0 || *(int*)((nint)p + 8) == 0)
        {
            return 0;
        }
        if (bLock != 0 && MutexLock((CGenericMutex*)((nint)p + 16), uint.MaxValue) != 0u)
        {
            return 0;
        }
        int result = abz(ulsdSharedData, *(void**)((nint)p + 8));
        if (bLock != 0)
        {
            MutexUnlock((CGenericMutex*)((nint)p + 16));
        }
        return result;
    }

    /// <summary>
    /// Unlike the read, this uses the caller's timeout and does not check that anything is mapped.
    /// It returns 0 only when locking fails, and 1 otherwise, whatever adh does.
    /// </summary>
    internal static unsafe int SharedDataMgrRefresh(CUpdateLauncherSharedDataMgr* p, uint dwTimeout, int bLock)
    {
        if (bLock != 0 && MutexLock((CGenericMutex*)((nint)p + 16), dwTimeout) != 0u)
        {
            return 0;
        }
        adh(p);
        if (bLock != 0)
        {
            MutexUnlock((CGenericMutex*)((nint)p + 16));
        }
        return 1;
    }

    /// <summary>
    /// Same traversal as EraseTree for the other map type, except that the key string sits at
    /// offset 12 directly rather than 4 bytes into the value.
    /// </summary>
    internal static unsafe void StringMapEraseTree(std.eu* p, std.ey._Node* _Rootnode)
    {
        std.ey._Node* next = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                StringMapEraseTree(p, (std.ey._Node*)*(int*)((nint)next + 8));
                next = (std.ey._Node*)*(int*)next;
                StringDestruct((ATL.m*)((nint)_Rootnode + 12));
                delete((void*)_Rootnode);
                _Rootnode = next;
            }
            while (*(sbyte*)((nint)next + 21) == 0);
        }
        return;
    }

    /// <summary>
    /// Same root lookup as GetRootNode: the head is at offset 4, and the root is in its parent
    /// link.
    /// </summary>
    internal static unsafe std.ey._Node** StringMapGetRootNode(std.eu* p)
    {
        return (std.ey._Node**)((nint)*(int*)((nint)p + 4) + 4);
    }

    internal static unsafe void StringMapFreeHeadNode(std.ez* p)
    {
        delete((void*)*(int*)((nint)p + 4));
        return;
    }

    /// <summary>
    /// Node layout matches the other tree: links at 0, 4 and 8, value at 12, color at 20, nil flag
    /// at 21.
    /// </summary>
    internal static unsafe sbyte* StringMapNodeIsNil(std.ey._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe std.ey._Node** StringMapNodeLeft(std.ey._Node* _Pnode)
    {
        return (std.ey._Node**)_Pnode;
    }

    internal static unsafe std.ey._Node** StringMapNodeParent(std.ey._Node* _Pnode)
    {
        return (std.ey._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.ey._Node** StringMapNodeRight(std.ey._Node* _Pnode)
    {
        return (std.ey._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe std.ew* StringMapNodeValue(std.ey._Node* _Pnode)
    {
        return (std.ew*)((nint)_Pnode + 12);
    }

    internal static unsafe void StringMapDeallocateNode(std.fb* p, std.ey._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
        return;
    }

    internal static unsafe sbyte* StringMapNodeColor(std.ey._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    internal static unsafe std.ew* ForwardString(std.ew* _Val)
    {
        return (std.ew*)_Val;
    }

    /// <summary>
    /// Destroys the string stored as the node value; the memory stays.
    /// </summary>
    internal static unsafe void DestroyString(std.ex* _Alval, std.ew* _Pdest)
    {
        StringDestruct((ATL.m*)_Pdest);
        return;
    }

    internal static unsafe CRuntimeClass* UpdateLauncherWndGetBaseClass()
    {
        return WindowGetRuntimeClass();
    }

    /// <summary>
    /// While the field at 120 is anything but -1, this returns 1. At -1 it posts private message
    /// 33868 to the window and returns PostMessageW's result, which is nonzero when the message was
    /// queued.
    /// </summary>
    internal static unsafe int UpdateLauncherWndCheckState(CUpdateLauncherWnd* p)
    {
        if (*(int*)((nint)p + 120) != -1)
        {
            return 1;
        }
        int result = PostMessageW((HWND__*)*(int*)((nint)p + 32), 33868u, 0u, 0);
        return result;
    }

    internal static unsafe AFX_MSGMAP* UpdateLauncherWndGetMessageMap(CUpdateLauncherWnd* p)
    {
        return afe();
    }

    internal static unsafe void UpdateLauncherWndDestruct(CUpdateLauncherWnd* p)
    {
        FrameWindowDestruct((CWnd*)(p));
    }

    /// <summary>
    /// Runs step aev, aew, aex or aey for wParam 0 to 3. Any negative result posts private message
    /// 32876 to the window, and so does any other wParam, since result starts at -1. Returns 0 in
    /// every case.
    /// </summary>
    internal static unsafe int UpdateLauncherWndOnStep(CUpdateLauncherWnd* p, uint wParam, int lParam)
    {
        int result = -1;
        switch (wParam)
        {
            case 0u:
            {
                result = aev(p);
                break;
            }
            case 1u:
            {
                result = aew(p);
                break;
            }
            case 2u:
            {
                result = aex(p);
                break;
            }
            case 3u:
            {
                result = aey(p);
                break;
            }
        }
        if (result < 0)
        {
            PostMessageW((HWND__*)*(int*)((nint)p + 32), 32876u, 0u, 0);
        }
        return 0;
    }

    /// <summary>
    /// When the field at 124 is 1, the window is destroyed and the result is 1 if that succeeded,
    /// else 0. Any other value calls Shutdown and returns 0 without destroying the window.
    /// </summary>
    internal static unsafe int UpdateLauncherWndOnFinish(CUpdateLauncherWnd* p)
    {
        if (*(int*)((nint)p + 124) == 1)
        {
            int result;
            if (WindowDestroy((CWnd*)(p)) != 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }
        Shutdown();
        return 0;
    }

    /// <summary>
    /// Base init reports success with 1 and does nothing else; AppBaseExitInstance below does the
    /// same.
    /// </summary>
    internal static unsafe int AppBaseInitInstance(CSMEXAppBase* p)
    {
        return 1;
    }

    internal static unsafe int AppBaseExitInstance(CSMEXAppBase* p)
    {
        return 1;
    }

    /// <summary>
    /// Closes the handle at 192 and zeroes the field, so a second call does nothing.
    /// </summary>
    internal static unsafe void AppBaseCloseHandle(CSMEXAppBase* p)
    {
        uint handle = *(uint*)((nint)p + 192);
        if (handle != 0u)
        {
            CloseHandle((void*)handle);
            *(int*)((nint)p + 192) = 0;
        }
        return;
    }

    /// <summary>
    /// A null module is rejected with 0 and nothing changes. Otherwise the new module becomes the
    /// MFC resource handle (module state offset 12) before the previous module at 188 is freed, so
    /// the state is switched away from the old module first. The new module is kept at 188 for
    /// AppBaseFreeResources.
    /// </summary>
    internal static unsafe int AppBaseSetResourceModule(CSMEXAppBase* p, HINSTANCE__* hmodResDll)
    {
        int result;
        if (hmodResDll == null)
        {
            result = 0;
        }
        else
        {
            *(int*)((nint)AfxGetModuleState() + 12) = (int)hmodResDll;
            uint previousModule = *(uint*)((nint)p + 188);
            if (previousModule != 0u)
            {
                FreeLibrary((HINSTANCE__*)previousModule);
            }
            *(int*)((nint)p + 188) = (int)hmodResDll;
            result = 1;
        }
        return result;
    }

    internal static unsafe HWND__* AppBaseGetNotifyWindow(CSMEXAppBase* p)
    {
        return null;
    }

    /// <summary>
    /// Restores the default module at 184 as the MFC resource handle, then frees the loaded
    /// resource module at 188, so the module state has moved off that module before FreeLibrary
    /// runs. Both fields are zeroed, so a repeated call does nothing.
    /// </summary>
    internal static unsafe void AppBaseFreeResources(CSMEXAppBase* p)
    {
        uint defaultModule = *(uint*)((nint)p + 184);
        if (defaultModule != 0u)
        {
            *(int*)((nint)AfxGetModuleState() + 12) = (int)defaultModule;
            *(int*)((nint)p + 184) = 0;
        }
        uint resourceModule = *(uint*)((nint)p + 188);
        if (resourceModule != 0u)
        {
            FreeLibrary((HINSTANCE__*)resourceModule);
            *(int*)((nint)p + 188) = 0;
        }
        return;
    }

    /// <summary>
    /// Loads a dialog template from the resource module at 188 only, returning null when there is
    /// no module or the resource is not found. Type 5 is RT_DIALOG, and the ID is passed as a
    /// 16-bit integer resource name.
    /// </summary>
    internal static unsafe DLGTEMPLATE* AppBaseLoadDialogTemplate(CSMEXAppBase* p, int iResourceID)
    {
        void* resource;
        uint resourceModule = *(uint*)((nint)p + 188);
        if (resourceModule == 0u)
        {
            return null;
        }
        resource = LoadResource((HINSTANCE__*)*(int*)((nint)p + 188), FindResourceW((HINSTANCE__*)resourceModule, (char*)(ushort)iResourceID, (char*)5));
        if (resource == null)
        {
            return null;
        }
        return (DLGTEMPLATE*)LockResource(resource);
    }

    /// <summary>
    /// Icons come from the default module at 184, not the resource module, and null is returned
    /// when no default module is set.
    /// </summary>
    internal static unsafe HICON__* AppBaseLoadIcon(CSMEXAppBase* p, uint nIDResource)
    {
        uint defaultModule = *(uint*)((nint)p + 184);
        if (defaultModule == 0u)
        {
            return null;
        }
        return LoadIconW((HINSTANCE__*)defaultModule, (char*)(ushort)nIDResource);
    }

    /// <summary>
    /// Startup and Shutdown forward to the native helpers and return their results unchanged.
    /// </summary>
    internal static int Startup()
    {
        return HelperStartup();
    }

    internal static int Shutdown()
    {
        return HelperShutdown();
    }

    /// <summary>
    /// Maps an HRESULT to a process exit code: 0 gives 1, 1 gives 2, 0x8000FFFF (E_UNEXPECTED)
    /// gives 3, and any other value gives 8, for example 0x80004005 gives 8.
    /// </summary>
    internal static int HResultToExitCode(int hrResult)
    {
        if (hrResult != -2147418113)
        {
            if (hrResult == 0)
            {
                return 1;
            }
            if (hrResult == 1)
            {
                return 2;
            }
            return 8;
        }
        return 3;
    }

    /// <summary>
    /// True when no DllMain reason is recorded (uint.MaxValue) or a vcclrit reason is set.
    /// Otherwise it is false only for reasons 0 and 1, DLL_PROCESS_DETACH and DLL_PROCESS_ATTACH,
    /// and true for thread notifications such as 2.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainReasonValid()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Always throws. The exception carries both the load failure and the later failure raised
    /// during cleanup.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        b.ModuleLoadExceptionHandlerException exception = new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
        throw exception;
    }

    /// <summary>
    /// Both overloads always throw a ModuleLoadException carrying the message and, in the second
    /// overload, the cause.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        b.ModuleLoadException exception = new b.ModuleLoadException(errorMessage);
        throw exception;
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        b.ModuleLoadException exception = new b.ModuleLoadException(errorMessage, innerException);
        throw exception;
    }

    /// <summary>
    /// Adds the handler to the uninitializer's list; RegisterUnloadEvents uses it for
    /// OnDomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Copies the native GUID field by field: 32-bit Data1 at 0, 16-bit Data2 and Data3 at 4 and 6,
    /// and the eight Data4 bytes at 8 to 15, in the System.Guid constructor's parameter order.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid ToManagedGuid(_GUID* guid)
    {
        System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }

    /// <summary>
    /// Ignores cookie and returns 0; the only work is the GC.KeepAlive call on a boxed constant.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True while either stage is unfinished: agj holds with so unset, or agk holds with sq unset
    /// and the native startup state still 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationPending()
    {
        return (agj() && !so) || (agk() && !sq && (int)__native_startup_state == 0);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsStartupComplete()
    {
        return sp;
    }

    /// <summary>
    /// Each Reset method writes zero or the default value to its one field and does nothing else.
    /// </summary>
    internal static void ResetModuleInitialized()
    {
        moduleInitialized = 0;
    }

    internal static void ResetUninitializeStarted()
    {
        uninitializeStarted = 0;
    }

    internal static void ResetNativeStarted()
    {
        nativeStarted = false;
    }

    internal static void ResetPerAppDomainState()
    {
        perAppDomainState = default(b.Progress.State);
    }

    internal static void ResetNativeState()
    {
        nativeState = default(b.Progress.State);
    }

    internal static void ResetPerProcessState()
    {
        perProcessState = default(b.Progress.State);
    }

    internal static void ResetVtablesState()
    {
        vtablesState = default(b.Progress.State);
    }

    /// <summary>
    /// Replaces the handle's message first, so a load failure caught after this point reports the
    /// default-appdomain text through GCHandleGetTarget.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* p)
    {
        GCHandleSetTarget((fk*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        agn();
        return;
    }

    /// <summary>
    /// Sets the unload-stage message, then adds OnDomainUnload as an uninitializer handler.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* p)
    {
        GCHandleSetTarget((fk*)p, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(OnDomainUnload));
        return;
    }

    [System.Security.SecurityCritical]
    internal static void RunAppExitCallbacks()
    {
        _app_exit_callback();
        return;
    }

    /// <summary>
    /// Runs _exit_callback and clears so. When su is set, it also runs _cexit and resets the native
    /// startup state before clearing su. sq is cleared last, and the method returns 0.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int DomainExitCallback(void* cookie)
    {
        _exit_callback();
        so = false;
        if (su)
        {
            _cexit();
            __native_startup_state = default(__enative_startup_state);
            su = false;
        }
        sq = false;
        return 0;
    }

    /// <summary>
    /// Runs the exit callbacks once per module: moduleInitialized must be nonzero and the exchange
    /// on uninitializeStarted must return 0. The decrement of sr happens before the callbacks, and
    /// ahe runs only when the count reached 0, that is, for the last reference.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnDomainUnload(object source, System.EventArgs arguments)
    {
        if (moduleInitialized != 0 && System.Threading.Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
        {
            bool lastReference = System.Threading.Interlocked.Decrement(ref sr) == 0;
            RunAppExitCallbacks();
            if (lastReference)
            {
                ahe();
            }
        }
        return;
    }

    /// <summary>
    /// Gives back the reference taken in LanguageSupportInitialize, runs the exit callbacks, and
    /// calls ahe for the last reference. Any exception here, managed or not, becomes a nested load
    /// exception carrying innerException, so the caller's own throw is not reached.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void CleanupAfterLoadFailure(b.LanguageSupport* p, System.Exception innerException)
    {
        try
        {
            bool lastReference = System.Threading.Interlocked.Decrement(ref sr) == 0;
            RunAppExitCallbacks();
            if (lastReference)
            {
                ahe();
            }
        }
        catch (System.Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// The support object's first 4 bytes are the GC handle, so constructing it means allocating a
    /// handle. The returned pointer is the same object.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe b.LanguageSupport* LanguageSupportConstruct(b.LanguageSupport* p)
    {
        void* handle = GCHandleConstruct((fk*)p);
        return (b.LanguageSupport*)handle;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportDestruct(b.LanguageSupport* p)
    {
        GCHandleDestruct((fk*)p);
        return;
    }

    /// <summary>
    /// Sets the generic load message, takes a reference on sr, then runs ahb. On any exception the
    /// reference is given back through CleanupAfterLoadFailure if it was taken. A
    /// ModuleLoadException is then thrown with whatever message the handle holds at that moment,
    /// which stages such as InitializeDefaultDomain overwrite with their own text.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void LanguageSupportInitialize(b.LanguageSupport* p)
    {
        bool referenceTaken = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GCHandleSetTarget((fk*)p, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag sit in the finally of an empty try inside a constrained
            // region, so a thread abort cannot land between them and leave the count and
            // referenceTaken out of step.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref sr);
                referenceTaken = true;
            }
            ahb(p);
        }
        catch (System.Exception loadException)
        {
            if (referenceTaken)
            {
                CleanupAfterLoadFailure((b.LanguageSupport*)(p), loadException);
            }
            ThrowModuleLoadException(GCHandleGetTarget((fk*)p), loadException);
        }
        catch
        {
            if (referenceTaken)
            {
                CleanupAfterLoadFailure((b.LanguageSupport*)(p), null);
            }
            ThrowModuleLoadException(GCHandleGetTarget((fk*)p), null);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value in the first 4 bytes; the
    /// 32-bit cast relies on handle values fitting in 4 bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe fk* GCHandleConstruct(fk* p)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)(p) = (int)handle.ToPointer();
        return p;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so it must run once per constructed handle; a second
    /// call would convert 0 back into a GCHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void GCHandleDestruct(fk* p)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(int*)(p));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Replaces the handle's target with the message string and returns the same pointer. The old
    /// message is dropped.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe fk* GCHandleSetTarget(fk* p, string value)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(int*)(p));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = value;
        return (fk*)(p);
    }

    /// <summary>
    /// Reads the target back as a string; a target that is not a string would make the cast throw.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GCHandleGetTarget(fk* p)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(int*)(p));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (string)handle.Target;
    }

    /// <summary>
    /// Returns the lock handle boxed as a GCHandle when the raw value is set, and null otherwise.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            System.IntPtr handlePointer = new System.IntPtr(lockHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }

    /// <summary>
    /// Clears the raw handle and passes the new object to ahr.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        ahr(value);
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return ahs() != null;
    }

    /// <summary>
    /// The first call creates the lock object and restarts the count at 0, then each call counts
    /// one reference. Example: two InitializeLock calls leave lockCount at 2, and aht is reached
    /// only after two ReleaseLock calls.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockCount = 0;
        }
        lockCount = lockCount + 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void RemoveLockReference()
    {
        lockCount = lockCount - 1;
        if (lockCount == 0)
        {
            aht();
        }
    }

    /// <summary>
    /// Enter and exit use Monitor on the object ahs returns, so each Enter must be matched by an
    /// Exit on the same object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock()
    {
        System.Threading.Monitor.Enter(ahs());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(ahs());
    }

    /// <summary>
    /// Enters only when the lock exists and reports whether it did. TryExitLock makes the same
    /// check, so each pair behaves the same way as long as the lock is not created or released in
    /// between.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (IsLockInitialized())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Takes a reference and reports whether the lock object now exists. _initatexit_m allocates
    /// its list only when this returns true.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return IsLockInitialized();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to an encoded exit list under the lock and returns 0. It returns -1 when func
    /// is null, the lock does not exist, or memory runs out. The list's begin and end are decoded
    /// for the work and stored back re-encoded, and the capacity is counted in 4-byte entries.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*__ponexitend_e);
                    int usedBytes = (int)((nint)end - (nint)begin);
                    // Grows when the used count has reached capacity, since size - 1 < used means
                    // used >= size. Example: capacity 32 with 31 entries writes slot 31, and the
                    // next call sees 32 and grows.
                    if (*__pexit_list_size - 1u < (uint)(usedBytes >> 2))
                    {
                        try
                        {
                            // Grows by the current byte size, up to 2048 bytes per step. 128 bytes
                            // become 256 (32 to 64 entries), and from 512 entries on each step
                            // adds 2048 bytes, 512 entries, matching the count update below.
                            uint currentBytes = *__pexit_list_size * 4u;
                            uint growBytes;
                            if (currentBytes < 2048u)
                            {
                                growBytes = currentBytes;
                            }
                            else
                            {
                                growBytes = 2048u;
                            }
                            System.IntPtr newSize = new System.IntPtr((int)(currentBytes + growBytes));
                            System.IntPtr oldBlock = new System.IntPtr((void*)begin);
                            System.IntPtr newBlock = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(oldBlock, newSize);
                            // end is rebuilt from the new block plus the saved used bytes, because
                            // the old block may have moved during reallocation.
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            uint currentCount = *__pexit_list_size;
                            uint growCount;
                            if (512u < currentCount)
                            {
                                growCount = 512u;
                            }
                            else
                            {
                                growCount = currentCount;
                            }
                            *__pexit_list_size = currentCount + growCount;
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // If the large step fails, this retries with room for just two more
                            // entries. If that also fails, the outer catch drops the registration
                            // and -1 is returned.
                            System.IntPtr newSize = new System.IntPtr((int)(*__pexit_list_size * 4u + 8u));
                            System.IntPtr oldBlock = new System.IntPtr((void*)begin);
                            System.IntPtr newBlock = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(oldBlock, newSize);
                            // Keeps end at the same offset from begin across the move.
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 2u;
                        }
                    }
                    *end = func;
                    // Each entry is 4 bytes, matching the 32-bit pointer layout used throughout.
                    end = (delegate*<void>*)((nint)end + 4);
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
                }
                catch (System.OutOfMemoryException)
                {
                }
            }
            finally
            {
                // The lock is released in the finally, so it is exited even when an exception
                // escapes.
                TryExitLock();
            }
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Allocates the first 128-byte list (32 entries) only when InitializeLock reports a lock. sz
    /// and ta receive the same encoded pointer, so the list starts empty, and sy receives 32.
    /// Returns 1 on success and 0 when no lock exists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool expected = true;
        int result = 0;
        if (InitializeLock() == expected)
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            sz = (delegate*<void>*)EncodePointer(block.ToPointer());
            ta = sz;
            sy = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-domain fields, but this returns 1 even when the lock is missing and
    /// nothing was allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected = true;
        if (InitializeLock() == expected)
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer((block).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines b.ThisModule, which is the module this code is
    /// in.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata token, resolves it against this module, and returns
    /// the method's native entry point.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
    {
        System.IntPtr functionPointer;
        System.RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
