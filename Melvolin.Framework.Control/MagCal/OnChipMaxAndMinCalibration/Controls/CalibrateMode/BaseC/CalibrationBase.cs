/*
 * Holds the placement and speed-check state that calibration modes share. A derived mode gets
 * acceleration and angular readings through UpdateAcc and judges them against the error and speed
 * limits and the over-speed counter kept here.
 */
namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.BaseC
{
    /// <summary>
    /// 校准方式的共用状态
    /// </summary>
    public abstract class CalibrationBase
    {
        /// <summary>当前检查的轴（0 X，1 Y，2 Z），-1 表示摆放不对</summary>
        protected int CurCheckAxial = -1;
        /// <summary>是否在校准中</summary>
        protected bool IsCalibrate;
        /// <summary>连续过速的次数</summary>
        protected int tOutMaxSpeedCount;
        /// <summary>连续过速超过此次数才提示转速过快</summary>
        protected int OutMaxSpeedCount = 3;
        /// <summary>加速度允许误差（g）</summary>
        protected double AccError = 0.1;
        /// <summary>最大转速（°/s）</summary>
        protected double MaxAngular = 25;

        public abstract void UpdateAcc(double[] Acc, double[] Angular);
    }
}
