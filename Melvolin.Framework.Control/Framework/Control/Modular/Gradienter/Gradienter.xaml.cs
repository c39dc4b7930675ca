/*
 * Draws a level indicator that moves a centre marker and four edge markers according to two tilt
 * angles. SetValue clamps each angle to ±Rang/2, scales it by Ratio into margins, and uses the
 * success brush for markers within one degree of level and the error brush otherwise. The
 * constructor needs the Application.Current resources PrimaryBrush and DangerBrush to be
 * LinearGradientBrush values, or the casts throw.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Melvolin.Framework.Control.Modular.Gradienter
{
    /// <summary>
    /// Gradienter.xaml 的交互逻辑
    /// </summary>
    public partial class Gradienter : UserControl
    {
        private double Rang = 60;//几十度，现在是正负30度
        private double Ratio = 1;//角度-转坐标系
        /// <summary>
        /// 验证成功的背景
        /// </summary>
        LinearGradientBrush SucessBrush;
        /// <summary>
        /// 验证失败的背景
        /// </summary>
        LinearGradientBrush ErrorBrush;

        public Gradienter()
        {
            InitializeComponent();
            // With Rang 60 the ratio is 300/60 = 5, so the ±30 degree range maps to margins from
            // -150 to 150.
            Ratio = 300 / Rang;

            SucessBrush = (LinearGradientBrush)System.Windows.Application.Current.Resources["PrimaryBrush"];
            ErrorBrush = (LinearGradientBrush)System.Windows.Application.Current.Resources["DangerBrush"];
        }



        internal void SetValue(double angleX, double angleY)
        {
            // For example, angleX 45 is clamped to 30, which the ratio turns into a margin of 150.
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
            // Invoke runs on the UI thread, so SetValue may be called from any thread and waits
            // for the update to finish.
            this.Dispatcher.Invoke(() =>
            {
                CenterPoint.Margin = new System.Windows.Thickness(marginAngleX, marginAngleY, 0, 0);
                // The centre counts as level only when both angles are strictly between -1 and 1;
                // angleY -0.5 gives a margin of -2.5 and still passes.
                CenterPoint.Background = (angleX < 1 && angleX > -1 && angleY < 1 && angleY > -1) ?
                                                   SucessBrush : ErrorBrush;

                // The top and bottom markers follow the X angle, and the left and right markers
                // follow the Y angle.
                TopPoint.Margin = new System.Windows.Thickness(marginAngleX, 0, 0, 0);
                BottomPoint.Margin = new System.Windows.Thickness(marginAngleX, 0, 0, 0);
                LeftPoint.Margin = new System.Windows.Thickness(0, marginAngleY, 0, 0);
                RightPoint.Margin = new System.Windows.Thickness(0, marginAngleY, 0, 0);
                TopPoint.Background = (angleX < 1 && angleX > -1) ? SucessBrush : ErrorBrush;
                BottomPoint.Background =(angleX < 1 && angleX > -1) ?SucessBrush : ErrorBrush;
                LeftPoint.Background = (angleY < 1 && angleY > -1) ?SucessBrush : ErrorBrush;

                RightPoint.Background = (angleY < 1 && angleY > -1) ? SucessBrush : ErrorBrush;

            });

        }

    }

}
