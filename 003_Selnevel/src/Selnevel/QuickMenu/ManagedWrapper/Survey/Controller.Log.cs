namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public partial class Controller
	{
		/// <summary>
		/// Opens the survey log; until this runs every Mark method does nothing.
		/// </summary>
		/// <param name="Create">true to create the shared store, false to open the one the menu created</param>
		public static unsafe void Initialize(bool Create)
		{
			if (null == m_pSurveyLog)
			{
				m_pSurveyLog = NativeMethods.SurveyLogOpen(Create ? 1 : 0);
			}
		}

		/// <summary>
		/// Closes the survey log; marks made after this are dropped.
		/// </summary>
		public static unsafe void Terminate()
		{
			if (null != m_pSurveyLog)
			{
				NativeMethods.SurveyLogClose(m_pSurveyLog);
				m_pSurveyLog = null;
			}
		}
	}
}
