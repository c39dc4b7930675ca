/*
 * Mutable holder for one geographic point's latitude and longitude, read and written through
 * separate get and set methods.
 */
namespace Melvolin.Framework.DataView.Modular.ControlViews.BaiduMapView.Entity
{
    public class GPSPoint
    {
        double lat;
        double lng;

        public GPSPoint()
        {
        }

        /// <summary>
        /// Argument order is longitude first, then latitude.
        /// </summary>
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
