/*
 * Declares an empty public class whose only member is a parameterless constructor that does no
 * work.
 */
using System.Runtime;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Xml.Serialization;
using System.Windows;

namespace Selnevel.QuickMenu.ManagedWrapper
{
	public class ApplicationState 
    {
        public ApplicationState()
        {
        }
    }

}
