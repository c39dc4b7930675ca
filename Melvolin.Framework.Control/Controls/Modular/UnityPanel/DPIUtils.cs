using System.Windows;
using System.Windows.Media;

namespace Melvolin.Controls.Modular.UnityPanel
{
    /// <summary>
    /// Screen DPI factors: device pixels per WPF device-independent unit, read from the visual's display.
    /// </summary>
    public static class DPIUtils
    {
        public static double DPIX { get; private set; } = 1;

        public static double DPIY { get; private set; } = 1;

        public static void Init(Visual visual)
        {
            var source = PresentationSource.FromVisual(visual);
            if (source?.CompositionTarget != null)
            {
                DPIX = source.CompositionTarget.TransformToDevice.M11;
                DPIY = source.CompositionTarget.TransformToDevice.M22;
            }
        }
    }
}
