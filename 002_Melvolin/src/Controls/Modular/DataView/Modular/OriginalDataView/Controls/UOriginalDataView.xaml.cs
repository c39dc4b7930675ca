/*
 * Shows raw device traffic as a rolling FlowDocument and serves as an IDataView tab. LoadData
 * builds the UOriginalDataViewModel, which hooks a receiver onto each device. The host's
 * OnAutoUpdate makes the view model drain those receivers and push their text back through
 * AppendText. Visibility changes switch that draining on and off through EnableReceived, and
 * OnDispose unhooks the receivers. The send and filter buttons forward to the view model.
 */
using Melvolin.Controls.Modular.DataView.Modular.OriginalData.Controls;
using System.Collections.Generic;
using System.Windows.Controls;
using Control = System.Windows.Controls.Control;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Windows;

namespace Melvolin.Controls.Modular.DataView.Modular.OriginalDataView.Controls
{
    /// <summary>
    /// UOriginalDataView.xaml 的交互逻辑
    /// </summary>
    public partial class UOriginalDataView : UserControl, IDataView
    {
        /// <summary>
        /// Static, so every instance shares one title object; GetTitle returns its ToString.
        /// </summary>
        public static Lang RawDataTips { get; } = new Lang() { ZHCN = "原始数据", EN = "Raw data" };

        public UOriginalDataViewModel ViewModel { get; private set; }

        /// <summary>
        /// Found lazily by GetScrollViewer on the first AppendText and reused after that.
        /// </summary>
        private ScrollViewer scrollViewer;

        public UOriginalDataView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call replaces the view model and the DataContext, so bindings move to the new
        /// instance. Init then registers one receiver per device and selects the first device id
        /// before CheckInTo is checked.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            ViewModel = new UOriginalDataViewModel(this);
            DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
            CheckInTo.IsChecked = true;
        }

        private void GetScrollViewer()
        {
            // FindName returns null if the template has not been applied yet. In that case the
            // field stays null and the lookup is retried on the next AppendText.
            scrollViewer =
                flowDocumentView.Template.FindName("PART_ContentHost", flowDocumentView) as ScrollViewer;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Before LoadData there is no view model, so this does nothing. After it, a hidden
            // view makes AutoUpdate return early, while the receivers keep filling their capped
            // buffers.
            if (ViewModel != null)
            {
                if (IsVisible)
                {
                    ViewModel.EnableReceived = true;
                }
                else
                {
                    ViewModel.EnableReceived = false;
                }
            }
        }

        public void AppendText(string text)
        {
            // Receivers and AutoUpdate may call from any thread. Dispatcher.Invoke runs the block
            // synchronously on the UI thread, so the caller waits until the paragraph is added.
            Dispatcher.Invoke(() =>
            {
                var Block = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(text));
                //设置段落样式并添加
                Block.FontFamily = new System.Windows.Media.FontFamily("微软雅黑");
                Block.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.WhiteSmoke);
                myDocument.Blocks.Add(Block);

                // Keeps at most 100 paragraphs: the 101st append removes the oldest, which brings
                // the count back to 100.
                if (myDocument.Blocks.Count > 100)
                {
                    myDocument.Blocks.Remove(myDocument.Blocks.FirstBlock);
                }
                
                //滚到底行
                if (scrollViewer == null)
                {
                    GetScrollViewer();
                }
                else
                {
                    scrollViewer.ScrollToBottom();
                }
            });
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.SendData();
        }

        #region 实现IDataView接口
        public string GetTitle()
        {
            return RawDataTips.ToString();
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// Both forwards are null-guarded, so host calls made before LoadData do nothing.
        /// </summary>
        public void OnAutoUpdate()
        {
            if (ViewModel != null) ViewModel.AutoUpdate();
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {

        }

        public void OnDispose()
        {
            if (ViewModel != null) ViewModel.Dispose();
        }

        #endregion

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            //过滤设置
            ViewModel.SetFilter();

        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
