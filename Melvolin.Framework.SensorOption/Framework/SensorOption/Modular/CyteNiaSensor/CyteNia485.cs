/*
 * Describes the CyteNia485 sensor to the framework as one ZalneTecOption. The option covers the
 * frame resolver and processor types, a multi-device serial connection with two baud rates, an
 * SPModbus16Searcher, text and CSV recorders, a main view plus a raw-data view, one read command
 * and the upgrade commands. Each call to GetSensorOption builds fresh option objects. All of them
 * draw on the same class-level fields, so the baud list, the types, the listener key and the
 * recorder keys agree across the device, connection and searcher settings.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.SensorOption.Modular.CyteNiaSensor.Controls;

namespace Melvolin.Framework.SensorOption.Modular.CyteNiaSensor
{

    public class CyteNia485 : ISensor
    {
        public string Model = "深松-485";

        /// <summary>
        /// This one list is given to both SerialPortOption.SupportBauds and SearcherOption.Bauds.
        /// The 9600 set separately as DefaultBaud is one of its entries.
        /// </summary>
        private List<int> Bauds = new List<int>() { 9600, 115200 };

        /// <summary>
        /// Given to both DeviceOption and SearcherOption from this single field, so changing it
        /// here changes both.
        /// </summary>
        public string ListenerKey = "34";

        /// <summary>
        /// These are passed as Type values, not instances. The resolver and processor types go to
        /// both DeviceOption and SearcherOption, while the configurator type goes only to the
        /// returned ZalneTecOption.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        private Type DataProcessorType = typeof(CyteNia485_DataProcessor);
        private Type ConfiguratorType = typeof(CyteNia_485Configurator);
        /// <summary>
        /// The same list object goes to both recorders. Its order (Angle, Depth, Length,
        /// SerialNumber) differs from the main view's order, and Angle has no suffix here while the
        /// view adds °.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption() { Key = CyteNiaSensorKey.Angle ,Name = AppStrings.Angle.ToString() },
             new CalcOption() { Key = CyteNiaSensorKey.Depth ,Name = AppStrings.Depth.ToString(),Suffix="cm" },
            new CalcOption() { Key = CyteNiaSensorKey.Length ,Name = AppStrings.Length.ToString(),Suffix="cm" },
            new CalcOption() { Key = CyteNiaSensorKey.SerialNumber ,Name = AppStrings.ToolNoTips.ToString() }
        };
        public ZalneTecOption GetSensorOption()
        {
            var DeviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };

            // The default id is the hex text "0x50", kept as a string rather than a number.
            var ConnectionOption = new ConnectionOption
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };

            // A new searcher instance is created on every call.
            AbsSearcher Searcher = new SPModbus16Searcher();

            SearcherOption SearcherOption = new SearcherOption
            {
                Bauds = Bauds,

                ProtocolResolverType = ProtocolResolverType,

                DataProcessorType = DataProcessorType,

                ListenerKey = ListenerKey,

            };

            var RecorderList = GetRecorders();
            var ViewContainerConfig = GetViewContainerConfig();



            //升级配置
            var upgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
            };







            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = DeviceOption,
                ConnectionOption = ConnectionOption,
                SearcherOption = SearcherOption,
                Searcher = Searcher,
                RecorderList = RecorderList,
                ViewContainerConfig = ViewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = upgradeOption,
                ReadCmdList = new List<CmdBean>() {
                    new CmdBean{
                        // The only read command. Like UnlockCmd and RestartCmd above, it is hex
                        // text with ${ADDR} and ${CRC16} placeholders rather than final bytes.
                        sendData="${ADDR} 03 00 42 00 16 ${CRC16}",
                        sendHex=true
                    }
                }
            };
        }

        /// <summary>
        /// The text recorder comes first, then the CSV recorder. Each has its own RecordConfig, but
        /// both RecordKeys refer to the Keys field.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            var recorderList = new List<AbsRecorder>();
            recorderList.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            recorderList.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            return recorderList;
        }

        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList has no new, so this collection initializer calls Add on the list
            // ViewContainerOption already holds: the main view first, then UOriginalDataView. If
            // that list were null, this would throw NullReferenceException.
            return new ViewContainerOption
            {

                DataViewList =
                {
                    new CyteNiaTitMainView {
                        // The main view lists its own CalcOption items instead of Keys, so its
                        // labels, order and suffixes can change without affecting the recorders.
                        TitMainViewOption= new TitMainViewOption
                        {
                            Protocol= ZalneTecProtocol.TIT_MODBUS16_2BYTE,
                            Title = AppStrings.MainTips.ToString(),
                            Items =new List<CalcOption>()
                            {
                                new CalcOption(){ Key=CyteNiaSensorKey.Angle,Name=AppStrings.Angle.ToString()+"",Suffix="°" },
                                new CalcOption(){ Key=CyteNiaSensorKey.Length,Name=AppStrings.Length.ToString()+"" ,Suffix="cm"},
                                new CalcOption(){ Key=CyteNiaSensorKey.Depth,Name=AppStrings.Depth.ToString()+"",Suffix="cm" },
                                new CalcOption(){ Key=CyteNiaSensorKey.SerialNumber,Name=AppStrings.ToolNoTips.ToString()+"",Suffix="" }
                            }
                        }
                    },
                       new UOriginalDataView()
                }
            };
        }
    }
}
