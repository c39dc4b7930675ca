using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using HandyControl.Data;
using Melvolin.Framework.Control;
using Melvolin.Framework.Control.Modular.DataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.constant;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Recorder.Context;
using Melvolin.Recorder.Context.interfaces;
using Melvolin.Searcher.Wpf.Searcher.Search.Config;
using DeviceManagers = Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.SensorOption;
using Melvolin.Language.Wpf;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows
{
    /// <summary>
    /// 主窗口：把搜索、数据视图、记录、配置、升级、语言和皮肤连在一起
    /// </summary>
    public partial class MainWindow : Window, RecordStateChangeListener
    {
        private readonly DeviceManagers.DeviceManager dm = DeviceManagers.DeviceManager.GetInstance();

        /// <summary>
        /// 数据视图容器，整个程序只有一个
        /// </summary>
        private readonly ViewContainer views = new ViewContainer();

        private readonly RecorderContext recorder = new RecorderContext();

        private bool rebuildQueued;

        public MainWindow()
        {
            // 语言必须在任何 Lang 被读取之前初始化
            int lang = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.LangugeType);
            string langDir = AppDomain.CurrentDomain.BaseDirectory + "Config/languges/";
            Directory.CreateDirectory(langDir);
            LanguageHelper.Init(langDir, (LanguageType)lang);

            InitializeComponent();

            int skin = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.SkinType);
            ((App)Application.Current).UpdateSkin((SkinType)skin);

            LangCombo.SelectedIndex = lang;
            SkinCombo.ItemsSource = Enum.GetValues(typeof(SkinType));
            SkinCombo.SelectedItem = (SkinType)skin;

            Title = MelvolinConfigHelper.ReadToString(IxtaNexConfigConstant.SoftName) + " " + Program.Version;

            recorder.AddRecordStateChangeListener(this);
            var controlBar = new Melvolin.Recorder.ControlBar.ControlBar();
            controlBar.LoadData(recorder);
            RecorderBarHost.Content = controlBar;

            ViewHost.Content = views;
            dm.OnAppendDevice += OnDeviceAdded;
            dm.OnRemoveDevice += OnDeviceRemoved;
        }

        /// <summary>
        /// 新设备：实时数据送给视图，打开或关闭时重建视图（可能在任意线程）
        /// </summary>
        private void OnDeviceAdded(DeviceModel device)
        {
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
            lock (views)
            {
                if (rebuildQueued)
                {
                    return;
                }
                rebuildQueued = true;
            }
            Dispatcher.BeginInvoke(new Action(Rebuild));
        }

        /// <summary>
        /// 视图只在第一次选中时加载当时打开的设备，所以设备变化后重建
        /// </summary>
        private void Rebuild()
        {
            lock (views)
            {
                rebuildQueued = false;
            }
            views.DeviceModelList = dm.DeviceModels;
            views.BuildControl();
        }

        /// <summary>
        /// 选项文字在创建时就已固定，所以切换语言后保存并重启程序
        /// </summary>
        private void LangCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded || LangCombo.SelectedIndex == (int)LanguageHelper.LanguageType)
            {
                return;
            }

            MelvolinConfigHelper.WriteInt(IxtaNexConfigConstant.LangugeType, LangCombo.SelectedIndex);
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
            List<DeviceModel> devices = PlayBackReader.ReadDevices(dialog.FileName);
            dm.AppendDevice(devices);
            devices.ForEach(dm.OpenDevice);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (recorder.Recording)
            {
                recorder.Stop();
            }
            views.OnDispose();
            dm.OnAppendDevice -= OnDeviceAdded;
            dm.OnRemoveDevice -= OnDeviceRemoved;
            dm.ClearDevice();
            Unity3DModelView.DisposeInstance();
        }
    }
}
