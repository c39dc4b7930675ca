/*
 * A WPF level indicator. It moves a centre marker and four edge markers according to two tilt
 * angles, and colours each marker by whether its axis is near level. The constructor derives a
 * pixels-per-degree ratio and looks up two brushes in the application resources. SetValue clamps
 * both angles, converts them to margins and applies everything through the control's dispatcher.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melvolin.Controls.Modular.Gradienter
{
    /// <summary>
    /// Gradienter.xaml 的交互逻辑
    /// </summary>
    public partial class Gradienter : UserControl
    {
        /// <summary>
        /// Full span in degrees, so each axis is clamped to ±30; Ratio becomes 300 / 60 = 5 pixels
        /// per degree.
        /// </summary>
        private double Rang = 60;
        private double Ratio = 1;

        private System.Windows.Media.LinearGradientBrush SucessBrush;
        private System.Windows.Media.LinearGradientBrush ErrorBrush;

        public Gradienter()
        {
            this.InitializeComponent();
            Ratio = 300 / Rang;

            // 青色
            SucessBrush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.Resources["PrimaryBrush"];
            // 紫色
            ErrorBrush = (System.Windows.Media.LinearGradientBrush)System.Windows.Application.Current.Resources["DangerBrush"];
        }

        /// <summary>
        /// 设置 水平仪 的值
        /// </summary>
        /// <param name="angleX"></param>
        /// <param name="angleY"></param>
        internal void SetValue(double angleX, double angleY)
        {
            // Example: angleX = 45 is above 30, is clamped to 30 and gives a 150-pixel margin;
            // angleX = -0.5 is kept and gives -2.5.
            if (angleX > 0 && angleX > Rang / 2)
            {
                angleX = Rang / 2;
            }
            if (angleX < 0 && angleX < -Rang / 2)
            {
                angleX = -Rang / 2;
            }
            if (angleY > 0 && angleY > Rang / 2)
            {
                angleY = Rang / 2;
            }
            if (angleY < 0 && angleY < -Rang / 2)
            {
                angleY = -Rang / 2;
            }
            double marginAngleX = angleX * Ratio;
            double marginAngleY = angleY * Ratio;

            // Invoke runs the updates on the UI thread and waits for them to finish, so SetValue
            // can be called from another thread.
            this.Dispatcher.Invoke(() =>
            {
                CenterPoint.Margin = new Thickness(marginAngleX, marginAngleY, 0, 0);
                // The success brush is used only when both axes lie strictly within ±1 degree; a
                // clamped value is always outside that band.
                CenterPoint.Background = angleX < 1 && angleX > -1 && angleY < 1 && angleY > -1 ? SucessBrush : ErrorBrush;

                TopPoint.Margin = new Thickness(marginAngleX, 0, 0, 0);
                BottomPoint.Margin = new Thickness(marginAngleX, 0, 0, 0);
                LeftPoint.Margin = new Thickness(0, marginAngleY, 0, 0);
                RightPoint.Margin = new Thickness(0, marginAngleY, 0, 0);

                TopPoint.Background = angleX < 1 && angleX > -1 ? SucessBrush : ErrorBrush;
                BottomPoint.Background = angleX < 1 && angleX > -1 ? SucessBrush : ErrorBrush;
                LeftPoint.Background = angleY < 1 && angleY > -1 ? SucessBrush : ErrorBrush;
                RightPoint.Background = angleY < 1 && angleY > -1 ? SucessBrush : ErrorBrush;

            });
        }
    }
}
