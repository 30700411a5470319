/*
 * Int-based survey button sizes, with zero reserved for Unknown.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	#region ButtonType
	public enum ButtonType : int
	{
		Unknown = 0x0,
		Large	= 0x1,
		Small	= 0x2
	}
	#endregion
}
