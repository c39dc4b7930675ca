/*
 * Shows raw device text in a scrolling FlowDocument and offers it to a view container through
 * IDataView. LoadData must run first, because it creates the UOriginalDataViewModel, binds it as
 * DataContext and initializes it with the device list. The click and visibility handlers use
 * ViewModel without a null check. OnAutoUpdate and OnDispose skip a null one. Incoming text
 * reaches the document through AppendText.
 */
using Melvolin.Framework.Control.Modular.DataView.Controls;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls
{
    /// <summary>
    /// UOriginalDataView.xaml 的交互逻辑
    /// </summary>
    public partial class UOriginalDataView : UserControl, IDataView
    { 
        /// <summary>
        /// 切换语言
        /// </summary>
        public static Lang RawDataTips { get; } = new Lang { ZHCN = "原始数据", EN = "Raw data" };

        /// <summary>
        /// 用来实现滚动效果
        /// </summary>
        private ScrollViewer scrollViewer;

        public UOriginalDataView()
        {
            InitializeComponent();
        }

        public UOriginalDataViewModel ViewModel
        {
            get;
            private set;
        }

        void GetScrollViewer()
        {
            // FindName returns null if the template has no PART_ContentHost or is not applied yet,
            // and the as-cast gives null for any other type. In that case scrollViewer stays null
            // and is looked up again on a later append.
            this.scrollViewer = flowDocumentView.Template.FindName
            ("PART_ContentHost", flowDocumentView) as ScrollViewer;
        }


        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // EnableReceived follows IsVisible, so it is true only while the control is shown.
            if (this.IsVisible)
            {
                ViewModel.EnableReceived = true;
            }
            else
            {
                ViewModel.EnableReceived = false;
            }
        }

        /// <summary>
        /// 添加新数据
        /// </summary>
        /// <param name="text"></param>
        public void AppendText(string text)
        {
            // Invoke runs the body on the UI thread and blocks the caller until it finishes, so
            // AppendText can be called from any thread.
            this.Dispatcher.Invoke(() =>
            {
                Paragraph paragraph = new Paragraph(new Run(text));
                paragraph.FontFamily = new System.Windows.Media.FontFamily("微软雅黑");
                paragraph.Foreground = new SolidColorBrush(System.Windows.Media.Colors.WhiteSmoke);
                myDocument.Blocks.Add(paragraph);
                // 清除内存
                if (myDocument.Blocks.Count > 100)
                {
                    // Caps the document at 100 paragraphs: with 100 present, adding one makes 101,
                    // so the oldest is removed and the count returns to 100.
                    myDocument.Blocks.Remove(myDocument.Blocks.FirstBlock);
                }

                // The first append only looks up the ScrollViewer and does not scroll; scrolling
                // to the bottom starts with the next append once the lookup has succeeded.
                if (this.scrollViewer == null)
                {
                    GetScrollViewer();
                }
                else
                {
                    this.scrollViewer.ScrollToBottom();
                }
            });
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.SendData();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            //过滤设置
            ViewModel.SetFilter();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }

        public string GetTitle()
        {
            return RawDataTips.ToString();

        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void OnAutoUpdate()
        {
            // Does nothing until LoadData has created the view model.
            if (ViewModel != null)
            {
                ViewModel.AutoUpdate();
            }
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // A new view model is made on each call and bound before Init receives the devices.
            ViewModel = new UOriginalDataViewModel(this);
            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
            CheckInTo.IsChecked = true;
        }

        public void OnDispose()
        {
            if(ViewModel!=null)
            {
                ViewModel.Dispose();
            }
        }
    }
}
