/*
 * Drives one sensor through a shared DeviceModel. OnOpen registers the keys "A0" to "DB" with
 * RecordKeySwitch, stores the model and starts a background polling thread. While the running flag
 * is set, the thread waits out the shared pause flag, sends every command in the shared read list,
 * and then requests the version, magnetometer type, serial number and scale registers if the model
 * does not yet hold them. OnUpdate turns the raw register strings, which the model stores under
 * hex keys, into readings under WT635_7DTSensorKey keys. OnClose clears the flag, so the loop
 * stops after its current pass.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    public class WT635_7DT_485DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Receives the model and the key list in OnOpen. Nothing else in this class uses it
        /// afterwards.
        /// </summary>
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /**
        * 设备数据
        */
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// Filled by OnOpen with 60 two-digit uppercase hex strings. Each OnOpen call appends to
        /// the list and never clears it, so a second call adds the same 60 keys again.
        /// </summary>
        private List<string> UpdateKeys = new List<string>();

        /**
          * 打开设备回调方法
          */
        public void OnOpen(DeviceModel deviceModel)
        {
            // 0xDC - 0xA0 = 60 iterations, so the key range runs from "A0" up to and including
            // "DB", which is the block OnUpdate decodes as measurement data.
            for (int tempI = 0xA0; tempI < 0xDC; tempI++)
            {
                // The format "X2" gives uppercase, zero-padded text such as 0xA0 → "A0". This
                // matches how OnUpdate spells the keys in GetDeviceData.
                UpdateKeys.Add(String.Format("{0:X2}", tempI));
            }

            // The key list is complete before it is handed over, so it is built first.
            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            // DeviceModel must be assigned before the thread starts, because ReadDataThread reads
            // it on its first pass.
            DeviceModel = deviceModel;
            // A background thread does not keep the process alive. It is not joined anywhere;
            // OnClose only lowers the flag.
            Thread thread = new Thread(ReadDataThread);
            thread.IsBackground = true;
            // Set before Start so the loop condition is already true when the thread first checks
            // it.
            ReadDataThreadRuning = true;
            thread.Start();
        }
        /// <summary>
        /// Loop flag for ReadDataThread. OnOpen sets it and OnClose clears it.
        /// </summary>
        private bool ReadDataThreadRuning = false;
        /**
         * 自动读取数据
         */
        private void ReadDataThread()
        {
            // Each pass sends the shared command list and then the one-shot register requests. The
            // loop checks the flag only between passes, so after OnClose a pass in progress still
            // runs to its end.
            while (ReadDataThreadRuning)
            {
                // Any exception in a pass, such as a missing or non-numeric "ADDR" value reaching
                // byte.Parse in the helper methods, lands in the catch below. The loop then
                // carries on after one AutoReadInterval.
                try
                {
                    //判断是不是上传的，不上传，就不读了.
                    while (DataProcessorContext.AutoReadPause)
                    {
                        // Polls the shared pause flag once per second. Nothing is sent while it
                        // stays set.
                        Thread.Sleep(1000);
                    }
                    // The count is read again on every iteration, so entries added to or removed
                    // from the shared list during a pass change how far the loop goes.
                    for (int tempI = 0; tempI < DataProcessorContext.ReadCmdList.Count; tempI++)
                    {
                        CmdBean tempCmd = DataProcessorContext.ReadCmdList[tempI];
                        // Builds the bytes for one command from its text, hex flag and newline
                        // flag, using the model's DeviceData. The remaining arguments are passed
                        // as null and 0.
                        byte[] tempWriteBytes = CommandUtils.GenerationCmd(tempCmd.sendData, tempCmd.sendHex, tempCmd.sendNewLine, DeviceModel.DeviceData, null, null,
                                                  null, 0);
                        // The interval from the shared context goes to SendProtocolData with each
                        // command.
                        DeviceModel.SendProtocolData(tempWriteBytes, DataProcessorContext.AutoReadInterval);
                    }
                    // The four helpers below send a request only while their target keys are still
                    // absent from the model. Once the device has answered, later passes send only
                    // the command list.
                    ReadVersionNumberReg(DeviceModel);
                    ReadMagType(DeviceModel);
                    ReadSerialNumberReg(DeviceModel);
                    // The helpers are called in a fixed order; the version, mag-type and scale
                    // helpers each pause 20 ms after sending.
                    ReadSCALEL(DeviceModel);
                }
                catch (Exception e)
                {
                    // Waits one interval before the next attempt, so a pass that keeps failing
                    // does not spin.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }
        }

        /**
         * 获取固件版本和算法版本的信息
         * [0-3] 0x0F 版本
         * [4-6] 0x07 IMU芯片
         * [7-15] 0x00 预留
         * [16] IMU芯片，1代表ICM20609  2代表ICM40609
         * [17-21] 算法版本号
         * [22-24] 固件版本号
         */
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Register 0x2E holds the low half of the version. Once the model has it, no request
            // is sent.
            var tempVersionNumberData = deviceModel.GetDeviceData("2E");
            if (tempVersionNumberData == null)
            {
                // Asks for two registers starting at 0x2E (0x2E and 0x2F) from the station address
                // stored under "ADDR". OnUpdate needs both halves before it sets VersionNumber.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 0x02), -1);
                // Short pause after the request before the thread moves on to the next helper.
                Thread.Sleep(20);
                return;
            }
        }

        /// <summary>
        /// The chip ID is six registers, 0x7F to 0x84. Presence is checked only at the first (7F)
        /// and fourth (82) positions.
        /// </summary>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            var tempData7F = deviceModel.GetDeviceData("7F");
            var tempData82 = deviceModel.GetDeviceData("82");
            // A request goes out only when both checked keys are missing. If either one is
            // present, no request is sent.
            if (tempData7F == null && tempData82 == null)
            {
                // Six registers from 0x7F cover 0x7F to 0x84, the block OnUpdate concatenates into
                // SerialNumber. Unlike the other helpers, this one does not sleep afterwards.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 0x06), -1);
            }
        }

        /// <summary>
        /// Only lowers the loop flag. The thread ends on its own once it next checks the flag;
        /// until then it may still be sleeping in the pause wait.
        /// </summary>
        public void OnClose()
        {
            // Has no effect on a thread that is waiting in the AutoReadPause loop until that pause
            // ends.
            ReadDataThreadRuning = false;
        }

        /// <summary>
        /// Turns the raw register values held in the model into derived keys. Each group writes its
        /// outputs only when all of its inputs are present, so a missing register leaves the
        /// earlier derived value in place. The scale groups run before the IMU groups so that the
        /// acceleration and angular-rate groups read scales written earlier in this same call.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            var versionLow = deviceModel.GetDeviceData("2E");
            var versionHigh = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(versionLow) && !string.IsNullOrEmpty(versionHigh))
            {
                // 之前的设备，版本号是 固定值，现在是：
                //[0-3] 0x0F 版本
                //[4-6] 0x07 IMU芯片
                //[7-15] 0x00 预留
                //[16] IMU芯片，1代表ICM20609  2代表ICM40609
                //[17-21] 算法版本号
                //[22-24] 固件版本号
                //若[0-3]等于8，则表示读取到的版本号为新版本号的格式
                //若等于0或者15，表示读到的为老版本号的格式
                ushort version = (ushort)short.Parse(versionLow);
                // Each register text is parsed as a signed short and cast to ushort, so "-1"
                // becomes 0xFFFF. The two little-endian byte pairs are joined with 2E first, so 2E
                // forms the low 16 bits of the UInt32. The result is written out in base 2 without
                // leading zeros.
                string versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((ushort)short.Parse(versionLow)).Concat(BitConverter.GetBytes((ushort)short.Parse(versionHigh))).ToArray(), 0), 2);
                // Pads the binary text to exactly 32 characters, so the character index equals 31
                // minus the bit number. Index 0 is then the top bit of the 2F register.
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
                // With the top bit set, the value is read as three bit fields. When it is clear,
                // the low register alone is shown as an unsigned number.
                if (versionBits.StartsWith("1"))
                {
                    // Characters 1 to 17 (17 bits) form the first part. For example, if those bits
                    // hold 1, the next 6 hold 2 and the last 8 hold 3, the text becomes "1.2.3".
                    string versionText = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    // Characters 18 to 23, six bits, form the middle part.
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                    // Characters 24 to 31, the low byte of the 2E register, form the last part.
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.VersionNumber, versionText);
                }
                else
                {
                    // Old format: only the low register, shown as unsigned, so a stored "-1"
                    // displays as 65535.
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.VersionNumber, version.ToString());
                }
            }

            //芯片ID（RO，0x7F ~ 0x84）
            var temp7F = deviceModel.GetDeviceData("7F");
            // All six chip-ID registers must be present before the text is built.
            var temp80 = deviceModel.GetDeviceData("80");
            var temp81 = deviceModel.GetDeviceData("81");
            var temp82 = deviceModel.GetDeviceData("82");
            var temp83 = deviceModel.GetDeviceData("83");
            var temp84 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(temp7F) && !string.IsNullOrEmpty(temp80) &&
                                                        !string.IsNullOrEmpty(temp81)
                                                        && !string.IsNullOrEmpty(temp82) && !string.IsNullOrEmpty(temp83)
                                                        && !string.IsNullOrEmpty(temp84))
            {
                // Each register becomes two bytes in BitConverter order, and the registers are
                // kept in order from 7F to 84, giving 12 bytes. On a little-endian machine a
                // register value of 0x4241 contributes 0x41 and then 0x42.
                List<byte> tempList = Enumerable.Concat(Enumerable.Concat(Enumerable.Concat(Enumerable.Concat(Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp7F)), BitConverter.GetBytes(short.Parse(temp80))), BitConverter.GetBytes(short.Parse(temp81))), BitConverter.GetBytes(short.Parse(temp82))), BitConverter.GetBytes(short.Parse(temp83))), BitConverter.GetBytes(short.Parse(temp84))).ToList();
                byte[] tempList1 = tempList.ToArray();
                // The 12 bytes are decoded with Encoding.Default, so the resulting text depends on
                // that encoding. Zero bytes stay in the string as characters.
                string tempStrValue = Encoding.Default.GetString(tempList1);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.SerialNumber, tempStrValue);
            }

            // 时间（RO，读时两个寄存器同时拉高对应BIT，写时只写高两字节0xAAAA） 
            var temp30 = deviceModel.GetDeviceData("30");
            // The time needs all four registers from 0x30 to 0x33.
            var temp31 = deviceModel.GetDeviceData("31");
            var temp32 = deviceModel.GetDeviceData("32");
            var temp33 = deviceModel.GetDeviceData("33");
            if (!string.IsNullOrEmpty(temp30) && !string.IsNullOrEmpty(temp31) &&
                !string.IsNullOrEmpty(temp32) && !string.IsNullOrEmpty(temp33))
            {
                // Only the low byte of 0x30 is added to 2000. The cast to byte drops the high
                // byte.
                int tempYear = 2000 + (byte)int.Parse(temp30);
                // The high byte of the same register is the month.
                byte tempMonth = (byte)((int.Parse(temp30) >> 8));
                // Day is the low byte of 0x31 and hour is its high byte.
                byte tempDay = (byte)(int.Parse(temp31));
                byte tempHour = (byte)((int.Parse(temp31) >> 8));
                // For example, 0x32 holding 0x1E0F (7695) gives minute 0x0F = 15 and second 0x1E =
                // 30.
                byte tempMinute = (byte)((int.Parse(temp32)));
                byte tempSecond = (byte)((int.Parse(temp32) >> 8));
                // Milliseconds are padded to three digits (7 → "007"). The other fields are not
                // padded, so a value can read like "5-3-1 8:7:9.007".
                string tempMSeconds = (int.Parse(temp33)).ToString("000");
                deviceModel.SetDeviceData(WT635_7DTSensorKey.ChipTime, string.Format("{0}-{1}-{2} {3}:{4}:{5}.{6}", tempYear, tempMonth, tempDay, tempHour, tempMinute, tempSecond, tempMSeconds));
            }

            // 温度刻度（RO，0x3F 0x40） 设备温度刻度系数，
            //使用32位数，表示温度计算公式，假定为低AX+B，当值为2147483647 时，B为空，B=0.
            //组成方式，等于0x40 高16位 | 0x3F 的底16位
             var temp3F = deviceModel.GetDeviceData("3F");
            // 0x3F supplies the low 16 bits and 0x40 the high 16 bits. For example, 3F = "16960"
            // and 40 = "15" combine to 15 × 65536 + 16960 = 1000000.
            var temp40 = deviceModel.GetDeviceData("40");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                // Stored as the raw 32-bit integer text with no division applied.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.TemperatureSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            // The same two-register pattern repeats for the acceleration scales: 0x41/0x42 for X,
            // then 0x43/0x44 for Y and 0x45/0x46 for Z. The temp3F/temp40 variables are reused
            // only as low/high holders.
            temp3F = deviceModel.GetDeviceData("41");
            temp40 = deviceModel.GetDeviceData("42");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                // AccX further down reads this value back as its divisor.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccXSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("43");
            temp40 = deviceModel.GetDeviceData("44");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccYSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("45");
            temp40 = deviceModel.GetDeviceData("46");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccZSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            // Angular-rate scales follow in the same layout: 0x47/0x48 for X, then 0x49/0x4A and
            // 0x4B/0x4C.
            temp3F = deviceModel.GetDeviceData("47");
            temp40 = deviceModel.GetDeviceData("48");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                // AsX reads this value back as its divisor.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsXSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("49");
            temp40 = deviceModel.GetDeviceData("4A");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsYSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("4B");
            temp40 = deviceModel.GetDeviceData("4C");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsZSCALEH, BitConverter.ToInt32(tempList, 0).ToString());
            }

            // 器件IMU数据
            //XA X轴加速度（32位数，ACC刻度系数，单位为G，精度为1）
            //YA Y轴加速度（32位数，ACC刻度系数，单位为G，精度为1）
            //ZA Z轴加速度（32位数，ACC刻度系数，单位为G，精度为1）
            temp3F = deviceModel.GetDeviceData("A0");
            // A0 is the low and A1 the high half of the signed 32-bit X acceleration. The scale is
            // the AccXSCALEH value stored above, possibly in this same call.
            temp40 = deviceModel.GetDeviceData("A1");
            var tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccXSCALEH);
            // A zero scale skips the group. Division by a double zero would otherwise store
            // Infinity or NaN text. int.Parse throws if the stored scale text is not an integer.
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                // For example, a raw value of 2000000 with scale 1000000 gives "2.000". The f3
                // format rounds to three decimals.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccX, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }
            temp3F = deviceModel.GetDeviceData("A2");
            temp40 = deviceModel.GetDeviceData("A3");
            // Y uses A2/A3 with its own scale key, and Z below uses A4/A5.
            tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccYSCALEH);
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccY, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }
            temp3F = deviceModel.GetDeviceData("A4");
            temp40 = deviceModel.GetDeviceData("A5");
            tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccZSCALEH);
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AccZ, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }

            //XS X轴角速度（32位数，ASC刻度系数 单位为度每秒，精度为1）
            //YS Y轴角速度（32位数，ASC刻度系数 单位为度每秒，精度为1）
            //ZS Z轴角速度（32位数，ASC刻度系数 单位为度每秒，精度为1）
            temp3F = deviceModel.GetDeviceData("A6");
            // Angular rate uses the same pattern: A6/A7 for X, A8/A9 for Y and AA/AB for Z, each
            // divided by its As*SCALEH value.
            temp40 = deviceModel.GetDeviceData("A7");
            tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsXSCALEH);
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsX, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }
            temp3F = deviceModel.GetDeviceData("A8");
            temp40 = deviceModel.GetDeviceData("A9");
            tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsYSCALEH);
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsY, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }
            temp3F = deviceModel.GetDeviceData("AA");
            temp40 = deviceModel.GetDeviceData("AB");
            tempScale = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsZSCALEH);
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(tempScale) && int.Parse(tempScale) != 0)
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AsZ, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(tempScale)).ToString("f3"));
            }

            //XMAG           X轴磁场（16位数，MAG刻度系数，原始数据 转换功能在 验算工具的“其它”页中 )
            //YMAG           Y轴磁场（16位数，MAG刻度系数，原始数据 转换功能在 验算工具的“其它”页中)
            //ZMAG           Z轴磁场（16位数，MAG刻度系数，原始数据 转换功能在 验算工具的“其它”页中)
            temp3F = deviceModel.GetDeviceData("AC");
            temp40 = deviceModel.GetDeviceData("AD");
            var temp41 = deviceModel.GetDeviceData("AE");
            // The magnetometer type comes from register 0x72, which ReadMagType requests. Until it
            // arrives, none of the four field keys is set.
            var magType = deviceModel.GetDeviceData("72");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(temp41) &&
                !string.IsNullOrEmpty(magType))
            {
                // The type is passed with each single-register raw value to
                // DipSensorMagHelper.GetMagToUt, which produces the converted value.
                short magTypeShort = short.Parse(magType);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HX, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp3F)).ToString("f3"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HY, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp40)).ToString("f3"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HZ, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp41)).ToString("f3"));
                // The total field is the square root of the sum of the three converted components
                // squared, rounded to 2 decimals and then formatted with f3, so the last digit is
                // always 0. For example, 3, 4 and 0 give "5.000".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HM, Math.Round(Math.Sqrt(Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp3F)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp40)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(temp41)), 2)), 2).ToString("f3"));
            }

            //AngleX X轴翻滚角（32位数带符号，ASC/1000.0   )
            //AngleY Y轴俯仰角（32位数带符号，ASC/1000.0）
            //AngleZ Z轴航向角（32位数带符号，ASC/1000.0）
            temp3F = deviceModel.GetDeviceData("AF");
            // Each angle is a signed 32-bit value from a low/high pair: AF/B0 for X, B1/B2 for Y
            // and B3/B4 for Z.
            temp40 = deviceModel.GetDeviceData("B0");
            // A constant, so the emptiness check on it in each angle group always passes.
            string angleDivisor = "1000.0";
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(angleDivisor))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                // For example, 45123 / 1000.0 gives "45.123", and -90000 gives "-90.000".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AngleX, ((BitConverter.ToInt32(tempList, 0)) / double.Parse(angleDivisor)).ToString("f3"));
            }
            // Y angle from B1 (low) and B2 (high), on the same scale.
            temp3F = deviceModel.GetDeviceData("B1");
            temp40 = deviceModel.GetDeviceData("B2");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(angleDivisor))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(
                    WT635_7DTSensorKey.AngleY,
                    ((BitConverter.ToInt32(tempList, 0)) / double.Parse(angleDivisor)).ToString("f3"));
            }
            // Z angle from B3 (low) and B4 (high), on the same scale.
            temp3F = deviceModel.GetDeviceData("B3");
            temp40 = deviceModel.GetDeviceData("B4");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(angleDivisor))
            {
                byte[] tempList = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(
                    WT635_7DTSensorKey.AngleZ,
                    ((BitConverter.ToInt32(tempList, 0)) / double.Parse(angleDivisor)).ToString("f3"));
            }

            //T 芯片温度（32位数带符号，T/100.0）
            var tempT = deviceModel.GetDeviceData("B5");
            // A fixed divisor placed in the reused variable, so its emptiness check always passes.
            temp40 = "100.0";
            if (!string.IsNullOrEmpty(tempT) && !string.IsNullOrEmpty(temp40))
            {
                // B5 alone is parsed and divided. For example, "2534" becomes "25.34".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.T, (double.Parse(tempT) / double.Parse(temp40)).ToString("f2"));
            }

            //气压和高度
            // P 大气压（32位无符号数带符号，Pa，与高度计算联合使用）

            //H 高度（32位数带符号，原始数据除以100.0，单位m)
            temp3F = deviceModel.GetDeviceData("B6");
            // B6/B7 form the pressure and B8/B9 the height, each as a low/high signed 32-bit pair.
            // Neither is written unless all four registers are present.
            temp40 = deviceModel.GetDeviceData("B7");
            temp41 = deviceModel.GetDeviceData("B8");
            var temp42 = deviceModel.GetDeviceData("B9");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) && !string.IsNullOrEmpty(temp41) && !string.IsNullOrEmpty(temp42))
            {
                byte[] temp47 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                byte[] temp48 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp41)), BitConverter.GetBytes(short.Parse(temp42))).ToArray();
                // Pressure is stored as the raw signed 32-bit integer.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.P, BitConverter.ToInt32(temp47, 0).ToString());
                // For example, 12345 becomes "123.45". With no format string, a whole result shows
                // no decimals, so 100 becomes "1".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.H, (BitConverter.ToInt32(temp48, 0) / 100.0d).ToString());
            }

            //四元数
            //Q 0 四元数0（16位数带符号，Q0/32768.0，原始值要进行处理，处理成符号位+1，然后去除符号位后计算）
            //Q 1 四元数1（16位数带符号，Q1/32768.0，原始值要进行处理，处理成符号位+1，然后去除符号位后计算）
            //Q 2 四元数2（16位数带符号，Q2/32768.0，原始值要进行处理，处理成符号位+1，然后去除符号位后计算）
            //Q 3 四元数3（16位数带符号，Q3/32768.0，原始值要进行处理，处理成符号位+1，然后去除符号位后计算）
            temp3F = deviceModel.GetDeviceData("BD");
            // The four quaternion components are single registers BD to C0, each read as a signed
            // short.
            temp40 = deviceModel.GetDeviceData("BE");
            temp41 = deviceModel.GetDeviceData("BF");
            temp42 = deviceModel.GetDeviceData("C0");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(temp41) && !string.IsNullOrEmpty(temp42))
            {
                // Dividing by 32768 maps the short range onto [-1, 1). For example, -16384 becomes
                // "-0.50000" and 32767 becomes "0.99997".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q0, (((short.Parse(temp3F)) / 32768.0)).ToString("f5"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q1, (((short.Parse(temp40)) / 32768.0)).ToString("f5"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q2, (((short.Parse(temp41)) / 32768.0)).ToString("f5"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q3, (((short.Parse(temp42)) / 32768.0)).ToString("f5"));
            }

            //码盘和杆臂
            //GYRODOMETER      码盘数据（32位数带符号，原始数据）
            temp3F = deviceModel.GetDeviceData("C1");
            // The encoder count is the signed 32-bit pair C1 (low) and C2 (high), stored unscaled.
            temp40 = deviceModel.GetDeviceData("C2");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] temp45 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Encoder, BitConverter.ToInt32(temp45, 0).ToString());
            }

            //XYZ              杆臂数据（32位数带符号，单位mm。处理时需要根据MODBUS协议，分别计算X，Y，Z的值，值越小越好）
            temp3F = deviceModel.GetDeviceData("C3");
            // The lever-arm components are three signed 32-bit pairs, C3/C4, C5/C6 and C7/C8,
            // stored without scaling.
            temp40 = deviceModel.GetDeviceData("C4");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] temp45 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.XComponent, BitConverter.ToInt32(temp45, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("C5");
            temp40 = deviceModel.GetDeviceData("C6");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] temp45 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.YComponent, BitConverter.ToInt32(temp45, 0).ToString());
            }
            temp3F = deviceModel.GetDeviceData("C7");
            temp40 = deviceModel.GetDeviceData("C8");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40))
            {
                byte[] temp45 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.ZComponent, BitConverter.ToInt32(temp45, 0).ToString());
            }


            //位置和姿态
            //POSLON           经度（32位数带符号，55555041.80306394除以10000000，可知度数，剩余值乘以60，可知分，剩余值乘以60，可知秒.）
            //POSLAT           纬度（32位数带符号，55555041.80306394除以10000000，可知度数，剩余值乘以60，可知分，剩余值乘以60，可知秒）
            //HEIGHT           海拔（16位数带符号，原始数据取反/100.0，单位m）
            //YAW              姿态偏航
            temp3F = deviceModel.GetDeviceData("D0");
            // Longitude comes from D0/D1 and latitude from D2/D3, each a signed 32-bit value with
            // the first register as its low half.
            temp40 = deviceModel.GetDeviceData("D1");
            temp41 = deviceModel.GetDeviceData("D2");
            temp42 = deviceModel.GetDeviceData("D3");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(temp41) && !string.IsNullOrEmpty(temp42))
            {
                var temp47 = BitConverter.ToInt32(Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp3F)), BitConverter.GetBytes(short.Parse(temp40))).ToArray(), 0);
                var temp48 = BitConverter.ToInt32(Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp41)), BitConverter.GetBytes(short.Parse(temp42))).ToArray(), 0);
                // The coordinate is whole degrees × 1e7 plus minutes × 1e5. For 1213456789, the
                // degrees are 121 and the remainder 3456789 divided by 1e5 gives 34.56789 minutes,
                // so the decimal-degree form is 121 + 34.56789 / 60. For negative values, the sign
                // is written once in front and both parts use the magnitude.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Lon, (temp47 < 0 ? "-" : "") + Math.Abs(temp47 / 10000000) + "° " + (Math.Abs(temp47 % 10000000) / 100000.0d).ToString("f5"));
                // The decimal form adds integer-division degrees to the remainder turned into
                // minutes and divided by 60. C# truncates toward zero and the remainder keeps the
                // dividend's sign, so -1213456789 gives -121 - 34.56789/60 = "-121.576131".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.LonDeg, (temp47 / 10000000 + temp47 % 10000000 / 100000.0d / 60).ToString("f6"));
                // Latitude text is built the same way from the D2/D3 value.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Lat, (temp48 < 0 ? "-" : "") + Math.Abs(temp48 / 10000000) + "° " + (Math.Abs(temp48 % 10000000) / 100000.0d).ToString("f5"));
                // Decimal latitude uses the same sign-preserving arithmetic.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.LatDeg, (temp48 / 10000000 + temp48 % 10000000 / 100000.0d / 60).ToString("f6"));
            }


            // D4 to D7 are required together. D4 alone gives the height, D5 alone gives the yaw,
            // and D6/D7 are paired for GPSV.
            temp3F = deviceModel.GetDeviceData("D4");
            temp40 = deviceModel.GetDeviceData("D5");
            temp41 = deviceModel.GetDeviceData("D6");
            temp42 = deviceModel.GetDeviceData("D7");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(temp41) && !string.IsNullOrEmpty(temp42))
            {
                // D6 is the low and D7 the high half of the signed 32-bit value used for GPSV.
                byte[] temp47 = Enumerable.Concat(BitConverter.GetBytes(short.Parse(temp41)), BitConverter.GetBytes(short.Parse(temp42))).ToArray();
                // D4 is read as a signed short and divided by 10, so "-125" becomes "-12.500".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.GPSHeight, (short.Parse(temp3F) / 10.0d).ToString("f3"));
                // Reinterprets the D5 short as unsigned, so a stored "-1" becomes 65535 and the
                // yaw stays non-negative.
                var s = BitConverter.ToUInt16(BitConverter.GetBytes(short.Parse(temp40)), 0);
                // For example, 65535 / 100 gives "655.350", and 9000 gives "90.000".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.GPSYaw, (uint.Parse(s.ToString()) / 100.0d).ToString("f3"));
                // The paired value is divided by 10, so 1234 gives "123.400".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.GPSV, (BitConverter.ToInt32(temp47, 0) / 10.0d).ToString("f3"));
            }

            //SN               累计捕获卫星数量
            //PDOP             卫星精度因子
            //HDOP             水平精度因子
            //VDOP             垂直精度因子
            temp3F = deviceModel.GetDeviceData("D8");
            // D8 to DB are required together. D8 is stored as a whole number and D9 to DB are each
            // divided by 100.
            temp40 = deviceModel.GetDeviceData("D9");
            temp41 = deviceModel.GetDeviceData("DA");
            temp42 = deviceModel.GetDeviceData("DB");
            if (!string.IsNullOrEmpty(temp3F) && !string.IsNullOrEmpty(temp40) &&
                !string.IsNullOrEmpty(temp41) && !string.IsNullOrEmpty(temp42))
            {
                // f0 on a short prints the integer with no decimals.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.SN, (short.Parse(temp3F)).ToString("f0"));
                // For example, "150" becomes "1.50".
                deviceModel.SetDeviceData(WT635_7DTSensorKey.PDOP, (short.Parse(temp40) / 100.0d).ToString("f2"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HDOP, (short.Parse(temp41) / 100.0d).ToString("f2"));
                deviceModel.SetDeviceData(WT635_7DTSensorKey.VDOP, (short.Parse(temp42) / 100.0d).ToString("f2"));
            }

            //差分航向偏角
            short tempDiffX = 0;
            // These locals only receive the out values. Their names do not match the registers
            // they later hold.
            short tempDiffY = 0;
            short tempDiffZ = 0;
            short tempRtkR = 0;
            short tempRtkM = 0;
            short tempDiffYaw = 0;
            // The short-circuit && stops at the first read that returns false, and then none of
            // the three keys is written. CD is not among the six registers read.
            if (deviceModel.GetDeviceDataToShort("C9", out tempDiffX)
                && deviceModel.GetDeviceDataToShort("CA", out tempDiffY) && deviceModel.GetDeviceDataToShort("CB", out tempDiffZ) && deviceModel.GetDeviceDataToShort("CC", out tempRtkR)
                && deviceModel.GetDeviceDataToShort("CE", out tempRtkM) && deviceModel.GetDeviceDataToShort("CF", out tempDiffYaw))
            {
                // DiffX pairs C9 (low) with CA (high) as a signed 32-bit value.
                var diffX = BitConverter.ToInt32(Enumerable.Concat(BitConverter.GetBytes(tempDiffX), BitConverter.GetBytes(tempDiffY)).ToArray(),
                    0);
                // DiffY pairs CB (low) with CC (high).
                var diffY = BitConverter.ToInt32(Enumerable.Concat(BitConverter.GetBytes(tempDiffZ), BitConverter.GetBytes(tempRtkR)).ToArray(),
                    0);
                // DiffZ pairs CE (low) with CF (high).
                var diffZ = BitConverter.ToInt32(Enumerable.Concat(BitConverter.GetBytes(tempRtkM), BitConverter.GetBytes(tempDiffYaw)).ToArray(),
                    0);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.DiffX, diffX.ToString());
                deviceModel.SetDeviceData(WT635_7DTSensorKey.DiffY, diffY.ToString());
                deviceModel.SetDeviceData(WT635_7DTSensorKey.DiffZ, diffZ.ToString());
            }

            // The four status registers DC to DF are checked independently. Each is stored as its
            // short value when its own read succeeds, reusing the locals declared above.
            if (deviceModel.GetDeviceDataToShort("DC", out tempDiffX))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.RtkRStatus, tempDiffX.ToString());
            }
            if (deviceModel.GetDeviceDataToShort("DD", out tempDiffY))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.RtkMStatus, tempDiffY.ToString());
            }
            if (deviceModel.GetDeviceDataToShort("DE", out tempDiffZ))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Net4gStatus, tempDiffZ.ToString());
            }

            // DF is stored under DiffYaw as an unscaled short.
            if (deviceModel.GetDeviceDataToShort("DF", out tempRtkR))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.DiffYaw, tempRtkR.ToString());
            }
        }

        /// <summary>
        /// Register 0x72 feeds the magnetometer conversion in OnUpdate. A request is sent only
        /// while the model has no value for it.
        /// </summary>
        private void ReadMagType(DeviceModel deviceModel)
        {
            var magType = deviceModel.GetDeviceData("72");
            if (magType == null)
            {
                // Asks for the single register 0x72 from the station address under "ADDR".
                // byte.Parse throws if that text is missing or outside 0 to 255.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x72, 0x01), -1);
                // The same 20 ms pause that follows the version request.
                Thread.Sleep(20);
                return;
            }
        }
        /// <summary>
        /// Covers the scale block that OnUpdate combines, from 0x3F to 0x4C. A request goes out if
        /// either end of the block is missing.
        /// </summary>
        private void ReadSCALEL(DeviceModel deviceModel)
        {
            var temp3F = deviceModel.GetDeviceData("3F");
            var temp4c = deviceModel.GetDeviceData("4C");
            if (temp3F == null || temp4c == null)
            {
                // 0x0E = 14 registers starting at 0x3F end at 0x3F + 13 = 0x4C, the two keys
                // tested above. This covers the temperature, acceleration and angular-rate scale
                // pairs.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x3F, 0x0E), -1);
                // Pauses after the request like the other helpers. The method is the last step of
                // a pass, so the next pass starts after this sleep.
                Thread.Sleep(20);
                return;
            }
        }
    }
}
