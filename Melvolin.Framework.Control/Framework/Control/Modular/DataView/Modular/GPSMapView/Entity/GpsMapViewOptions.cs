/*
 * Data classes for the GPS map view: the view option with its title, and the coordinate batch that
 * the map helpers serialize with Json.NET for the page. Property names become JSON keys as they
 * stand, so renaming count, data or any LatLongitude property changes what the page receives.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity
{
    public class GpsMapViewOption
    {
        /// <summary>
        /// Title used when no option sets another.
        /// </summary>
        public string Title { get; set; } = "地图";
    }

    //天地图
    public class CoordinateInfo
    {
        public int count { get; set; }
        public List<LatLongitude> data { get; set; }
        public CoordinateInfo(int count)
        {
            // The map helpers always construct it with 1.
            this.count = count;
            this.data = new List<LatLongitude>();
        }
    }

    public class GpsInfo
    {

    }

    public class LatLongitude
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string uploadTime { get; set; }
        public byte LastLbl { get; set; }
        public int SVCount { get; set; }
        public List<GpsInfo> Gps { get; set; }
        public LatLongitude(string uploadTime,double latitude, double longitude, int SVCount)
        {
            this.uploadTime = uploadTime;
            this.latitude = latitude;
            this.longitude = longitude;
            this.SVCount = SVCount;
            this.Gps = new List<GpsInfo>();
            this.LastLbl = 0;
        }
    }

}
