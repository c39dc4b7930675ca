/*
 * Pairs a data view with a flag, false at first, that records whether the view has been loaded
 * yet.
 */
namespace Melvolin.Controls.Modular.DataView.Entity
{
    public class DataViewLazy
    {
        public Framework.Core.Modular.Sensor.Modular.DataView.Interface.IDataView dataView { set; get; }
        public bool IsLoad { set; get; } = false;
    }
}
