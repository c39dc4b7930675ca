/*
 * Options for the GPS map view; Title defaults to the Chinese word for map until set.
 */
namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Entity
{
    using Melvolin.Framework.Core.Modular.Language.Entity;

    using static Melvolin.Framework.Core.Modular.Language.LanguageModular;

    public class GpsMapViewOption
    {
        public string Title { get; set; } = "地图";
    }
}
