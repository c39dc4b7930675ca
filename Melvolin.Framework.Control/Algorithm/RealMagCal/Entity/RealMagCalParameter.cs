/*
 * Per-calibration state for RealMagCalHelper.RealMagCal. Each call reads the current mag sample
 * and adds it to the least-squares sums kept here, so one instance has to live for the whole
 * calibration.
 */
namespace Melvolin.Algorithm.RealMagCal.Entity
{
    /// <summary>
    /// 实时磁场校准的输入：每个样本写入 acc/gyro/mag/q 后交给 RealMagCalHelper.RealMagCal。
    /// 一次校准用一个实例，实例里累积本次校准的全部样本。
    /// </summary>
    public class RealMagCalParameter
    {
        public double[] acc = new double[3];
        public double[] gyro = new double[3];
        public double[] mag = new double[3];
        public double[] q = new double[4];

        /// <summary>椭球拟合的法方程累积量（6×6 与 6 维），及把磁场缩放到 1 左右的比例和样本数</summary>
        internal double[,] ata = new double[6, 6];
        internal double[] atb = new double[6];
        /// <summary>
        /// Zero means not yet set. RealMagCal fills it from the magnitude of the first sample that
        /// is not all zero and never changes it afterwards, so every accumulated sample shares one
        /// unit.
        /// </summary>
        internal double scale;
        internal int count;
    }
}
