/*
 * Keeps the user's list of configurable charts in an XML file under the app config directory and
 * shows it through a ConfigurableChartViewModel. LoadData must run first: LoadConfig reads the
 * file, or seeds it from the option's default items when it is missing or unreadable, and then the
 * view model is built and given the device list. Device updates then pass through OnRealUpdate to
 * the view model. The add, reset and sort buttons change CustomConfigurableChartConfig, ask the
 * view model to reload with the stored sort value, and save the file again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Froms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Controls
{
    /// <summary>
    /// ConfigurableChartView.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigurableChartView : UserControl, IDataView
    {
        /// <summary>
        /// 配置文件的目录路径
        /// </summary>
        static string ConfigDirPath = AppDirectoryUtils.GetConfigDir() + @"ConfigurationSpace\ConfigurableChartView\";

        /// <summary>
        /// 配置文件路径
        /// </summary>
        static string ConfigFilePath = ConfigDirPath + @"ConfigurableChartView.xml";
        /// <summary>
        /// Created in LoadData; OnDispose and OnRealUpdate check it for null, so they do nothing
        /// before LoadData runs.
        /// </summary>
        private ConfigurableChartViewModel ViewModel { get; set; }
        public ConfigurableChartViewOption ConfigurableChartViewOption {get;set;}
        /// <summary>
        /// Set true at the end of LoadConfig; the three sort handlers return early while it is
        /// false.
        /// </summary>
        private bool  Bool = false;
        /// <summary>
        /// The user's working chart list and sort choice; LoadConfig replaces it with the
        /// deserialized copy, and it is what SaveConfig writes.
        /// </summary>
        public CustomConfigurableChartConfig CustomConfigurableChartConfig { get; set; } = new CustomConfigurableChartConfig();

        /// <summary>
        /// Bilingual texts used for a new chart's default titles and for the reset confirmation
        /// dialog.
        /// </summary>
        Lang newCurveTips = new Lang { ZHCN = "新建曲线图", EN = "The new curve" };
        Lang dataTips = new Lang { ZHCN = "数据", EN = "data" };
        Lang timeTips = new Lang { ZHCN = "时间", EN = "time" };
        Lang NoteTips = new Lang { ZHCN = "注意：恢复默认之后，新建曲线图将不会保留", EN = "Note: after a restore the default new graph will not be retained" };
        Lang promptTips = new Lang { ZHCN = "提示", EN = "prompt" };
        public ConfigurableChartView()
        {
            InitializeComponent();
        }

        public void OnDispose()
        {
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        public string GetTitle()
        {
            return ConfigurableChartViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// LoadConfig reads the saved file, and writes the default items to it only when it is
        /// missing or unreadable.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList )
        {
            // The config is loaded first because the view model is built from
            // CustomConfigurableChartConfig, which LoadConfig may replace.
            LoadConfig();
            ViewModel = new ConfigurableChartViewModel(this, ConfigurableChartViewOption, CustomConfigurableChartConfig);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new item starts with localized titles and 500 points, and the dialog below fills
            // in its lines.
            ConfigurableChartItemViewOption neworderReplyOption = new ConfigurableChartItemViewOption();

            neworderReplyOption.ChartName = newCurveTips.ToString();
            neworderReplyOption.VerticalTitle = dataTips.ToString();
            neworderReplyOption.HorizontalTitle = timeTips.ToString();
            neworderReplyOption.DotCount = 500;
            FrmCinfigurableChartOption neworderReplyFrom = new FrmCinfigurableChartOption();

            neworderReplyFrom.LoadData(ConfigurableChartViewOption, neworderReplyOption);
            neworderReplyFrom.ShowDialog();

            // 添加数据效验
            if (neworderReplyOption.Lines.Count != 0)
            {
                // Only an item that comes back from the dialog with at least one line is kept;
                // otherwise it is dropped and nothing is saved.
                CustomConfigurableChartConfig.Items.Add(neworderReplyOption);
                // Rebuilds with the current sort choice before saving, so the screen and the file
                // hold the same list.
                ViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
                SaveConfig();
            }
        }

        private void DefaultBtn_Click(object sender, RoutedEventArgs e)
        {
            // MessageBoxResult.Yes and DialogResult.Yes share the value 6, so after the cast the
            // Yes check still matches the user's choice.
            System.Windows.Forms.DialogResult MsgeBox = (System.Windows.Forms.DialogResult)System.Windows.MessageBox.Show(NoteTips.ToString(), promptTips.ToString(), MessageBoxButton.YesNo);


            if (MsgeBox == System.Windows.Forms.DialogResult.Yes)
            {
                // Reset replaces the item list with the defaults and saves, then the charts are
                // rebuilt with the stored sort value.
                ResetConfig();
                ViewModel.ReLoad(CustomConfigurableChartConfig.Sorted);
            }
        }

        private void ListOne_Click(object sender, RoutedEventArgs e)
        {
            if (!Bool)
            {
                return;
            }
            // Sorted is stored in the config so that later ReLoad calls and the next load reuse
            // it; the handlers for 2 and 3 follow the same pattern.
            CustomConfigurableChartConfig.Sorted = 1;
            ViewModel.SortLineChart(1);
            SaveConfig();
        }

        private void ListTwo_Click(object sender, RoutedEventArgs e)
        {
            if (!Bool)
            {
                return;
            }
            CustomConfigurableChartConfig.Sorted = 2;
            ViewModel.SortLineChart(2);
            SaveConfig();
        }

        private void ListThree_Click(object sender, RoutedEventArgs e)
        {
            if (!Bool)
            {
                return;
            }
            CustomConfigurableChartConfig.Sorted = 3;
            ViewModel.SortLineChart(3);
            SaveConfig();
        }

        /// <summary>  
        /// 反序列化 
        /// </summary>  
        /// <param name="file">反序列的文件</param>  
        /// <returns>反序列得到的对象</returns>  
        public static T Deserialize<T>(string file)
        {
            // Reads the whole file first; a missing file or malformed XML throws here, and
            // LoadConfig catches it.
            string xmlfileStr = System.IO.File.ReadAllText(file);

            using (StringReader sr = new StringReader(xmlfileStr))
            {
                XmlSerializer xmldes = new XmlSerializer(typeof(T));
                return (T)xmldes.Deserialize(sr);
            }
        }

        /// <summary>  
        /// 序列化 
        /// </summary>  
        /// <param name="file">序列化到的文件</param>  
        /// <param name="t">需要序列化的对象</param>  
        public static void Serializer<T>(string file, T t)
        {
            // FileMode.Create overwrites any existing file, so each save replaces the whole
            // config.
            using (Stream fs = new FileStream(file, FileMode.Create))
            {

                // The XML is written as UTF-16 through an XmlTextWriter.
                using (XmlWriter writer = new XmlTextWriter(fs, System.Text.Encoding.Unicode))
                {
                    XmlSerializer xSer = new XmlSerializer(typeof(T));
                    xSer.Serialize(writer, t);
                }
            }
        }


        /// <summary>
        /// 加载当前配置
        /// </summary>
        private void LoadConfig()
        {
            if (!Directory.Exists(ConfigDirPath))
            {
                Directory.CreateDirectory(ConfigDirPath);
            }

            // A missing file is first seeded with the defaults, so the read below has something to
            // parse.
            if (!File.Exists(ConfigFilePath))
            {
                ResetConfig();
            }

            try
            {
                // The file is read back even right after a reset, so on success the in-memory
                // config is the deserialized form of the file.
                CustomConfigurableChartConfig=   Deserialize<CustomConfigurableChartConfig>(ConfigFilePath);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
                // On failure the current object is kept and only its Items are reset, which also
                // overwrites the unreadable file.
                ResetConfig();
            }
            // Sorting stays disabled until after this one-second pause and the flag below is set.
            System.Threading.Thread.Sleep(1000);
            Bool = true;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig()
        {
            Serializer(ConfigFilePath, CustomConfigurableChartConfig);
        }

        /// <summary>
        /// 重置配置文件
        /// </summary>
        private void ResetConfig()
        {
            // Only Items is replaced, and Sorted keeps its current value; the new list is what
            // CopyOjbect returns for the option's Items, not that list itself.
            CustomConfigurableChartConfig.Items =CopyObjectUtils.CopyOjbect<List<ConfigurableChartItemViewOption>>( ConfigurableChartViewOption.Items);
        
            SaveConfig();
        }

        /// <summary>
        /// Empty; this view changes only through OnRealUpdate and the buttons.
        /// </summary>
        public void OnAutoUpdate()
        {

        }
    }
}
