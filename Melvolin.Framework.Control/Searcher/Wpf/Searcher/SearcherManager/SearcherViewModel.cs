/*
 * Minimal INotifyPropertyChanged base: NotifyPropertyChange raises PropertyChanged for the given
 * property name and does nothing when no handler is attached.
 */
using System.ComponentModel;

namespace Melvolin.Searcher.Wpf.Searcher.SearcherManager
{
    public class SearcherViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// 通知更新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
