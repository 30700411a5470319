/*
 * Remote UI search results: zero means success, and any non-zero value means a failure.
 */
namespace Selnevel.QuickMenu.ManagedWrapper
{
    #region REMOTEUI_RESULT
    public enum REMOTEUI_RESULT
    {
        SEARCH_SUCCESS =  0,
        SEARCH_FAILED  =  1,
        INVALID_ADDRESS=  2,
        UNEXPECTED     = -1
    }
    #endregion
}
