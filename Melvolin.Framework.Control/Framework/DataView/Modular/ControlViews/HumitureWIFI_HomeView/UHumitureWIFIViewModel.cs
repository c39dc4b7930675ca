/*
 * Fills the list box of UHumitureWIFIView with one fixed-height row per device and keeps each
 * row's model in updateDict, keyed by its DeviceModel. Init rebuilds the list and the dictionary
 * from scratch. With a null or empty device list it adds one placeholder row that is not in the
 * dictionary. On each OnAutoUpdate call, the view model copies every device's Temperature and
 * Humidity strings into its row model and sends a fixed three-byte payload through SendData,
 * ignoring any exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.DataView.Modular.ControlViews.HumitureWIFI_HomeView
{
    internal class UHumitureWIFIViewModel : BaseViewModel
    {
        private Controls.UHumitureWIFIView uHumitureWIFIView;

        /// <summary>
        /// 需要更新的数据
        /// </summary>
        Dictionary<DeviceModel, Controls.UHumitureWIFIViewDataItemModel> updateDict = new Dictionary<DeviceModel, Controls.UHumitureWIFIViewDataItemModel>();

        /// <summary>
        /// 目标设备集合
        /// </summary>
        List<DeviceModel> baseDeviceModels;

        public UHumitureWIFIViewModel(Controls.UHumitureWIFIView uHumitureWIFIView)
        {
            this.uHumitureWIFIView = uHumitureWIFIView;
        }

        /// <summary>
        /// Both collections are cleared first, so calling Init again replaces the rows instead of
        /// adding more. A DeviceModel listed twice makes updateDict.Add throw after its second row
        /// is already in the list box.
        /// </summary>
        public void Init(List<DeviceModel> baseDeviceModels)
        {
            this.baseDeviceModels = baseDeviceModels;

            this.uHumitureWIFIView.DataListBox.Items.Clear();
            updateDict.Clear();

            for (int i = 0; this.baseDeviceModels != null && i < this.baseDeviceModels.Count; i++)
            {
                DeviceModel baseDevice = this.baseDeviceModels[i];
                Controls.UHumitureWIFIViewDataItem dataItem = new Controls.UHumitureWIFIViewDataItem();
                Controls.UHumitureWIFIViewDataItemModel dataItemModel = new Controls.UHumitureWIFIViewDataItemModel();

                dataItem.SetViewModel(dataItemModel);

                // The item is wrapped in a Grid so it fills the stretched ListBoxItem, which has a
                // fixed height of 120.
                Grid grid = new Grid();

                grid.Children.Add(dataItem);

                ListBoxItem listBoxItem = new ListBoxItem();

                listBoxItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                listBoxItem.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                listBoxItem.Height = 120;
                listBoxItem.Content = grid;

                this.uHumitureWIFIView.DataListBox.Items.Add(listBoxItem);

                updateDict.Add(baseDevice, dataItemModel);

            }

            // Placeholder row so the list is never empty; because it is not added to updateDict,
            // OnAutoUpdate never touches it.
            if (this.baseDeviceModels == null || this.baseDeviceModels.Count == 0)
            {
                Controls.UHumitureWIFIViewDataItem dataItem = new Controls.UHumitureWIFIViewDataItem();
                Controls.UHumitureWIFIViewDataItemModel dataItemModel = new Controls.UHumitureWIFIViewDataItemModel();

                dataItem.SetViewModel(dataItemModel);

                Grid grid = new Grid();

                grid.Children.Add(dataItem);

                ListBoxItem listBoxItem = new ListBoxItem();

                listBoxItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                listBoxItem.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                listBoxItem.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                listBoxItem.Height = 120;
                listBoxItem.Content = grid;

                this.uHumitureWIFIView.DataListBox.Items.Add(listBoxItem);
            }

        }

        public void OnAutoUpdate()
        {

            // updateDict is written only in Init, so its count stays fixed during this loop;
            // ElementAt walks the dictionary to index i on every pass.
            for (int i = 0; i < updateDict.Count; i++)
            {
                KeyValuePair<DeviceModel, Controls.UHumitureWIFIViewDataItemModel> keyValuePair = updateDict.ElementAt(i);

                DeviceModel deviceModel = keyValuePair.Key;
                Controls.UHumitureWIFIViewDataItemModel updateModel = keyValuePair.Value;

                string temp =deviceModel.GetDeviceData("Temperature");
                string humi = deviceModel.GetDeviceData("Humidity");

                // Readings are copied as the raw strings GetDeviceData returns, with no parsing or
                // formatting.
                updateModel.data1Value = temp;
                updateModel.data2Value = humi;

                try
                {
                    // Errors from SendData are swallowed, so one failing device does not stop the
                    // remaining devices from being updated.
                    deviceModel.SendData(new byte[] { 77, 88, 99 }, out byte[] sendPack, false, 100, 1);
                }
                catch
                {

                   
                }

          
            }
        }

        public void OnDispose()
        {

        }
    }
}
