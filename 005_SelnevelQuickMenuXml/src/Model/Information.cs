/*
 * Holds a model's revision text, device, OS name and per-device-type views. The setters are
 * protected internal, so only this assembly or a subclass can fill them.
 */
namespace Selnevel.QuickMenu.Xml.Model
{
    public class Information
    {
        public string Revision
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// デバイス情報
        /// </summary>
        public Device Device { get; protected internal set; }

        /// <summary>
        /// OS名
        /// </summary>
        public string OS { get; protected internal set; }

        /// <summary>
        /// デバイス機能
        /// </summary>
        public DeviceFunctions DeviceFunctions { get; protected internal set; }
    }
}
