/*
 * Plain data holders for map points. CoordinateInfo pairs a count with a list of LatLongitude
 * points, and each point carries latitude, longitude, upload time, SVCount, LastLbl and a list of
 * GpsInfo entries.
 */
namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Entity
{
    using System.Collections.Generic;

    public class CoordinateInfo
    {
        public int count { get; set; }
        public List<LatLongitude> data { get; set; }
        /// <summary>
        /// count is stored as given and is not tied to data.Count; the list starts empty.
        /// </summary>
        public CoordinateInfo(int count)
        {
            this.count = count;
            this.data = new List<LatLongitude>();
        }
    }

    public class GpsInfo
    {
            
    }
    public class LatLongitude
    {
        public double latitude { set; get; }
        public double longitude { set;  get; }
        public string uploadTime { get;  set; }
        /// <summary>
        ///  最后一段gps数据
        /// </summary>
        public byte LastLbl { get; set; }

        public int SVCount {  get; set; }

        public List<GpsInfo> Gps { get; set; }

        /// <summary>
        /// Starts with an empty Gps list and LastLbl of zero.
        /// </summary>
        public LatLongitude(string uploadTime, double latitude, double longitude, int SVCount)
        {
            this.uploadTime = uploadTime;
            this.latitude = latitude;
            this.longitude = longitude;
            this.SVCount = SVCount;
            Gps = new List<GpsInfo>();
            LastLbl = 0x00;
        }
    }
}
