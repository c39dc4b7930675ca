/*
 * Holds a longitude/latitude pair as plain doubles behind get/set methods; the two-argument
 * constructor takes longitude first, then latitude, and the default one leaves both at zero.
 */
namespace Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Entity
{
    /// <summary>
    /// GPS位置，坐标正负
    /// </summary>
    public class GPSPoint
    {

        double lat;
        double lng;
        public GPSPoint()
        {

        }

        public GPSPoint(double lng, double lat)
        {
            this.lng = lng;
            this.lat = lat;
        }

        public double GetLat()
        {
            return lat;
        }

        public void SetLat(double lat)
        {
            this.lat = lat;
        }

        public double GetLng()
        {
            return lng;
        }

        public void SetLng(double lng)
        {
            this.lng = lng;
        }

    }
}
