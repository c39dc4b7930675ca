/*
 * Fits a 3-axis magnetometer calibration, an offset and range per axis, so that each sample lies
 * near a unit sphere once scaled. Calculate keeps the given arrays and sets the offsets from the
 * mid-range of this batch. The ranges come from extremes gathered over all calls. A random search
 * then keeps any offset and range pair whose summed GetError is lower. hMax persists between
 * calls, while hOffset, hRange and eMin are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvolin.Framework.MagCal.EllipseFittingCalibration.Controls
{
    public class CMagCali
    {
        public double dt = 0;
        public DateTime tLast = DateTime.Now;

        double[] hx;
        double[] hy;
        double[] hz;

        public double[] hOffset;
        public double[] hRange;

        public double[] hMax;//最大的6个方向的值

        public double eMin;

        bool bEclipseFit = false;

        public CMagCali()
        {
            hOffset = new double[3];
            hRange = new double[3] { 500, 500, 500 };
            // Pairs of max and min for X, Y, Z; the infinities let the first sample replace each
            // entry.
            hMax = new double[6] { double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity };
        }
        public CMagCali(bool bFit)
        {
            hOffset = new double[3];
            hRange = new double[3] { 500, 500, 500 };
            hMax = new double[6] { double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity };
            bEclipseFit = bFit;
        }

        public void SetData(double[] hhx, double[] hhy, double[] hhz)
        {
            hx = hhx;
            hy = hhy;
            hz = hhz;
        }

        public double GetError(double[] h, double[] hOff, double[] hR)
        {
            double e = 0;
            for (int i = 0; i < 3; i++)
                e += Math.Pow((h[i] - hOff[i]) / hR[i], 2.0);
            // Distance of the scaled radius from 1; e.g. h=(600,0,0), offset 0, range 500 gives
            // sqrt(1.44)=1.2, so 0.2.
            e = Math.Abs(Math.Sqrt(e) - 1);
            return e;
        }
        public double GetErrorSum(double[] hOff, double[] hR)
        {
            double e = 0;
            // Needs SetData first; hy and hz must be at least as long as hx.
            for (int i = 0; i < hx.Length; i++)
            {
                e += GetError(
                                    new double[] { hx[i], hy[i], hz[i] },
                                    hOff, hR
                                    );
            }
            return e;
        }

        public void Calculate(double[] x, double[] y, double[] z, int iCount)
        {
            SetData(x, y, z);
            // Max and Min throw on empty arrays; e.g. X from -100 to 300 gives offset 100.
            hOffset[0] = (hx.Max() + hx.Min()) / 2;
            hOffset[1] = (hy.Max() + hy.Min()) / 2;
            hOffset[2] = (hz.Max() + hz.Min()) / 2;
            // hMax keeps extremes across calls; it starts unset, so the first batch
            // supplies the initial maxima and minima.
            if (hx.Max() > hMax[0]) hMax[0] = hx.Max();
            if (hx.Min() < hMax[1]) hMax[1] = hx.Min();
            if (hy.Max() > hMax[2]) hMax[2] = hy.Max();
            if (hy.Min() < hMax[3]) hMax[3] = hy.Min();
            if (hz.Max() > hMax[4]) hMax[4] = hz.Max();
            if (hz.Min() < hMax[5]) hMax[5] = hz.Min();

            // In fit mode hRange is not reset here, so it keeps the previous call's result,
            // starting at 500.
            if (bEclipseFit == false)   //XYZ作用域分开计算
            {
                // Half the accumulated span; e.g. extremes 300 and -100 give 200.
                hRange[0] = (hMax[0] - hMax[1]) / 2;
                hRange[1] = (hMax[2] - hMax[3]) / 2;
                hRange[2] = (hMax[4] - hMax[5]) / 2;
            }

            eMin = GetErrorSum(hOffset, hRange);

            Random r = new Random();
            double[] htmp = (double[])hOffset.Clone();
            double[] hRtmp = (double[])hRange.Clone();
            for (int i = 0; i < iCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Candidates drift from the last candidate, not from the best, by up to ±2.5
                    // per step.
                    htmp[j] += (r.NextDouble() - 0.5) * 5;
                    hRtmp[j] += (r.NextDouble() - 0.5) * 5;
                    // Copies X's range onto Y and Z, so the fit is a sphere.
                    if (bEclipseFit == true) hRtmp[j] = hRtmp[0];//不区分XYZ作用域
                }
                double eNew = GetErrorSum(htmp, hRtmp);
                if (eNew < eMin)
                {
                    htmp.CopyTo(hOffset, 0);
                    hRtmp.CopyTo(hRange, 0);
                    eMin = eNew;
                }
            }
            // Seconds since the previous call or since construction.
            dt = (DateTime.Now - tLast).TotalMilliseconds / 1000;
            tLast = DateTime.Now;
        }

    }
}
