namespace Melvolin.Algorithm.RealMagCal.Entity
{
    /// <summary>
    /// 回放输出（每个数组 dataSize 个）：distance1 原始磁场模值，distance2 用最后一行 states 校准后的模值，
    /// distance3 用每行当时的 states 校准后的模值；ftempOut 是所用的最后一行 states。
    /// </summary>
    public class RealMagCalOutResult
    {
        public double[] distance1, distance2, distance3;
        public double[] ftempOut = new double[8];
    }
}
