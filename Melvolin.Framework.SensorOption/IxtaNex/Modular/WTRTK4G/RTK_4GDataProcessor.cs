/*
 * Turns raw values stored by the protocol resolver into display keys. OnOpen opens the
 * RecordKeySwitch with the three GPS time keys, sends the text command "AT+EXIT\r\n" and keeps the
 * device model. OnClose closes that same switch. Each OnUpdate call stamps the PC time, joins the
 * GPS time parts, and turns the numeric STATUS, RTKState, FGState and BaseStation codes into
 * Chinese/English labels through LanguageHelper.GetResult. It also copies GroundVelocitykm and
 * RTKDistance into their display keys when they are present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;

namespace Melvolin.IxtaNex.Modular.WTRTK4G
{
    public class RTK_4GDataProcessor : IDataProcessor
    {
        /// <summary>
        /// Opened in OnOpen with UpdataKeys and closed in OnClose; this single instance is reused
        /// across open and close cycles.
        /// </summary>
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// These are the literal key strings OnUpdate reads back for the time parts;
        /// GPS_Millisecond is not in the list.
        /// </summary>
        List<string> UpdataKeys = new List<string>() { "GPS_Hour", "GPS_Minute", "GPS_Second" };
        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdataKeys);
            // The command is encoded with Encoding.Default and sent after the switch has been
            // opened.
            deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+EXIT\r\n"));
            DeviceModel = deviceModel;
        }
        DeviceModel DeviceModel;
        public void OnClose()
        {
            RecordKeySwitch.Close();
        } 

        public void OnUpdate(DeviceModel deviceModel)
        {
            // PCTime is host clock time rather than GPS time: the date as yyyy-MM-dd, then the
            // current culture's long time pattern.
            deviceModel.SetDeviceData(RTKSensorKey.PCTime, DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToLongTimeString());

            var GPS_Hour = deviceModel.GetDeviceData("GPS_Hour");
            var GPS_Minute = deviceModel.GetDeviceData("GPS_Minute");
            var GPS_Second = deviceModel.GetDeviceData("GPS_Second");
            var GPS_Millisecond = deviceModel.GetDeviceData("GPS_Millisecond");
            // GPSTime is written only when all four parts are present, even though milliseconds
            // are left out of the result. Parts are joined as stored with no padding, so "9", "5"
            // and "3" give "9:5:3"; if any part is missing, the previous GPSTime stays.
            if (!string.IsNullOrEmpty(GPS_Hour) && !string.IsNullOrEmpty(GPS_Minute) && !string.IsNullOrEmpty(GPS_Second) && !string.IsNullOrEmpty(GPS_Millisecond))
            {
                deviceModel.SetDeviceData(RTKSensorKey.GPSTime, GPS_Hour + ":" + GPS_Minute + ":" + GPS_Second);
            }

            var STATUS = deviceModel.GetDeviceData("STATUS");
            int STATUS_VALUE = 0;
            // An empty or non-integer STATUS gives the no-data label. Codes 0–6 each have a label,
            // and any other integer, for example 7 or -1, is labelled abnormal.
            if (!string.IsNullOrEmpty(STATUS) && int.TryParse(STATUS, out STATUS_VALUE))
            {
                string text = "";
                switch (STATUS_VALUE)
                {
                    case 0:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "初始化", EN = "Initialization" });
                        break;
                    case 1:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "单点定位", EN = "One-point positioning" });
                        break;
                    case 2:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "码差分", EN = "differential encoding" });
                        break;
                    case 3:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "无效PPS", EN = "Invalid PPS" });
                        break;
                    case 4:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "固定解", EN = "Fixed solution" });
                        break;
                    case 5:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "浮点解", EN = "Floating point solution" });
                        break;
                    case 6:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "正在估算", EN = "Estimating" });
                        break;
                    default:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "状态值异常", EN = "Abnormal status value" });
                        break;
                }
                deviceModel.SetDeviceData(RTKSensorKey.STATUS_TEXT, text);
            }
            else
            {
                deviceModel.SetDeviceData(RTKSensorKey.STATUS_TEXT, LanguageHelper.GetResult(new Lang() { ZHCN = "无数据", EN = "No Date" }));
            }

            var GPSV = deviceModel.GetDeviceData("GroundVelocitykm");
            // Only a non-empty speed is copied, so GPSV keeps its previous value when
            // GroundVelocitykm is empty.
            if (!string.IsNullOrEmpty(GPSV))
            {
                deviceModel.SetDeviceData(RTKSensorKey.GPSV, GPSV);
            }

            var RTKState = deviceModel.GetDeviceData("RTKState");
            int value = 0;
            // Uses the same code table as STATUS. Text such as "4.5" fails int.TryParse and gets
            // the no-data label rather than the abnormal one.
            if (!string.IsNullOrEmpty(RTKState) && int.TryParse(RTKState, out value))
            {
                string text = "";
                switch (value)
                {
                    case 0:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "初始化", EN = "Initialization" });
                        break;
                    case 1:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "单点定位", EN = "One-point positioning" });
                        break;
                    case 2:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "码差分", EN = "differential encoding" });
                        break;
                    case 3:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "无效PPS", EN = "Invalid PPS" });
                        break;
                    case 4:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "固定解", EN = "Fixed solution" });
                        break;
                    case 5:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "浮点解", EN = "Floating point solution" });
                        break;
                    case 6:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "正在估算", EN = "Estimating" });
                        break;
                    default:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "状态值异常", EN = "Abnormal status value" });
                        break;
                }
                deviceModel.SetDeviceData(RTKSensorKey.RTKState_TEXT, text);
            }
            else
            {
                deviceModel.SetDeviceData(RTKSensorKey.RTKState_TEXT, LanguageHelper.GetResult(new Lang() { ZHCN = "无数据", EN = "No Date" }));
            }

            var FGState = deviceModel.GetDeviceData("FGState");
            int FGStateValue = 0;
            if (!string.IsNullOrEmpty(FGState) && int.TryParse(FGState, out FGStateValue))
            {
                string text = "";
                switch (FGStateValue)
                {
                    // Values 0–13 mean 4G connecting, 14–18 mean server connecting, and exactly 19
                    // means complete; negatives and values above 19 are abnormal. For example, 15
                    // shows server connecting.
                    case int n when n >= 0 && n < 14:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "4G连接中", EN = "4G connecting" });
                        break;
                    case int n when n >= 14 && n < 19:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "服务器连接中", EN = "Server connecting" });
                        break;
                    case 19:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "连接完成", EN = "Connection complete" });
                        break;
                    default:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "状态值异常", EN = "Abnormal status value" });
                        break;
                }
                deviceModel.SetDeviceData(RTKSensorKey.FGState_TEXT, text);
            }
            else
            {
                deviceModel.SetDeviceData(RTKSensorKey.FGState_TEXT, LanguageHelper.GetResult(new Lang() { ZHCN = "无数据", EN = "No Date" }));
            }

            var BaseStation = deviceModel.GetDeviceData("BaseStation");
            int BaseStationValue = 0;
            // Maps -1, 0 and 1 to the same meanings the resolver writes under
            // CONNECT_FIXED_STATION_STATUS.CN, here as Chinese/English pairs; any other integer is
            // abnormal.
            if (!string.IsNullOrEmpty(BaseStation) && int.TryParse(BaseStation, out BaseStationValue))
            {
                string text = "";
                switch (BaseStationValue)
                {
                    case -1:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "连接失败", EN = "Connection failed" });
                        break;
                    case 0:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "无固定基站选择", EN = "No fixed base station option" });
                        break;
                    case 1:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "连接成功", EN = "Connection succeeded" });
                        break;
                    default:
                        text = LanguageHelper.GetResult(new Lang() { ZHCN = "状态值异常", EN = "Abnormal status value" });
                        break;
                }
                deviceModel.SetDeviceData(RTKSensorKey.BaseStation_TEXT, text);
            }
            else
            {
                deviceModel.SetDeviceData(RTKSensorKey.BaseStation_TEXT, LanguageHelper.GetResult(new Lang() { ZHCN = "无数据", EN = "No Date" }));
            }

            var Distance = deviceModel.GetDeviceData("RTKDistance");
            // Distance is overwritten only when RTKDistance is non-empty; otherwise it keeps
            // whatever value was last written to it.
            if (!string.IsNullOrEmpty(Distance))
            {
                deviceModel.SetDeviceData(RTKSensorKey.Distance, Distance);
            }
        }
    }
}
