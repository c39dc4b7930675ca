/*
 * Turns two geodetic positions into a local east/north/up offset, using a flat-Earth approximation
 * around the first position.
 */
using System;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils
{
    public class RTKUtils
    {
        public static RTKResultBean GPSCalculusOfdifferences(double longitude1, double latitude1, double longitude2, double latitude2, double gpsHeight1, double gpsHeight2)
        {
            //地理坐标系,东经为正,西经为负

            longitude1 = longitude1 / 180 * Math.PI;
            longitude2 = longitude2 / 180 * Math.PI;

            latitude1 = latitude1 / 180 * Math.PI;
            latitude2 = latitude2 / 180 * Math.PI;

            //计算半径时，使用这个数据比较可靠一些
            double radius = 6378140;

            RTKResultBean resultBean = new RTKResultBean();

            // The longitude difference is scaled by cos(latitude1) because east-west distance
            // shrinks toward the poles. For Y, a 0.00001° latitude step gives about 6378140 ×
            // 1.745e-7 ≈ 1.11 m.
            resultBean.X = (radius + gpsHeight1) * Math.Cos(latitude1) * (longitude2 - longitude1);
            resultBean.Y = (radius + gpsHeight1) * (latitude2 - latitude1);
            resultBean.Z = gpsHeight2 - gpsHeight1;
            resultBean.R = Math.Sqrt(resultBean.X * resultBean.X + resultBean.Y * resultBean.Y + resultBean.Z * resultBean.Z);

            // Atan2(Y, X) gives the angle counterclockwise from east, in the range −π to π.
            resultBean.YawRadian = Math.Atan2(resultBean.Y, resultBean.X);

            return resultBean;
        }
    }
}
