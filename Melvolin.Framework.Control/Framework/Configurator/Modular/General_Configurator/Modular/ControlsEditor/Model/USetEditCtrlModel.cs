using System.Windows;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Model
{
    /// <summary>
    /// View model of USetEditCtrl: whether the "编辑" menu item is shown.
    /// </summary>
    public class USetEditCtrlModel : BaseViewModel
    {
        private Visibility _EditVisibility = Visibility.Collapsed;
        public Visibility EditVisibility
        {
            get { return _EditVisibility; }
            set
            {
                _EditVisibility = value;
                NotifyPropertyChange("EditVisibility");
            }
        }

        /// <summary>
        /// Puts the model back to its start state before it becomes the DataContext.
        /// </summary>
        public void USetEditCtrlModelDataContext()
        {
            EditVisibility = Visibility.Collapsed;
        }
    }
}
