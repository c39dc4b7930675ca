/*
 * Hosts one sensor configurator in a window. Init builds a fresh instance of the given
 * configurator's type and places it in RootGrid: directly if it is a WPF control, or inside a
 * WindowsFormsHost if it is a WinForms control. It then shows the window and, after a short delay
 * on a background thread, initializes the instance and starts its parameter read on the UI thread.
 * Closing the window calls OnCloseing on that hosted instance.
 */
using System;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Melvolin.Framework.Control.Modular.Configurator.Windows
{
    /// <summary>
    /// SensorConfigWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SensorConfigWindow : Window
    {
        private Core.Modular.Sensor.Modular.Configurator.Interface.IConfigurator sensorConfigurator = null;

        public SensorConfigWindow()
        {
            InitializeComponent();
            // Caps the window at the size of a maximized window on the primary screen.
            this.MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
            this.MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(Core.Modular.Sensor.Modular.Configurator.Interface.IConfigurator configurator, DeviceModel deviceModel, bool isDeveloper = false)
        {
            //实例化一个新的配置对象
            RootGrid.Children.Clear();
            Type type = configurator.GetType();
            // Only the type of the passed configurator is used. CreateInstance needs a public
            // parameterless constructor, and this new instance replaces the parameter for
            // everything below.
            configurator = (IConfigurator)type.Assembly.CreateInstance(type.FullName);
            // Kept so that Window_Closed notifies this same instance.
            sensorConfigurator = configurator;

            //继承自WPF Control
            if (configurator is System.Windows.Controls.Control)
            {
                System.Windows.Controls.Control control = configurator as System.Windows.Controls.Control;
                WPFConfigtor(configurator, control);
            }
            //继承自Winform Control
            else if (configurator is System.Windows.Forms.Control)
            {
                System.Windows.Forms.Control control = configurator as System.Windows.Forms.Control;
                WinFormConfigtor(configurator, control);
            }
            // A configurator that is neither kind of control is still initialized below, but it is
            // added to no container.
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            
            this.Show();
            new Thread(() =>
            {
                // Waits 500 ms. Dispatcher.Invoke then runs Init, which calls Ready, and only
                // after that ReadParameter, both on the UI thread, so the read starts with the
                // device already set.
                Thread.Sleep(500);
                this.Dispatcher.Invoke(() =>
                {
                    configurator.Init(deviceModel, isDeveloper);
                    configurator.ReadParameter();
                });
            })
            { IsBackground = true }.Start();
        }
        /// <summary>
        /// 加载传感器配置对象
        /// </summary>
        /// <param name="sensorConfigurator"></param>
        /// <param name="control"></param>
        private void WinFormConfigtor(Core.Modular.Sensor.Modular.Configurator.Interface.IConfigurator sensorConfigurator, System.Windows.Forms.Control control)
        {
            // A freshly created instance has no parent, so it is wrapped and added. A control that
            // already has a parent is never added a second time.
            if (control.Parent == null)
            {
                WindowsFormsHost host = new WindowsFormsHost();
                host.Child = control;
                this.RootGrid.Children.Add(host);
            }
        }
        private void WPFConfigtor(Core.Modular.Sensor.Modular.Configurator.Interface.IConfigurator sensorConfigurator, System.Windows.Controls.Control control)
        {
            if (control.Parent == null)
            {
                this.RootGrid.Children.Add(control);
            }
        }
        /// <summary>
        /// 窗口关闭时通知配置对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Null until Init has run, so closing the window before Init skips the call.
            if (sensorConfigurator != null)
            {
                sensorConfigurator.OnCloseing();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
