/*
 * Bindable option object holding the map view's title, which GetTitle returns.
 */
using System;

namespace Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls
{
    public class URTK4GPositionMapViewOption : Melvolin.Framework.Core.Modular.WPF.BaseViewModel
    {
        public String Title { get; set; } = "RTK定位坐标图";
    }
}
