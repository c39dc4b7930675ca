/*
 * Holds settings for binding: version, rate, alarm, upload and collection intervals, WiFi name and
 * password, device id, server address, a network-config method, and high and low humidity and
 * temperature limits. Each setter stores the value and then raises NotifyPropertyChange with the
 * property's name, so bound controls refresh. The constructor fills RateList with rate labels and
 * rateDic with the same labels keyed by code. GetRateDicValue turns a code back into its label.
 * Msg carries the status text shown while data is uploaded.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Configurator.Modular.HumitureWIFI_Configurator.Controls
{
    /// <summary>
    /// Every setter passes its property name as a string literal, so renaming a property without
    /// updating that string leaves bindings listening for a name that is never raised.
    /// </summary>
    class UHumitureWIFIConfiguratorModel : BaseViewModel
    {

        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
                NotifyPropertyChange("Version");
            }
        }
        private string _Version = null;

        /// <summary>
        /// Stored as label text, unlike the short codes in rateDic; GetRateDicValue converts a code
        /// to its matching label.
        /// </summary>
        public string Rate
        {
            get
            {
                return _Rate;
            }
            set
            {
                _Rate = value;
                NotifyPropertyChange("Rate");
            }
        }
        private string _Rate = null;

        /// <summary>
        /// A ushort, so only 0 to 65535 can be assigned; CollectionInterval, by contrast, is a
        /// signed short.
        /// </summary>
        public ushort AlarmInterval
        {
            get
            {
                return _AlarmInterval;
            }
            set
            {
                _AlarmInterval = value;
                NotifyPropertyChange("AlarmInterval");
            }
        }
        private ushort _AlarmInterval = 0;

        public ushort UploadInterval
        {
            get
            {
                return _UploadInterval;
            }
            set
            {
                _UploadInterval = value;
                NotifyPropertyChange("UploadInterval");
            }
        }
        private ushort _UploadInterval = 0;
        public string WifiName { 
            get {
                return _WifiName;
                }
            set {
                _WifiName = value;
                NotifyPropertyChange("WifiName");
                }
        }
        private string _WifiName = null;

        public string DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                _DeviceId = value;
                NotifyPropertyChange("DeviceId");
            }
        }
        private string _DeviceId = null;
        

        public string WifiPassword
        {
            get
            {
                return _WifiPassword;
            }
            set
            {
                _WifiPassword = value;
                NotifyPropertyChange("WifiPassword");
            }
        }
        private string _WifiPassword = null;
        
        

        public string ServerIp
        {
            get
            {
                return _ServerIp;
            }
            set
            {
                _ServerIp = value;
                NotifyPropertyChange("ServerIp");
            }
        }
        private string _ServerIp = null;

        /// <summary>
        /// A ushort covers every port number from 0 to 65535.
        /// </summary>
        public ushort ServerPort
        {
            get
            {
                return _ServerPort;
            }
            set
            {
                _ServerPort = value;
                NotifyPropertyChange("ServerPort");
            }
        }
        private ushort _ServerPort = 0;

        public string configNetworkMethod 
        {
            get
            {
                return _configNetworkMethod;
            }
            set
            {
                _configNetworkMethod = value;
                NotifyPropertyChange("configNetworkMethod");
            }
        }
        private string _configNetworkMethod = null;


        /// <summary>
        /// All four limits start at 0 and accept any double.
        /// </summary>
        public double humidityH
        {
            get
            {
                return _humidityH;
            }
            set
            {
                _humidityH = value;
                NotifyPropertyChange("humidityH");
            }
        }
        private double _humidityH = 0.0000;

        public double humidityL
        {
            get
            {
                return _humidityL;
            }
            set
            {
                _humidityL = value;
                NotifyPropertyChange("humidityL");
            }
        }
        private double _humidityL = 0.00000;

        public double temperatureH
        {
            get
            {
                return _temperatureH;
            }
            set
            {
                _temperatureH = value;
                NotifyPropertyChange("temperatureH");
            }
        }
        private double _temperatureH = 0.00000;

        public double temperatureL
        {
            get
            {
                return _temperatureL;
            }
            set
            {
                _temperatureL = value;
                NotifyPropertyChange("temperatureL");
            }
        }
        private double _temperatureL = 0.00000;

        /// <summary>
        /// Signed, so it holds -32768 to 32767, unlike the unsigned intervals above.
        /// </summary>
        public short CollectionInterval
        {
            get
            {
                return _CollectionInterval;
            }
            set
            {
                _CollectionInterval = value;
                NotifyPropertyChange("CollectionInterval");
            }
        }
        private short _CollectionInterval = 0;

        /// <summary>
        /// 上传数据时的状态提示
        /// </summary>
        public string Msg
        {
            get
            {
                return _Msg;
            }
            set
            {
                _Msg = value;
                NotifyPropertyChange("Msg");
            }
        }
        /// <summary>
        /// 上传数据时的状态提示,内部实际变量
        /// </summary>
        private string _Msg = "就绪.....";

        /// <summary>
        /// 带宽选项Map
        /// </summary>
        public Dictionary<short, string> rateDic = new Dictionary<short, string>();


        /// <summary>
        /// 带宽选项
        /// </summary>
        public List<string> RateList
        {
            get
            {
                return _RateList;
            }
            // Only assigning a whole new list raises the change; items added to the existing
            // List<string> do not notify bindings, because List does not report its own changes.
            set
            {
                _RateList = value;
                NotifyPropertyChange("RateList");
            }
        }
        /// <summary>
        /// 带宽选项内置变量
        /// </summary>
        private List<string> _RateList = new List<string>();
        /// <summary>
        /// Labels go into RateList and rateDic in the same order, but a label's list index is not
        /// its code: "2Hz" sits at index 3 with code 0x04, and the last label has code 0x0D.
        /// </summary>
        public UHumitureWIFIConfiguratorModel()
        {
            //带宽
            RateList.Add("0.2Hz");
            // Dictionary.Add throws on a duplicate key, so each code can be added only once.
            rateDic.Add(0x01, "0.2Hz");
            RateList.Add("0.5Hz");
            rateDic.Add(0x02, "0.5Hz");
            RateList.Add("1Hz");
            rateDic.Add(0x03, "1Hz");
            RateList.Add("2Hz");
            rateDic.Add(0x04, "2Hz");
            RateList.Add("无回传");
            rateDic.Add(0x0D, "无回传");
        }

        /// <summary>
        /// Returns the label for a known code, so 0x03 gives "1Hz". Any other code, such as 0x05,
        /// returns an empty string instead of throwing.
        /// </summary>
        public string GetRateDicValue(short key)
        {
            if (rateDic.ContainsKey(key))
            {
                return rateDic[key];
            }
            return "";
        }
         

    }
}
