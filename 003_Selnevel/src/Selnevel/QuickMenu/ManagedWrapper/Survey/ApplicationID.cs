/*
 * Returns a fixed application ID string, the same on every call.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public class ApplicationID
	{
		public string SolutionMenuEX
		{
			get
			{
				return "SLMX";
			}
		}
	}
}
