/*
 * Declares two notification kinds, Single and All, as an enum.
 */
using System;

namespace Selnevel.QuickMenu.Showcase
{
    public enum NotificationType
    {
        Single,
        All,
    }
}
