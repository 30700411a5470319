/*
 * Declares static fields for a partial class: int and Progress.State values, a flag, an exit-list
 * size, begin and end pointers over function pointers, and a raw pointer, each given one fixed
 * address for its lifetime.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
    [FixedAddressValueType]
    internal static int progressValue;

    [FixedAddressValueType]
    internal static Progress.State firstState;

    [FixedAddressValueType]
    internal static bool progressFlag;

    [FixedAddressValueType]
    internal static Progress.State secondState;

    [FixedAddressValueType]
    internal static int secondValue;

    [FixedAddressValueType]
    internal static Progress.State thirdState;

    [FixedAddressValueType]
    internal static Progress.State fourthState;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// These mark the start and end of an array of parameterless function pointers, sized by the
    /// preceding count.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal unsafe static void* nativePointer;

    [FixedAddressValueType]
    internal static int thirdValue;
}
