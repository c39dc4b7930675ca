/*
 * Lays out one CyteNiaTitMainViewItem per device in ContentGrid and passes live updates to it by
 * device name. LoadData rebuilds the grid and the name-to-item map from scratch, so it must run
 * before OnRealUpdate can reach any item. OnRealUpdate only tells the matching item to re-read its
 * own device model. With no devices, the grid shows a single placeholder item instead.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls
{
    /// <summary>
    /// CyteNiaTitMainView.xaml 的交互逻辑
    /// </summary>
    public partial class CyteNiaTitMainView : UserControl, IDataView
    {
        /// <summary>
        /// Supplies the title returned by GetTitle and the protocol placed in each item's
        /// AccCalOption.
        /// </summary>
        public TitMainViewOption TitMainViewOption { get; set; } = new TitMainViewOption();
        public List<DeviceModel> deviceModelList = new List<DeviceModel>();
        /// <summary>
        /// Maps DeviceName to the item built for it. LoadData fills it, and OnRealUpdate and
        /// OnAutoUpdate look names up in it.
        /// </summary>
        Dictionary<string, CyteNiaTitMainViewItem> TitMainKeyConn = new Dictionary<string, CyteNiaTitMainViewItem>();

        Core.Modular.Language.Entity.Lang NoSensorsTips = new Core.Modular.Language.Entity.Lang() { ZHCN = "暂无传感器连接", EN = "No sensors connected" };
        public CyteNiaTitMainView()
        {
            InitializeComponent();
        }


        string IDataView.GetTitle()
        {
            return TitMainViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            this.deviceModelList = deviceModelList;
            OnDispose();
            RowDefinitionCollection rowDefinitions = ContentGrid.RowDefinitions;
            // The children, the name map and the rows are all cleared, so a second call replaces
            // the previous layout rather than adding to it.
            ContentGrid.Children.Clear();
            TitMainKeyConn.Clear();
            rowDefinitions.Clear();
            if (deviceModelList.Count > 0)
            {
                for (int i = 0; i < deviceModelList.Count; i++)
                {
                    DeviceModel deviceModel = deviceModelList[i];
                    // The item receives the device directly and also inside its AccCalOption; the
                    // option also carries the view's protocol.
                    CyteNiaTitMainViewItem cyteNiaTitMainViewItem = new CyteNiaTitMainViewItem(deviceModel, new Control.Modular.AccCal.Entity.AccCalOption() { DeviceModel = deviceModel, Protocol = TitMainViewOption.Protocol });
                   
                    cyteNiaTitMainViewItem.Init(deviceModelList);
                    cyteNiaTitMainViewItem.txtTitle.Text = deviceModelList[i].DeviceName;
                    // Every row is fixed at 520 pixels, so n devices stack to n × 520 pixels, e.g.
                    // three devices need 1560.
                    if (deviceModelList.Count > 1)
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rowDefinitions.Add(rowDefinition);
                    }
                    else
                    {
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                        rowDefinitions.Add(rowDefinition);
                    }
                    Grid.SetRow(cyteNiaTitMainViewItem, i);
                    // Device names must be distinct here, because Dictionary.Add throws on a
                    // repeated name.
                    TitMainKeyConn.Add(deviceModelList[i].DeviceName, cyteNiaTitMainViewItem);
                    ContentGrid.Children.Add(cyteNiaTitMainViewItem);
                }
            }
            else
            {
                // The placeholder has no device or option, so its two buttons are collapsed, since
                // their click handlers dereference them. It is not added to the map, so it never
                // receives updates.
                CyteNiaTitMainViewItem TitMainViewItem = new CyteNiaTitMainViewItem(null,null);
                TitMainViewItem.txtTitle.Text = NoSensorsTips.ToString();
                TitMainViewItem.ACCOffsetBtn.Visibility = Visibility.Collapsed;
                TitMainViewItem.ConfigSetBtn.Visibility = Visibility.Collapsed;
                ContentGrid.Children.Add(TitMainViewItem);
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(520, GridUnitType.Pixel);
                rowDefinitions.Add(rowDefinition);
                Grid.SetRow(TitMainViewItem, 0);
            }
        }


        /// <summary>
        /// Devices not registered by the last LoadData are ignored. The item then reads its values
        /// from the DeviceModel it was built with, not from this argument.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (TitMainKeyConn.ContainsKey(deviceModel.DeviceName))
            {
                Dictionary<string, string> DeviceData = deviceModel.DeviceData;
                TitMainKeyConn[deviceModel.DeviceName].RefreshData();
            }
        }

        public void OnDispose()
        {
            
        }

        public void OnAutoUpdate()
        {
            for (int i = 0; i < deviceModelList.Count; i++)
            {
                if (TitMainKeyConn.ContainsKey(deviceModelList[i].DeviceName))
                {
    

                }
            }
        }
    }
}
