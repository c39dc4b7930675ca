/*
 * Hosts a group of user-defined charts inside a data view and keeps their setup in an XML file
 * under the application config directory. LoadData reads that file, or seeds it from the embedded
 * ConfigurableChartViewOption.Items when the file is missing or unreadable. It then builds the
 * view model from the embedded option and the loaded config and hands it the device list, and
 * OnRealUpdate forwards each later device update to it. The add, restore and layout buttons change
 * the loaded config, make the view model reload or re-sort, and rewrite the whole file.
 * ConfigurableChartViewOption must be assigned before LoadData, because a reset reads its Items.
 */
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Froms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    /// <summary>
    /// ConfigurableChartView.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigurableChartView : System.Windows.Controls.UserControl, IDataView
    {
        /// <summary>
        /// 可编程曲线图-自定义配置
        /// </summary>
        public CustomConfigurableChartConfig CustomConfigurableChartConfig { get; set; } = new CustomConfigurableChartConfig();
        /// <summary>
        /// 配置目录
        /// </summary>
        private static string ConfigDirPath = AppDirectoryUtils.GetConfigDir() + @"ConfigurationSpace\ConfigurableChartView\";
        /// <summary>
        /// 配置文件
        /// </summary>
        private static string ConfigFilePath = ConfigDirPath + @"ConfigurableChartView.xml";
        /// <summary>
        /// 可编程曲线图视图模型
        /// </summary>
        private ConfigurableChartViewModel ViewModel { get; set; }
        /// <summary>
        /// 曲线图嵌入视图配置
        /// </summary>
        public ConfigurableChartViewOption ConfigurableChartViewOption { get; set; }


        /// <summary>
        /// Set only at the end of LoadConfig; until then the three layout buttons return without
        /// changing or saving anything.
        /// </summary>
        private bool configLoaded;
        /// <summary>
        /// Default chart name and axis titles given to a chart created by the add button, before
        /// the option dialog opens.
        /// </summary>
        private Lang newCurveTips = new Lang
        {
            ZHCN = "新建曲线图",
            EN = "The new curve"
        };
        private Lang dataTips = new Lang
        {
            ZHCN = "数据",
            EN = "data"
        };
        private Lang timeTips = new Lang
        {
            ZHCN = "时间",
            EN = "time"
        };
        /// <summary>
        /// Warning shown before restoring defaults, because the reset replaces the item list with
        /// the embedded defaults and drops charts the user added.
        /// </summary>
        private Lang NoteTips = new Lang
        {
            ZHCN = "注意：恢复默认之后，新建曲线图将不会保留",
            EN = "Note: after a restore the default new graph will not be retained"
        };
        private Lang promptTips = new Lang
        {
            ZHCN = "提示",
            EN = "prompt"
        };
        /// <summary>
        /// 构造方法
        /// </summary>
        public ConfigurableChartView()
        {
            InitializeComponent();
        }
        #region 实现IDataView
        /// <summary>
        /// 自动更新回调方法 - 无用
        /// </summary>
        public void OnAutoUpdate()
        {
        }

        /// <summary>
        /// 释放内存回调方法
        /// </summary>
        public void OnDispose()
        {
            // ViewModel is only created in LoadData, so disposing before data was loaded does
            // nothing.
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        /// <summary>
        /// 获取标题回调方法
        /// </summary>
        /// <returns></returns>
        public string GetTitle()
        {
            // Reads the embedded option, so ConfigurableChartViewOption must be assigned before
            // the title is requested.
            return ConfigurableChartViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            // Always false for this view.
            return false;
        }

        /// <summary>
        /// 初始化完成回调方法
        /// </summary>
        /// <param name="deviceModelList"></param>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // LoadConfig seeds the file from the embedded defaults when none exists yet, then
            // replaces the object with the saved one if it reads cleanly.
            LoadConfig();
            // Built after LoadConfig because LoadConfig may replace CustomConfigurableChartConfig
            // with a new instance; the view model receives this control, the embedded option and
            // that loaded instance.
            ViewModel = new ConfigurableChartViewModel(this, ConfigurableChartViewOption, CustomConfigurableChartConfig);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        /// <summary>
        /// 数据实时变化回调方法
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (ViewModel != null)
            {
                // Updates that arrive before LoadData are dropped because ViewModel is still null.
                ViewModel.OnUpdate(deviceModel);
            }

        }
        #endregion
        /// <summary>
        /// 添加曲线图-按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            /// 可编程曲线图-自定义配置-启用配置
            ConfigurableChartItemViewOption newChartOption = new ConfigurableChartItemViewOption();
            // The new option gets localized titles and 500 points; the dialog receives it together
            // with the embedded option.
            newChartOption.ChartName = newCurveTips.ToString();
            newChartOption.VerticalTitle = dataTips.ToString();
            newChartOption.HorizontalTitle = timeTips.ToString();
            newChartOption.DotCount = 500;
            FrmCinfigurableChartOption FrmCinfigurableChartOption = new FrmCinfigurableChartOption();
            FrmCinfigurableChartOption.LoadData(ConfigurableChartViewOption, newChartOption);
            /// 弹出绘制窗口
            FrmCinfigurableChartOption.ShowDialog();
            /// 判断是否绘制
            if (newChartOption.Lines.Count == 0) return;
            // If the option still has no lines after the dialog closes, it counts as cancelled and
            // is neither added nor saved. Otherwise it is appended, the view model reloads with
            // the current layout number, and the file is rewritten.
            CustomConfigurableChartConfig.Items.Add(newChartOption);
            ViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
            /// 更新配置文件
            SaveConfig();
        }
        /// <summary>
        /// 恢复默认配置-点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only Yes resets; any other result, including closing the box, leaves the config
            // untouched.
            MessageBoxResult result = MessageBox.Show(NoteTips.ToString(), promptTips.ToString(), MessageBoxButton.YesNo);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    /// 重置配置文件
                    ResetConfig();
                    // ResetConfig keeps Sorted, so the restored charts are shown in the layout
                    // already chosen.
                    ViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The three layout handlers differ only in the number. Each stores it in Sorted, re-sorts
        /// the existing charts in the view model and saves; for example, ListTwo sets Sorted to 2
        /// and calls SortLineChart(2).
        /// </summary>
        private void ListOne_Click(object sender, RoutedEventArgs e)
        {
            if (!configLoaded)
            {
                return;
            }
            CustomConfigurableChartConfig.Sorted = 1;
            /// 排序曲线图
            ViewModel.SortLineChart(1);
            /// 更新配置文件
            SaveConfig();
        }

        private void ListTwo_Click(object sender, RoutedEventArgs e)
        {
            if (!configLoaded)
            {
                return;
            }
            CustomConfigurableChartConfig.Sorted = 2;
            /// 排序曲线图
            ViewModel.SortLineChart(2);
            /// 更新配置文件
            SaveConfig();
        }

        private void ListThree_Click(object sender, RoutedEventArgs e)
        {
            if (!configLoaded)
            {
                return;
            }
            CustomConfigurableChartConfig.Sorted = 3;
            /// 排序曲线图
            ViewModel.SortLineChart(3);
            /// 更新配置文件
            SaveConfig();
        }

        #region xml序列化存储
        /// <summary>
        /// 从XML反序列化还原成object对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="file">文件路径名</param>
        public static T Deserialize<T>(string file)
        {
            // Reads the whole file into memory and parses it with DTDs prohibited and no XML
            // resolver, so a document type declaration makes the read throw and no external
            // resource is fetched. Any parse or type mismatch is thrown to the caller, and
            // LoadConfig catches it.
            using (StringReader sr = new StringReader(File.ReadAllText(file)))
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sr, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
            {
                XmlSerializer xmldes = new XmlSerializer(typeof(T));
                return (T)(xmldes.Deserialize(reader));
            }
        }

        /// <summary>
        /// 也可以直接把object对象序列化成一个XML文档
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="file">文件路径名</param>
        /// <param name="t">对象</param>
        public static void Serializer<T>(string file, T t)
        {
            // FileMode.Create truncates an existing file or creates a new one, and the text is
            // written as UTF-16. The directory must already exist, which LoadConfig and
            // ResetConfig ensure.
            using (var xmlw = new System.Xml.XmlTextWriter(new FileStream(file, FileMode.Create), Encoding.Unicode))
            {
                var xmlSeria = new XmlSerializer(typeof(T));
                xmlSeria.Serialize(xmlw, t);
            }
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        private void LoadConfig()
        {
            /// 不存在配置目录则创建
            if (!Directory.Exists(ConfigDirPath))
            {
                Directory.CreateDirectory(ConfigDirPath);
            }
            /// 不存在配置文件则使用内置模板
            if (!File.Exists(ConfigFilePath))
            {
                // A missing file is first written from the defaults and then read back below, so
                // the in-memory config comes from the deserialized file whenever that read
                // succeeds.
                ResetConfig();
            }
            /// 读取配置文件,异常则重置配置文件
            try
            {
                // Assigns a new object, so this must happen before the view model is built in
                // LoadData.
                CustomConfigurableChartConfig = Deserialize<CustomConfigurableChartConfig>(ConfigFilePath);
            }
            catch (System.Exception)
            {
                // On any read failure the current object keeps its Sorted value, while its Items
                // are replaced with the defaults and written over the unreadable file.
                ResetConfig();
            }

            

            // Blocks the calling thread for one second before configLoaded lets the layout buttons
            // act.
            System.Threading.Thread.Sleep(1000);
            configLoaded = true;
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void SaveConfig()
        {
            // Always writes the whole config object, not just the change; this control and each
            // chart item call it after edits or deletions.
            Serializer<CustomConfigurableChartConfig>(ConfigFilePath, CustomConfigurableChartConfig);
        }
        /// <summary>
        /// 重置配置文件
        /// </summary>
        private void ResetConfig()
        {
            // Items is replaced with what CopyObjectUtils.CopyOjbect returns for the embedded
            // default list, and the result is saved at once. CreateDirectory does nothing if the
            // directory already exists.
            CustomConfigurableChartConfig.Items = CopyObjectUtils.CopyOjbect<List<ConfigurableChartItemViewOption>>(ConfigurableChartViewOption.Items);
            Directory.CreateDirectory(ConfigDirPath);
            SaveConfig();
        }
        #endregion
    }

    /// <summary>
    /// Bindable state for one chart: its title, axis titles, point count and a run flag. It also
    /// has an AppendData event through which arrays of values reach the chart item control that
    /// subscribes in InitChart. Each setter raises a change notification with the property name as
    /// a literal string, so renaming a property means changing that string too.
    /// </summary>
    public class ConfigurableChartViewItemModel : BaseViewModel
    {

        internal ConfigurableChartItemViewOption dataGraphChartItemConfig = new ConfigurableChartItemViewOption();
        /// <summary>
        /// 图形名称显示
        /// </summary>
        private string _chartName = "";
        /// <summary>
        /// 图形名称显示
        /// </summary>
        public string chartName
        {
            get { return _chartName; }
            set { _chartName = value; NotifyPropertyChange("chartName"); }
        }

        /// <summary>
        /// 纵坐标
        /// </summary>
        private string _verticalTitle = "";
        /// <summary>
        /// 纵坐标
        /// </summary>
        public string verticalTitle
        {
            get { return _verticalTitle; }
            set { _verticalTitle = value; NotifyPropertyChange("verticalTitle"); }
        }

        /// <summary>
        /// 横坐标
        /// </summary>
        private string _horizontalTitle = "";
        /// <summary>
        /// 横坐标
        /// </summary>
        public string horizontalTitle
        {
            get { return _horizontalTitle; }
            set { _horizontalTitle = value; NotifyPropertyChange("horizontalTitle"); }
        }

        /// <summary>
        /// 图表点数
        /// </summary>
        private int _dotCount = 500;
        /// <summary>
        /// 图表点数
        /// </summary>
        public int dotCount
        {
            // Value shown in the point count box; the chart item clamps it to 0–500 and writes it
            // back here when it applies it.
            get { return _dotCount; }
            set { _dotCount = value; NotifyPropertyChange("dotCount"); }
        }

        public delegate void AppendDataHandler(double[] datas);

        public event AppendDataHandler AppendData;

        public void AppendDataInvoke(double[] datas)
        {
            // Raises the event only when a handler is attached; otherwise the data is discarded.
            if (AppendData != null)
            {
                AppendData(datas);
            }
        }

        /// <summary>
        /// Set from the plotter's visibility in the chart item; while it is false, that item
        /// ignores incoming data instead of buffering it.
        /// </summary>
        private bool _run;

        /// <summary>
		/// 刷新
		/// </summary>
		public bool run { get { return _run; } set { _run = value; NotifyPropertyChange("run"); } }
    }
}
