/*
 * Converts coordinates between Chinese map datums. WGS84_to_GCJ02 adds a position-dependent offset
 * built from two polynomial-plus-sine series and scales it to degrees on the ellipsoid.
 * GCJ02_to_BD09 applies a further small polar perturbation and shift. The two methods are called
 * separately, so getting BD-09 from GPS needs both in turn.
 */
using System;
using Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Entity;

namespace Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Utils
{
    /// <summary>
    /// Map-datum conversion: WGS-84 (GPS) → GCJ-02 (Chinese national offset) → BD-09 (Baidu map).
    /// Points outside China are returned unchanged by WGS84_to_GCJ02.
    /// </summary>
    public static class GPSChange
    {
        /// <summary>
        /// Semi-major axis in metres and squared eccentricity of the ellipsoid the GCJ-02 offset is
        /// scaled on.
        /// </summary>
        private const double a = 6378245.0;
        private const double ee = 0.00669342162296594323;
        private const double xPi = Math.PI * 3000.0 / 180.0;

        public static GPSPoint WGS84_to_GCJ02(double lat, double lon)
        {
            if (OutOfChina(lat, lon))
            {
                // GPSPoint takes longitude first, here and in both conversions.
                return new GPSPoint(lon, lat);
            }
            // The series are evaluated relative to 105°E, 35°N: for lat 39.9, lon 116.4 they get x
            // = 11.4, y = 4.9.
            double dLat = TransformLat(lon - 105.0, lat - 35.0);
            double dLon = TransformLon(lon - 105.0, lat - 35.0);
            double radLat = lat / 180.0 * Math.PI;
            double magic = Math.Sin(radLat);
            magic = 1 - ee * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            // Turns the series values from metres into degrees, using the meridian and
            // prime-vertical radii of curvature at this latitude.
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * Math.PI);
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * Math.PI);
            return new GPSPoint(lon + dLon, lat + dLat);
        }

        public static GPSPoint GCJ02_to_BD09(double lat, double lng)
        {
            // Treats the point as polar radius z and angle theta, nudges both by terms that depend
            // on lat and lng, then converts back and shifts.
            double z = Math.Sqrt(lng * lng + lat * lat) + 0.00002 * Math.Sin(lat * xPi);
            double theta = Math.Atan2(lat, lng) + 0.000003 * Math.Cos(lng * xPi);
            return new GPSPoint(z * Math.Cos(theta) + 0.0065, z * Math.Sin(theta) + 0.006);
        }

        private static bool OutOfChina(double lat, double lon)
        {
            return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
        }

        private static double TransformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        private static double TransformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
            return ret;
        }
    }
}
