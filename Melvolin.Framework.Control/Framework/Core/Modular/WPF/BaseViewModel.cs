/*
 * Base for WPF view models: NotifyPropertyChange raises PropertyChanged with this object as
 * sender, and does nothing while no handler is subscribed.
 */
using System.ComponentModel;

namespace Melvolin.Framework.Core.Modular.WPF
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <param name="propertyName"></param>
        public void NotifyPropertyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
