/*
 * Builds and refreshes a home-page list that shows two values for each device. LoadData adds one
 * 120-high ListBoxItem per device, each holding a UJY61NHomeViewDataItem whose DataContext is a
 * new item model. That model carries the device name and the tab's UJY61NHomeViewConfig and is
 * stored in a dictionary keyed by device name. With no devices, a single blank row is added
 * instead. OnAutoUpdate then walks the same device list, finds the models by name, and fills
 * data1Value and data2Value from the device data, either by key or through a CsScriptUtils
 * expression.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melvolin.Framework.Control.Modular.DataView.Modular.JY61N_HomeView.Entiry;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Control.Modular.DataView.Entity;


namespace Melvolin.Framework.DataView.Modular.ControlViews.JY61N_HomeView.Controls
{
    /// <summary>
    /// Bound to one list row. deviceName is used as the key that OnAutoUpdate looks up. Each
    /// change is announced, so the bound row shows the new value.
    /// </summary>
    public class UJY61NHomeViewDataItemModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The "0" defaults are shown until the first OnAutoUpdate; the blank row keeps them for
        /// good.
        /// </summary>
        private string _deviceName = "", _data1Value = "0", _data2Value = "0";
        private Visibility _titleVisible;
        public string deviceName { get => _deviceName; set { _deviceName = value; OnPropertyChanged(nameof(deviceName)); } }
        public Visibility titleVisible { get => _titleVisible; set { _titleVisible = value; OnPropertyChanged(nameof(titleVisible)); } }
        public string data1Value { get => _data1Value; set { _data1Value = value; OnPropertyChanged(nameof(data1Value)); } }
        public string data2Value { get => _data2Value; set { _data2Value = value; OnPropertyChanged(nameof(data2Value)); } }
        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        /// <summary>
        /// LoadData replaces this with the tab's config; only the blank row keeps this default
        /// instance.
        /// </summary>
        public UJY61NHomeViewConfig JY61NHomeViewConfig { get; set; } = new UJY61NHomeViewConfig();

    }
    public class UJY61NHomeViewModel : IDataView
    {
        private UJY61NHomeView uJY61NHomeView;
        private TabItemViewConfig itemViewConfig;

        private List<DeviceModel> baseDeviceModels;


        /// <summary>
        /// Devices sharing a name append to the same list, so every row for that name is updated
        /// together.
        /// </summary>
        Dictionary<string, List<UJY61NHomeViewDataItemModel>> JY61NHomeViewDic = new Dictionary<string, List<UJY61NHomeViewDataItemModel>>();
        public UJY61NHomeViewModel(UJY61NHomeView uJY61NHomeView)
        {
            this.uJY61NHomeView = uJY61NHomeView;
        }
        /// <summary>
        /// Only this constructor sets itemViewConfig, which LoadData needs to read the per-device
        /// config.
        /// </summary>
        public UJY61NHomeViewModel(UJY61NHomeView uJY61NHomeView, TabItemViewConfig itemViewConfig) : this(uJY61NHomeView)
        {
            this.itemViewConfig = itemViewConfig;
        }

        public void LoadData(List<DeviceModel> baseDeviceModels)
        {
            this.baseDeviceModels = baseDeviceModels;
            ListBox listBox = uJY61NHomeView.DataListBox;
            // The blank row gets no device name and is not put in the dictionary, so updates never
            // reach it.
            if(baseDeviceModels.Count == 0)
            {
                UJY61NHomeViewDataItem dataItemView = new UJY61NHomeViewDataItem();

                UJY61NHomeViewDataItemModel dataItemViewModel = new UJY61NHomeViewDataItemModel();
                dataItemView.DataContext = dataItemViewModel;


                //明确展示的可以将设备名称展示在外层的ListboxItem上
                ListBoxItem listBoxItem = new ListBoxItem();

                listBoxItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                listBoxItem.VerticalAlignment = VerticalAlignment.Top;
             
                listBoxItem.Height = 120;
                Grid grid = new Grid();
                grid.Children.Add(dataItemView);
                listBoxItem.Content = grid;
                listBox.Items.Add(listBoxItem);


            }

            // Every row receives this same config object, so each device shows the values of the
            // same two keys.
            UJY61NHomeViewConfig config = itemViewConfig.JY61NHomeViewConfig;
            //之后再添加设备从后面添加
            for (int i = 0; i < baseDeviceModels.Count; i++)
            {
               string deviceName = baseDeviceModels[i].DeviceName;
                
                //因为我们明确知道所需要添加的数量，直接修改高度就行

                UJY61NHomeViewDataItem dataItemView = new UJY61NHomeViewDataItem();

                UJY61NHomeViewDataItemModel dataItemViewModel = new UJY61NHomeViewDataItemModel();
                dataItemView.DataContext = dataItemViewModel;

                dataItemViewModel.deviceName = deviceName;
                // A false titleVisible collapses the title element, so it takes no space in the
                // row.
                dataItemViewModel.titleVisible = config.titleVisible ? Visibility.Visible:Visibility.Collapsed;

                dataItemViewModel.JY61NHomeViewConfig= config;

                //明确展示的可以将设备名称展示在外层的ListboxItem上
                ListBoxItem listBoxItem = new ListBoxItem();

                listBoxItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                listBoxItem.VerticalAlignment = VerticalAlignment.Top;
                
                listBoxItem.Height = 120;
                Grid grid = new Grid();
                grid.Children.Add(dataItemView);
                listBoxItem.Content = grid;
                listBox.Items.Add(listBoxItem);
                // For a repeated device name the first list is reused rather than replaced.
                if(JY61NHomeViewDic.ContainsKey(deviceName) == false)
                {
                    JY61NHomeViewDic.Add(deviceName, new List<UJY61NHomeViewDataItemModel>());
                }

                JY61NHomeViewDic[deviceName].Add(dataItemViewModel);
            }


        }
        /// <summary>
        /// Nothing is released; rows stay in the ListBox.
        /// </summary>
        public void OnDispose()
        {
            
        }


        public void OnAutoUpdate()
        {
            // Requires LoadData to have run with the same list: a DeviceName that is not in the
            // dictionary makes the indexer throw KeyNotFoundException.
            for (int i = 0; i < baseDeviceModels.Count; i++)
            {
                DeviceModel deviceModel = baseDeviceModels[i];
                string deviceName = deviceModel.DeviceName;
                Dictionary<string, string> deviceData = deviceModel.DeviceData;
                List<UJY61NHomeViewDataItemModel> dataItemModels = JY61NHomeViewDic[deviceName];

                // The null check guards the lookup result, though Add never stores a null list.
                for (int j = 0; dataItemModels != null && j < dataItemModels.Count; j++)
                {
                    UJY61NHomeViewDataItemModel dataItemModel = dataItemModels[j];
                    
                    UJY61NHomeViewConfig config = dataItemModel.JY61NHomeViewConfig;
                    // The key must be non-empty even when a parse expression is set, and the
                    // expression then replaces the key lookup entirely. For example, key "AccX"
                    // with no expression and data AccX="0.98" shows 0.98; a missing AccX shows
                    // "Not Key"; an empty key shows "Not Set".
                    if (config.data1Key != null && config.data1Key != string.Empty)
                    {
                        if (config.data1Parse != null && config.data1Parse != string.Empty)
                        {
                            // The expression gets the whole device data dictionary; a null result
                            // is shown as an empty string.
                            dataItemModel.data1Value = CsScriptUtils.Eval(config.data1Parse, deviceData) ?? "";
                        }
                        else if (deviceData.ContainsKey(config.data1Key))
                        {
                            dataItemModel.data1Value = deviceData[config.data1Key];
                        }
                        else
                        {
                            dataItemModel.data1Value = "Not Key";
                        }
                    }
                    else
                    {
                        dataItemModel.data1Value = "Not Set";
                    }

                    // The second value follows the same rules as the first, with its own key and
                    // expression.
                    if (config.data2Key != null && config.data2Key != string.Empty)
                    {
                        if (config.data2Parse != null && config.data2Parse != string.Empty)
                        {
                            dataItemModel.data2Value = CsScriptUtils.Eval(config.data2Parse, deviceData) ?? "";
                        }
                        else if (deviceData.ContainsKey(config.data2Key))
                        {
                            dataItemModel.data2Value = deviceData[config.data2Key];
                        }
                        else
                        {
                            dataItemModel.data2Value = "Not Key";
                        }
                    }
                    else
                    {
                        dataItemModel.data2Value = "Not Set";
                    }
                }
            }
        }

        public string GetTitle()
        {
            return "主界面";
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// Per-device updates are ignored; values change only through OnAutoUpdate.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            
        }
    }
}
