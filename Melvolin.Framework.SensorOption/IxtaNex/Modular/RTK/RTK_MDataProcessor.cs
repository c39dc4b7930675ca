/*
 * Builds display values from the raw keys the resolver writes. OnOpen hands the three GPS
 * time-part keys to a RecordKeySwitch, sends the text command "AT+EXIT" with CR LF to the device,
 * and keeps the model. Each OnUpdate stamps the PC time, puts the GPS time together, turns the
 * numeric fix status into localized text, and copies speed and difference values onto their
 * display keys when they are present. OnClose only closes the switch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.IxtaNex.Modular.RTK
{
    public class RTK_MDataProcessor : IDataProcessor
    {
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        DeviceModel DeviceModel;


        /// <summary>
        /// These names match the RTKSensorKey time keys the resolver writes on every GGA sentence.
        /// They are handed to RecordKeySwitch when the device opens.
        /// </summary>
        List<string> UpdataKeys = new List<string>() { "GPS_Hour", "GPS_Minute", "GPS_Second" };
        public void OnOpen(DeviceModel deviceModel)
        {

            RecordKeySwitch.Open(deviceModel, UpdataKeys);
            // The command goes out before the model is stored in the field.
            deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+EXIT\r\n"));
            DeviceModel = deviceModel;


        }


        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            // The date is fixed as yyyy-MM-dd. ToLongTimeString follows the current culture, so
            // the time part can look different on different machines.
            deviceModel.SetDeviceData(RTKSensorKey.PCTime, DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToLongTimeString());

            string vgpsHour = deviceModel.GetDeviceData("GPS_Hour");
            string vgpsMinute = deviceModel.GetDeviceData("GPS_Minute");
            string vgpsSecond = deviceModel.GetDeviceData("GPS_Second");
            string vgpsMillisecond = deviceModel.GetDeviceData("GPS_Millisecond");
            // The millisecond must also be present, although it is not part of the result. The
            // parts are not zero-padded, because the resolver stores parsed numbers. For example,
            // "9", "5" and "3" give "9:5:3". If any part is missing, GPSTime keeps its previous
            // value.
            if (!(string.IsNullOrEmpty(vgpsHour) || string.IsNullOrEmpty(vgpsMinute) || string.IsNullOrEmpty(vgpsSecond) || string.IsNullOrEmpty(vgpsMillisecond)))
            {
                deviceModel.SetDeviceData(RTKSensorKey.GPSTime, vgpsHour + ":" + vgpsMinute + ":" + vgpsSecond);
            }


            string vStatus = deviceModel.GetDeviceData("STATUS");

            int state = 0;

            // An empty or non-integer STATUS gives the no-data text. A value that fits the
            // resolver's long but not int, such as 3000000000, also ends up there.
            if (!string.IsNullOrEmpty(vStatus) && int.TryParse(vStatus, out state))
            {

                string msg = "";
                // Values 0 to 6 each have their own text, shown in Chinese or English by
                // LanguageHelper.
                switch (state)
                {
                    case 0:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "初始化", EN = "Initialization" });
                        break;
                    case 1:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "单点定位", EN = "One-point positioning" });
                        break;
                    case 2:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "码差分", EN = "differential encoding" });
                        break;
                    case 3:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "无效PPS", EN = "Invalid PPS" });
                        break;
                    case 4:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "固定解", EN = "Fixed solution" });
                        break;
                    case 5:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "浮点解", EN = "Floating point solution" });
                        break;
                    case 6:
                        msg = LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "正在估算", EN = "Estimating" });
                        break;
	                     // Any other integer, such as 7 or -1, gets the abnormal-status text
	                     // instead of being left blank.
	                     default:
                        msg= LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "状态值异常", EN = "Abnormal status value" });
                        break;


                }
                deviceModel.SetDeviceData(RTKSensorKey.STATUS_TEXT, msg);
            }
            else
            {
                deviceModel.SetDeviceData(RTKSensorKey.STATUS_TEXT, LanguageHelper.GetResult(new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "无数据", EN = "No Date" }));
            }








            // Like the three blocks below, this copies a value only when it is non-empty. When the
            // source key is empty, the display key keeps its last value rather than being cleared.
            string vvGPSV = deviceModel.GetDeviceData("GroundVelocitykm");
            if (!string.IsNullOrEmpty(vvGPSV))
            {
                deviceModel.SetDeviceData(RTKSensorKey.GPSV, vvGPSV);
            }



            // The RTKYaw, RTKDistance and RTKHeight keys are not written by
            // GPS_RTK_M_ProtocolResolver. The Diff display keys stay unset until some other code
            // fills them.
            string vvRTKYaw = deviceModel.GetDeviceData("RTKYaw");
            if (!string.IsNullOrEmpty(vvRTKYaw))
            {
                deviceModel.SetDeviceData(RTKSensorKey.DiffYaw, vvRTKYaw);
            }



            string vvRTKDistance = deviceModel.GetDeviceData("RTKDistance");
            if (!string.IsNullOrEmpty(vvRTKDistance))
            {
                deviceModel.SetDeviceData(RTKSensorKey.DiffDistance, vvRTKDistance);
            }

            string vRTKHeight = deviceModel.GetDeviceData("RTKHeight");
            if (!string.IsNullOrEmpty(vRTKHeight))
            {
                deviceModel.SetDeviceData(RTKSensorKey.DiffHeight, vRTKHeight);
            }

        }
    }
}
