/*
 * Backs the raw data view. It holds the display options bound from the view, sends typed text or
 * hex bytes to the selected device, and collects traffic from every device. Init attaches one
 * MyDataReceivedClass per device, which formats received and sent bytes, can timestamp and filter
 * them line by line, and appends the result to its own capped StringBuilder. AutoUpdate, driven by
 * the view, drains every buffer under its lock and passes only the selected device's text to
 * AppendText. Dispose detaches the receivers, and the filter list is reloaded whenever the filter
 * dialog raises LoadFilter.
 */
using Melvolin.Controls.Modular.DataView.Modular.OriginalData.Controls;
using Melvolin.Controls.Modular.DataView.Modular.OriginalData.Utils;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Sensor.Device;
using Melvolin.Framework.Core.Sensor.Device.Interfaces;
using Melvolin.Framework.Core.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Melvolin.Controls.Modular.DataView.Modular.OriginalDataView.Controls
{
    public class UOriginalDataViewModel : BaseViewModel
    {

        #region 绑定属性

        private bool _EnableReceived = false;

        /// <summary>
        /// The view sets this from its visibility. While it is false, AutoUpdate returns before
        /// touching any buffer, so buffers are neither drained nor cleared.
        /// </summary>
        public bool EnableReceived
        {
            get { return _EnableReceived; }
            set
            {
                _EnableReceived = value;
                NotifyPropertyChange("EnableReceived");
            }
        }

        private bool _BolShowTime;

        /// <summary>
        /// Each receiver reads this as every chunk arrives, so toggling it affects only traffic
        /// that comes in after the change.
        /// </summary>
        public bool BolShowTime
        {
            get { return _BolShowTime; }
            set
            {
                _BolShowTime = value;
                NotifyPropertyChange("BolShowTime");
            }
        }

        private bool _BolShowFilter;

        public bool BolShowFilter
        {
            get { return _BolShowFilter; }
            set
            {
                _BolShowFilter = value;
                NotifyPropertyChange("_BolShowFilter");
            }
        }

        private bool _BolShowRecv ;

        public bool BolShowRecv
        {
            get { return _BolShowRecv; }
            set
            {
                _BolShowRecv = value;
                NotifyPropertyChange("BolShowRecv");
            }
        }

        private bool _BolShowSend ;

        public bool BolShowSend
        {
            get { return _BolShowSend; }
            set
            {
                _BolShowSend = value;
                NotifyPropertyChange("BolShowSend");
            }
        }

        private bool _IsHex ;

        /// <summary>
        /// Chosen per chunk in both OnReceiveData and OnSend, so one display can mix hex and text
        /// across a toggle.
        /// </summary>
        public bool IsHex
        {
            get { return _IsHex; }
            set
            {
                _IsHex = value;
                NotifyPropertyChange("IsHex");
            }
        }

        private string _SendText;

        public string SendText
        {
            get { return _SendText; }
            set
            {
                _SendText = value;
                NotifyPropertyChange("SendText");
            }
        }

        private bool _SendHex ;

        /// <summary>
        /// In hex mode SendText is parsed as hex and SendCrLf is ignored; in text mode it is
        /// encoded with Encoding.Default.
        /// </summary>
        public bool SendHex
        {
            get { return _SendHex; }
            set
            {
                _SendHex = value;
                NotifyPropertyChange("SendHex");
            }
        }

        private bool _SendCrLf ;

        public bool SendCrLf
        {
            get { return _SendCrLf; }
            set
            {
                _SendCrLf = value;
                NotifyPropertyChange("SendCrLf");
            }
        }

        private List<string> _DeviceIdList = null;

        /// <summary>
        /// Assigning a non-empty list also selects its first id, which is how Init picks the
        /// initial device. A null or empty list leaves the selection unchanged.
        /// </summary>
        public List<string> DeviceIdList
        {
            get { return _DeviceIdList; }
            set
            {
                _DeviceIdList = value;
                if (value != null && value.Count > 0)
                {
                    SelectedDeviceId = value[0];
                }

                NotifyPropertyChange("DeviceIdList");
            }
        }

        private string _SelectedDeviceId = null;

        public string SelectedDeviceId
        {
            get { return _SelectedDeviceId; }
            set
            {
                _SelectedDeviceId = value;
                NotifyPropertyChange("SelectedDeviceId");
            }
        }

        #endregion
        private UOriginalDataView uOriginalDataView;
        private List<DeviceModel> DeviceModels = new List<DeviceModel>();
        /// <summary>
        /// Keyed by DeviceId, so Init's Add throws if two devices share an id.
        /// </summary>
        private Dictionary<string,DeviceModel> DeviceDic = new Dictionary<string, DeviceModel>();
        /// <summary>
        /// Public so receivers can read it. AppendToBuffer checks the first entry, and an empty
        /// first entry turns filtering off even when BolShowFilter is set.
        /// </summary>
        public List<string> filter = new List<string>();
        /// <summary>
        /// Built in the same order as DeviceModels, so entry i is the receiver attached to device
        /// i.
        /// </summary>
        private List<MyDataReceivedClass> MyDataReceivedClasseList = new List<MyDataReceivedClass>();

        #region 语言
        private Lang HexadecimalTips = new Lang() { ZHCN = "16进制格式不正确\r\n请用空格间隔\r\n格式:XX XX XX XX", EN = "Hexadecimal format is not correct \r\n format with a space interval, please\r\n: XX XX XX XX" };
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public UOriginalDataViewModel(UOriginalDataView uOriginalDataView)
        {
            this.uOriginalDataView = uOriginalDataView;
            UpdateFilter();
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        public void SendData()
        {
            // Returns silently if no device is selected, the id is unknown, or the entry is null.
            string SendData = SendText;
            if (string.IsNullOrEmpty(SelectedDeviceId))
            {
                return;
            }

            if (!DeviceDic.ContainsKey(SelectedDeviceId))
            {
                return;
            }

            //获取当前有效设备
            DeviceModel deviceModel = DeviceDic[SelectedDeviceId];
            if (deviceModel == null)
            {
                return;
            }

            byte[] data;

            if (SendHex)
            {
                try
                {
                    // A parse failure shows the format hint and sends nothing.
                    data = ByteArrayConvert.HexStringToByteArray(SendData);
                }
                catch
                {
                    MessageBox.Show(HexadecimalTips.ToString());
                    return;
                }
            }
            else
            {
                if (SendCrLf)
                {
                    //向字符串结尾添加换行符，并在输出时显示；（发送数据字符串结尾为 \r\n）
                    SendData += "\r\n";
                }
                data = System.Text.Encoding.Default.GetBytes(SendData);
            }
            // The bytes go through the device, which calls OnSend on the attached receivers, so
            // the sent data can appear in the display with its own mark.
            deviceModel.SendData(data, out _, false, 100, 1);
        }

        /// <summary>
        /// 过滤设置
        /// </summary>
        public void SetFilter()
        {
            // ShowDialog is modal. The filter is reloaded only when the dialog raises LoadFilter,
            // not when it closes.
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
            filter = OriDataUtils.GetFilter();
        }

        /// <summary>
        /// 自动刷新
        /// </summary>
        public void AutoUpdate()
        {
            try
            {
                // Skips the whole pass when there are no receivers or the view is hidden, so
                // buffered text waits, capped at BufferSize characters.
                if (MyDataReceivedClasseList.Count == 0 || !EnableReceived)
                {
                    //没有设备不进行更新
                    return;
                }

                // A null SelectedDeviceId makes ContainsKey throw. The catch below then appends a
                // notice instead of data.
                if (!DeviceDic.ContainsKey(SelectedDeviceId))
                {
                    //找不到当前有效设备不进行更新
                    return;
                }

                //获取当前有效设备
                DeviceModel deviceModel = DeviceDic[SelectedDeviceId];
                if (deviceModel == null)
                {
                    //不存在
                    return;
                }

                for (int i = 0; i < MyDataReceivedClasseList.Count; i++)
                {
                    MyDataReceivedClass myDataReceivedClass = MyDataReceivedClasseList[i];
                    string content;
                    // This lock matches the one in AppendToBuffer, so reading and clearing happen
                    // as one step and no chunk appended in between is lost. Every receiver is
                    // cleared, not just the selected one, so text from other devices is dropped
                    // rather than shown later.
                    lock (myDataReceivedClass.RecvBuilder)
                    {
                        content = myDataReceivedClass.RecvBuilder.ToString();

                        myDataReceivedClass.UpdateRecvBuilder(true);
                    }

                    if (!string.IsNullOrEmpty(content) && myDataReceivedClass.deviceModel == deviceModel)
                    {
                        //是有效设备触发的回调
                        uOriginalDataView.AppendText(content);
                    }
                }
            }
            catch (Exception ex)
            {
                uOriginalDataView.AppendText("更新数据异常");
            }

        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            // Removes every receiver from every device, not just the pairs Init created.
            for (int i = 0; i < DeviceModels.Count; i++)
            {
                //移除设备回调
                for (int j = 0; j < MyDataReceivedClasseList.Count; j++)
                {
                    DeviceModels[i].RemoveComponent(MyDataReceivedClasseList[j]);
                }
            }
        }
         
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(List<DeviceModel> baseDeviceModels)
        {
            // Clears both collections first, so calling Init again rebuilds them instead of adding
            // duplicates. Receivers attached by an earlier Init are not detached here.
            MyDataReceivedClasseList.Clear();
            DeviceModels = baseDeviceModels;
            DeviceDic.Clear();
            List<string> list = new List<string>();
            for (int i = 0; i < baseDeviceModels.Count; i++)
            {
                DeviceModel deviceModel = DeviceModels[i];
                MyDataReceivedClasseList.Add(new MyDataReceivedClass(uOriginalDataView, this, deviceModel));
                deviceModel.AddComponent(MyDataReceivedClasseList[i]);
                DeviceDic.Add(deviceModel.DeviceId, deviceModel);
                list.Add(deviceModel.DeviceId);
            }

            DeviceIdList = list;
        }
    }

    /// <summary>
    /// Per-device IDeviceComponent that turns the device's traffic into display text. It writes
    /// into RecvBuilder, which AutoUpdate reads and clears.
    /// </summary>
    class MyDataReceivedClass : IDeviceComponent
    {
        private UOriginalDataView uOriginalDataView;
        private UOriginalDataViewModel uOriginalDataViewModel;
        public DeviceModel deviceModel;
        /// <summary>
        /// Both values use the units of DateTimeUtils.GetTimeStamp. lastSubpackTime holds the
        /// moment the last receive header was written.
        /// </summary>
        public long subpackInterval = 100, lastSubpackTime = 0;
        public StringBuilder RecvBuilder = new StringBuilder();
        /// <summary>
        /// Holds the unfinished tail of the text in filter mode until a "\r\n" completes the line.
        /// </summary>
        private string FileterStringBuffer = "";

        /// <summary>
        /// Largest number of characters RecvBuilder keeps between drains.
        /// </summary>
        private int BufferSize = 1024;

        private object ClearBufferLock = new object();

        public MyDataReceivedClass(UOriginalDataView uOriginalDataView, UOriginalDataViewModel uOriginalDataViewModel, DeviceModel deviceModel)
        {
            this.uOriginalDataView = uOriginalDataView;
            this.uOriginalDataViewModel = uOriginalDataViewModel;
            this.deviceModel = deviceModel;
        }

        public void OnReceiveData(DeviceModel deviceModel, byte[] data)
        {
            long curTime = DateTimeUtils.GetTimeStamp();
            string mark;

            // A receive header is written only when more than subpackInterval has passed since the
            // previous header, so chunks in a burst share one header. Example: header at 0, chunk
            // at 50 gets none, chunk at 180 gets a new one. The time is recorded only when a
            // header is written, and this check runs before the BolShowRecv test.
            if (curTime - lastSubpackTime > subpackInterval && uOriginalDataViewModel.BolShowTime)
            {
                lastSubpackTime = curTime;
                // The leading "\r\n" starts the header on a new line and, in filter mode, also
                // completes the preceding line.
                mark = "\r\n" + System.DateTime.Now.ToString("[HH:mm:ss.fff]") + "收<==: ";
            }
            else
            {
                mark = "";
            }

            if (!uOriginalDataViewModel.BolShowRecv)
            {
                return;
            }
            else if (uOriginalDataViewModel.IsHex)
            {
                AppendToBuffer(mark + ByteArrayConvert.ByteArrayToHexString(data) + " ");
            }
            else
            {
                AppendToBuffer(mark + System.Text.Encoding.Default.GetString(data));
            }
        }

        public void OnSend(DeviceModel deviceModel, byte[] data)
        {
            string mark = "";
            if (uOriginalDataViewModel.BolShowTime)
            {
                mark = "\r\n" + System.DateTime.Now.ToString("[HH:mm:ss.fff]") + "发==>: ";
            }

            // Resetting to 0 makes the next received chunk start with a header once its timestamp
            // is above subpackInterval, which separates replies from what was sent.
            lastSubpackTime = 0;

            if (!uOriginalDataViewModel.BolShowSend)
            {
                return;
            }
            else if (uOriginalDataViewModel.IsHex)
            {
                AppendToBuffer(mark + ByteArrayConvert.ByteArrayToHexString(data) + " ");
            }
            else
            {
                AppendToBuffer(mark + Encoding.Default.GetString(data));
            }
        }

        private void AppendToBuffer(string data)
        {
            // In filter mode each completed line, including its "\r\n", is kept only if it
            // contains any filter entry. Example: buffer "ab\r\ncd" with filter ["b"] passes
            // "ab\r\n" and keeps "cd" waiting. The break stops a line that matches several entries
            // from being appended twice.
            if (uOriginalDataViewModel.BolShowFilter && !string.IsNullOrEmpty(uOriginalDataViewModel.filter[0]))
            {
                FileterStringBuffer += data;

                int index = FileterStringBuffer.IndexOf("\r\n");
                while (index >= 0)
                {
                    string strPrint = FileterStringBuffer.Substring(0, index + 2);
                    FileterStringBuffer = FileterStringBuffer.Remove(0, index + 2);
                    
                    //判断要显示的是否是用户想要的
                    for (int i = 0;i< uOriginalDataViewModel.filter.Count;i++)
                    {
                        if (strPrint.Contains(uOriginalDataViewModel.filter[i]))
                        {
                            lock (RecvBuilder)
                            {
                                RecvBuilder.Append(strPrint);
                                UpdateRecvBuilder(false);
                            }
                            break;
                        }
                    }
                    
                    index = FileterStringBuffer.IndexOf("\r\n");
                }


            }
            else
            {
                // With no active filter, text is appended as it arrives, without waiting for line
                // breaks.
                lock (RecvBuilder)
                {
                    RecvBuilder.Append(data);
                    UpdateRecvBuilder(false);
                }
            }
        }

        /// <summary>
        /// Both callers hold the RecvBuilder lock while calling this. Trimming drops the oldest
        /// characters so only the last BufferSize remain; for example, a length of 1500 removes the
        /// first 476.
        /// </summary>
        public void UpdateRecvBuilder(bool bolClear)
        {
            lock (ClearBufferLock)
            {
                if (bolClear)
                {
                    RecvBuilder.Clear();
                }
                else
                {
                    if (RecvBuilder.Length > BufferSize)
                    {
                        //清理多余的显示
                        RecvBuilder.Remove(0, RecvBuilder.Length - BufferSize);
                    }
                }
            }
        }

        #region 实现

        /// <summary>
        /// The remaining IDeviceComponent callbacks do nothing for this view; only OnReceiveData
        /// and OnSend feed the display.
        /// </summary>
        public void OnOpen(DeviceModel deviceModel)
        {

        }

        public void OnClose(DeviceModel deviceModel)
        {

        }

        public void OnRemove()
        {
            
        }

        public void OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {

        }

        public void OnUpdate(DeviceModel deviceModel)
        {

        }

        public void OnReadData(DeviceModel deviceModel, byte[] data, int delay = -1)
        {

        }

        #endregion
    }
}
