/*
 * Holds one base-to-rover result from RTKUtils: east offset X, north offset Y, height difference
 * Z, straight-line distance R and the Atan2 heading in radians.
 */
namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Utils
{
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
