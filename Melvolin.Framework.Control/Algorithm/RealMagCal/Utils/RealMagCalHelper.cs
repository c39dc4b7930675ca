/*
 * Fits an axis-aligned ellipsoid to magnetometer samples, one sample per call, and replays
 * recorded fits. RealMagCal scales each sample by a fixed magnitude and adds its six-term row to
 * the normal-equation sums held in the parameter. Once there are six samples it asks Fit to solve
 * those sums on copies, turning the coefficients into centre and per-axis radii. RealMagCalOutN
 * later uses Calibrated to turn raw vectors into corrected magnitudes, either with one set of
 * states for all rows or with each row's own states.
 */
using System;
using Melvolin.Algorithm.RealMagCal.Entity;

namespace Melvolin.Algorithm.RealMagCal.Utils
{
    /// <summary>
    /// 实时磁场校准算法：对本次校准的所有磁场样本做轴对齐椭球最小二乘拟合
    /// a·x² + b·y² + c·z² + d·x + e·y + f·z = 1，得到硬铁零偏（中心）和软铁比例（各轴半径）。
    /// </summary>
    public static class RealMagCalHelper
    {
        /// <summary>
        /// 加入一个样本并返回当前拟合结果。面板传入的磁场是传感器读数取反，
        /// 所以 flagOut（写寄存器的零偏）是拟合中心再取反。
        /// </summary>
        public static RealMagCalResult RealMagCal(RealMagCalParameter parameter)
        {
            double[] m = parameter.mag;
            // Only the first sample sets the scale. An all-zero first sample leaves it 0 and is
            // not counted, so the next sample sets it instead.
            if (parameter.scale == 0)
                parameter.scale = Math.Sqrt(m[0] * m[0] + m[1] * m[1] + m[2] * m[2]);
            RealMagCalResult result = new RealMagCalResult();
            if (parameter.scale > 0)
            {
                double x = m[0] / parameter.scale, y = m[1] / parameter.scale, z = m[2] / parameter.scale;
                // Design row for one sample: the unknowns a..f multiply x², y², z², x, y and z,
                // and the right-hand side is always 1. Adding row·rowᵀ and row gives AᵀA and Aᵀb
                // without storing the samples.
                double[] row = { x * x, y * y, z * z, x, y, z };
                for (int i = 0; i < 6; i++)
                {
                    parameter.atb[i] += row[i];
                    for (int j = 0; j < 6; j++) parameter.ata[i, j] += row[i] * row[j];
                }
                parameter.count++;
            }
            // The sample count is reported even when the fit below does not run or fails, in which
            // case states 0..6 stay 0.
            result.states[7] = parameter.count;
            // Six unknowns need at least six samples. Even then Fit can fail on a singular system,
            // for example when all samples lie in one plane.
            if (parameter.count >= 6 && Fit(parameter, result.states))
            {
                // flagOut is filled only on a successful fit; otherwise it stays at zeros.
                for (int i = 0; i < 3; i++) result.flagOut[i] = -result.states[i];
            }
            return result;
        }

        /// <summary>
        /// 用记录的 states 回放校准：原始模值、按最后一行 states 和按每行 states 校准后的模值
        /// </summary>
        public static RealMagCalOutResult RealMagCalOutN(RealMagCalOutParameterN parameter)
        {
            int n = parameter.dataSize;
            double[][] states = { parameter.statesOut1, parameter.statesOut2, parameter.statesOut3, parameter.statesOut4, parameter.statesOut5, parameter.statesOut6, parameter.statesOut7, parameter.statesOut8 };
            RealMagCalOutResult result = new RealMagCalOutResult { distance1 = new double[n], distance2 = new double[n], distance3 = new double[n] };
            // The last recorded row's states drive distance2. With n = 0 all outputs are empty and
            // ftempOut stays zeros.
            if (n > 0)
                for (int k = 0; k < 8; k++) result.ftempOut[k] = states[k][n - 1];
            double[] rowStates = new double[8];
            for (int i = 0; i < n; i++)
            {
                double[] h = { parameter.magX[i], parameter.magY[i], parameter.magZ[i] };
                result.distance1[i] = Math.Sqrt(h[0] * h[0] + h[1] * h[1] + h[2] * h[2]);
                result.distance2[i] = Calibrated(h, result.ftempOut);
                for (int k = 0; k < 8; k++) rowStates[k] = states[k][i];
                // Rows recorded before any successful fit hold zero radii, so their distance3 is
                // 0.
                result.distance3[i] = Calibrated(h, rowStates);
            }
            return result;
        }

        /// <summary>校准后的模值：平均半径 × |(h − 中心) / 各轴半径|；半径未定时为 0</summary>
        private static double Calibrated(double[] h, double[] s)
        {
            // Zero or negative radii mean there is no fit, so 0 is returned instead of dividing.
            // Example: h = (30,0,0), centre (10,0,0), radii 20,20,20 and mean 20 give 20·|20/20| =
            // 20.
            if (s[3] <= 0 || s[4] <= 0 || s[5] <= 0) return 0;
            double sum = 0;
            for (int k = 0; k < 3; k++) sum += Math.Pow((h[k] - s[k]) / s[k + 3], 2);
            return s[6] * Math.Sqrt(sum);
        }

        /// <summary>解法方程，成立（三个二次项系数为正、半径为实数）时把中心、半径、平均半径写入 states</summary>
        private static bool Fit(RealMagCalParameter p, double[] states)
        {
            // The work is done on clones so the accumulated sums stay intact for the next sample.
            double[,] a = (double[,])p.ata.Clone();
            double[] v = (double[])p.atb.Clone();
            // This is Gauss–Jordan elimination with partial pivoting. Each column takes the row
            // with the largest absolute entry, and a pivot below 1e-12 counts as singular.
            for (int col = 0; col < 6; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 6; r++) if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-12) return false;
                for (int c = 0; c < 6; c++) { double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t; }
                { double t = v[col]; v[col] = v[pivot]; v[pivot] = t; }
                for (int r = 0; r < 6; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col] / a[col, col];
                    // Earlier columns are already zero in both rows, so elimination can start at
                    // col.
                    for (int c = col; c < 6; c++) a[r, c] -= f * a[col, c];
                    v[r] -= f * v[col];
                }
            }
            double[] s = new double[6];
            // After elimination a is diagonal, so each coefficient is one division.
            for (int i = 0; i < 6; i++) s[i] = v[i] / a[i, i];
            // All three quadratic coefficients must be positive for an ellipsoid. A zero or
            // negative one would describe some other surface.
            if (s[0] <= 0 || s[1] <= 0 || s[2] <= 0) return false;
            double g = 1;
            double[] centre = new double[3];
            for (int k = 0; k < 3; k++)
            {
                // Completing the square gives centre = −d/(2a) and a right side of g = 1 + Σ
                // a·centre². Example: (x−0.5)²+y²+z² = 1 becomes a = 4/3, d = −4/3, so centre 0.5,
                // g = 4/3 and radius √(g/a) = 1.
                centre[k] = -s[k + 3] / (2 * s[k]);
                g += s[k] * centre[k] * centre[k];
            }
            // g ≤ 0 leaves no real radius.
            if (g <= 0) return false;
            for (int k = 0; k < 3; k++)
            {
                // Centre and radii are converted back from scaled units to input units.
                states[k] = centre[k] * p.scale;
                states[k + 3] = Math.Sqrt(g / s[k]) * p.scale;
            }
            states[6] = (states[3] + states[4] + states[5]) / 3;
            return true;
        }
    }
}
