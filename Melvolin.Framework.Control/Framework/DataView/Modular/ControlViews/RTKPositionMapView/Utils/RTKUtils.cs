using System;
using System.Data;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils
{
    /// <summary>
    /// RTK 工具
    /// </summary>
    public class RTKUtils
    {
        /// <summary>
        /// Flat approximation around point 1, with inputs in degrees. X is the east offset and Y
        /// the north offset in metres, scaled by radius plus point-1 height. Z is the height
        /// difference, R the 3D distance, and yaw is measured from east toward north. Example: a
        /// latitude difference of 0.001° gives Y ≈ 111.3 m.
        /// </summary>
        public static RTKResultBean GPSCalculusOfdifferences(double longitude1, double latitude1, double longitude2, double latitude2, double gpsHeight1, double gpsHeight2)
        {
            longitude1 = longitude1 / 180 * Math.PI;
            longitude2 = longitude2 / 180 * Math.PI;
            latitude1 = latitude1 / 180 * Math.PI;
            latitude2 = latitude2 / 180 * Math.PI;
            double Ra = 6378140;
            RTKResultBean rTKResultBean = new RTKResultBean();
            rTKResultBean.X = (Ra + gpsHeight1) * Math.Cos(latitude1) * (longitude2 - longitude1);
            rTKResultBean.Y = (Ra + gpsHeight1) * (latitude2 - latitude1);
            rTKResultBean.Z = (gpsHeight2 - gpsHeight1);
            rTKResultBean.R = Math.Sqrt(rTKResultBean.X * rTKResultBean.X + rTKResultBean.Y * rTKResultBean.Y + rTKResultBean.Z * rTKResultBean.Z);
            rTKResultBean.YawRadian = Math.Atan2(rTKResultBean.Y, rTKResultBean.X);
            return rTKResultBean;
        }
    }
    public class RTKResultBean
    {

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double R { get; set; }

        public double YawRadian { get; set; }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
