using Melvolin.MagCal.Entiy;

namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface
{
    /// <summary>
    /// 校准方式：判断摆放位置与转速，并以 NoticeMessage 报告
    /// </summary>
    public interface InterfaceCalibration
    {
        void StartCalibrate();
        void EndCalibrate();
        void UpdateAcc(double[] Acc, double[] Angular);
        event NoticeMessageHanddler NoticeMessage;
    }
}
