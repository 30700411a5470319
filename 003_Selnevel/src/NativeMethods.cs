/*
 * Declares P/Invoke entry points into Win32, the C and C++ runtimes (MSVCR100, MSVCP100), mfc100u
 * and two libraries named by constants, and builds raw-pointer helpers over native object layouts.
 * Each helper takes an object pointer h and reads or writes fixed byte offsets, with pointers and
 * handles kept in 32-bit int slots, so these layouts hold only in a 32-bit process. The wrapper
 * records for update app info, residence XML info and launcher shared data mirror native tag
 * structs shifted by a few bytes, and the CopyTo/CopyFrom pairs convert between the two layouts. A
 * shared-data manager keeps a file mapping, its mapped view and a CGenericMutex; its accessors
 * check both map handles, optionally take the mutex with an infinite wait, touch the view at fixed
 * offsets and then release it. The remaining helpers manage two module tables, survey counters and
 * store files, and mutex or event handles.
 */
using System;

internal unsafe partial class NativeMethods
{
    /// <summary>
    /// Kernel32's pointer encoding pair: DecodePointer reverses EncodePointer for the current
    /// process. The reliability contract declares that these calls do not corrupt state, so they
    /// may run inside constrained execution regions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// Returns the runtime's encoded form of a null pointer, which is what an encoded slot holds
    /// when it is empty, so such a slot is compared against this value rather than against zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical()]
    public static extern void* _encoded_null();

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Releases memory from the MSVCR100 heap. ALROVO_FreeModulePath routes through it, so buffers
    /// passed there must come from this same runtime's allocators, such as malloc, calloc or
    /// _wcsdup below.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void free(void* p0);

    /// <summary>
    /// Counts characters up to the limit p1 without reading past it. HasAppId and HasResidenceUrl
    /// pass each field's full capacity (16 and 2020), so an unterminated field still yields a
    /// bounded length.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint wcsnlen(char* p0, uint p1);

    /// <summary>
    /// Duplicates a wide string with the runtime's allocator; the copy is released with free, not
    /// HeapFree or CoTaskMemFree.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern char* _wcsdup(char* p0);

    /// <summary>
    /// Releases one reference to a loaded module. FreeFirstLibrary and FreeSecondLibrary call it
    /// with handles read back from 32-bit slots in a CTimWrapper.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int FreeLibrary(HINSTANCE__* p0);

    /// <summary>
    /// Loads a module by wide path and returns its handle, or null on failure; because SetLastError
    /// is true, Marshal.GetLastWin32Error gives the reason afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern HINSTANCE__* LoadLibraryW(char* p0);

    [System.Runtime.InteropServices.DllImport("SHLWAPI.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int PathFileExistsW(char* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Takes the destination capacity in characters, not bytes. Every setter in this file passes
    /// the full field size, so a source must fit together with its terminator, for example at most
    /// 15 characters for the 16-character AppID field; a longer source triggers the runtime's
    /// invalid-parameter handling instead of a truncated copy.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int wcscpy_s(char* p0, uint p1, char* p2);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void FreeBlock(void* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void delete(void* p0);

    /// <summary>
    /// Case-insensitive wide comparison returning negative, zero or positive; CompareAppId relies
    /// on zero meaning equal.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// ThisCall imports take the C++ object as p0, matching a member call. Here p0 is the exception
    /// being constructed, and p1 is either another exception to copy or the address of a message
    /// pointer, as in the overload below.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern NativeStandard.exception* ConstructException(NativeStandard.exception* p0, NativeStandard.exception* p1);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern NativeStandard.exception* ConstructException(NativeStandard.exception* p0, sbyte** p1);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void ThrowException(NativeStandard.exception* p0);

    /// <summary>
    /// The @ prefix lets a C# keyword be used as the method name. The byte count is a 32-bit uint,
    /// which is consistent with the 32-bit layouts used throughout this file.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DeleteCharBuffer(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DeleteSignedBuffer(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DestroyContainerBase(NativeStandard._Container_base0* p0);

    /// <summary>
    /// Raises the object p0 as a C++ exception, with p1 describing its type to the runtime's
    /// handlers. It is StdCall, unlike the Cdecl runtime imports around it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// The mfc100u string imports operate on ATL string objects by address: the object is passed as
    /// p0 under ThisCall, and any text argument is a null-terminated wide string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int CompareWideString(ATL.WideString* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern char* GetSimpleStringBuffer(ATL.SimpleWideString* p0);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DestroyWideString(ATL.WideString* p0);

    /// <summary>
    /// Assigns a wide C string to an existing string object and returns that object. The
    /// shared-data methods WriteOperationName, WriteResidenceName and WriteAreaName use it to copy
    /// view text into a caller's string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.WideString* AssignWideString(ATL.WideString* p0, char* p1);

    /// <summary>
    /// Constructs a string object in place at p0 from a C string. Overloads further down construct
    /// an empty string or copy from another string object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.WideString* ConstructWideString(ATL.WideString* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int CloseHandle(void* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int UnmapViewOfFile(void* p0);

    /// <summary>
    /// Opens an existing named mapping with the access rights p0; p1 chooses handle inheritance.
    /// The result is null when no mapping with that name exists.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* OpenFileMappingW(uint p0, int p1, char* p2);

    /// <summary>
    /// Maps a view of a mapping. p2 and p3 are the high and low halves of the file offset, and p4
    /// is the byte count, where zero maps to the end of the mapping.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    /// <summary>
    /// Direct import of the thread's last error. CreateNamedMutex reads Marshal.GetLastWin32Error
    /// instead, which is filled because CreateMutexW is imported with SetLastError set.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetLastError();

    /// <summary>
    /// Creates or opens a named mapping. p3 and p4 are the high and low halves of its maximum size,
    /// so a size such as the one from GetSharedDataSize fits entirely in the low half.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* CreateFileMappingW(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, char* p5);

    /// <summary>
    /// CreateSecurityAttributes calls this with DACL-present set to 0 and a null ACL; p3 is the
    /// defaulted flag.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SetSecurityDescriptorDacl(void* p0, int p1, _ACL* p2, int p3);

    /// <summary>
    /// Prepares caller-provided descriptor storage; the second argument is the revision, and
    /// CreateSecurityAttributes passes 1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int InitializeSecurityDescriptor(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.WideString* ConstructWideString(ATL.WideString* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint HeapSize(void* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// Returns the low 32 bits of the file size and writes the high 32 bits through p1 when p1 is
    /// not null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetFileSize(void* p0, uint* p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int FindClose(void* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

    /// <summary>
    /// Appends to a wide buffer; like wcscpy_s, p1 is the total capacity of the destination in
    /// characters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int wcscat_s(char* p0, uint p1, char* p2);

    [System.Runtime.InteropServices.DllImport("SHELL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

    /// <summary>
    /// Signals an event. SignalSelnevelIjplm and SignalSurveyLog call this on the handle each
    /// object keeps at offset 4.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SetEvent(void* p0);

    /// <summary>
    /// Returns 0 when the object is signaled or acquired, 0x80 for an abandoned mutex, 0x102 on
    /// timeout and 0xFFFFFFFF on failure. A timeout of uint.MaxValue means wait without limit,
    /// which is how the shared-data accessors lock.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint WaitForSingleObject(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetShortPathNameW(char* p0, char* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int RegCloseKey(HKEY__* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* HeapAlloc(void* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* GetProcessHeap();

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int HeapFree(void* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void GetLocalTime(_SYSTEMTIME* p0);

    /// <summary>
    /// p1 selects a manual-reset event and p2 its initial signaled state; p3 names it so another
    /// process can open the same event.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* calloc(uint p0, uint p1);

    /// <summary>
    /// Moves the file pointer by p1 bytes, with p2 as the optional high part and p3 as the starting
    /// point. CloseSurveyStore passes 0, which measures the distance from the start of the file.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("SHELL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SHCreateDirectoryExW(HWND__* p0, char* p1, _SECURITY_ATTRIBUTES* p2);

    [System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int ConvertStringSecurityDescriptorToSecurityDescriptorW(char* p0, uint p1, void** p2, uint* p3);

    /// <summary>
    /// Returns 0xFFFFFFFF when the path cannot be queried, so callers test for that value rather
    /// than for zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetFileAttributesW(char* p0);

    [System.Runtime.InteropServices.DllImport("VERSION.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int VerQueryValueW(void* p0, char* p1, void** p2, uint* p3);

    /// <summary>
    /// Version lookup runs in three steps: GetFileVersionInfoSizeW gives the byte count, this call
    /// fills a buffer of that size, and VerQueryValueW then points into that buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VERSION.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int GetFileVersionInfoW(char* p0, uint p1, uint p2, void* p3);

    [System.Runtime.InteropServices.DllImport("VERSION.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetFileVersionInfoSizeW(char* p0, uint* p1);

    /// <summary>
    /// With a null module handle this reports the running executable's path; p2 is the buffer size
    /// in characters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    /// <summary>
    /// Sets the file's length to the current file pointer; CloseSurveyStore uses it after
    /// SetFilePointer to cut or extend the store file to a chosen size.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SetEndOfFile(void* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int SetFileAttributesW(char* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.WideString* ConstructWideString(ATL.WideString* p0, ATL.WideString* p1);

    /// <summary>
    /// Fails unless the calling thread owns the mutex; the mutex helpers below call it without
    /// checking that first.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int ReleaseMutex(void* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* OpenMutexW(uint p0, int p1, char* p2);

    /// <summary>
    /// Creates or opens a named mutex. When the name already exists, the existing mutex is
    /// returned, the last error is 183, and p1 (initial ownership) has no effect.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* AllocateBlock(uint p0);

    /// <summary>
    /// With p5 equal to 0 this returns the number of bytes needed, so callers can size the buffer
    /// before converting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// The ClApi imports bind to the library named by ClApiLibrary. The ThisCall ones take a CCLApi
    /// object as p0, while the Cdecl ones such as ClApiClose and ClApiCompare are plain functions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetClApiStatus(CCLApi* p0, void* p1);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetClApiState(CCLApi* p0, void* p1);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetClApiStrings(CCLApi* p0, char** p1, uint* p2, void* p3);

    [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void CoUninitialize();

    /// <summary>
    /// Each successful CoInitialize or CoInitializeEx on a thread must be matched by one
    /// CoUninitialize on that same thread.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int CoInitialize(void* p0);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiOpen(CCLApi* p0, char* p1, char* p2, void* p3);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiOpenWithFlags(CCLApi* p0, char* p1, char* p2, int p3, void* p4);

    /// <summary>
    /// p4 is marshaled as a one-byte bool (U1) to match a C++ bool, not a four-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiOpenWithOptions(CCLApi* p0, char* p1, char* p2, uint p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4, void* p5);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiClose(void* p0);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiCompare(char* p0, char* p1, uint p2, void* p3);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint ClApiQueryInfo(char** p0, uint* p1, char** p2, uint* p3, uint* p4, void* p5);

    [System.Runtime.InteropServices.DllImport(ClApiLibrary, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern CCLApi* ClApiCopy(CCLApi* p0);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// Constructs a simple string in place at p0, bound to the string manager p1, such as the one
    /// returned by AfxGetStringManager.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.SimpleWideString* ConstructSimpleWideString(ATL.SimpleWideString* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DestroySimpleWideString(ATL.SimpleWideString* p0);

    [System.Runtime.InteropServices.DllImport("GDI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int DeleteDC(HDC__* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetCurrentThreadId();

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetCurrentProcessId();

    [System.Runtime.InteropServices.DllImport("GDI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int ExtEscape(HDC__* p0, int p1, int p2, sbyte* p3, int p4, sbyte* p5);

    /// <summary>
    /// Creates a device context for a driver or printer name; the handle is released with DeleteDC.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("GDI32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern HDC__* CreateDCW(char* p0, char* p1, char* p2, _devicemodeW* p3);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.StringManagerHolder* CreateStringManagerHandle(ATL.StringManagerHolder* p0);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DisposeStringManagerHandle(ATL.StringManagerHolder* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("WINSPOOL.DRV", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int ClosePrinter(void* p0);

    /// <summary>
    /// Returns the printer handle through p1; it stays open until passed to ClosePrinter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("WINSPOOL.DRV", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int OpenPrinterW(char* p0, void** p1, _PRINTER_DEFAULTSW* p2);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int lstrlenW(char* p0);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* malloc(uint p0);

    /// <summary>
    /// p1 selects the information level. Calling with a too-small buffer fails and writes the
    /// required byte count through p4, which is how callers size the buffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("WINSPOOL.DRV", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int GetPrinterW(void* p0, uint p1, byte* p2, uint p3, uint* p4);

    /// <summary>
    /// The caller fills the structure's size field before calling, so that the API knows which
    /// layout to write.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int GetVersionExW(_OSVERSIONINFOW* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int _wmakepath_s(char* p0, uint p1, char* p2, char* p3, char* p4, char* p5);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int _wsplitpath_s(char* p0, char* p1, uint p2, char* p3, uint p4, char* p5, uint p6, char* p7, uint p8);

    [System.Runtime.InteropServices.DllImport("WINSPOOL.DRV", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int GetPrinterDriverW(void* p0, char* p1, uint p2, byte* p3, uint p4, uint* p5);

    [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void CoTaskMemFree(void* p0);

    [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    /// <summary>
    /// p1 carries the concurrency model flags; a thread that already initialized COM with a
    /// different model gets an error result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int CoInitializeEx(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("WS2_32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int WSACleanup();

    [System.Runtime.InteropServices.DllImport("WS2_32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int WSAStringToAddressW(char* p0, int p1, _WSAPROTOCOL_INFOW* p2, sockaddr* p3, int* p4);

    /// <summary>
    /// WSAStartup must succeed before any other WS2_32 call, and each successful call is paired
    /// with one WSACleanup. p0 packs the requested major and minor version into one word.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("WS2_32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int WSAStartup(ushort p0, WSAData* p1);

    [System.Runtime.InteropServices.DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void ReleaseLocaleFacet(NativeStandard.locale.facet* p0);

    /// <summary>
    /// Unlike memcpy_s, this accepts overlapping source and destination ranges.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// The FdWsdLibrary imports are Cdecl without SetLastError, and PreserveSig keeps their native
    /// return values unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(FdWsdLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern NativeStandard.NativeString* CreateHbWrapper(CFdWsdController* p0, NativeStandard.NativeString* p1, bool* p2);

    [System.Runtime.InteropServices.DllImport(FdWsdLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DestroyHbWrapper(CFdWsdController* p0, NativeStandard.NativeString* p1);

    [System.Runtime.InteropServices.DllImport(FdWsdLibrary, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern CFdWsdController* CreateFdWsdController(CFdWsdController* p0);

    /// <summary>
    /// Overload that assigns one ATL string object to another, in contrast to the overload taking a
    /// C string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ATL.WideString* AssignWideString(ATL.WideString* p0, ATL.WideString* p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint SysStringByteLen(char* p0);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void AfxThrowOleException(int p0);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Allocates a BSTR holding p1 bytes copied from p0; SysStringByteLen reports that same byte
    /// length back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void DisposeGopherLocator(CGopherLocator* p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int wcsncmp(char* p0, char* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("mfc100u.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int GetSimpleWideStringLength(ATL.SimpleWideString* p0);

    /// <summary>
    /// Appends p1 to the path in p0 in place, inserting a separator when needed; the buffer in p0
    /// is assumed to hold at least MAX_PATH characters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("SHLWAPI.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int PathAppendW(char* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetWindowsDirectoryW(char* p0, uint p1);

    /// <summary>
    /// p4 is the buffer size in characters. The GetPrivateProfileString helper at the end of this
    /// file forwards to this import unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void _amsg_exit(int p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void terminate();

    [System.Runtime.InteropServices.DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Clears all 26 four-byte slots at offsets 0 through 100, 104 bytes in all. This leaves both
    /// module handles and every entry slot zero, so IsFirstLibraryLoaded and IsSecondLibraryLoaded
    /// report 0 until they are filled. Returns h so the call can be chained.
    /// </summary>
    internal static CTimWrapper* ZeroTimWrapper(CTimWrapper* h)
    {
        *(int*)h = 0;
        *(int*)(((nint)(h)) + 4) = 0;
        *(int*)(((nint)(h)) + 8) = 0;
        *(int*)(((nint)(h)) + 12) = 0;
        *(int*)(((nint)(h)) + 16) = 0;
        *(int*)(((nint)(h)) + 20) = 0;
        *(int*)(((nint)(h)) + 24) = 0;
        *(int*)(((nint)(h)) + 28) = 0;
        *(int*)(((nint)(h)) + 32) = 0;
        *(int*)(((nint)(h)) + 36) = 0;
        *(int*)(((nint)(h)) + 40) = 0;
        *(int*)(((nint)(h)) + 44) = 0;
        *(int*)(((nint)(h)) + 48) = 0;
        *(int*)(((nint)(h)) + 52) = 0;
        *(int*)(((nint)(h)) + 56) = 0;
        *(int*)(((nint)(h)) + 60) = 0;
        *(int*)(((nint)(h)) + 64) = 0;
        *(int*)(((nint)(h)) + 68) = 0;
        *(int*)(((nint)(h)) + 72) = 0;
        *(int*)(((nint)(h)) + 76) = 0;
        *(int*)(((nint)(h)) + 80) = 0;
        *(int*)(((nint)(h)) + 84) = 0;
        *(int*)(((nint)(h)) + 88) = 0;
        *(int*)(((nint)(h)) + 92) = 0;
        *(int*)(((nint)(h)) + 96) = 0;
        *(int*)(((nint)(h)) + 100) = 0;
        return h;
    }

    /// <summary>
    /// Unloads the first module table, then the second. Each free step calls FreeLibrary only when
    /// its handle slot is nonzero, so a repeated call only re-zeroes the slots.
    /// </summary>
    internal static void ReleaseTimWrapper(CTimWrapper* h)
    {
        FreeFirstLibrary(h);
        FreeSecondLibrary(h);
        return;
    }

    /// <summary>
    /// Returns 1 only when the module handle at offset 0 and every slot at 20 and 24 through 64 are
    /// nonzero; a single zero slot, such as offset 40, gives 0. Offset 16, which FreeFirstLibrary
    /// clears, is not part of this test.
    /// </summary>
    internal static int IsFirstLibraryLoaded(CTimWrapper* h)
    {
        if (*(int*)h != 0 && 
        *(int*)(((nint)(h)) + 20) != 0 && 
        *(int*)(((nint)(h)) + 48) != 0 && 
        *(int*)(((nint)(h)) + 52) != 0 && 
        *(int*)(((nint)(h)) + 56) != 0 && 
        *(int*)(((nint)(h)) + 60) != 0 && 
        *(int*)(((nint)(h)) + 44) != 0 && 
        *(int*)(((nint)(h)) + 24) != 0 && 
        *(int*)(((nint)(h)) + 28) != 0 && 
        *(int*)(((nint)(h)) + 32) != 0 && 
        *(int*)(((nint)(h)) + 36) != 0 && 
        *(int*)(((nint)(h)) + 40) != 0 && 
        *(int*)(((nint)(h)) + 64) != 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Zeroes offset 16 and the slots from 20 through 64 before calling FreeLibrary, so no slot
    /// keeps a value tied to the module once it is unloaded. The handle at offset 0 is zeroed only
    /// after FreeLibrary, and only when it was nonzero.
    /// </summary>
    internal static void FreeFirstLibrary(CTimWrapper* h)
    {
        *(int*)(((nint)(h)) + 16) = 0;
        *(int*)(((nint)(h)) + 20) = 0;
        *(int*)(((nint)(h)) + 48) = 0;
        *(int*)(((nint)(h)) + 52) = 0;
        *(int*)(((nint)(h)) + 56) = 0;
        *(int*)(((nint)(h)) + 60) = 0;
        *(int*)(((nint)(h)) + 44) = 0;
        *(int*)(((nint)(h)) + 24) = 0;
        *(int*)(((nint)(h)) + 28) = 0;
        *(int*)(((nint)(h)) + 32) = 0;
        *(int*)(((nint)(h)) + 36) = 0;
        *(int*)(((nint)(h)) + 40) = 0;
        *(int*)(((nint)(h)) + 64) = 0;
        // The handle comes back through uint from its 32-bit slot, so this table can hold module
        // handles only as 32-bit values.
        var _CurModule = (uint)((*(int*)h));
        if (_CurModule != 0)
        {
            FreeLibrary((HINSTANCE__*)_CurModule);
            *(int*)h = 0;
        }
        return;
    }

    /// <summary>
    /// Same test for the second module: the handle at offset 4 and the slots 68 through 100 must
    /// all be nonzero. Offset 12 is cleared by FreeSecondLibrary but is not tested here.
    /// </summary>
    internal static int IsSecondLibraryLoaded(CTimWrapper* h)
    {
        if (*(int*)(((nint)(h)) + 4) != 0 && 
        *(int*)(((nint)(h)) + 68) != 0 && 
        *(int*)(((nint)(h)) + 72) != 0 && 
        *(int*)(((nint)(h)) + 76) != 0 && 
        *(int*)(((nint)(h)) + 84) != 0 && 
        *(int*)(((nint)(h)) + 88) != 0 && 
        *(int*)(((nint)(h)) + 92) != 0 && 
        *(int*)(((nint)(h)) + 96) != 0 && 
        *(int*)(((nint)(h)) + 80) != 0 && 
        *(int*)(((nint)(h)) + 100) != 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Mirror of FreeFirstLibrary for the handle at offset 4: clears offset 12 and the slots 68
    /// through 100 first, then unloads the module and zeroes its handle.
    /// </summary>
    internal static void FreeSecondLibrary(CTimWrapper* h)
    {
        *(int*)(((nint)(h)) + 12) = 0;
        *(int*)(((nint)(h)) + 68) = 0;
        *(int*)(((nint)(h)) + 72) = 0;
        *(int*)(((nint)(h)) + 76) = 0;
        *(int*)(((nint)(h)) + 80) = 0;
        *(int*)(((nint)(h)) + 84) = 0;
        *(int*)(((nint)(h)) + 88) = 0;
        *(int*)(((nint)(h)) + 92) = 0;
        *(int*)(((nint)(h)) + 96) = 0;
        *(int*)(((nint)(h)) + 100) = 0;
        var _CurModule = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_CurModule != 0)
        {
            FreeLibrary((HINSTANCE__*)_CurModule);
            *(int*)(((nint)(h)) + 4) = 0;
        }
        return;
    }

    /// <summary>
    /// Returns the static flag bPrepIsInProgress as stored, without any locking around the read.
    /// </summary>
    internal static int GetPrepInProgress()
    {
        return bPrepIsInProgress;
    }

    /// <summary>
    /// Returns the static flag bMainIsInProgress as stored, without any locking around the read.
    /// </summary>
    internal static int GetMainInProgress()
    {
        return bMainIsInProgress;
    }

    /// <summary>
    /// The URL field starts 4 bytes into the wrapper and holds 2020 wide characters (4040 bytes,
    /// through offset 4043), so the source must be at most 2019 characters. The result code follows
    /// it at offset 4044.
    /// </summary>
    internal static void SetResidenceDownloadUrl(CULResidenceXmlInfo* h, char* pkwszDownloadUrl)
    {
        wcscpy_s((char*)(((nint)(h)) + 4), 2020, pkwszDownloadUrl);
        return;
    }

    /// <summary>
    /// Stores the code in the int at offset 4044; the uint is reinterpreted, so values above
    /// int.MaxValue keep their bit pattern.
    /// </summary>
    internal static void SetResidenceResultCode(CULResidenceXmlInfo* h, uint dwDownloadResultCode)
    {
        *(int*)(((nint)(h)) + 4044) = (int)dwDownloadResultCode;
        return;
    }

    /// <summary>
    /// The native struct keeps the URL at offset 0 and the code at 4040, each 4 bytes earlier than
    /// in the wrapper. The wrapper's first 4 bytes are not touched by this copy.
    /// </summary>
    internal static void CopyResidenceFromNative(CULResidenceXmlInfo* h, tagUL_RESIDENCE_XML_INFO* kulrxiResidenceXmlInfo)
    {
        wcscpy_s((char*)(((nint)(h)) + 4), 2020, (char*)kulrxiResidenceXmlInfo);
        *(int*)(((nint)(h)) + 4044) = *(int*)(((nint)(kulrxiResidenceXmlInfo)) + 4040);
        return;
    }

    /// <summary>
    /// Reverse of CopyResidenceFromNative: the wrapper URL at offset 4 goes to native offset 0, and
    /// the code at 4044 goes to native offset 4040.
    /// </summary>
    internal static void CopyResidenceToNative(CULResidenceXmlInfo* h, tagUL_RESIDENCE_XML_INFO* ulrxiResidenceXmlInfo)
    {
        wcscpy_s((char*)ulrxiResidenceXmlInfo, 2020, (char*)(((nint)(h)) + 4));
        *(int*)(((nint)(ulrxiResidenceXmlInfo)) + 4040) = *(int*)(((nint)(h)) + 4044);
        return;
    }

    /// <summary>
    /// Copies the URL and result code from another wrapper and returns h. The self check returns
    /// before wcscpy_s would be asked to copy a buffer onto itself. Offsets 0 through 3 of h are
    /// left as they are.
    /// </summary>
    internal static CULResidenceXmlInfo* AssignResidenceXmlInfo(CULResidenceXmlInfo* h, CULResidenceXmlInfo* kulResidenceXmlInfo)
    {
        if (h == kulResidenceXmlInfo)
        {
            return h;
        }
        wcscpy_s((char*)(((nint)(h)) + 4), 2020, (char*)(((nint)(kulResidenceXmlInfo)) + 4));
        *(int*)(((nint)(h)) + 4044) = *(int*)(((nint)(kulResidenceXmlInfo)) + 4044);
        return h;
    }

    /// <summary>
    /// The three result codes sit at 4888, 4892 and 4896. AllResultCodesSucceeded treats any value
    /// below 100 as success.
    /// </summary>
    internal static uint GetDownloadResultCode(CULUpdateAppInfo* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 4888)));
    }

    internal static uint GetExtractZipResultCode(CULUpdateAppInfo* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 4892)));
    }

    internal static uint GetInstallResultCode(CULUpdateAppInfo* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 4896)));
    }

    /// <summary>
    /// AppID field: offset 8, 16 wide characters (32 bytes), so at most 15 characters plus the
    /// terminator.
    /// </summary>
    internal static void SetAppId(CULUpdateAppInfo* h, char* pkszAppID)
    {
        wcscpy_s((char*)(((nint)(h)) + 8), 16, pkszAppID);
        return;
    }

    /// <summary>
    /// Name field: offset 40, 128 characters (256 bytes), ending just before the language field at
    /// 296.
    /// </summary>
    internal static void SetAppName(CULUpdateAppInfo* h, char* pkszAppName)
    {
        wcscpy_s((char*)(((nint)(h)) + 40), 128, pkszAppName);
        return;
    }

    /// <summary>
    /// Language code field: offset 296, 8 characters, so at most 7 characters plus the terminator.
    /// </summary>
    internal static void SetLangCode(CULUpdateAppInfo* h, char* pkszLangCode)
    {
        wcscpy_s((char*)(((nint)(h)) + 296), 8, pkszLangCode);
        return;
    }

    /// <summary>
    /// Device ID field: offset 312, 260 characters (520 bytes), ending right before the device type
    /// int at 832.
    /// </summary>
    internal static void SetDeviceId(CULUpdateAppInfo* h, char* pkszDeviceID)
    {
        wcscpy_s((char*)(((nint)(h)) + 312), 260, pkszDeviceID);
        return;
    }

    /// <summary>
    /// The device type is the int at offset 832, between the device ID and the download URL.
    /// </summary>
    internal static void SetDeviceType(CULUpdateAppInfo* h, uint dwDeviceType)
    {
        *(int*)(((nint)(h)) + 832) = (int)dwDeviceType;
        return;
    }

    /// <summary>
    /// Download URL field: offset 836, 2020 characters (4040 bytes), ending at 4875. The 8-byte
    /// download size that follows sits at 4880, the next multiple of 8.
    /// </summary>
    internal static void SetAppDownloadUrl(CULUpdateAppInfo* h, char* pkwszDownloadUrl)
    {
        wcscpy_s((char*)(((nint)(h)) + 836), 2020, pkwszDownloadUrl);
        return;
    }

    /// <summary>
    /// Stores the 64-bit size at offset 4880, reinterpreting the ulong as long so that all 64 bits
    /// are kept.
    /// </summary>
    internal static void SetDownloadSize(CULUpdateAppInfo* h, ulong ui64DownloadSize)
    {
        *(long*)(((nint)(h)) + 4880) = (long)ui64DownloadSize;
        return;
    }

    /// <summary>
    /// Download result code, the first of the three codes that AllResultCodesSucceeded and
    /// AssignResultCodes handle together.
    /// </summary>
    internal static void SetDownloadResultCode(CULUpdateAppInfo* h, uint dwDownloadResultCode)
    {
        *(int*)(((nint)(h)) + 4888) = (int)dwDownloadResultCode;
        return;
    }

    /// <summary>
    /// Extraction result code at offset 4892, between the download and install codes.
    /// </summary>
    internal static void SetExtractZipResultCode(CULUpdateAppInfo* h, uint dwExtractZipResultCode)
    {
        *(int*)(((nint)(h)) + 4892) = (int)dwExtractZipResultCode;
        return;
    }

    /// <summary>
    /// Install result code at offset 4896, the last field this file reads or writes in the record.
    /// </summary>
    internal static void SetInstallResultCode(CULUpdateAppInfo* h, uint dwInstallResultCode)
    {
        *(int*)(((nint)(h)) + 4896) = (int)dwInstallResultCode;
        return;
    }

    /// <summary>
    /// Every native field sits 8 bytes before its wrapper counterpart: AppID at 0 versus 8, name 32
    /// versus 40, device type 824 versus 832, URL 828 versus 836, size 4872 versus 4880, and codes
    /// 4880, 4884 and 4888 versus 4888, 4892 and 4896. The wrapper's first 8 bytes are not touched.
    /// </summary>
    internal static void CopyFromNativeAppInfo(CULUpdateAppInfo* h, tagUL_UPDATE_APP_INFO* kuluaiUpdateAppInfo)
    {
        wcscpy_s((char*)(((nint)(h)) + 8), 16, (char*)kuluaiUpdateAppInfo);
        wcscpy_s((char*)(((nint)(h)) + 40), 128, (char*)(((nint)(kuluaiUpdateAppInfo)) + 32));
        wcscpy_s((char*)(((nint)(h)) + 296), 8, (char*)(((nint)(kuluaiUpdateAppInfo)) + 288));
        wcscpy_s((char*)(((nint)(h)) + 312), 260, (char*)(((nint)(kuluaiUpdateAppInfo)) + 304));
        wcscpy_s((char*)(((nint)(h)) + 836), 2020, (char*)(((nint)(kuluaiUpdateAppInfo)) + 828));
        *(int*)(((nint)(h)) + 832) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 824);
        *(long*)(((nint)(h)) + 4880) = *(long*)(((nint)(kuluaiUpdateAppInfo)) + 4872);
        *(int*)(((nint)(h)) + 4888) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4880);
        *(int*)(((nint)(h)) + 4892) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4884);
        *(int*)(((nint)(h)) + 4896) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4888);
        return;
    }

    /// <summary>
    /// Reverse of CopyFromNativeAppInfo with the same capacities: each wrapper field is copied to
    /// the native offset 8 bytes lower.
    /// </summary>
    internal static void CopyToNativeAppInfo(CULUpdateAppInfo* h, tagUL_UPDATE_APP_INFO* uluaiUpdateAppInfo)
    {
        wcscpy_s((char*)uluaiUpdateAppInfo, 16, (char*)(((nint)(h)) + 8));
        wcscpy_s((char*)(((nint)(uluaiUpdateAppInfo)) + 32), 128, (char*)(((nint)(h)) + 40));
        wcscpy_s((char*)(((nint)(uluaiUpdateAppInfo)) + 288), 8, (char*)(((nint)(h)) + 296));
        wcscpy_s((char*)(((nint)(uluaiUpdateAppInfo)) + 304), 260, (char*)(((nint)(h)) + 312));
        wcscpy_s((char*)(((nint)(uluaiUpdateAppInfo)) + 828), 2020, (char*)(((nint)(h)) + 836));
        *(int*)(((nint)(uluaiUpdateAppInfo)) + 824) = *(int*)(((nint)(h)) + 832);
        *(long*)(((nint)(uluaiUpdateAppInfo)) + 4872) = *(long*)(((nint)(h)) + 4880);
        *(int*)(((nint)(uluaiUpdateAppInfo)) + 4880) = *(int*)(((nint)(h)) + 4888);
        *(int*)(((nint)(uluaiUpdateAppInfo)) + 4884) = *(int*)(((nint)(h)) + 4892);
        *(int*)(((nint)(uluaiUpdateAppInfo)) + 4888) = *(int*)(((nint)(h)) + 4896);
        return;
    }

    /// <summary>
    /// Returns 1 when the AppID field has at least one character before a terminator within its 16
    /// slots. An empty ID, whose first character is 0, gives 0.
    /// </summary>
    internal static int HasAppId(CULUpdateAppInfo* h)
    {
        int _Result;
        if (wcsnlen((char*)(((nint)(h)) + 8), 16) != 0)
        {
            _Result = 1;
        }
        else
        {
            _Result = 0;
        }
        return _Result;
    }

    /// <summary>
    /// Compares case-insensitively with the argument first, so a negative result means the argument
    /// sorts before the stored ID. A null argument returns int.MaxValue, which a caller testing for
    /// 0 treats as not equal. Example: "abc" against a stored "ABC" gives 0.
    /// </summary>
    internal static int CompareAppId(CULUpdateAppInfo* h, char* pkszAppID)
    {
        if (pkszAppID == null)
        {
            return int.MaxValue;
        }
        return _wcsicmp(pkszAppID, (char*)(((nint)(h)) + 8));
    }

    /// <summary>
    /// Copies every field between two wrappers at identical offsets and returns h. The self check
    /// returns before any buffer would be copied onto itself; offsets 0 through 7 of h are left as
    /// they are.
    /// </summary>
    internal static CULUpdateAppInfo* AssignUpdateAppInfo(CULUpdateAppInfo* h, CULUpdateAppInfo* kuluaiUpdateAppInfo)
    {
        if (h == kuluaiUpdateAppInfo)
        {
            return h;
        }
        wcscpy_s((char*)(((nint)(h)) + 8), 16, (char*)(((nint)(kuluaiUpdateAppInfo)) + 8));
        wcscpy_s((char*)(((nint)(h)) + 40), 128, (char*)(((nint)(kuluaiUpdateAppInfo)) + 40));
        wcscpy_s((char*)(((nint)(h)) + 296), 8, (char*)(((nint)(kuluaiUpdateAppInfo)) + 296));
        wcscpy_s((char*)(((nint)(h)) + 312), 260, (char*)(((nint)(kuluaiUpdateAppInfo)) + 312));
        wcscpy_s((char*)(((nint)(h)) + 836), 2020, (char*)(((nint)(kuluaiUpdateAppInfo)) + 836));
        *(int*)(((nint)(h)) + 832) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 832);
        *(long*)(((nint)(h)) + 4880) = *(long*)(((nint)(kuluaiUpdateAppInfo)) + 4880);
        *(int*)(((nint)(h)) + 4888) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4888);
        *(int*)(((nint)(h)) + 4892) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4892);
        *(int*)(((nint)(h)) + 4896) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4896);
        return h;
    }

    /// <summary>
    /// Copies only the three result codes, leaving the identity, URL and size fields of h
    /// unchanged.
    /// </summary>
    internal static void AssignResultCodes(CULUpdateAppInfo* h, CULUpdateAppInfo* kuluaiUpdateAppInfo)
    {
        *(int*)(((nint)(h)) + 4888) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4888);
        *(int*)(((nint)(h)) + 4892) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4892);
        *(int*)(((nint)(h)) + 4896) = *(int*)(((nint)(kuluaiUpdateAppInfo)) + 4896);
        return;
    }

    /// <summary>
    /// Each code is compared as unsigned against 100, so a negative int counts as a huge value and
    /// fails. Example: codes 0, 5 and 99 give 1, while 0, 5 and 120 give 0.
    /// </summary>
    internal static int AllResultCodesSucceeded(CULUpdateAppInfo* h)
    {
        if ((uint)((*(int*)(((nint)(h)) + 4888))) < 100 && 
        (uint)((*(int*)(((nint)(h)) + 4892))) < 100 && 
        (uint)((*(int*)(((nint)(h)) + 4896))) < 100)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Reads the residence result code at offset 4044 back as uint, the value set by
    /// SetResidenceResultCode or by a copy.
    /// </summary>
    internal static uint GetResidenceResultCode(CULResidenceXmlInfo* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 4044)));
    }

    /// <summary>
    /// Returns an address inside h rather than a copy, so the pointer is valid only as long as h
    /// is, and it sees later changes to the AppID.
    /// </summary>
    internal static char* GetAppIdPointer(CULUpdateAppInfo* h)
    {
        return (char*)(((nint)(h)) + 8);
    }

    /// <summary>
    /// Install result code at offset 580 of the shared-data wrapper.
    /// </summary>
    internal static uint GetSharedInstallResultCode(CUpdateLauncherSharedData* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 580)));
    }

    /// <summary>
    /// Reboot code at offset 584, right after the install code and before the first residence
    /// block.
    /// </summary>
    internal static uint GetSharedRebootCode(CUpdateLauncherSharedData* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 584)));
    }

    /// <summary>
    /// The three residence blocks sit at 588, 4636 and 8684, 4048 bytes apart, which is the wrapper
    /// residence size: a 4-byte head, a 4040-byte URL and a 4-byte code.
    /// </summary>
    internal static CULResidenceXmlInfo* GetSharedWResList(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 588);
    }

    internal static CULResidenceXmlInfo* GetSharedWSptList(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 4636);
    }

    internal static CULResidenceXmlInfo* GetSharedWRtlList(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 8684);
    }

    /// <summary>
    /// The app list object starts at 12732, right after the third residence block (8684 plus 4048).
    /// </summary>
    internal static NativeStandard.AppInfoList* GetSharedAppList(CUpdateLauncherSharedData* h)
    {
        return (NativeStandard.AppInfoList*)(((nint)(h)) + 12732);
    }

    /// <summary>
    /// The list at 12732 begins with a first-element pointer, followed 4 bytes later by an end
    /// pointer. Their byte difference divided by the 4904-byte record size gives the count.
    /// Example: 0x1000 and 0x3650 differ by 9808, so the count is 2.
    /// </summary>
    internal static uint GetSharedAppCount(CUpdateLauncherSharedData* h)
    {
        int _Myfirst = *(int*)(((nint)(h)) + 12732);
        return (uint)((((*(int*)(((nint)(h)) + 12732 + 4)) - _Myfirst) / 4904));
    }

    /// <summary>
    /// Window handles are stored as 32-bit ints at offsets 4 and 8; GetSharedOriginWindow and
    /// GetSharedNotifyWindow read them back.
    /// </summary>
    internal static void SetSharedOriginWindow(CUpdateLauncherSharedData* h, HWND__* hwndOrigin)
    {
        *(int*)(((nint)(h)) + 4) = (int)hwndOrigin;
        return;
    }

    internal static void SetSharedNotifyWindow(CUpdateLauncherSharedData* h, HWND__* hwndNotify)
    {
        *(int*)(((nint)(h)) + 8) = (int)hwndNotify;
        return;
    }

    /// <summary>
    /// Writes the install code at 580, the slot that GetSharedInstallResultCode reads.
    /// </summary>
    internal static void SetSharedInstallResultCode(CUpdateLauncherSharedData* h, uint dwInstallResultCode)
    {
        *(int*)(((nint)(h)) + 580) = (int)dwInstallResultCode;
        return;
    }

    internal static void SetSharedRebootCode(CUpdateLauncherSharedData* h, uint dwRequestRebootCode)
    {
        *(int*)(((nint)(h)) + 584) = (int)dwRequestRebootCode;
        return;
    }

    /// <summary>
    /// Copies the given record into the embedded block at 588 through AssignResidenceXmlInfo, so
    /// passing the embedded block itself changes nothing.
    /// </summary>
    internal static void SetSharedWResList(CUpdateLauncherSharedData* h, CULResidenceXmlInfo* kulrxiWResListInfo)
    {
        var _Dest = (CULResidenceXmlInfo*)(((nint)(h)) + 588);
        AssignResidenceXmlInfo(_Dest, kulrxiWResListInfo);
        return;
    }

    /// <summary>
    /// Writes the block at 588 out in the native layout, with the URL at offset 0 and the code at
    /// 4040 of the destination.
    /// </summary>
    internal static void CopySharedWResListToNative(CUpdateLauncherSharedData* h, tagUL_RESIDENCE_XML_INFO* ulrxiWResListInfo)
    {
        var _Src = (CULResidenceXmlInfo*)(((nint)(h)) + 588);
        CopyResidenceToNative(_Src, ulrxiWResListInfo);
        return;
    }

    /// <summary>
    /// Same as SetSharedWResList for the block at 4636.
    /// </summary>
    internal static void SetSharedWSptList(CUpdateLauncherSharedData* h, CULResidenceXmlInfo* klurxiWSptListInfo)
    {
        var _Dest = (CULResidenceXmlInfo*)(((nint)(h)) + 4636);
        AssignResidenceXmlInfo(_Dest, klurxiWSptListInfo);
        return;
    }

    /// <summary>
    /// Native-layout copy of the block at 4636.
    /// </summary>
    internal static void CopySharedWSptListToNative(CUpdateLauncherSharedData* h, tagUL_RESIDENCE_XML_INFO* lurxiWSptListInfo)
    {
        var _Src = (CULResidenceXmlInfo*)(((nint)(h)) + 4636);
        CopyResidenceToNative(_Src, lurxiWSptListInfo);
        return;
    }

    /// <summary>
    /// Same as SetSharedWResList for the block at 8684.
    /// </summary>
    internal static void SetSharedWRtlList(CUpdateLauncherSharedData* h, CULResidenceXmlInfo* klurxiWRtlListInfo)
    {
        var _Dest = (CULResidenceXmlInfo*)(((nint)(h)) + 8684);
        AssignResidenceXmlInfo(_Dest, klurxiWRtlListInfo);
        return;
    }

    /// <summary>
    /// Native-layout copy of the block at 8684.
    /// </summary>
    internal static void CopySharedWRtlListToNative(CUpdateLauncherSharedData* h, tagUL_RESIDENCE_XML_INFO* lurxiWRtlListInfo)
    {
        var _Src = (CULResidenceXmlInfo*)(((nint)(h)) + 8684);
        CopyResidenceToNative(_Src, lurxiWRtlListInfo);
        return;
    }

    /// <summary>
    /// Copies one record of the app list into uluaiAppInfo. On success it returns 0; the count is
    /// recomputed here the same way GetSharedAppCount does it.
    /// </summary>
    internal static int GetAppInfoAt(CUpdateLauncherSharedData* h, uint uiIndex, CULUpdateAppInfo* uluaiAppInfo)
    {
        int _Myfirst = (int)((*(int*)(((nint)(h)) + 12732)));
        // An index equal to or above the count returns -2147467259 (0x80004005, E_FAIL) and leaves
        // uluaiAppInfo untouched. With a count of 2, index 2 fails, while index 1 copies from the
        // first element plus 4904.
        if ((uint)((((*(int*)(((nint)(h)) + 12732 + 4)) - _Myfirst) / 4904)) <= uiIndex)
        {
            return -2147467259;
        }
        // The element address is computed as a 32-bit int, in keeping with the 32-bit pointer
        // slots of the list.
        AssignUpdateAppInfo(uluaiAppInfo, (CULUpdateAppInfo*)((int)(uiIndex * 4904) + _Myfirst));
        return 0;
    }

    /// <summary>
    /// Copies both window handles, both codes, the three text buffers at 12, 44 and 564 (16, 260
    /// and 8 characters), the three residence blocks and finally the app list. Offsets 0 through 3
    /// are not copied, and assigning an object to itself returns at once.
    /// </summary>
    internal static CUpdateLauncherSharedData* AssignSharedData(CUpdateLauncherSharedData* h, CUpdateLauncherSharedData* kulsdSharedData)
    {
        if (h == kulsdSharedData)
        {
            return h;
        }
        *(int*)(((nint)(h)) + 4) = *(int*)(((nint)(kulsdSharedData)) + 4);
        *(int*)(((nint)(h)) + 8) = *(int*)(((nint)(kulsdSharedData)) + 8);
        *(int*)(((nint)(h)) + 580) = *(int*)(((nint)(kulsdSharedData)) + 580);
        *(int*)(((nint)(h)) + 584) = *(int*)(((nint)(kulsdSharedData)) + 584);
        wcscpy_s((char*)(((nint)(h)) + 12), 16, (char*)(((nint)(kulsdSharedData)) + 12));
        wcscpy_s((char*)(((nint)(h)) + 44), 260, (char*)(((nint)(kulsdSharedData)) + 44));
        wcscpy_s((char*)(((nint)(h)) + 564), 8, (char*)(((nint)(kulsdSharedData)) + 564));
        AssignResidenceXmlInfo((CULResidenceXmlInfo*)(((nint)(h)) + 588), (CULResidenceXmlInfo*)(((nint)(kulsdSharedData)) + 588));
        AssignResidenceXmlInfo((CULResidenceXmlInfo*)(((nint)(h)) + 4636), (CULResidenceXmlInfo*)(((nint)(kulsdSharedData)) + 4636));
        AssignResidenceXmlInfo((CULResidenceXmlInfo*)(((nint)(h)) + 8684), (CULResidenceXmlInfo*)(((nint)(kulsdSharedData)) + 8684));
        AssignAppList((NativeStandard.AppInfoList*)(((nint)(h)) + 12732), (NativeStandard.AppInfoList*)(((nint)(kulsdSharedData)) + 12732));
        return h;
    }

    /// <summary>
    /// Returns 1 when the handle slot at offset 4 is nonzero. It does not say whether this process
    /// owns the mutex; that is the flag at offset 8.
    /// </summary>
    internal static int IsMutexCreated(CGenericMutex* h)
    {
        int _Result;
        if ((*(int*)(((nint)(h)) + 4)) == 0)
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }
        return _Result;
    }

    /// <summary>
    /// Reads the window handle at offset 4 back from its 32-bit slot.
    /// </summary>
    internal static HWND__* GetSharedOriginWindow(CUpdateLauncherSharedData* h)
    {
        return (HWND__*)(*(int*)(((nint)(h)) + 4));
    }

    /// <summary>
    /// Reads the window handle at offset 8 back from its 32-bit slot.
    /// </summary>
    internal static HWND__* GetSharedNotifyWindow(CUpdateLauncherSharedData* h)
    {
        return (HWND__*)(*(int*)(((nint)(h)) + 8));
    }

    /// <summary>
    /// Returns the address of the 16-character buffer at offset 12, the first of the three text
    /// buffers that AssignSharedData copies.
    /// </summary>
    internal static char* GetSharedWResBuffer(CUpdateLauncherSharedData* h)
    {
        return (char*)(((nint)(h)) + 12);
    }

    /// <summary>
    /// Returns the address of the 260-character buffer at offset 44.
    /// </summary>
    internal static char* GetSharedWSptBuffer(CUpdateLauncherSharedData* h)
    {
        return (char*)(((nint)(h)) + 44);
    }

    /// <summary>
    /// Returns the address of the 8-character buffer at offset 564.
    /// </summary>
    internal static char* GetSharedWRtlBuffer(CUpdateLauncherSharedData* h)
    {
        return (char*)(((nint)(h)) + 564);
    }

    /// <summary>
    /// Fills caller-provided storage. The descriptor is initialized at revision 1 and given
    /// DACL-present 0 with a null ACL; the attributes then get length 12 (a 4-byte length, a 4-byte
    /// pointer and a 4-byte BOOL in a 32-bit process), the descriptor address and inherit flag 1.
    /// Returns 0 as soon as either API call fails, with saSecurityAttributes unwritten. Only the
    /// descriptor's address is stored, so it must outlive the attributes.
    /// </summary>
    internal static int CreateSecurityAttributes(CUpdateLauncherSharedDataMgr* h, _SECURITY_ATTRIBUTES* saSecurityAttributes, _SECURITY_DESCRIPTOR* sdSecurityDescriptor)
    {
        if (InitializeSecurityDescriptor(sdSecurityDescriptor, 1) == 0)
        {
            return 0;
        }
        if (SetSecurityDescriptorDacl(sdSecurityDescriptor, 0, null, 0) == 0)
        {
            return 0;
        }
        *(int*)saSecurityAttributes = (int)(12);
        *(int*)(((nint)(saSecurityAttributes)) + 4) = (int)sdSecurityDescriptor;
        *(int*)(((nint)(saSecurityAttributes)) + 8) = (int)(1);
        return 1;
    }

    /// <summary>
    /// Releases and closes the manager's mutex at offset 16, so a later WaitSharedDataMutex returns
    /// uint.MaxValue until the mutex is created or opened again.
    /// </summary>
    internal static void ReleaseSharedDataMutex(CUpdateLauncherSharedDataMgr* h)
    {
        ReleaseAndCloseMutex((CGenericMutex*)(((nint)(h)) + 16));
        return;
    }

    /// <summary>
    /// Passes through WaitMutex's result: 0 once ownership is held, uint.MaxValue when there is no
    /// handle, otherwise the wait status, such as 0x102 on timeout.
    /// </summary>
    internal static uint WaitSharedDataMutex(CUpdateLauncherSharedDataMgr* h, uint dwTimeout)
    {
        return WaitMutex((CGenericMutex*)(((nint)(h)) + 16), dwTimeout);
    }

    /// <summary>
    /// Releases the mutex through ReleaseMutex2 and returns its result: nonzero on success, 0 when
    /// the handle slot is zero or the release fails.
    /// </summary>
    internal static int TryLockSharedDataMutex(CUpdateLauncherSharedDataMgr* h)
    {
        return ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
    }

    /// <summary>
    /// The fixed part is 12728 bytes, and each residence counted at offset 28 adds 4896. Example: a
    /// count of 3 gives 12728 + 14688 = 27416, while a count of 0 leaves 12728.
    /// </summary>
    internal static uint GetSharedDataSize(CUpdateLauncherSharedDataMgr* h)
    {
        int _Result = 12728;
        var _dwCurrentResidenceCount = (uint)((*(int*)(((nint)(h)) + 28)));
        if (0 < _dwCurrentResidenceCount)
        {
            _Result = ((int)_dwCurrentResidenceCount) * (4896) + (12728);
        }
        return (uint)(_Result);
    }

    /// <summary>
    /// Offset 20 is the handle slot of the mutex embedded at 16. While that handle is nonzero, this
    /// returns 1 without looking at the mapping. When it is zero and either the mapping handle at 4
    /// or the view at 8 is missing, it returns 1 or 0 according to OpenSharedData; when both are
    /// present it returns 1.
    /// </summary>
    internal static int IsSharedDataReady(CUpdateLauncherSharedDataMgr* h)
    {
        if ((*(int*)(((nint)(h)) + 20)) == 0)
        {
            if ((*(int*)(((nint)(h)) + 4)) == 0 || 
            (*(int*)(((nint)(h)) + 8)) == 0)
            {
                int _Result;
                if (OpenSharedData(h) != 0)
                {
                    _Result = 1;
                }
                else
                {
                    _Result = 0;
                }
                return _Result;
            }
        }
        return 1;
    }

    /// <summary>
    /// Unmaps the view, then closes the mapping handle, zeroing each slot only if it was set. It
    /// then clears the residence count at 28 and the value at 12, and finally releases and closes
    /// the mutex. Repeated calls skip handles that are already zero.
    /// </summary>
    internal static void CloseSharedDataHandles(CUpdateLauncherSharedDataMgr* h)
    {
        var _MapHandle = (uint)((*(int*)(((nint)(h)) + 8)));
        if (_MapHandle != 0)
        {
            UnmapViewOfFile((void*)_MapHandle);
            *(int*)(((nint)(h)) + 8) = 0;
        }
        var _MapFileHandle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_MapFileHandle != 0)
        {
            CloseHandle((void*)_MapFileHandle);
            *(int*)(((nint)(h)) + 4) = 0;
        }
        *(int*)(((nint)(h)) + 28) = 0;
        *(int*)(((nint)(h)) + 12) = 0;
        ReleaseAndCloseMutex((CGenericMutex*)(((nint)(h)) + 16));
        return;
    }

    /// <summary>
    /// Same teardown as CloseSharedDataHandles, but the mutex at 16 stays open with its ownership
    /// flag unchanged.
    /// </summary>
    internal static void ResetSharedDataHandles(CUpdateLauncherSharedDataMgr* h)
    {
        var _MapHandle = (uint)((*(int*)(((nint)(h)) + 8)));
        if (_MapHandle != 0)
        {
            UnmapViewOfFile((void*)_MapHandle);
            *(int*)(((nint)(h)) + 8) = 0;
        }
        var _MapFileHandle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_MapFileHandle != 0)
        {
            CloseHandle((void*)_MapFileHandle);
            *(int*)(((nint)(h)) + 4) = 0;
        }
        *(int*)(((nint)(h)) + 28) = 0;
        *(int*)(((nint)(h)) + 12) = 0;
        return;
    }

    /// <summary>
    /// Returns 1 only when both the mapping handle at 4 and the view pointer at 8 are set; this is
    /// the same precondition that every view accessor below tests.
    /// </summary>
    internal static int IsSharedDataOpen(CUpdateLauncherSharedDataMgr* h)
    {
        if ((*(int*)(((nint)(h)) + 4)) != 0 && 
        (*(int*)(((nint)(h)) + 8)) != 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The view accessors below share one pattern. Both map slots must be set, or 0 is returned.
    /// When bLock is nonzero, the mutex is waited for without a time limit, any nonzero wait result
    /// returns 0 before the view is touched, and the mutex is released after the access. When bLock
    /// is 0, the call does no locking of its own.
    /// </summary>
    internal static int ReadSharedData(CUpdateLauncherSharedDataMgr* h, CUpdateLauncherSharedData* ulsdSharedData, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        // Copies the native block at the start of the view into the wrapper and returns
        // CopySharedFromNative's result unchanged.
        var _Ret = CopySharedFromNative((CUpdateLauncherSharedData*)ulsdSharedData, (tagUL_UPDATE_LAUNCHER_SHARED_DATA*)(*(int*)(((nint)(h)) + 8)));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return _Ret;
    }

    /// <summary>
    /// Assigns the 16-character text at view offset 12 to wstrOperation, so data flows from shared
    /// memory into the caller's string. Returns 1 once the view has been read.
    /// </summary>
    internal static int WriteOperationName(CUpdateLauncherSharedDataMgr* h, ATL.WideString* wstrOperation, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        AssignWideString(wstrOperation, (char*)((*(int*)(((nint)(h)) + 8)) + 12));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes pkwszOperation into the view at offset 12 with a capacity of 16, where every process
    /// mapping the same view can see it; the text must be at most 15 characters.
    /// </summary>
    internal static int CopyOperationName(CUpdateLauncherSharedDataMgr* h, char* pkwszOperation, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        wcscpy_s((char*)((*(int*)(((nint)(h)) + 8)) + 12), 16, pkwszOperation);
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Assigns the 260-character text at view offset 44 to strResidence, reading shared memory into
    /// the caller's string.
    /// </summary>
    internal static int WriteResidenceName(CUpdateLauncherSharedDataMgr* h, ATL.WideString* strResidence, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        AssignWideString(strResidence, (char*)((*(int*)(((nint)(h)) + 8)) + 44));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes pkwszResidence into the view at offset 44 with a capacity of 260 characters.
    /// </summary>
    internal static int CopyResidenceName(CUpdateLauncherSharedDataMgr* h, char* pkwszResidence, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        wcscpy_s((char*)((*(int*)(((nint)(h)) + 8)) + 44), 260, pkwszResidence);
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Assigns the 8-character text at view offset 564 to strArea, reading shared memory into the
    /// caller's string.
    /// </summary>
    internal static int WriteAreaName(CUpdateLauncherSharedDataMgr* h, ATL.WideString* strArea, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        AssignWideString(strArea, (char*)((*(int*)(((nint)(h)) + 8)) + 564));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes pkwszArea into the view at offset 564 with a capacity of 8, so the text must be at
    /// most 7 characters.
    /// </summary>
    internal static int CopyAreaName(CUpdateLauncherSharedDataMgr* h, char* pkwszArea, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        wcscpy_s((char*)((*(int*)(((nint)(h)) + 8)) + 564), 8, pkwszArea);
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Copies the native residence block at view offset 588 into the wrapper, shifting the URL and
    /// code 4 bytes up.
    /// </summary>
    internal static int ReadResidenceXmlInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* ulrxiResidenceXmlInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceFromNative((CULResidenceXmlInfo*)ulrxiResidenceXmlInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 588));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes the wrapper's URL and code into the native block at view offset 588.
    /// </summary>
    internal static int WriteResidenceXmlInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* kulrxiWResListInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceToNative((CULResidenceXmlInfo*)kulrxiWResListInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 588));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// The second native block sits at 4632, 4044 bytes after the first. That is the native size
    /// (4040-byte URL and 4-byte code), whereas the wrapper copies sit 4048 apart.
    /// </summary>
    internal static int ReadSptResidenceInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* ulrxiResidenceXmlInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceFromNative((CULResidenceXmlInfo*)ulrxiResidenceXmlInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 4632));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes into the second native block at view offset 4632.
    /// </summary>
    internal static int WriteSptResidenceInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* kulrxiWSptListInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceToNative((CULResidenceXmlInfo*)kulrxiWSptListInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 4632));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Reads the third native block at view offset 8676, another 4044 bytes on.
    /// </summary>
    internal static int ReadRtlResidenceInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* ulrxiResidenceXmlInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceFromNative((CULResidenceXmlInfo*)ulrxiResidenceXmlInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 8676));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Writes into the third native block at view offset 8676.
    /// </summary>
    internal static int WriteRtlResidenceInfo(CUpdateLauncherSharedDataMgr* h, CULResidenceXmlInfo* kulrxiWRtlListInfo, int bLock)
    {
        if ((*(int*)(((nint)(h)) + 4)) == 0 || 
        (*(int*)(((nint)(h)) + 8)) == 0)
        {
            return 0;
        }
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), uint.MaxValue) != 0)
        {
            return 0;
        }
        CopyResidenceToNative((CULResidenceXmlInfo*)kulrxiWRtlListInfo, (tagUL_RESIDENCE_XML_INFO*)((*(int*)(((nint)(h)) + 8)) + 8676));
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Unlike the accessors above, this does not check the map slots and uses the caller's timeout.
    /// A nonzero wait result such as 0x102 returns 0 and skips RefreshSharedData; with bLock 0 the
    /// refresh runs unlocked.
    /// </summary>
    internal static int UnlockAndRefresh(CUpdateLauncherSharedDataMgr* h, uint dwTimeout, int bLock)
    {
        if (bLock != 0 && WaitMutex((CGenericMutex*)(((nint)(h)) + 16), dwTimeout) != 0)
        {
            return 0;
        }
        RefreshSharedData(h);
        if (bLock != 0)
        {
            ReleaseMutex2((CGenericMutex*)(((nint)(h)) + 16));
        }
        return 1;
    }

    /// <summary>
    /// Waits up to 100000 ms (100 seconds) on the handle at offset 4. The wait result is discarded,
    /// so the caller cannot tell a timeout from a signal.
    /// </summary>
    internal static void WaitSelnevelIjplm(CSurveySelnevelIJPLM* h)
    {
        var _IJPEventHandle = *(int*)(((nint)(h)) + 4);
        WaitForSingleObject((void*)(uint)(_IJPEventHandle), 100000);
        return;
    }

    /// <summary>
    /// Signals the same handle at offset 4 that WaitSelnevelIjplm waits on.
    /// </summary>
    internal static void SignalSelnevelIjplm(CSurveySelnevelIJPLM* h)
    {
        var _IJPEventHandle = *(int*)(((nint)(h)) + 4);
        SetEvent((void*)(uint)(_IJPEventHandle));
        return;
    }

    /// <summary>
    /// Does nothing unless both IDs are non-null. Otherwise the item is ORed into the bit mask at
    /// offset 16, and item 4 also records a button click in the store at offset 20. Example: with
    /// mask 0x1 and item 4, the mask becomes 0x5 and one click is added.
    /// </summary>
    internal static void LogSurveyDetail(CSurveyLog* h, uint dwDetailItem, BTNCLK_TYPE kbctBtnClickType, char* pkszAppID, char* pkszFuncID)
    {
        if (pkszAppID != null && pkszFuncID != null)
        {
            *(int*)(((nint)(h)) + 16) = (*(int*)(((nint)(h)) + 16)) | ((int)dwDetailItem);
            if (dwDetailItem == 4)
            {
                AddButtonClick((CSurveyStoreData*)(((nint)(h)) + 20), (BTNCLK_TYPE)kbctBtnClickType, pkszAppID, pkszFuncID);
            }
        }
        return;
    }

    /// <summary>
    /// Waits up to 100 seconds on the handle at offset 4, ignoring the result just as
    /// WaitSelnevelIjplm does.
    /// </summary>
    internal static void WaitSurveyLog(CSurveyLog* h)
    {
        var _BackupMutex = *(int*)(((nint)(h)) + 4);
        WaitForSingleObject((void*)(uint)(_BackupMutex), 100000);
        return;
    }

    /// <summary>
    /// Calls SetEvent on the handle at offset 4, so that handle has to be an event for the signal
    /// to take effect.
    /// </summary>
    internal static void SignalSurveyLog(CSurveyLog* h)
    {
        var _BackupMutex = *(int*)(((nint)(h)) + 4);
        SetEvent((void*)(uint)(_BackupMutex));
        return;
    }

    /// <summary>
    /// Unmaps the view, closes the mapping handle at offset 8, optionally resizes the file, then
    /// closes the file handle at 12 and stores -1 there. A failure in either of the first two steps
    /// returns 0 and leaves the file handle open and its slot unchanged.
    /// </summary>
    internal static int CloseSurveyStore(CSurveyLog* h, SURVEYSTOREDATA* pssdSurveyDataTop, int lDistanceToMove)
    {
        int _bRet = UnmapViewOfFile(pssdSurveyDataTop);
        if (_bRet == 0)
        {
            return 0;
        }
        _bRet = CloseHandle((void*)(*(int*)(((nint)(h)) + 8)));
        if (_bRet == 0)
        {
            return 0;
        }
        // A nonzero distance moves the file pointer that many bytes from the start and ends the
        // file there. Example: 2036, the GetSurveyStoreSize result for two entries, leaves a
        // 2036-byte file. The results of both calls are ignored.
        if (lDistanceToMove != 0)
        {
            var _FileBackupHandle = (uint)((*(int*)(((nint)(h)) + 12)));
            SetFilePointer((void*)(_FileBackupHandle), lDistanceToMove, null, 0);
            var _FileBackupHandle2 = (uint)((*(int*)(((nint)(h)) + 12)));
            SetEndOfFile((void*)(_FileBackupHandle2));
        }
        _bRet = CloseHandle((void*)(*(int*)(((nint)(h)) + 12)));
        *(int*)(((nint)(h)) + 12) = -1;
        return _bRet;
    }

    /// <summary>
    /// Adds one to the 16-bit counter at index dwIndex, with 65535 acting as a sticky maximum.
    /// Example: 7 at index 3 becomes 8, while 65535 stays 65535. h is not read.
    /// </summary>
    internal static void IncrementSurveyCounter(CSurveyLog* h, ushort* pusSetDataArrangement, uint dwIndex)
    {
        var _Index = *(ushort*)(((int)(dwIndex * 2)) + ((nint)(pusSetDataArrangement)));
        if (_Index != 65535)
        {
            *(short*)(((int)(dwIndex * 2)) + ((nint)(pusSetDataArrangement))) = (short)(((int)_Index) + 1);
        }
        return;
    }

    /// <summary>
    /// Returns the address of the button click map at offset 1752 inside the store data.
    /// </summary>
    internal static NativeStandard.ButtonClickMap* GetButtonClickMap(CSurveyStoreData* h)
    {
        return (NativeStandard.ButtonClickMap*)(((nint)(h)) + 1752);
    }

    /// <summary>
    /// Adds the source counter to the destination and saturates at 65535. Example: 100 plus 20
    /// gives 120, but 65530 plus 10 hits the check 65535 - 65530 = 5 &lt;= 10 and stores 65535. A
    /// destination already at 65535 is left unchanged.
    /// </summary>
    internal static void AddSurveyCounter(CSurveyStoreData* h, ushort* usCounterDst, ushort* kusCounterSrc)
    {
        var _Counter = *usCounterDst;
        if (_Counter != 65535)
        {
            var _CounterAdd = *kusCounterSrc;

            if ((65535 - _Counter) <= _CounterAdd)
            {
                *(short*)usCounterDst = unchecked((short)(65535));
            }
            else
            {
                *(short*)usCounterDst = (short)(_CounterAdd + _Counter);
            }
        }
        return;
    }

    /// <summary>
    /// The entry count at offset 1760 times 136 bytes, plus 1764 fixed bytes. Example: 2 entries
    /// give 272 + 1764 = 2036.
    /// </summary>
    internal static uint GetSurveyStoreSize(CSurveyStoreData* h)
    {
        return (uint)(((*(int*)(((nint)(h)) + 1760)) * 136 + 1764));
    }

    /// <summary>
    /// Returns 1 at once when a handle is already stored, without creating anything. The new handle
    /// is stored even when it is null, in which case 0 is returned.
    /// </summary>
    internal static int CreateNamedMutex(CGenericMutex* h, _SECURITY_ATTRIBUTES* psaSecurityAttributes, int bInitialOwner, char* pkszObjectName)
    {
        if ((*(int*)(((nint)(h)) + 4)) != 0)
        {
            return 1;
        }
        var _bRet = CreateMutexW(psaSecurityAttributes, bInitialOwner, pkszObjectName);
        // Read immediately after CreateMutexW, before any other call can overwrite the thread's
        // last error.
        var _dwCreateError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
        *(int*)(((nint)(h)) + 4) = (int)_bRet;
        if (_bRet == null)
        {
            return 0;
        }
        // 183 is ERROR_ALREADY_EXISTS. When the named mutex already existed, CreateMutexW grants
        // no initial ownership, so the owned flag is set only for a newly created mutex, and only
        // when bInitialOwner is exactly 1.
        if (bInitialOwner == 1 && _dwCreateError != 183)
        {
            *(int*)(((nint)(h)) + 8) = 1;
        }
        return 1;
    }

    /// <summary>
    /// Returns 1 at once when a handle is already stored. Otherwise it stores the OpenMutexW
    /// result, null included, and returns 1 or 0 accordingly; it never sets the owned flag.
    /// </summary>
    internal static int OpenNamedMutex(CGenericMutex* h, uint dwDesiredAccess, int bInheritHandle, char* pkszObjectName)
    {
        if ((*(int*)(((nint)(h)) + 4)) != 0)
        {
            return 1;
        }
        var _Real_bRet = OpenMutexW(dwDesiredAccess, bInheritHandle, pkszObjectName);
        *(int*)(((nint)(h)) + 4) = (int)_Real_bRet;
        int _Result;
        if (_Real_bRet == null)
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }
        return _Result;
    }

    /// <summary>
    /// With a handle present, releases the mutex, closes the handle and clears both the handle and
    /// the owned flag. The release result is ignored, so closing works whether or not this thread
    /// owned the mutex.
    /// </summary>
    internal static void ReleaseAndCloseMutex(CGenericMutex* h)
    {
        var _Handle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_Handle != 0)
        {
            ReleaseMutex((void*)_Handle);
            CloseHandle((void*)(*(int*)(((nint)(h)) + 4)));
            *(int*)(((nint)(h)) + 4) = 0;
            *(int*)(((nint)(h)) + 8) = 0;
        }
        return;
    }

    /// <summary>
    /// Returns uint.MaxValue when there is no handle, and 0 at once when the flag at offset 8
    /// already records ownership. Otherwise it returns the wait status and sets the flag only on 0.
    /// A second WaitMutex while the flag is set does not wait, and one ReleaseMutex2 clears the
    /// flag.
    /// </summary>
    internal static uint WaitMutex(CGenericMutex* h, uint dwTimeout)
    {
        uint _Result;
        var _Handle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_Handle == 0)
        {
            return uint.MaxValue;
        }
        if ((*(int*)(((nint)(h)) + 8)) == 1)
        {
            return 0;
        }
        _Result = WaitForSingleObject((void*)((int)_Handle), dwTimeout);
        if (_Result == 0)
        {
            *(int*)(((nint)(h)) + 8) = 1;
        }
        return (uint)(_Result);
    }

    /// <summary>
    /// Releases the mutex and clears the owned flag, returning ReleaseMutex's result, or 0 when the
    /// handle slot is zero.
    /// </summary>
    internal static int ReleaseMutex2(CGenericMutex* h)
    {
        int _Result = 0;
        var _Handle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_Handle != 0)
        {
            _Result = ReleaseMutex((void*)_Handle);
            *(int*)(((nint)(h)) + 8) = 0;
        }
        return _Result;
    }

    /// <summary>
    /// Same steps as ReleaseAndCloseMutex: release, close, and zero the handle and the owned flag.
    /// </summary>
    internal static void CloseMutexHandle(CGenericMutex* h)
    {
        var _Handle = (uint)((*(int*)(((nint)(h)) + 4)));
        if (_Handle != 0)
        {
            ReleaseMutex((void*)_Handle);
            CloseHandle((void*)(*(int*)(((nint)(h)) + 4)));
            *(int*)(((nint)(h)) + 4) = 0;
            *(int*)(((nint)(h)) + 8) = 0;
        }
        return;
    }

    /// <summary>
    /// Returns the int at offset 8 of the module table reinterpreted as uint; ZeroTimWrapper clears
    /// it, and neither free method touches it.
    /// </summary>
    internal static uint GetTimWrapperSize(CTimWrapper* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 8)));
    }

    /// <summary>
    /// Frees a path buffer with the runtime's free, so it must come from the same MSVCR100 heap; a
    /// null pointer is skipped.
    /// </summary>
    internal static void ALROVO_FreeModulePath(char* lpszPath)
    {
        if (lpszPath != null)
        {
            free((void*)lpszPath);
        }
        return;
    }

    /// <summary>
    /// Forwards both arguments unchanged to GetModulePathCore and returns its result.
    /// </summary>
    internal static int GetModulePath(char* lpszBufPath, uint dwBufSize)
    {
        return GetModulePathCore(lpszBufPath, dwBufSize);
    }

    /// <summary>
    /// Returns the address of the 128-character name field at offset 40, not a copy.
    /// </summary>
    internal static char* GetAppNameBuffer(CULUpdateAppInfo* h)
    {
        return (char*)(((nint)(h)) + 40);
    }

    /// <summary>
    /// Returns the address of the 8-character language field at offset 296.
    /// </summary>
    internal static char* GetAppLangBuffer(CULUpdateAppInfo* h)
    {
        return (char*)(((nint)(h)) + 296);
    }

    /// <summary>
    /// Returns the address of the 260-character device ID field at offset 312.
    /// </summary>
    internal static char* GetAppDeviceIdBuffer(CULUpdateAppInfo* h)
    {
        return (char*)(((nint)(h)) + 312);
    }

    /// <summary>
    /// Reads the device type int at offset 832 as uint.
    /// </summary>
    internal static uint GetAppDeviceType(CULUpdateAppInfo* h)
    {
        return (uint)((*(int*)(((nint)(h)) + 832)));
    }

    /// <summary>
    /// Returns the address of the 2020-character download URL field at offset 836.
    /// </summary>
    internal static char* GetAppDownloadUrlBuffer(CULUpdateAppInfo* h)
    {
        return (char*)(((nint)(h)) + 836);
    }

    /// <summary>
    /// Reads the 64-bit download size at offset 4880, reinterpreting the stored long as ulong.
    /// </summary>
    internal static ulong GetAppDownloadSize(CULUpdateAppInfo* h)
    {
        return (ulong)((*(long*)(((nint)(h)) + 4880)));
    }

    /// <summary>
    /// Returns 1 when the URL field at offset 4 holds at least one character within its 2020 slots,
    /// and 0 when it is empty.
    /// </summary>
    internal static int HasResidenceUrl(CULResidenceXmlInfo* h)
    {
        return (int)((wcsnlen((char*)(((nint)(h)) + 4), 2020) != 0 ? 1 : 0));
    }

    /// <summary>
    /// Returns the address of the URL field inside h, so writes through it change the wrapper
    /// directly.
    /// </summary>
    internal static char* GetResidenceUrlBuffer(CULResidenceXmlInfo* h)
    {
        return (char*)(((nint)(h)) + 4);
    }

    /// <summary>
    /// The Ref getters return the same embedded addresses as GetSharedWResList, GetSharedWSptList,
    /// GetSharedWRtlList and GetSharedAppList: 588, 4636, 8684 and 12732.
    /// </summary>
    internal static CULResidenceXmlInfo* GetSharedWResListRef(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 588);
    }

    internal static CULResidenceXmlInfo* GetSharedWSptListRef(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 4636);
    }

    internal static CULResidenceXmlInfo* GetSharedWRtlListRef(CUpdateLauncherSharedData* h)
    {
        return (CULResidenceXmlInfo*)(((nint)(h)) + 8684);
    }

    internal static NativeStandard.AppInfoList* GetSharedAppListRef(CUpdateLauncherSharedData* h)
    {
        return (NativeStandard.AppInfoList*)(((nint)(h)) + 12732);
    }

    /// <summary>
    /// Passes every argument through unchanged to GetPrivateProfileStringW; nSize is the buffer
    /// length in characters.
    /// </summary>
    internal static uint GetPrivateProfileString(char* lpAppName, char* lpKeyName, char* lpDefault, char* lpReturnedString, uint nSize, char* lpFileName)
    {
        return GetPrivateProfileStringW((char*)lpAppName, (char*)lpKeyName, (char*)lpDefault, (char*)lpReturnedString, (uint)(nSize), (char*)lpFileName);
    }
}
