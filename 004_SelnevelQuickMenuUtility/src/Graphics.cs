using System;
using System.Windows;
using System.Windows.Media;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// Graphicsクラス
    /// </summary>
    public static class Graphics
    {
        /// <summary>
        /// The value obtained by converting the value in the device coordinate system applied to the target in its subordinates as the value of the logical coordinate system (device independent pixels) returns.
        /// </summary>
        /// <param name="target">Target visual to be converted.</param>
        /// <param name="device">A device coordinate system points.</param>
        /// <returns>CompositionTarget is a logical coordinate system points applied to the visual maintained.</returns>
        public static Point DeviceToLogicalPoint(Visual target, Point device)
        {
            // Throws if the visual is not yet attached to a presentation source, for example
            // before its window is shown.
            var compositionTarget = GetCompositionTarget(target);
            // At 144 DPI the scale is 1.5, so device point (300,150) maps to (200,100).
            return compositionTarget.TransformFromDevice.Transform(device);
        }

        /// <summary>
        /// Get CompositionTarget
        /// </summary>
        /// <param name="target">(同defあり)</param>
        /// <returns>CompositionTarget</returns>
        private static CompositionTarget GetCompositionTarget(Visual target)
        {
            var source = PresentationSource.FromVisual(target);
            if (source == null)
            {
                // A visual not connected to any window has no source, so there is no DPI to
                // convert with.
                throw new Exception("PixelScaleTransformer.GetCompositionTarget : PresentationSourceの取得失敗");
            }

            var compositionTarget = source.CompositionTarget;
            if (compositionTarget == null)
            {
                throw new Exception("PixelScaleTransformer.GetCompositionTarget : CompositionTargetの取得失敗");
            }

            return compositionTarget;
        }
    }
}
