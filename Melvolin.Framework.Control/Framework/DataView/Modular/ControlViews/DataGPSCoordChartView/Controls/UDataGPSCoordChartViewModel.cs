/*
 * Feeds the chart panel with fixes from one selected device. Init stores the device list, makes
 * the first device current and fills SPDeviceNames in list order; changing SelectedName switches
 * the current device and clears the chart. OnUpdate ignores every device but the current one,
 * converts its Latitude and Longitude texts from degree-minute form to decimal degrees, and
 * appends the point green when STATUS is "4", red otherwise. OpenRange and ClearData pass straight
 * through to the panel.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Controls;


namespace Melvolin.Framework.DataView.Modular.ControlViews.DataGPSCoordChartView.Controls
{
    public class UDataGPSCoordChartViewModel : Melvolin.Framework.Core.Modular.WPF.BaseViewModel
    {
        private UDataGPSCoordChartView uDataGPSCoordChartView;
        private DeviceModel curDeviceModel;

        private string _SelectedName;
        private List<string> _SPDeviceNames;
        // 打开范围测量
        private bool _OpenRange;

        public string SelectedName
        {
            get
            {
                return _SelectedName;
            }
            set
            {
                // Reads curDeviceModel, so it must be set before the first assignment; Init does
                // that, so the name matches and no clear happens. A name with no matching device
                // still becomes SelectedName but leaves the current device unchanged.
                if (!curDeviceModel.DeviceName.Equals(value))
                {
                    for (int i = 0; baseDeviceModels != null && i < baseDeviceModels.Count; i++)
                    {
                        if (baseDeviceModels[i].DeviceName.Equals(value))
                        {
                            curDeviceModel = baseDeviceModels[i];
                            uDataGPSCoordChartView.Chart.ClearData();
                            break;
                        }
                    }
                }
                _SelectedName = value;
                NotifyPropertyChange("SelectedName");
            }
        }

        public List<string> SPDeviceNames
        {
            get
            {
                return _SPDeviceNames;
            }
            set
            {
                _SPDeviceNames = value;
                NotifyPropertyChange("SPDeviceNames");
            }
        }

        public bool OpenRange
        {
            get
            {
                return _OpenRange;
            }
            set
            {
                // The panel discards any picked points whichever way this is set.
                uDataGPSCoordChartView.Chart.OpenRange(value);
                _OpenRange = value;
                NotifyPropertyChange("OpenRange");
            }
        }

        public List<DeviceModel> baseDeviceModels = new List<DeviceModel>();

        /// <summary>
        /// GPS坐标图控件视图模型构造函数
        /// </summary>
        /// <param name="uDataGPSCoordChartView"></param>
        public UDataGPSCoordChartViewModel(UDataGPSCoordChartView uDataGPSCoordChartView)
        {
            this.uDataGPSCoordChartView = uDataGPSCoordChartView;
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        /// <param name="baseDeviceModels"></param>
        public void Init(List<DeviceModel> baseDeviceModels)
        {
            this.baseDeviceModels = baseDeviceModels;
            // Without the view's chart nothing else is initialised, curDeviceModel included.
            if (uDataGPSCoordChartView == null || uDataGPSCoordChartView.Chart == null)
            {
                return;
            }
            if (baseDeviceModels != null && baseDeviceModels.Count > 0)
            {
                curDeviceModel = baseDeviceModels[0];
                SelectedName = baseDeviceModels[0].DeviceName;

            }
            SPDeviceNames = new List<string>();
            for (int i = 0; baseDeviceModels != null && i < baseDeviceModels.Count; i++)
            {
                SPDeviceNames.Add(baseDeviceModels[i].DeviceName);
            }
            uDataGPSCoordChartView.Chart.ClearData();
        }

        internal void ClearData()
        {
            uDataGPSCoordChartView.Chart.ClearData();
        }

        /// <summary>
        /// 数据更新接口
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // Compares by reference, so only the exact current DeviceModel instance is plotted.
            if (uDataGPSCoordChartView == null || uDataGPSCoordChartView.Chart == null || deviceModel != curDeviceModel)
            {
                
                return;
            }
            var chart = uDataGPSCoordChartView.Chart;

            var latitudeText = deviceModel.GetDeviceData("Latitude");
            var longitudeText = deviceModel.GetDeviceData("Longitude");
            var sta = deviceModel.GetDeviceData("STATUS");
            if (!string.IsNullOrEmpty(latitudeText) && !string.IsNullOrEmpty(longitudeText))
            {
                // double.Parse throws on non-numeric text, and nothing here catches it.
                double Latitude = double.Parse(latitudeText);
                double Longitude = double.Parse(longitudeText);
                chart.AppendData(longitudeAnLatitudeFormatToDeg(Latitude), longitudeAnLatitudeFormatToDeg(Longitude), "4".Equals(sta)?System.Drawing.Color.Green:System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// Splits a packed degrees-and-minutes value at the hundreds: 3130.5 gives 31 degrees plus
        /// 30.5/60, about 31.5083.
        /// </summary>
        private static double longitudeAnLatitudeFormatToDeg(double value)
        {
            double valueDegree = System.Math.Floor(value / 100);
            double valueMinute = (value / 100 - valueDegree) * 100;
            return valueDegree + valueMinute / 60;
        }

        public void OnDispose()
        {
            
        }
    }
}
