/*
 * Result codes where 0 means success and 713 a fatal application exit.
 */
namespace Selnevel.QuickMenu.Common
{
    public enum ErrorCode : long
    {
        Success = 0,
        FatalApplicationExit = 713
    };
}
