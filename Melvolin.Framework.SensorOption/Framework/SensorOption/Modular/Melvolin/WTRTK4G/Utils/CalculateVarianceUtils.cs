/*
 * Numeric helpers: the population variance of an array, and two conversions that divide a
 * coordinate difference by a fixed divisor to give metres.
 */
namespace Melvolin.Framework.SensorOption.Modular.Melvolin.WTRTK4G.Utils
{
    public static class CalculateVarianceUtils
    {
        /// <summary>
        /// 方差
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static double Var(double[] v)
        {
            // Computes the mean of squares minus the square of the mean. For {1,2,3} this is 14/3
            // − (6/3)² ≈ 0.667. A single element gives 0, and an empty array gives NaN because
            // both divisions become 0/0.
            double sumOfSquares = 0;
            for (int i = 0; i < v.Length; i++)
            {
                double x = v[i] * v[i];
                sumOfSquares = sumOfSquares + x;
            }

; double sum = 0; foreach (double value in v) { sum = sum + value; }

            return sumOfSquares / v.Length - (sum / v.Length) * (sum / v.Length);
        }

        /// <summary>
        /// 经度差换算为距离(米)
        /// </summary>
        /// <param name="Longitude"></param>
        /// <returns></returns>
        public static double GetLongitudeDistance(double Longitude)
        {
            // For example, 0.0001 gives about 8.76.
            return Longitude / 1.1412555446791084e-05;
        }
        /// <summary>
        /// 纬度差换算为距离(米)
        /// </summary>
        /// <param name="Latitude"></param>
        /// <returns></returns>
        public static double GetLatitudeDistance(double Latitude)
        {
            // For example, 0.0001 gives about 11.12.
            return Latitude / 8.993216192195822e-06;
        }

    }
}
