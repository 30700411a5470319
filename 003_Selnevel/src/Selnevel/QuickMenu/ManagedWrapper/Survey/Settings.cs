/*
 * Value sets that Controller logs as ushort; State and RemindMeLater start at 1, while Cig starts
 * at 0.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public class Settings
	{
		public enum State
		{
			Off = 1,
			On = 2,
		};

		public enum Cig
		{
			DonotRememberLoginInformation,
			RememberLoginInformation,
		};

		public enum RemindMeLater
		{
			NotRemined = 1,
			Reminded = 2,
		};
	}
}
