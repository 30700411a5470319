/*
 * Declares the numeric identifiers and option flags passed to the Windows shell function
 * SHGetStockIconInfo to ask for a system stock icon. Both enums use uint as the underlying type,
 * so their values can go straight to the native 32-bit unsigned parameters without conversion.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Utility.BridgeUI
{
    /// <summary>
    /// stock icon identifier values, used with SHGetStockIconInfo
    /// </summary>
    public enum StockIconID : uint
    {
        /// <summary>
        /// Each member has an explicit value because the numbering is not contiguous (13 is
        /// followed by 15, for instance). Adding or reordering members must keep the written
        /// numbers rather than rely on position.
        /// </summary>
        DocumentNotAssociated = 0,
        DocumentAssociated = 1,
        Application = 2,
        Folder = 3,
        FolderOpen = 4,
        Drive525 = 5,
        Drive35 = 6,
        DriveRemove = 7,
        DriveFixed = 8,
        DriveNetwork = 9,
        DriveNetworkDisabled = 10,
        DriveCD = 11,
        DriveRAM = 12,
        World = 13,
        Server = 15,
        Printer = 16,
        MyNetwork = 17,
        Find = 22,
        Help = 23,
        Share = 28,
        Link = 29,
        SlowFile = 30,
        Recycler = 31,
        RecyclerFull = 32,
        MediaCDAudio = 40,
        Lock = 47,
        AutoList = 49,
        PrinterNet = 50,
        ServerShare = 51,
        PrinterFax = 52,
        PrinterFaxNet = 53,
        PrinterFile = 54,
        Stack = 55,
        MediaSVCD = 56,
        StuffedFolder = 57,
        DriveUnknown = 58,
        DriveDVD = 59,
        MediaDVD = 60,
        MediaDVDRAM = 61,
        MediaDVDRW = 62,
        MediaDVDR = 63,
        MediaDVDROM = 64,
        MediaCDAudioPlus = 65,
        MediaCDRW = 66,
        MediaCDR = 67,
        MediaCDBurn = 68,
        MediaBlankCD = 69,
        MediaCDROM = 70,
        AudioFiles = 71,
        ImageFiles = 72,
        VideoFiles = 73,
        MixedFiles = 74,
        FolderBack = 75,
        FolderFront = 76,
        Shield = 77,
        Warning = 78,
        Info = 79,
        Error = 80,
        Key = 81,
        Software = 82,
        Rename = 83,
        Delete = 84,
        MediaAudioDVD = 85,
        MediaMovieDVD = 86,
        MediaEnhancedCD = 87,
        MediaEnhancedDVD = 88,
        MediaHDDVD = 89,
        MediaBluRay = 90,
        MediaVCD = 91,
        MediaDVDPlusR = 92,
        MediaDVDPlusRW = 93,
        DesktopPC = 94,
        MobilePC = 95,
        Users = 96,
        MediaSmartMedia = 97,
        MediaCompactFlash = 98,
        DeviceCellPhone = 99,
        DeviceCamera = 100,
        DeviceVideoCamera = 101,
        DeviceAudioPlayer = 102,
        NetworkConnect = 103,
        Internet = 104,
        ZipFile = 105,
        Settings = 106
    }

    /// <summary>
    /// flags that control the return value of the SHGetStockIconInfo function
    /// </summary>
    [Flags]
    public enum StockIconOptions : uint
    {
        /// <summary>
        /// Each value is a single bit, so the flags combine with bitwise OR without colliding. For
        /// example, Handle | Small = 0x101 asks for a small icon handle.
        /// </summary>
        Small = 0x000000001,
        ShellSize = 0x000000004,
        /// <summary>
        /// With this flag the shell returns an icon handle that the caller owns and must release
        /// with DestroyIcon when done.
        /// </summary>
        Handle = 0x000000100,
        SystemIndex = 0x000004000,
        LinkOverlay = 0x000008000,
        Selected = 0x000010000
    }
}
