/*
 * Enumerations of survey items. Controller casts the members to numbers and logs those numbers, so
 * each value depends on its member's position. Inserting or reordering members changes what gets
 * logged, while the alias names below only add second names for existing values.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public class Article
	{
		/// <summary>
		/// OSLanguageID is 0 and the rest count up from 1 in order, so DeviceScanner is 5.
		/// </summary>
		public enum Settings
		{
			OSLanguageID,

			LanguageID,
			Residence,
			Area,
			DevicePrinter,
			DeviceScanner,

		};

		public enum Execute
		{
			Launch,
			Quit,
			LargeSmall,
			Large,
			Small,
			Startup,
			MasterSetup,
			DeviceStage,
		};

		public enum TaskTrayMenu
		{
			ExecuteMyImageGarden,
			ExecuteShowcase,
			Settings,
			DoubleClick,
		};

		public enum SmallMenuContextMenu
		{
			ShowLargeMenu,
		};

		public enum CigLaunch
		{
			LoginSuccessed,
			LaunchLoginPage,
		};

		public enum CigSettings
		{
			AutoLoginSetting,
		};

		public enum RemindMeLaterLaunch
		{
			ShowDialog,
		};

		public enum RemindMeLaterSettings
		{
			Result,
		};

		public enum ListVersion
		{
			Eid,
			Residence,
			RetailPhoto,
		};

		public enum ButtonClick
		{
			Large,
			Small,
		};

		public enum ShowcaseSettings
		{
			AutoOpen,
			CreateWork,
			// The names the Showcase uses for the same values.
			StartWhenQuickMenuStarts = AutoOpen,
			/// <summary>
			/// Both alias pairs share numbers, so StartWhenQuickMenuStarts and AutoOpen both log 0.
			/// </summary>
			ProposalForContributions = CreateWork,
		};

		public enum ShowcaseSlideshowClick
		{
			Image,
			SourceImage,
			Work,
		};

		public enum ShowcaseButtonClick
		{
			ListOpen,
			DeleteMode,
			DeleteAll,
			// The names the Showcase uses for the same values.
			ProposalRecordDisplay = ListOpen,
			ClickDeleteAllWorks = DeleteAll,
		};

		/// <summary>
		/// Month1 through Year5Above are second names for the six buckets, so Year1 and
		/// LessOrEqual12M are both 2.
		/// </summary>
		public enum ShowcaseWorkCount
		{
			LessOrEqual1M,
			LessOrEqual6M,
			LessOrEqual12M,
			LessOrEqual36M,
			LessOrEqual60M,
			GreaterThan60M,
			// The names the Showcase uses for the same values.
			Month1 = LessOrEqual1M,
			Month6 = LessOrEqual6M,
			Year1 = LessOrEqual12M,
			Year3 = LessOrEqual36M,
			Year5 = LessOrEqual60M,
			Year5Above = GreaterThan60M,
		};

		/// <summary>
		/// Values follow declaration order, not duration: LessOrEqual1W is 3 while LessOrEqual12M
		/// is 2.
		/// </summary>
		public enum ShowcaseWorkClick
		{
			LessOrEqual1M,
			LessOrEqual6M,
			LessOrEqual12M,
			LessOrEqual1W,
			LessOrEqual2W,
			LessOrEqual4W,
		};

		public enum ShowcaseListClick
		{
			LessOrEqual12M,
			LessOrEqual24M,
			LessOrEqual36M,
			LessOrEqual60M,
			// The names the Showcase uses for the same values.
			First = LessOrEqual12M,
			Second = LessOrEqual24M,
			Third = LessOrEqual36M,
			Fifth = LessOrEqual60M,
		};

		public enum ShowcaseDeleteClick
		{
			LessOrEqual12M,
			LessOrEqual24M,
			LessOrEqual36M,
			LessOrEqual60M,
			GreaterThan60M,
			// The names the Showcase uses for the same values.
			LessThanOneYear = LessOrEqual12M,
			LessThanTwoYears = LessOrEqual24M,
			LessThanThreeYears = LessOrEqual36M,
			LessThanFourYears = LessOrEqual60M,
			/// <summary>
			/// LessThanFourYears shares the value 3 with LessOrEqual60M.
			/// </summary>
			MoreThanFourYears = GreaterThan60M,
		};
	}
}
