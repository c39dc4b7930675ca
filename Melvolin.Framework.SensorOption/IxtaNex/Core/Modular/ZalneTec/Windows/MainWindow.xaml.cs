/*
 * Connects the chosen product model to searching, live views, recording, configuration and
 * firmware upgrade. Startup sets the language before any text is read, loads the skin and model
 * list, and builds the recorder and the single view container. It then subscribes to device
 * add/remove and two broadcast actions, and applies the last-used model or the first one.
 * ApplyModel rebuilds the searcher, views and recorder for a model. Device events from any thread
 * are merged by QueueRebuild into one Rebuild on the dispatcher, and closing detaches all of this.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using HandyControl.Data;
using Melvolin.Framework.Control;
using Melvolin.Framework.Control.Modular.Configurator.Windows;
using Melvolin.Framework.Control.Modular.DataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.IapUpdate;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.Stm32ISP.Entity;
using Melvolin.Framework.Control.Modular.Stm32ISP.Froms;
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Framework.Core.Modular.Broadcast.Interface;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.constant;
using Melvolin.Framework.Core.Modular.IxtaNex.Utils;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Recorder.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Context;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.Language.Wpf;
using Melvolin.Recorder.Context;
using Melvolin.Recorder.Context.interfaces;
using Melvolin.Searcher.Wpf.Searcher.Search.Config;
using Melvolin.Searcher.Wpf.Searcher.Search.Entity;
using Melvolin.Searcher.Wpf.Searcher.SearcherManager;
using DeviceManagers = Melvolin.Framework.Core.Modular.Sensor.DeviceManager;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows
{
    /// <summary>
    /// 主窗口：把型号、搜索、数据视图、记录、配置、升级、语言和皮肤连在一起
    /// </summary>
    public partial class MainWindow : Window, RecordStateChangeListener, IReceiver
    {
        /// <summary>
        /// Process-wide manager; its add and remove events are subscribed in the constructor and
        /// removed in Window_Closing.
        /// </summary>
        private readonly DeviceManagers.DeviceManager dm = DeviceManagers.DeviceManager.GetInstance();

        /// <summary>
        /// 数据视图容器，整个程序只有一个
        /// </summary>
        private readonly ViewContainer views;

        private readonly RecorderContext recorder;

        /// <summary>
        /// Model names found at startup; also the lock object that guards rebuildQueued.
        /// </summary>
        private readonly List<string> products = new List<string>();

        private string model;

        private ZalneTecOption option;

        private SearcherControl searcher;

        /// <summary>
        /// True while a Rebuild is posted to the dispatcher but has not run yet; read and written
        /// only under lock(products).
        /// </summary>
        private bool rebuildQueued;

        private Lang OpenDeviceFirstTips = new Lang { ZHCN = "请先打开设备", EN = "Please open the device first" };

        public MainWindow()
        {
            // 语言必须在任何 Lang 被读取之前初始化（型号的选项在创建时就读取文字）
            int lang = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.LangugeType);
            string langDir = AppDomain.CurrentDomain.BaseDirectory + "Config/languges/";
            // Has no effect if the folder exists, so Init always gets an existing folder.
            Directory.CreateDirectory(langDir);
            LanguageHelper.Init(langDir, (LanguageType)lang);

            InitializeComponent();

            int skin = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.SkinType);
            ((App)Application.Current).UpdateSkin((SkinType)skin);
            // The stored int serves both as the LanguageType and as the combo index, so the combo
            // items must be in enum order. A selection event fired here is stopped by the IsLoaded
            // check, so no restart happens.
            LangCombo.SelectedIndex = lang;
            SkinCombo.ItemsSource = Enum.GetValues(typeof(SkinType));
            SkinCombo.SelectedItem = (SkinType)skin;

            try
            {
                products.AddRange(ZalneTecUtils.SearchSensor());
            }
            catch (Exception ex)
            {
                // 型号重名：提示后以空的型号列表继续
                MessageBox.Show(ex.Message);
            }

            recorder = new RecorderContext();
            recorder.AddRecordStateChangeListener(this);
            var controlBar = new Melvolin.Recorder.ControlBar.ControlBar();
            controlBar.LoadData(recorder);
            RecorderBarHost.Content = controlBar;

            views = new ViewContainer();
            ViewHost.Content = views;

            // These may fire on any thread; the handlers hook each device's live data into the
            // views and queue a rebuild.
            dm.OnAppendDevice += OnDeviceAdded;
            dm.OnRemoveDevice += OnDeviceRemoved;
            AppBroadcastContext.RegisterReceiver("OpenConfigurator", this);
            AppBroadcastContext.RegisterReceiver("OpenIspUpgrade", this);

            // With no models (none found, or a duplicate-name error), ApplyModel never runs and
            // option stays null.
            if (products.Count > 0)
            {
                // Example: if the last model is no longer in the list, products[0] is applied.
                ApplyModel(products.Contains(SearcherConfig.LastModel) ? SearcherConfig.LastModel : products[0]);
            }
        }

        /// <summary>
        /// 选中一个型号：把它的选项交给搜索、视图、记录和轮询
        /// </summary>
        private void ApplyModel(string name)
        {
            model = name;
            option = ZalneTecUtils.GetSensorOption(name);
            SearcherConfig.LastModel = name;

            // The model's own searcher is set on the searcher option before that option goes to
            // the new SearcherControl.
            option.SearcherOption.Searcher = option.Searcher;
            // Null read commands become an empty list.
            DataProcessorContext.ReadCmdList = option.ReadCmdList ?? new List<CmdBean>();

            // LoadData 每个实例只能调用一次，所以每次换型号都新建搜索控件
            searcher?.Dispose();
            searcher = new SearcherControl();
            searcher.OnChangeProduct += OnChangeProduct;
            searcher.LoadData(new SearcherControlOption
            {
                SearcherOption = option.SearcherOption,
                ConnectionOption = option.ConnectionOption,
                DeviceOption = option.DeviceOption,
                SelectedProduct = name,
                ProductList = products
            });
            SearcherHost.Content = searcher;

            // Old views are disposed before Init, then Rebuild fills them with the current
            // devices.
            views.OnDispose();
            views.Init(option.ViewContainerConfig, false);
            // Called directly, not queued. It also clears rebuildQueued, so a Rebuild posted
            // earlier still runs but only repeats the build.
            Rebuild();

            Directory.CreateDirectory(AppDirectoryUtils.GetRecordDir());
            // Record keys come from the first recorder's config. If there are no recorders or no
            // config, the list is empty.
            recorder.LoadData(AppDirectoryUtils.GetConfigDir(), AppDirectoryUtils.GetRecordDir(), name, option.RecorderList,
                new MatRecorderOption { RecordKeys = option.RecorderList?.FirstOrDefault()?.GetRecordConfig()?.RecordKeys ?? new List<CalcOption>() });
            recorder.SetEnabledRecorderDict(null);

            RecordBtn.IsEnabled = RecordSetBtn.IsEnabled = true;
            ConfigBtn.IsEnabled = option.ConfiguratorType != null;
            IapBtn.IsEnabled = true;
            IapBtn.Visibility = option.MenuOption.IapUpdateVisble ? Visibility.Visible : Visibility.Collapsed;
            IspBtn.Visibility = option.MenuOption.IspUpdateVisble ? Visibility.Visible : Visibility.Collapsed;
            PlaybackBtn.Visibility = option.MenuOption.MelvolinHexPlayBackVisble ? Visibility.Visible : Visibility.Collapsed;
            Title = SearcherConfig.SoftName + " " + Program.Version + " - " + name;
        }

        /// <summary>
        /// 换型号：停止记录，关闭并移除所有设备，再应用新型号
        /// </summary>
        private void OnChangeProduct(string product)
        {
            // Picking the current model again does nothing, so open devices stay open.
            if (product == model)
            {
                return;
            }
            if (recorder.Recording)
            {
                // Recording stops before the devices go and the recorder is reloaded for the new
                // model.
                recorder.Stop();
            }
            dm.ClearDevice();
            // 事件来自即将被替换的搜索控件，延后执行
            Dispatcher.BeginInvoke(new Action(() => ApplyModel(product)));
        }

        /// <summary>
        /// 新设备：实时数据送给视图，打开或关闭时重建视图（可能在任意线程）
        /// </summary>
        private void OnDeviceAdded(DeviceModel device)
        {
            // Live key updates go straight to the views on the device's thread; only the rebuild
            // is moved to the dispatcher.
            device.OnListenKeyUpdate += views.UpdateCurrentControl;
            device.OnOpened += d => QueueRebuild();
            device.OnClosed += d => QueueRebuild();
            QueueRebuild();
        }

        private void OnDeviceRemoved(DeviceModel device)
        {
            device.OnListenKeyUpdate -= views.UpdateCurrentControl;
            QueueRebuild();
        }

        /// <summary>
        /// 一次搜索会连续触发清空、添加和打开，合并成一次重建
        /// </summary>
        private void QueueRebuild()
        {
            // Example: a search that clears, adds and opens calls this three times. The first call
            // sets the flag and posts Rebuild, the other two return, and one Rebuild runs.
            lock (products)
            {
                if (rebuildQueued)
                {
                    return;
                }
                rebuildQueued = true;
            }
            // Posted outside the lock; BeginInvoke does not wait, so device threads are not
            // blocked.
            Dispatcher.BeginInvoke(new Action(Rebuild));
        }

        /// <summary>
        /// 视图只在第一次选中时加载当时打开的设备，所以设备变化后重建
        /// </summary>
        private void Rebuild()
        {
            lock (products)
            {
                // Cleared before building, so a device event during BuildControl posts another
                // rebuild instead of being dropped.
                rebuildQueued = false;
            }
            views.DeviceModelList = dm.DeviceModels;
            views.BuildControl();
        }

        /// <summary>
        /// 当前设备：第一个已打开的设备
        /// </summary>
        private DeviceModel CurrentDevice()
        {
            // Null when no device is open, and every caller checks for that.
            return dm.DeviceModels.FirstOrDefault(d => d.IsOpen);
        }

        /// <summary>
        /// 提示框，标题为窗口标题
        /// </summary>
        private void ShowTips(string message)
        {
            HandyControl.Controls.MessageBox.Show(new MessageBoxInfo { Message = message, Caption = Title, IconBrushKey = "AccentBrush", IconKey = "AskGeometry" });
        }

        private void OpenConfigurator(DeviceModel device)
        {
            // Both a missing device and a model with no configurator show the open-device tip.
            if (device == null || option?.ConfiguratorType == null)
            {
                ShowTips(OpenDeviceFirstTips.ToString());
                return;
            }

            // Each window gets a new configurator, made through the type's public parameterless
            // constructor.
            var configurator = (IConfigurator)Activator.CreateInstance(option.ConfiguratorType);
            new SensorConfigWindow { Owner = this }.Init(configurator, device, false);
        }

        public void onReceive(string action, BroadcastParameter broadcastParameter)
        {
            // Broadcasts may come from other threads, so the work is posted to the dispatcher.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (action == "OpenConfigurator")
                {
                    string id = broadcastParameter.GetString("DeviceId");
                    // The sender may pass either a device id or a device name. If neither matches,
                    // null reaches OpenConfigurator, which shows the tip.
                    OpenConfigurator(dm.FindDeviceById(id) ?? dm.DeviceModels.FirstOrDefault(d => d.DeviceName == id));
                }
                else if (action == "OpenIspUpgrade")
                {
                    // The broadcast's parameter is not read here; this acts on the first open
                    // device.
                    OpenIsp(CurrentDevice());
                }
            }));
        }

        private void ConfigBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenConfigurator(CurrentDevice());
        }

        /// <summary>
        /// 固件升级：用型号的升级选项打开升级窗口，升级后重新打开设备
        /// </summary>
        private void IapBtn_Click(object sender, RoutedEventArgs e)
        {
            DeviceModel device = CurrentDevice();
            if (device == null)
            {
                ShowTips(OpenDeviceFirstTips.ToString());
                return;
            }

            SensorUpgradeWindowOption upgradeOption = option.IapUpgradeOption;
            // Pre-fills the last upgrade file; OnChooseFile stores a newly chosen one back.
            upgradeOption.UpgradeFilePath = SearcherConfig.UpgradeFilePath;
            var window = new SensorUpgradeWindow(device, upgradeOption) { Owner = this };
            window.OnChooseFile += file => SearcherConfig.UpgradeFilePath = file;
            window.ShowDialog();
            // ShowDialog blocks until the window closes; the device is then reopened if the
            // upgrade left it closed.
            if (!device.IsOpen)
            {
                device.OpenDevice();
            }
        }

        private void IspBtn_Click(object sender, RoutedEventArgs e)
        {
            DeviceModel device = CurrentDevice();
            // Sent as a broadcast, so this window's onReceive handles it on the dispatcher. A null
            // name is sent when no device is open.
            IxtaNexBroadcastHelper.OpenIspUpgradeBroadcast(device?.DeviceName);
        }

        /// <summary>
        /// ISP 升级：关闭设备，用它的串口打开 ISP 窗体
        /// </summary>
        private void OpenIsp(DeviceModel device)
        {
            if (device?.CoreConnect?.Config?.SerialPortConfig == null)
            {
                ShowTips(OpenDeviceFirstTips.ToString());
                return;
            }

            // The port settings are taken first, then the device is closed so the ISP form can use
            // that port. Unlike after IAP, the device is not reopened.
            var serialPortConfig = device.CoreConnect.Config.SerialPortConfig;
            device.CloseDevice();
            new AutoStm32ISPFrm(new Stm32ISPFrmOption
            {
                ComPort = serialPortConfig.PortName,
                ComBaud = serialPortConfig.BaudRate,
                UpgradeFilePath = SearcherConfig.UpgradeFilePath
            }).Show();
        }

        private void RecordBtn_Click(object sender, RoutedEventArgs e)
        {
            recorder.Toggle();
        }

        private void RecordSetBtn_Click(object sender, RoutedEventArgs e)
        {
            recorder.ShowSetting();
        }

        public void OnRecordStateChange(bool recordState)
        {
            // May be called from the recorder's thread, so the label changes on the dispatcher
            // while the caller waits.
            Dispatcher.Invoke(() =>
            {
                Text.SetZHCN(RecordBtn, recordState ? "停止" : "记录");
                Text.SetEN(RecordBtn, recordState ? "Stop" : "Record");
            });
        }

        /// <summary>
        /// 回放：把记录的 .play 文件作为设备打开
        /// </summary>
        private void PlaybackBtn_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "*.play|*.play", FileName = SearcherConfig.PlayFilePath };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }

            SearcherConfig.PlayFilePath = dialog.FileName;
            List<DeviceModel> devices;
            try
            {
                // Only InvalidDataException is caught; other errors from ReadDevices are not
                // handled here.
                devices = PlayBackReader.ReadDevices(dialog.FileName);
            }
            catch (InvalidDataException ex)
            {
                // 不是回放文件：提示，程序继续运行
                ShowTips(ex.Message);
                return;
            }
            // Devices are appended first, so OnDeviceAdded hooks them into the views before they
            // open.
            dm.AppendDevice(devices);
            devices.ForEach(dm.OpenDevice);
        }

        /// <summary>
        /// 选项文字在创建时就已固定，所以切换语言后保存并重启程序
        /// </summary>
        private void LangCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsLoaded skips the constructor's initial selection; picking the current language
            // does nothing.
            if (!IsLoaded || LangCombo.SelectedIndex == (int)LanguageHelper.LanguageType)
            {
                return;
            }

            MelvolinConfigHelper.WriteInt(IxtaNexConfigConstant.LangugeType, LangCombo.SelectedIndex);
            // Starts a new copy of this executable and shuts down. The new process's constructor
            // reads the saved index.
            Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            Application.Current.Shutdown();
        }

        private void SkinCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded || SkinCombo.SelectedItem == null)
            {
                return;
            }

            SkinType skin = (SkinType)SkinCombo.SelectedItem;
            MelvolinConfigHelper.WriteInt(IxtaNexConfigConstant.SkinType, (int)skin);
            ((App)Application.Current).UpdateSkin(skin);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (recorder.Recording)
            {
                recorder.Stop();
            }
            views.OnDispose();
            searcher?.Dispose();
            // Unsubscribed before ClearDevice, so any remove events it raises do not queue
            // rebuilds into a closing window.
            dm.OnAppendDevice -= OnDeviceAdded;
            dm.OnRemoveDevice -= OnDeviceRemoved;
            dm.ClearDevice();
            Unity3DModelView.DisposeInstance();
            AppBroadcastContext.UnregisterReceiver(this);
        }
    }
}
