/*
 * Declares an empty public class with only a parameterless constructor that does no work.
 */
using System.Runtime;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public class EWPEXDownloader 
			{
				public EWPEXDownloader()
				{
				}
			}
		}
	}
}
