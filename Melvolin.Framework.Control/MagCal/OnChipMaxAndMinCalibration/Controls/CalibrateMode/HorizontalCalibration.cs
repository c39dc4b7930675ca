/*
 * Checks whether the accelerometer reports a flat, Z-along-gravity attitude and, while
 * calibrating, whether the rotation rate about Z stays within limits, reporting each result
 * through NoticeMessage tagged with sType. StartCalibrate clears the overspeed counter and sets
 * IsCalibrate, EndCalibrate clears it, and UpdateAcc runs the checks on each sample it is given.
 */
using Melvolin.MagCal.Entiy;
using Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.BaseC;
using Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface;

namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode
{
    /// <summary>
    /// 水平放置
    /// </summary>
    public class HorizontalCalibration : CalibrationBase, InterfaceCalibration
    {

        /// <summary>
        /// 类型
        /// </summary>
        private string sType = "水平";
        public event NoticeMessageHanddler NoticeMessage;
        /// <summary>
        /// 开始校准
        /// </summary>
        public void StartCalibrate()
        {
            tOutMaxSpeedCount = 0;
            IsCalibrate = true;
        }

        /// <summary>
        /// 结束校准
        /// </summary>
        public void EndCalibrate()
        {
            IsCalibrate = false;
        }
        public override void UpdateAcc(double[] Acc, double[] Angular)
        {
            CurCheckAxial = -1;
            double tAccError = AccError;
            double tNoticeValue = 1;
            if (IsCalibrate)
            {
                // While calibrating, both the expected Z magnitude and the tolerance are scaled by
                // 8; with AccError 0.1 the target is 8 with tolerance 0.8, so Acc[2] = -7.5 passes
                // (|7.5 − 8| = 0.5).
                tAccError = AccError * 8;
                tNoticeValue = 8;
            }
            // Flat means |Acc[2]| lies within tolerance of the target and Acc[0] lies near zero;
            // Acc[1] is not checked.
            if ((System.Math.Abs((System.Math.Abs(Acc[2]) - tNoticeValue)) < tAccError) && (System.Math.Abs(Acc[0]) < tAccError))
            {
                CurCheckAxial = 2;
                NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "当前水平位置" });
            }
            else
            {
                NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "不在水平位置" });
                // Leaving here skips the speed check, so the overspeed counter keeps its value
                // while out of position.
                return;
            }
            if (CurCheckAxial != -1 && IsCalibrate)
            {
                if (System.Math.Abs(Angular[CurCheckAxial]) > MaxAngular)
                {
                    // Counts consecutive overspeed samples; any sample at or below MaxAngular
                    // resets it, so with OutMaxSpeedCount 3 the fourth fast sample in a row is the
                    // first to report 转速过快.
                    tOutMaxSpeedCount++;
                }
                else
                {
                    tOutMaxSpeedCount = 0;
                }
                if (tOutMaxSpeedCount <= OutMaxSpeedCount)
                {
                    // Data carries the current rate about Z as text.
                    NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "保持转速", Data = Angular[CurCheckAxial].ToString() });
                }
                else
                {
                    NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "转速过快" });
                }
            }
        }



    }
}
