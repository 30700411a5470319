/*
 * Returns a fixed function ID string, the same on every call.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public class FunctionID
	{
		public string ShowMain
		{
			get
			{
				return "10";
			}
		}
	}
}
