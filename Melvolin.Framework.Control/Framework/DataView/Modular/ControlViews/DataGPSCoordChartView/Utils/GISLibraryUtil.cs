using System;

namespace Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Utils
{
    /// <summary>
    /// Gauss–Krüger projection of a WGS-84 position to plane coordinates in metres.
    /// </summary>
    public class GISLibraryUtil
    {
        private const double A = 6378137.0;
        private const double F = 1 / 298.257223563;

        /// <summary>
        /// Projects (lon, lat) in degrees. zoneWidth is the width of the projection zone in degrees (3 or 6);
        /// the central meridian is that of the zone holding lon. x is the northing, y the easting with the
        /// usual 500 km false easting.
        /// </summary>
        public void GaussKrugerProject(double lon, double lat, ref double x, ref double y, int zoneWidth)
        {
            double e2 = 2 * F - F * F;
            double ep2 = e2 / (1 - e2);
            int zone = zoneWidth == 3 ? (int)Math.Round(lon / 3) : (int)(lon / 6) + 1;
            double l0 = zoneWidth == 3 ? zone * 3 : zone * 6 - 3;

            double B = lat * Math.PI / 180;
            double l = (lon - l0) * Math.PI / 180;
            double sinB = Math.Sin(B), cosB = Math.Cos(B), t = Math.Tan(B);
            double n2 = ep2 * cosB * cosB;
            double N = A / Math.Sqrt(1 - e2 * sinB * sinB);

            // Meridian arc length from the equator to B.
            double e4 = e2 * e2, e6 = e4 * e2;
            double X = A * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * B
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * B)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * B)
                - 35 * e6 / 3072 * Math.Sin(6 * B));

            double lc = l * cosB, lc2 = lc * lc;
            x = X + N * t * lc2 * (0.5 + lc2 * ((5 - t * t + 9 * n2 + 4 * n2 * n2) / 24
                + lc2 * (61 - 58 * t * t + t * t * t * t) / 720));
            y = 500000 + N * lc * (1 + lc2 * ((1 - t * t + n2) / 6
                + lc2 * (5 - 18 * t * t + t * t * t * t + 14 * n2 - 58 * n2 * t * t) / 120));
        }
    }
}
