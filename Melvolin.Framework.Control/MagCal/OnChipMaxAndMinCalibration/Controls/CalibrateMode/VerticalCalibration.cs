/*
 * Checks whether the accelerometer reports an upright attitude, with X or Y along gravity and Z
 * near zero, and, while calibrating, whether the rotation rate about that axis stays within
 * limits. Results go out through NoticeMessage tagged with sType. StartCalibrate clears the
 * overspeed counter and sets IsCalibrate, EndCalibrate clears it, and UpdateAcc checks each sample
 * and picks CurCheckAxial for the speed test.
 */
using Melvolin.MagCal.Entiy;
using Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.BaseC;
using Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface;

namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode
{
    /// <summary>
    /// 垂直放置
    /// </summary>
    public class VerticalCalibration : CalibrationBase, InterfaceCalibration
    {

        /// <summary>
        /// 类型
        /// </summary>
        private string sType = "垂直";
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
                // Calibrating scales target and tolerance by 8: with AccError 0.1, an axis reading
                // of ±7.5 counts, since |7.5 − 8| = 0.5 is below 0.8.
                tAccError = AccError * 8;
                tNoticeValue = 8;
            }
            // Upright means Y or X lies within tolerance of the target while Z lies within
            // tolerance of zero.
            if (((System.Math.Abs((System.Math.Abs(Acc[1]) - tNoticeValue)) < tAccError) ||
                (System.Math.Abs((System.Math.Abs(Acc[0]) - tNoticeValue)) < tAccError)) &&
                System.Math.Abs(Acc[2]) < tAccError)
            {
                // Y wins when both X and Y qualify, so the speed check then uses Angular[1].
                if (System.Math.Abs((System.Math.Abs(Acc[1]) - tNoticeValue)) < tAccError)
                {
                    CurCheckAxial = 1;
                }
                else
                {
                    CurCheckAxial = 0;
                }
                NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "当前垂直位置" });
            }
            else
            {
                NoticeMessage?.Invoke(new NoticeMesaageInfo() { sType = sType, Message = "不在垂直位置" });
                // Out of position, the speed check is skipped and the counter keeps its value.
                return;
            }
            if (CurCheckAxial != -1 && IsCalibrate)
            {
                if (System.Math.Abs(Angular[CurCheckAxial]) > MaxAngular)
                {
                    // Consecutive overspeed samples count up and any slower sample resets the
                    // count to 0; 转速过快 appears only once the count exceeds OutMaxSpeedCount, e.g.
                    // on the 4th fast sample in a row when it is 3.
                    tOutMaxSpeedCount++;
                }
                else
                {
                    tOutMaxSpeedCount = 0;
                }
                if (tOutMaxSpeedCount <= OutMaxSpeedCount)
                {
                    // Data carries the current rate about the checked axis as text.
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
