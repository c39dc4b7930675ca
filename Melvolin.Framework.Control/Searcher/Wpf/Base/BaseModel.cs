/*
 * Base for view models: NotifyPropertyChange raises PropertyChanged with the given name, and does
 * nothing when no handler is attached.
 */
using System.ComponentModel;

namespace Melvolin.Searcher.Wpf.Base;
/// <summary>
/// 数据显示辅助类
/// </summary>
public class BaseModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    public void NotifyPropertyChange(string propertyName)
    {
        PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(propertyName));
    }

}
