/*
 * Shows a sensor configurator in a window. Init clears the root grid and creates a fresh instance
 * of the given configurator's type by reflection. It embeds that instance directly if it is a WPF
 * control, or inside a WindowsFormsHost if it is a WinForms control, and then shows the window. A
 * background thread waits 500 ms and then, on the UI thread, calls the configurator's Init and
 * ReadParameter in that order. The instance is kept so that its OnCloseing runs when the window
 * closes.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device.Define;
using Melvolin.Framework.Core.Modular.Sensor.Utils.Enum;
using System.Windows.Threading;
using Melvolin.Controls.Modular.Configurator.Controls;

namespace Melvolin.Controls.Modular.Configurator.Windows
{
    /// <summary>
    /// SensorConfigWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SensorConfigWindow : Window
    {

        private IConfigurator sensorConfigurator = null;
        public SensorConfigWindow()
        {
            InitializeComponent();

            // Limits the window to the primary screen's maximized size so it cannot grow beyond
            // the screen.
            MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
            MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;


        }

        public void Init(IConfigurator configurator, DeviceModel deviceModel, bool isDeveloper = false)
        {
            RootGrid.Children.Clear();

            Type type = configurator.GetType();
            // The passed object is used only for its type: a new instance is made through the
            // public parameterless constructor, so no state set on the argument is carried over,
            // and a type without such a constructor throws MissingMethodException.
            configurator = (IConfigurator)type.Assembly.CreateInstance(type.FullName);
            // The parameter itself is reassigned, so the lambda below captures the new instance
            // and not the caller's object.
            sensorConfigurator = configurator;

            //判断是WPF的配置器，还是WinForm的配置器
            if (configurator is System.Windows.Controls.Control)
            {
                System.Windows.Controls.Control control = configurator as System.Windows.Controls.Control;
                // If the instance is neither a WPF nor a WinForms control, nothing is added to the
                // grid, but the deferred Init still runs.
                WPFConfigtor(configurator, control);
            }
            else if (configurator is System.Windows.Forms.Control)
            {
                System.Windows.Forms.Control control = configurator as System.Windows.Forms.Control;
                WinFormConfigtor(configurator, control);
            }

            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Show();

            //初始化
            Thread th = new Thread(() =>
            {
                // Delays initialization by 500 ms after Show, so the window is already on screen
                // when Init and ReadParameter run.
                Thread.Sleep(500);
                // Invoke marshals the work to the UI thread, which the configurator, as a UI
                // control, needs; the worker thread blocks until it finishes.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Init comes before ReadParameter, so for a WpfConfigurator the DeviceModel is
                    // set before ReadParameterTh starts on its own thread.
                    configurator.Init(deviceModel, isDeveloper);

                    //开启线程读取参数
                    configurator.ReadParameter();
                }));
            })
            {
                IsBackground = true
            };
            th.Start();

        }

        private void WinFormConfigtor(IConfigurator configurator, System.Windows.Forms.Control control)
        {
            // A WinForms control that already has a parent is not hosted again and is left where
            // it is.
            if (control.Parent == null)
            {
                //显示配置器
                WindowsFormsHost windowsFormsHost = new WindowsFormsHost();
                windowsFormsHost.Child = control;
                RootGrid.Children.Add(windowsFormsHost);
            }
        }

        private void WPFConfigtor(IConfigurator configurator, System.Windows.Controls.Control control)
        {
            // A WPF element can have only one logical parent, so a control that is already
            // parented is not added.
            if (control.Parent == null)
            {
                RootGrid.Children.Add(control);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closing within the 500 ms delay calls OnCloseing on a configurator whose Init has
            // not yet run.
            if (sensorConfigurator != null)
                sensorConfigurator.OnCloseing();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
