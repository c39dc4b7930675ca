/*
 * Fills the home view's list box with one row per device and keeps each row's two displayed values
 * current. LoadData builds a UJY61NHomeViewDataItem bound to a UJY61NHomeViewDataItemModel for
 * each device and indexes the models by device name. OnAutoUpdate then walks the same devices and
 * sets each model's values from the device data, using the shared config's keys and optional
 * script expressions. Property change notifications push the new values to the rows. OnRealUpdate
 * does nothing, so values change only on auto updates, and LoadData must run before OnAutoUpdate.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Windows.Controls;
using System.Collections.Generic;
using System;
using Melvolin.Framework.Core.Utils;
using Melvolin.Controls.Modular.DataView.Entity;
using System.Windows;
using System.ComponentModel;

namespace Melvolin.Framework.DataView.Modular.ControlViews.JY61N_HomeView.Controls
{
    /// <summary>
    /// Bindable state for one row. Every setter except JY61NHomeViewConfig raises PropertyChanged,
    /// so replacing the config does not by itself refresh the row.
    /// </summary>
    public class UJY61NHomeViewDataItemModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private string _deviceName = "";
        public string deviceName { get => _deviceName; set { _deviceName = value; OnPropertyChanged(nameof(deviceName)); } }

        private Visibility _titleVisible = Visibility.Visible;
        public Visibility titleVisible { get => _titleVisible; set { _titleVisible = value; OnPropertyChanged(nameof(titleVisible)); } }

        /// <summary>
        /// These "0" defaults are what the placeholder row shows when there are no devices.
        /// </summary>
        private string _data1Value = "0";
        public string data1Value { get => _data1Value; set { _data1Value = value; OnPropertyChanged(nameof(data1Value)); } }

        private string _data2Value = "0";
        public string data2Value { get => _data2Value; set { _data2Value = value; OnPropertyChanged(nameof(data2Value)); } }

        private Melvolin.Controls.Modular.DataView.Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig _JY61NHomeViewConfig = new Melvolin.Controls.Modular.DataView.Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig();
        public Melvolin.Controls.Modular.DataView.Modular.JY61N_HomeView.Entiry.UJY61NHomeViewConfig JY61NHomeViewConfig
        {
            get => _JY61NHomeViewConfig;
            set
            {
                _JY61NHomeViewConfig = value;
            }
        }
    }

    public class UJY61NHomeViewModel : IDataView
    {
        private UJY61NHomeView uJY61NHomeView;
        private TabItemViewConfig itemViewConfig;

        private List<DeviceModel> baseDeviceModels;

        /// <summary>
        /// Maps each device name to the row models created for it; devices sharing a name share one
        /// list.
        /// </summary>
        private Dictionary<string, List<UJY61NHomeViewDataItemModel>> JY61NHomeViewDic = new Dictionary<string, List<UJY61NHomeViewDataItemModel>>();

        public UJY61NHomeViewModel(UJY61NHomeView uJY61NHomeView)
        {
            this.uJY61NHomeView = uJY61NHomeView;
        }

        public UJY61NHomeViewModel(UJY61NHomeView uJY61NHomeView, TabItemViewConfig itemViewConfig) : this(uJY61NHomeView)
        {
            this.itemViewConfig = itemViewConfig;
        }

        public void LoadData(List<DeviceModel> baseDeviceModels)
        {
            this.baseDeviceModels = baseDeviceModels;

            ListBox listBox = this.uJY61NHomeView.DataListBox;

            // With no devices, one placeholder row with default model values is added so the list
            // is not empty.
            if (baseDeviceModels.Count == 0)
            {
                UJY61NHomeViewDataItem v = new UJY61NHomeViewDataItem();
                UJY61NHomeViewDataItemModel m = new UJY61NHomeViewDataItemModel();
                v.DataContext = m;
                var lbi = new ListBoxItem();
                lbi.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                lbi.VerticalContentAlignment = VerticalAlignment.Stretch;
                lbi.VerticalAlignment = VerticalAlignment.Top;
                // Each row is a fixed 120 high and top-aligned, with the item control stretched
                // inside a Grid.
                lbi.Height = 120;
                Grid uGrid = new Grid();
                uGrid.Children.Add(v);
                lbi.Content = uGrid;
                listBox.Items.Add(lbi);
            }

            // The same config object goes to every row model, so all rows read the same keys and
            // expressions, and its titleVisible flag decides whether the device name shows.
            var config = this.itemViewConfig.JY61NHomeViewConfig;
            for (int d = 0; d < baseDeviceModels.Count; d++)
            {
                var model = baseDeviceModels[d];
                String dn = model.DeviceName;

                UJY61NHomeViewDataItem v = new UJY61NHomeViewDataItem();
                UJY61NHomeViewDataItemModel m = new UJY61NHomeViewDataItemModel();
                v.DataContext = m;

                m.deviceName = dn;
                m.titleVisible = config.titleVisible ? Visibility.Visible : Visibility.Collapsed;
                m.JY61NHomeViewConfig = config;

                var lbi = new ListBoxItem();
                lbi.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                lbi.VerticalContentAlignment = VerticalAlignment.Stretch;
                lbi.VerticalAlignment = VerticalAlignment.Top;
                lbi.Height = 120;
                Grid uGrid = new Grid();
                uGrid.Children.Add(v);
                lbi.Content = uGrid;

                listBox.Items.Add(lbi);

                // With two devices both named "A", the list for "A" holds both models. In
                // OnAutoUpdate each device's pass writes every model in that list, so both rows
                // end up showing the later device's data.
                if (!JY61NHomeViewDic.ContainsKey(dn))
                {
                    JY61NHomeViewDic.Add(dn, new List<UJY61NHomeViewDataItemModel>());
                }
                JY61NHomeViewDic[dn].Add(m);
            }
        }

        public void OnDispose()
        {

        }

        public void OnAutoUpdate()
        {
            for (int i = 0; i < baseDeviceModels.Count; i++)
            {
                DeviceModel device = baseDeviceModels[i];
                String deviceName = device.DeviceName;
                Dictionary<string, string> dic = device.DeviceData;

                var m = JY61NHomeViewDic[deviceName];

                for (int j = 0; m != null && j < m.Count; j++)
                {
                    UJY61NHomeViewDataItemModel X = m[j];
                    var config = X.JY61NHomeViewConfig;
                    // An empty key shows "Not Set". With a parse expression set,
                    // CsScriptUtils.Eval runs it against the whole device data dictionary, a null
                    // result shows "", and the key is not used for lookup. Otherwise the key's raw
                    // entry is shown, or "Not Key" when the device data lacks it.
                    if (config.data1Key != null && config.data1Key != string.Empty)
                    {
                        if (config.data1Parse != null && config.data1Parse != string.Empty)
                        {
                            X.data1Value = CsScriptUtils.Eval(config.data1Parse, dic) ?? "";
                        }
                        else
                        {
                            if (dic.ContainsKey(config.data1Key))
                            {
                                X.data1Value = dic[config.data1Key];
                            }
                            else
                            {
                                X.data1Value = "Not Key";
                            }
                        }
                    }
                    else
                    {
                        X.data1Value = "Not Set";
                    }

                    // data2 follows the same rules with data2Key and data2Parse.
                    if (config.data2Key != null && config.data2Key != string.Empty)
                    {
                        if (config.data2Parse != null && config.data2Parse != string.Empty)
                        {
                            X.data2Value = CsScriptUtils.Eval(config.data2Parse, dic) ?? "";
                        }
                        else
                        {
                            if (dic.ContainsKey(config.data2Key))
                            {
                                X.data2Value = dic[config.data2Key];
                            }
                            else
                            {
                                X.data2Value = "Not Key";
                            }
                        }
                    }
                    else
                    {
                        X.data2Value = "Not Set";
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
        /// Left empty; row values refresh only through OnAutoUpdate.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {

        }
    }
}
