/*
 * Converts between degrees-times-100-plus-minutes values and decimal degrees, rounding to 7
 * places. Example: DmsToD(3130.5) takes 31 degrees plus 30.5/60, giving 31.5083333; DToDms(31.5)
 * gives 31*100 + 30 = 3130.
 */
using System;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// Gps工具类
    /// </summary>
    public class GpsUtils
    {
        /// <summary>
        /// DMS转经纬度
        /// </summary>
        /// <param name="value">DMS数值</param>
        /// <returns>经纬度</returns>
        public static double DmsToD( double value)
        {
            double D = Math.Floor(value / 100);
            double M = ((value / 100) - D)*100;
            D += M / 60;
            D = Math.Round(D, 7);
            return D;
        }
        /// <summary>
        /// 经纬度转DMS
        /// </summary>
        /// <param name="value">经纬度</param>
        /// <returns>DMS数值</returns>
        public static double DToDms(double value)
        {
            double DDDD = Math.Floor(value);
            double MMMM = (value - DDDD) * 60;
            DDDD = DDDD * 100 + MMMM;
            DDDD = Math.Round(DDDD, 7);
            return DDDD;
        }
    }
}
