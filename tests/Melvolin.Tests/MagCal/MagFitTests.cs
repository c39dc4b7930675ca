/*
 * Checks the magnetometer calibration math against points generated on a known ellipsoid with
 * centre Offset and semi-axes Radius. Ellipsoid and EllipsoidAndAxisEnds build the samples, and
 * FrmCalibrationTests also streams them through the fake sensor. The real-time fit is called once
 * per sample, and the result after the last call is checked. The replay test stores every call's
 * eight states row by row and hands them to RealMagCalOutN. CMagCali is checked on its own, on a
 * batch whose X and Y readings never change sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Algorithm.RealMagCal.Entity;
using Melvolin.Algorithm.RealMagCal.Utils;
using Melvolin.Framework.MagCal.EllipseFittingCalibration.Controls;
using Xunit;

namespace Melvolin.Tests.MagCal
{
    /// <summary>The real-time fit recovers a known hard-iron offset and soft-iron scale from points on an ellipsoid.</summary>
    public class MagFitTests
    {
        /// <summary>
        /// Both arrays are shared by the generators and the assertions, so changing them moves
        /// every expected value here and in FrmCalibrationTests.
        /// </summary>
        public static readonly double[] Offset = { 120, -80, 45 };
        public static readonly double[] Radius = { 400, 300, 350 };

        /// <summary>Points on the ellipsoid Offset + Radius·u for unit vectors u spread over the sphere.</summary>
        public static List<double[]> Ellipsoid(int n = 400)
        {
            var points = new List<double[]>();
            for (int i = 0; i < n; i++)
            {
                // z steps evenly from just below 1 to just above -1 (n = 20 gives 0.95 down to
                // -0.95), and r makes u a unit vector; phi turns by a fixed step each point, so
                // the points spread round the sphere.
                double z = 1 - 2.0 * (i + 0.5) / n, r = Math.Sqrt(1 - z * z), phi = i * 2.399963;
                double[] u = { r * Math.Cos(phi), r * Math.Sin(phi), z };
                points.Add(new[] { Offset[0] + Radius[0] * u[0], Offset[1] + Radius[1] * u[1], Offset[2] + Radius[2] * u[2] });
            }
            return points;
        }

        /// <summary>Ellipsoid(20) and the two ends of each axis, where the field reads its extremes.</summary>
        public static List<double[]> EllipsoidAndAxisEnds()
        {
            // The result has 26 points: the 20 ellipsoid points plus 6 axis ends.
            var points = Ellipsoid(20);
            for (int k = 0; k < 3; k++)
                foreach (int sign in new[] { 1, -1 })
                {
                    double[] h = (double[])Offset.Clone();
                    // For k = 0, the signs give (520, -80, 45) and (-280, -80, 45).
                    h[k] += sign * Radius[k];
                    points.Add(h);
                }
            return points;
        }

        [Fact]
        public void RealTimeFitRecoversOffsetAndScale()
        {
            var parameter = new RealMagCalParameter();
            RealMagCalResult result = null;
            foreach (double[] h in Ellipsoid())
            {
                // The panel hands the field over negated (RealTimeCalibrationConfig.UpdateReg).
                for (int k = 0; k < 3; k++) parameter.mag[k] = -h[k];
                result = RealMagCalHelper.RealMagCal(parameter);
            }
            for (int k = 0; k < 3; k++)
            {
                Assert.Equal(Offset[k], result.flagOut[k], 3);
                Assert.Equal(-Offset[k], result.states[k], 3);
                Assert.Equal(Radius[k], result.states[k + 3], 3);
            }
            // states[7] matches the number of samples fed, 400 here, as the five-sample case's 5
            // shows.
            Assert.Equal(400, result.states[7]);
        }

        [Fact]
        public void RealTimeFitWithTooFewSamplesGivesZeros()
        {
            var parameter = new RealMagCalParameter();
            RealMagCalResult result = null;
            // Five samples are too few for the fit, so every output stays zero except the count.
            foreach (double[] h in Ellipsoid().GetRange(0, 5))
            {
                Array.Copy(h, parameter.mag, 3);
                result = RealMagCalHelper.RealMagCal(parameter);
            }
            Assert.Equal(new double[3], result.flagOut);
            Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0, 0, 5 }, result.states);
        }

        [Fact]
        public void EllipseFitOfAxesThatReadOneSignGivesTheirOwnRange()
        {
            // Hard-iron offsets of 620 on X and -580 on Y: every X reading is positive, every Y reading negative.
            var points = EllipsoidAndAxisEnds();
            var cali = new CMagCali();
            // Shifting X by +500 and Y by -500 puts X in 220..1020 and Y in -880..-280.
            cali.Calculate(points.Select(p => p[0] + 500).ToArray(), points.Select(p => p[1] - 500).ToArray(), points.Select(p => p[2]).ToArray(), 1000);

            double[] offset = { 620, -580, 45 };
            for (int k = 0; k < 3; k++)
            {
                Assert.Equal(offset[k], cali.hOffset[k], 6);
                Assert.Equal(Radius[k], cali.hRange[k], 6);
            }
        }

        [Fact]
        public void ReplayGivesRawAndCalibratedFieldStrength()
        {
            var points = Ellipsoid(300);
            var parameter = new RealMagCalParameter();
            var replay = new RealMagCalOutParameterN { dataSize = points.Count };
            // Row i of each array holds state k after sample i, so the replay sees the fit as it
            // stood at every step.
            double[][] states = { replay.statesOut1, replay.statesOut2, replay.statesOut3, replay.statesOut4, replay.statesOut5, replay.statesOut6, replay.statesOut7, replay.statesOut8 };
            for (int i = 0; i < points.Count; i++)
            {
                Array.Copy(points[i], parameter.mag, 3);
                RealMagCalResult r = RealMagCalHelper.RealMagCal(parameter);
                replay.magX[i] = points[i][0];
                replay.magY[i] = points[i][1];
                replay.magZ[i] = points[i][2];
                for (int k = 0; k < 8; k++) states[k][i] = r.states[k];
            }

            RealMagCalOutResult result = RealMagCalHelper.RealMagCalOutN(replay);

            Assert.Equal(300, result.distance1.Length);
            double[] p = points[10];
            // distance1 is the raw field strength, the plain length of each sample.
            Assert.Equal(Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]), result.distance1[10], 6);
            // Calibrated with the final states, every point lies on the sphere of the mean radius.
            foreach (double d in result.distance2) Assert.Equal(350, d, 3);
            // Before the fit has six samples the row's own states give nothing.
            Assert.Equal(0, result.distance3[0]);
            // 350 is the mean of the radii 400, 300 and 350, and by the last row the fit has
            // converged.
            Assert.Equal(350, result.distance3[299], 3);
            // ftempOut[7] matches the 300 samples replayed.
            Assert.Equal(300, result.ftempOut[7]);
        }
    }
}
