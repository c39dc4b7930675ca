/*
 * Holds a status message for the WTRTK4G configurator. Setting Msg stores the value and raises a
 * "Msg" change notification for bound views.
 */
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.SensorOption;

namespace Melvolin.IxtaNex.Modular.WTRTK4G.Controls
{
    public class WTRTK4G_ConfiguratorModel : BaseViewModel
    {
        public string Msg
        {
            get
            {
                return _Msg;
            }
            set
            {
                _Msg = value;
                this.NotifyPropertyChange("Msg");
            }
        }
        private string _Msg = "";


    }
}
