/*
 * Hosts one link group per configured connection kind, plus a playback group, and passes device
 * and search events on to them. LoadData stores the option, tears down any earlier groups and
 * subscriptions, fills the product combo box, builds the groups, and then subscribes to the shared
 * DeviceManager and HistoryDevice instances. Dispose undoes those subscriptions and takes the
 * groups out of GroupPanel. Devices reported by HistoryDevice are appended to DeviceManager, and
 * DeviceManager's append and remove events reach each group whose FilterDevice accepts the device.
 * Start and stop requests go to every group, while the registered finder engines decide whether
 * the start or the stop button is shown.
 */
using HandyControl.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Wpf.Manager.Entity;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;
using Melvolin.Searcher.Wpf.Finder.FinderManager.SP;
using System.Diagnostics;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Searcher.Wpf.Finder.FinderManager.Udp;
using Melvolin.Searcher.Wpf.Finder.FinderManager.WinBle;
using Melvolin.Searcher.Wpf.Searcher.Search.Config;
using Melvolin.Searcher.Wpf.Finder.FinderManager.TcpServe;
using Melvolin.Searcher.Wpf.Finder.Playback;

namespace Melvolin.Searcher.Wpf.Manager
{
    /// <summary>
    /// FinderControl.xaml 的交互逻辑
    /// </summary>
    public partial class FinderControl : UserControl
    {
        /// <summary>
        /// Raised by Bd_MouseDown with the clicked product text, and only when that text differs
        /// from Option.SelectedProduct.
        /// </summary>
        public delegate void ChangeProductEvent(string product);
        public event ChangeProductEvent OnChangeProduct;

        public delegate void EndSearchEvent();
        public event EndSearchEvent OnEndSearch;

        /// <summary>
        /// Set only by LoadData, so LoadProductCombo, LoadLinkGroup and Bd_MouseDown, which all
        /// read it, depend on LoadData having run first.
        /// </summary>
        public FinderControlOption Option { get; private set; }
        /// <summary>
        /// Filled by AddFinderEngine; the start and stop events of these engines decide which
        /// search button is visible.
        /// </summary>
        List<FinderEngine> FinderEngines { get; set; } = new List<FinderEngine>();
        /// <summary>
        /// Holds groups in creation order, which is also the order they appear in GroupPanel and
        /// the order in which start and stop calls reach them.
        /// </summary>
        List<LinkGroup> LinkGroupList = new List<LinkGroup>();

        /// <summary>
        /// GetInstance returns a shared instance, so the handlers added in LoadData must be removed
        /// again in Dispose.
        /// </summary>
        DeviceManager DeviceManager = DeviceManager.GetInstance();

        HistoryDevice HistoryDevice = HistoryDevice.GetInstance();

        public FinderControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 加载配置数据
        /// </summary>
        /// <param name="option"></param>
        public void LoadData(FinderControlOption option)
        {
            // Assigned before the loaders run because LoadProductCombo and LoadLinkGroup both read
            // Option.
            this.Option = option;

            // Clearing first means a repeated LoadData neither keeps old groups in the panel nor
            // subscribes the handlers twice; removing a handler that was never added has no effect
            // in C#.
            Dispose();
            LoadProductCombo();
            LoadLinkGroup();

            // Subscribed only after the groups exist, so an append event is delivered to the new
            // groups.
            DeviceManager.OnAppendDevice += DeviceManager_OnAppendDevice;
            DeviceManager.OnRemoveDevice += DeviceManager_OnRemoveDevice;

            HistoryDevice.OnFoundDevice += HistoryDevice_OnFoundDevice;
        }

        public void Dispose()
        {
            DeviceManager.OnAppendDevice -= DeviceManager_OnAppendDevice;
            DeviceManager.OnRemoveDevice -= DeviceManager_OnRemoveDevice;

            HistoryDevice.OnFoundDevice -= HistoryDevice_OnFoundDevice;

            // Each group is taken off the panel before its own Dispose runs, and the list is
            // emptied afterwards so later events and start calls find no groups.
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                GroupPanel.Children.Remove((UIElement)linkGroup);
                linkGroup.Dispose();
            }
            LinkGroupList.Clear();
        }

        /// <summary>
        /// Results come back through HistoryDevice_OnFoundDevice, which is subscribed only between
        /// LoadData and Dispose.
        /// </summary>
        public void FindHistoryDevices()
        {
            HistoryDevice.FindDevice();
        }

        /// <summary>
        /// Skips devices that ContainsDevice already reports. If one append throws, the exception
        /// goes to debug output and the loop moves on to the next device.
        /// </summary>
        private void HistoryDevice_OnFoundDevice(List<DeviceModel> deviceModels)
        {
            for (int i = 0; i < deviceModels.Count; i++)
            {
                DeviceModel deviceModel = deviceModels[i];
                if (!DeviceManager.ContainsDevice(deviceModel))
                {
                    try
                    {
                        DeviceManager.AppendDevice(deviceModel);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the removal only to groups whose FilterDevice accepts the device; if several
        /// groups accept it, each one is told.
        /// </summary>
        private void DeviceManager_OnRemoveDevice(DeviceModel deviceModel)
        {
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                if (linkGroup.FilterDevice(deviceModel))
                {
                    linkGroup.OnRemoveDevice(deviceModel);
                }
            }
        }

        /// <summary>
        /// Uses the same filter rule as removal, so a device reaches the same groups when it is
        /// appended and when it is removed.
        /// </summary>
        private void DeviceManager_OnAppendDevice(DeviceModel deviceModel)
        {
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                if (linkGroup.FilterDevice(deviceModel))
                {
                    linkGroup.OnAppendDevice(deviceModel);
                }
            }
        }

        /// <summary>
        /// The same handler is attached to both start and stop, so any change in any engine
        /// re-evaluates all of them.
        /// </summary>
        public void AddFinderEngine(FinderEngine engine)
        {
            engine.OnStart += FinderEngineChangeStatus;
            engine.OnStop += FinderEngineChangeStatus;
            FinderEngines.Add(engine);
        }

        /// <summary>
        /// Removal does not refresh the buttons; they keep their state until a registered engine
        /// starts or stops.
        /// </summary>
        public void RemoveFinderEngine(FinderEngine engine)
        {
            engine.OnStart -= FinderEngineChangeStatus;
            engine.OnStop -= FinderEngineChangeStatus;
            FinderEngines.Remove(engine);
        }

        /// <summary>
        /// isOpen becomes true if any engine is open, and once it is true, IsOpen is not called on
        /// the remaining engines. Example: with three engines where the second is open, IsOpen runs
        /// on the first two only, and the Stop button is shown.
        /// </summary>
        private void FinderEngineChangeStatus()
        {
            bool isOpen = false;
            for (int i = 0; i < FinderEngines.Count; i++)
            {
                FinderEngine finderEngine = FinderEngines[i];
                if (!isOpen)
                {
                    isOpen = finderEngine.IsOpen();
                }
            }

            // Dispatcher.Invoke runs the button changes on the control's UI thread and blocks the
            // caller until they are applied.
            Dispatcher.Invoke(() =>
            {
                if (isOpen)
                {
                    StartSearchBtn.Visibility = Visibility.Hidden;
                    StopSearchBtn.Visibility = Visibility.Visible;
                }
                else
                {
                    StartSearchBtn.Visibility = Visibility.Visible;
                    StopSearchBtn.Visibility = Visibility.Hidden;
                }
            });
        }

        #region Product

        /// <summary>
        /// Clears the items first so that reloading does not duplicate entries, then shows the
        /// selected product by setting the combo box text.
        /// </summary>
        private void LoadProductCombo()
        {
            ProductComboBox.Items.Clear();
            for (int i = 0; i < Option.ProductList.Count; i++)
            {
                string value = Option.ProductList[i];
                ProductComboBox.Items.Add(value);
            }
            SetProductComboBoxValueWithoutNotify(Option.SelectedProduct);
        }
        #endregion

        #region LinkGroup

        /// <summary>
        /// Each non-null connection option gets the selected product and a matching group. The
        /// playback group is always added last, so a configuration with no connection options still
        /// has one group.
        /// </summary>
        private void LoadLinkGroup()
        {
            if (Option.FinderContextOption.SPortFino != null)
            {
                Option.FinderContextOption.SPortFino.Product = Option.SelectedProduct;
                SPTreeItemGroup sPTreeItemGroup = new SPTreeItemGroup();
                LinkGroupList.Add(sPTreeItemGroup);
            }

            if (Option.FinderContextOption.WinBleFino != null)
            {
                Option.FinderContextOption.WinBleFino.Product = Option.SelectedProduct;
                WinBleGroup winBleGroup = new WinBleGroup();
                LinkGroupList.Add(winBleGroup);
            }

            if (Option.FinderContextOption.UdpFino != null)
            {
                Option.FinderContextOption.UdpFino.Product = Option.SelectedProduct;
                UdpTreeItemGroup udpTreeItemGroup = new UdpTreeItemGroup();
                LinkGroupList.Add(udpTreeItemGroup);
            }

            if (Option.FinderContextOption.TcpServeFino != null)
            {
                Option.FinderContextOption.TcpServeFino.Product = Option.SelectedProduct;
                TcpServeLinkGroup tcpcServeTreeItemGroup = new TcpServeLinkGroup();
                LinkGroupList.Add(tcpcServeTreeItemGroup);
            }

            // 回放目录
            PlaybackLinkGroup playbackDicTreeItemGroup = new PlaybackLinkGroup();
            LinkGroupList.Add(playbackDicTreeItemGroup);

            // Each group is placed in the panel before its LoadData receives this control and the
            // option.
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                GroupPanel.Children.Add((UIElement)linkGroup);

                linkGroup.LoadData(this, Option);
            }
        }

        #endregion

        private void StartSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            FinderStart();
        }

        public void FinderStart()
        {
            // Forgets the history devices before the groups start searching; NoDeviceFinderStart
            // below leaves them in place.
            HistoryDevice.ForgetDevice();
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                linkGroup.FinderStart();
            }
        }

        public void NoDeviceFinderStart()
        {
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                linkGroup.NoDeviceFinderStart();
            }
        }


        public void FinderStop()
        {
            for (int i = 0; i < LinkGroupList.Count; i++)
            {
                LinkGroup linkGroup = LinkGroupList[i];
                linkGroup.FinderStop();
            }
        }

        private void StopSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            FinderStop();
        }

        private void SetProductComboBoxValueWithoutNotify(string value)
        {
            ProductComboBox.Text = value;
        }

        /// <summary>
        /// The template parts are looked up by name during Loaded, once the template has been
        /// applied; if the text box is missing, no key handling is attached.
        /// </summary>
        private void ProductComboBox_Loaded(object sender, RoutedEventArgs ex)
        {
            TextBox tb = ProductComboBox.Template.FindName("PART_EditableTextBox", ProductComboBox) as TextBox;
            Popup popup = ProductComboBox.Template.FindName("PART_Popup", ProductComboBox) as Popup;

            if (tb != null)
            {
                tb.KeyUp += delegate (object s, KeyEventArgs e)
                {
                    // Down moves the selection forward one item and stops at the last one.
                    if (e.Key == Key.Down)
                    {
                        if (ProductComboBox.SelectedIndex == ProductComboBox.Items.Count - 1)
                        {
                            return;
                        }

                        ProductComboBox.SelectedIndex += 1;

                        return;
                    }

                    // Up does nothing when there is no selection; from index 0 it moves to -1,
                    // which clears the selection.
                    if (e.Key == Key.Up)
                    {
                        if (ProductComboBox.SelectedIndex == -1)
                        {
                            return;
                        }

                        ProductComboBox.SelectedIndex -= 1;

                        return;
                    }

                    //过滤
                    ProductComboBox.Items.Filter += (object item) =>
                    {
                        //将过滤器作用于ItemsSource里的每一个项目
                        //返回true表示该项目将保留显示
                        //返回false表示该项目将被过滤掉不予显示
                        //保留选中项
                        string value = tb.Text;

                        // Selected text is dropped before matching, so a suggested completion does
                        // not narrow the list. Example: the text "abc" with "bc" selected filters
                        // by "a". Matching ignores case and looks for a substring, and any match
                        // opens the popup.
                        if (!String.IsNullOrEmpty(tb.SelectedText))
                        {
                            value = tb.Text.Replace(tb.SelectedText, "");
                        }

                        if (item.ToString().ToLower().Contains(value.ToLower()))
                        {
                            popup.IsOpen = true;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    };
                };

            }
        }

        /// <summary>
        /// Takes the product from the ContentPresenter inside the clicked Border; null content is
        /// treated as an empty string.
        /// </summary>
        private void Bd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is Border bd)
            {
                if (bd.Child is ContentPresenter cp)
                {
                    var value = cp.Content?.ToString() ?? "";
                    if (value != Option.SelectedProduct)
                    {
                        HistoryDevice.ForgetDevice();
                        OnChangeProduct?.Invoke(value);
                    }
                }
            }
        }
    }
}
