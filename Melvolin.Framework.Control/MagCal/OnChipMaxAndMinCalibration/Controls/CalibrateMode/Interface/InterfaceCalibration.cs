namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface
{
    /// <summary>
    /// 校准方式：判断摆放位置与转速，并以 NoticeMessage 报告（HorizontalCalibration、VerticalCalibration 实现）。
    /// 建进程序的代码没有通过接口调用（调用它的 011 URingProgramBar 不在构建中），实现的方法各自公开
    /// </summary>
    public interface InterfaceCalibration
    {
    }
}
