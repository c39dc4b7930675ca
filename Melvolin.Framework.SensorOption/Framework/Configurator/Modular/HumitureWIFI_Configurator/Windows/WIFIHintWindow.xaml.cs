/*
 * Window code-behind that binds the given view model as its DataContext and closes itself from the
 * quit handler.
 */
using System.Windows;
using System.Windows.Controls;


namespace Melvolin.Framework.Configurator.Modular.HumitureWIFI_Configurator.Windows
{
    /// <summary>
    /// WIFIHintWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WIFIHintWindow
    {
        public WIFIHintWindowViewModel ViewModel;
        public WIFIHintWindow(WIFIHintWindowViewModel wIFIHintWindowViewModel)
        {
            this.DataContext = wIFIHintWindowViewModel;
            this.ViewModel = wIFIHintWindowViewModel;
            // SetView runs before InitializeComponent, so the view model already holds this window
            // and Loading is already true when the XAML is built.
            wIFIHintWindowViewModel.SetView(this);
            InitializeComponent();
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
