/*
 * Holds a list of ValueMap entries for data binding and raises a change notification through the
 * base view model when the list is replaced.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    public class VMEWData : BaseViewModel
    {
        List<ValueMap> _valueList { get; set; }
        public List<ValueMap> valueList
        {
            get
            {
                return _valueList;
            }
            set
            {
                // Only assigning a new list notifies bound views; adding or removing items in the
                // current list does not.
                _valueList = value;
                NotifyPropertyChange("valueList");
            }
        }
    }
}
