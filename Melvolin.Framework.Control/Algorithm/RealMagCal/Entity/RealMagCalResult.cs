namespace Melvolin.Algorithm.RealMagCal.Entity
{
    /// <summary>
    /// 实时磁场校准的输出。flagOut：写入 0x0B..0x0D 的硬铁零偏（传感器自身的符号）；
    /// states：0-2 拟合中心（输入坐标），3-5 各轴半径（软铁比例），6 平均半径，7 已用样本数。
    /// 样本不足或拟合不成立时全为 0（states[7] 仍为样本数）。
    /// </summary>
    public class RealMagCalResult
    {
        public double[] flagOut = new double[3];
        public double[] states = new double[8];
    }
}
