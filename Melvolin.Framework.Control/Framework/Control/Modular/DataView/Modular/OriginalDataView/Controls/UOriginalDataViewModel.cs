/*
 * Backs the raw data view: it holds the display and send switches that every MyDataReceivedClass
 * reads, wires one receiver to each device, and moves their text into UOriginalDataView. Init must
 * run first; it builds the receiver list, registers each receiver with its device's CoreConnect,
 * and maps device names to devices for selection. AutoUpdate then drains every receiver buffer and
 * shows only the selected device's text. SendData encodes SendText and sends it to the selected
 * device, and Dispose unregisters the receivers from the devices given to the last Init.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalData.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalData.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls
{
    public class UOriginalDataViewModel: BaseViewModel
    {
        /// <summary>
        /// Set by Init and read by Dispose to find the connections to unregister from.
        /// </summary>
        private List<DeviceModel> DeviceModels = new List<DeviceModel>();

        /// <summary>
        /// Keyed by DeviceName, which is also the text in DeviceIdList, so a selected entry maps
        /// back to its device.
        /// </summary>
        private Dictionary<string,DeviceModel> DeviceDic = new Dictionary<string,DeviceModel>();

        /// <summary>
        /// Built in Init in the same order as DeviceModels; AutoUpdate drains each of these
        /// buffers.
        /// </summary>
        private List<MyDataReceivedClass> MyDataReceivedClasseList = new List<MyDataReceivedClass>();
        /// <summary>
        /// While false, AutoUpdate returns before touching any buffer, so text keeps collecting in
        /// each receiver up to its size cap.
        /// </summary>
        public bool EnableReceived
        {
            get { return _EnableReceived; }
            set { _EnableReceived = value;NotifyPropertyChange("EnableReceived"); }
        }
        private bool _EnableReceived = false;
        /// <summary>
        /// 是否显示时间
        /// </summary>
        public bool BolShowTime
        {
            get { return _BolShowTime; }
            set { _BolShowTime = value; NotifyPropertyChange("BolShowTime"); }
        }
        /// <summary>
        /// 是否显示时间
        /// </summary>
        private bool _BolShowTime = false;

        /// <summary>
        /// 是否过滤接收的文本
        /// </summary>
        public bool BolShowFilter
        {
            get { return _BolShowFilter; }
            set { _BolShowFilter = value; NotifyPropertyChange("BolShowFilter"); }
        }
        private bool _BolShowFilter;

        /// <summary>
        /// 过滤器：只显示包含其中任一字符串的整行
        /// </summary>
        public List<string> filter = new List<string>();

        /// <summary>
        /// 是否显示接收
        /// </summary>
        public bool BolShowRecv
        {
            get { return _BolShowRecv; }
            set { _BolShowRecv = value; NotifyPropertyChange("BolShowRecv"); }
        }
        /// <summary>
        /// 是否显示接收
        /// </summary>
        private bool _BolShowRecv = false;

        /// <summary>
        /// 是否显示发送
        /// </summary>
        public bool BolShowSend
        {
            get { return _BolShowSend; }
            set { _BolShowSend = value; NotifyPropertyChange("BolShowSend"); }
        }
        /// <summary>
        /// 是否显示发送
        /// </summary>
        private bool _BolShowSend = false;

        /// <summary>
        /// 是否Hex
        /// </summary>
        public bool IsHex
        {
            get { return _IsHex; }
            set { _IsHex = value; NotifyPropertyChange("IsHex"); }
        }
        /// <summary>
        /// 是否Hex
        /// </summary>
        private bool _IsHex = false;

        /// <summary>
        /// 发送文本内容
        /// </summary>
        public string SendText
        {
            get { return _SendText; }
            set { _SendText = value; NotifyPropertyChange("SendText"); }
        }
        /// <summary>
        /// 发送文本内容
        /// </summary>
        private string _SendText;

        /// <summary>
        /// 是否使用Hex
        /// </summary>
        public bool SendHex
        {
            get { return _SendHex; }
            set { _SendHex = value; NotifyPropertyChange("SendHex"); }
        }
        /// <summary>
        /// 是否使用Hex
        /// </summary>
        private bool _SendHex = false;

        /// <summary>
        /// 发送结尾是否包含 CrLf
        /// </summary>
        public bool SendCrLf
        {
            get { return _SendCrLf; }
            set { _SendCrLf = value; NotifyPropertyChange("SendCrLf"); }
        }
        /// <summary>
        /// 发送结尾是否包含 CrLf
        /// </summary>
        private bool _SendCrLf = false;

        /// <summary>
        /// 设备集合
        /// </summary>
        public List<string> DeviceIdList
        {
            get { return _DeviceIdList; }
            set
            {
                _DeviceIdList = value;
                // A null or empty list leaves the previous SelectedDeviceId in place; otherwise
                // the first name becomes selected.
                if (value != null && value.Count > 0)
                {
                    SelectedDeviceId = value[0];
                }
                NotifyPropertyChange("DeviceIdList");
            }
        }
        /// <summary>
        /// 设备集合
        /// </summary>
        private List<string> _DeviceIdList;

        /// <summary>
        /// 选择的设备集合
        /// </summary>
        public string SelectedDeviceId
        {
            get { return _SelectedDeviceId; }
            set { _SelectedDeviceId = value; NotifyPropertyChange("SelectedDeviceId"); }
        }
        /// <summary>
        /// 选择的设备集合
        /// </summary>
        private string _SelectedDeviceId;

        UOriginalDataView uOriginalDataView;

        /// <summary>
        /// Shown by SendData when the hex text cannot be parsed.
        /// </summary>
        Lang HexadecimalTips = new Lang()
        {
            ZHCN = "16进制格式不正确\r\n请用空格间隔\r\n格式:XX XX XX XX",
            EN = "Hexadecimal format is not correct \r\n format with a space interval, please\r\n: XX XX XX XX",
        };
        public UOriginalDataViewModel(UOriginalDataView uOriginalDataView)
        {
            this.uOriginalDataView = uOriginalDataView;
            // Loads the saved filter at construction, so receivers can filter before the settings
            // dialog is ever opened.
            UpdateFilter();
        }

        /// <summary>
        /// 过滤设置
        /// </summary>
        public void SetFilter()
        {
            FilterSetting filterSetting = new FilterSetting();
            filterSetting.LoadFilter += () =>
            {
                UpdateFilter();
            };
            filterSetting.ShowDialog();
        }

        /// <summary>
        /// 从本地获取过滤器
        /// </summary>
        public void UpdateFilter()
        {
            // Replaces the list object; receivers read this field on every chunk, so they see the
            // new list at once.
            filter = OriDataUtils.GetFilter();
        }

        public void SendData()
        {
            string strSend = this.SendText;
            // Without a selection that maps to a known device, nothing is sent.
            if (this.SelectedDeviceId == null || !DeviceDic.ContainsKey(this.SelectedDeviceId))
            {
                return;
            }
            DeviceModel deviceModelCurrent = DeviceDic[this.SelectedDeviceId];
            if (deviceModelCurrent == null)
            {
                return;
            }
            byte[] buff;
            // Hex input is sent as parsed, with no CR/LF option; any parse exception shows
            // HexadecimalTips and sends nothing.
            if (this.SendHex)
            {
                try
                {
                    buff = ByteArrayConvert.HexStringToByteArray(strSend);
                }
                catch
                {
                    MessageBox.Show(HexadecimalTips.ToString());
                    return;
                }
            }
            else
            {
                if (this.SendCrLf)
                {
                    // If SendText is null this yields just "\r\n", since string concatenation
                    // treats null as empty.
                    strSend = strSend + "\r\n";
                };
                // The null fallback matters only when CrLf is off and SendText is null, giving an
                // empty payload.
                buff = Encoding.Default.GetBytes(strSend ?? string.Empty);
            }
            byte[] inBuffer;
            deviceModelCurrent.SendData(buff, out inBuffer, false, 100, 1);

        }

        public void AutoUpdate()
        {
            try
            {
                // Nothing happens before Init or while receiving is disabled.
                if (this.MyDataReceivedClasseList.Count == 0 || !EnableReceived)
                {
                    return;
                }
                // A null SelectedDeviceId makes ContainsKey throw, and the catch below turns that
                // into the error text.
                if (!DeviceDic.ContainsKey(this.SelectedDeviceId))
                {
                    return;
                }
                DeviceModel deviceModelCurrent = DeviceDic[this.SelectedDeviceId];
                if (deviceModelCurrent == null)
                {
                    return;
                }
                for (int i = 0; i < this.MyDataReceivedClasseList.Count; i++)
                {
                    MyDataReceivedClass myDataReceivedClass = this.MyDataReceivedClasseList[i];
                    string txt;
                    // Copying and clearing happen under the receiver's own lock, the same one
                    // AppendLine takes, so an append cannot fall between them.
                    lock (myDataReceivedClass.RecvDataBuffer)
                    {
                        txt = myDataReceivedClass.RecvDataBuffer.ToString();
                        myDataReceivedClass.RecvDataBuffer.Clear();
                    }

                    if (string.IsNullOrEmpty(txt))
                    {
                        continue;
                    }

                    // Buffers of unselected devices were already cleared above, so their text is
                    // dropped, not kept for later.
                    if (myDataReceivedClass.deviceModel != deviceModelCurrent)
                    {
                        continue;
                    }
                    uOriginalDataView.AppendText(txt);
                }
            }
            catch (Exception)
            {
                // Any failure in this pass is reported in the view as text instead of being thrown
                // to the caller.
                uOriginalDataView.AppendText("更新数据异常");
            }
        }
        public void Dispose()
        {
            // Unregisters every receiver from every device's connection, not only from the device
            // it was built for.
            for(int i=0;i< this.DeviceModels.Count; i++)
            {
                for (int j = 0; j < this.MyDataReceivedClasseList.Count; j++)
                {
                    DeviceModels[i].CoreConnect.LogoutReceivedObj(this.MyDataReceivedClasseList[j]);
                    DeviceModels[i].CoreConnect.LogoutDataDisplayObj(this.MyDataReceivedClasseList[j]);
                }
            }
        }

        /// <summary>
        /// Rebuilds the receivers and the name map from scratch; index i of
        /// MyDataReceivedClasseList is the receiver for device i.
        /// </summary>
        public void Init(List<DeviceModel> baseDeviceModels)
        {
            MyDataReceivedClasseList.Clear();
            this.DeviceModels = baseDeviceModels;
            this.DeviceDic.Clear();
            List<string> DeviceNames = new List<string>();
            for (int i=0;i< baseDeviceModels.Count; i++)
            {
                DeviceModel deviceModel = DeviceModels[i];
                MyDataReceivedClasseList.Add(new MyDataReceivedClass(uOriginalDataView, this, deviceModel));
                deviceModel.CoreConnect.RegisterReceivedObj(MyDataReceivedClasseList[i]);
                deviceModel.CoreConnect.RegisterDataDisplayObj(MyDataReceivedClasseList[i]);

                // Dictionary.Add throws on a repeated DeviceName, which ends Init after that
                // device's receiver is already registered.
                DeviceDic.Add(deviceModel.DeviceName, deviceModel);
                DeviceNames.Add(deviceModel.DeviceName);
            }
            // Going through the property selects the first device name and raises the change
            // notification.
            this.DeviceIdList = DeviceNames;
        }
    }
}
