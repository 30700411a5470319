/*
 * Records survey events in a native survey log that the static fields point to. Each Mark method
 * casts its enum arguments to numbers and adds them under its own category code, and Write calls
 * Commit on the same log. While the log pointer is null, every call here returns without doing
 * anything.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Survey
{
	public partial class Controller
	{
		private static unsafe CSurveyLog* m_pSurveyLog;
		private static unsafe CSurveySelnevelIJPLM* m_pSurveySelnevelIJPLM;

		static unsafe Controller()
		{
			m_pSurveyLog = null;
			m_pSurveySelnevelIJPLM = null;
		}

		public static unsafe void MarkExecute(Article.Execute Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(1u, (uint)Item);
			}
		}

		public static unsafe void MarkCigLoginLaunch(Article.CigLaunch Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(8u, (uint)Item);
			}
		}

		public static unsafe void MarkCigSettings(Article.CigSettings Item, Settings.Cig Value)
		{
			if (null != m_pSurveyLog)
			{
				// Cig starts at 0, so DonotRememberLoginInformation logs 0.
				m_pSurveyLog->AddData(16u, (uint)Item, (ushort)Value);
			}
		}

		public static unsafe void MarkTaskTrayMenu(Article.TaskTrayMenu Item)
		{
			if (null != m_pSurveyLog)
			{
				// Task tray items and small-menu context items share category 32 and are told
				// apart by the sub-node argument, 0 or 1.
				m_pSurveyLog->AddWithSubNode(32u, 0u, (uint)Item);
			}
		}

		public static unsafe void MarkSmallMenuContextMenu(Article.SmallMenuContextMenu Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddWithSubNode(32u, 1u, (uint)Item);
			}
		}

		public static unsafe void MarkRemindMeLaterLaunch(Article.RemindMeLaterLaunch Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(64u, (uint)Item);
			}
		}

		public static unsafe void MarkRemindMeLaterSettings(Article.RemindMeLaterSettings Item, Settings.RemindMeLater Value)
		{
			if (null != m_pSurveyLog)
			{
				// RemindMeLater starts at 1, so Reminded is logged as 2.
				m_pSurveyLog->AddData(128u, (uint)Item, (ushort)Value);
			}
		}

		public static unsafe void MarkShowcaseSlideshowClick(Article.ShowcaseSlideshowClick Item, Article.ShowcaseWorkClick Type)
		{
			if (null != m_pSurveyLog)
			{
				// The click itself is always recorded, but the work-age value goes into its own
				// category only for a Work click. A Work click with LessOrEqual1W calls
				// AddData(512, 2) and then AddData(4096, 3).
				m_pSurveyLog->AddData(512u, (uint)Item);

				if (Article.ShowcaseSlideshowClick.Work == Item)
				{
					m_pSurveyLog->AddData(4096u, (uint)Type);
				}
			}
		}

		public static unsafe void MarkShowcaseSlideshowClick(Article.ShowcaseSlideshowClick Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(512u, (uint)Item);
			}
		}

		public static unsafe void MarkShowcaseSettings(Article.ShowcaseSettings Item, Settings.State State)
		{
			if (null != m_pSurveyLog)
			{
				// State values start at 1, so Off logs 1 and On logs 2.
				m_pSurveyLog->AddData(1024u, (uint)Item, (ushort)State);
			}
		}

		public static unsafe void MarkShowcaseButtonClick(Article.ShowcaseButtonClick Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(2048u, (uint)Item);
			}
		}

		public static unsafe void MarkShowcaseWorkCount(Article.ShowcaseWorkCount Item, ushort Count)
		{
			if (null != m_pSurveyLog)
			{
				// The count is passed as the third argument, next to the bucket value.
				m_pSurveyLog->AddData(8192u, (uint)Item, Count);
			}
		}

		public static unsafe void MarkShowcaseWorkListClick(Article.ShowcaseListClick Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(16384u, (uint)Item);
			}
		}

		public static unsafe void MarkShowcaseDeleteWorkClick(Article.ShowcaseDeleteClick Item)
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->AddData(32768u, (uint)Item);
			}
		}

		public static unsafe void Write()
		{
			if (null != m_pSurveyLog)
			{
				m_pSurveyLog->Commit();
			}
		}
	}
}
