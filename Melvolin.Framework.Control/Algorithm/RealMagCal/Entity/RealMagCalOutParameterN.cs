/*
 * Holds the recorded rows that RealMagCalHelper.RealMagCalOutN replays, stored column-wise in
 * parallel arrays of fixed Capacity. Row i is index i in every array. The replay reads the
 * magnetic components and the eight state columns of the first dataSize rows.
 */
namespace Melvolin.Algorithm.RealMagCal.Entity
{
    /// <summary>
    /// 校准结束后的回放输入：最近 dataSize 行记录（数组容量固定，dataSize 之后的元素不用）。
    /// statesOut1..8 是每行记录时 RealMagCal 给出的 states。
    /// </summary>
    public class RealMagCalOutParameterN
    {
        public const int Capacity = 1000;

        public int dataSize;
        public double[] gyroInX = new double[Capacity], gyroInY = new double[Capacity], gyroInZ = new double[Capacity];
        public double[] magX = new double[Capacity], magY = new double[Capacity], magZ = new double[Capacity];
        public double[] statesOut1 = new double[Capacity], statesOut2 = new double[Capacity], statesOut3 = new double[Capacity], statesOut4 = new double[Capacity];
        public double[] statesOut5 = new double[Capacity], statesOut6 = new double[Capacity], statesOut7 = new double[Capacity], statesOut8 = new double[Capacity];
        public double[] ftempOut = new double[8];
    }
}
