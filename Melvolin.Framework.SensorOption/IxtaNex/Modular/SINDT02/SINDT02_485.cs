/*
 * Builds the complete option set for the SINDT02-485 sensor: parsing types, serial connection
 * defaults, a bus searcher, text and CSV recorders, the data views, firmware-upgrade commands and
 * one read command. GetSensorOption assembles all of it into one ZalneTecOption and calls
 * GetRecorders and GetViewContainerConfig for the larger pieces. The instance fields are the
 * shared state. Bauds, the resolver and processor types and ListenerKey go into both DeviceOption
 * and SearcherOption, and the single Keys list feeds the recorders and two grid views. The 232 and
 * TTL classes call this class with only Model changed, so any edit here changes all three sensors.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.SINDT02.Controls;

namespace Melvolin.IxtaNex.Modular.SINDT02
{
    /// <summary>
    /// Holds configuration only. Each GetSensorOption call builds new option, searcher, recorder
    /// and view objects, but the Bauds and Keys lists are the same instances every time on one
    /// object.
    /// </summary>
    public class SINDT02_485:ISensor
    {

        /// <summary>
        /// Public so the SINDT02-232 and SINDT02-TTL classes can replace it in an object
        /// initializer before calling GetSensorOption, which copies it into ZalneTecOption.Model.
        /// </summary>
        public string Model = "SINDT02-485";
        /// <summary>
        /// The same list instance becomes both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds, so editing it changes the offered and searched rates together. The
        /// connection default of 9600 is the second entry here.
        /// </summary>
        private List<int> Bauds = new List<int>() { 4800, 9600, 38400, 57600, 115200,230400 };
        /// <summary>
        /// Handed unchanged to both DeviceOption and SearcherOption, so editing this one field
        /// changes both.
        /// </summary>
        public string ListenerKey = "3D";
        /// <summary>
        /// Stored as a Type, not an instance, and given to both DeviceOption and SearcherOption.
        /// Creating the resolver object is left to whatever reads those options.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        /// <summary>
        /// Also stored as a Type and passed to the same two options as the resolver type, so the
        /// two stay paired.
        /// </summary>
        private Type DataProcessorType = typeof(WT901C485DataProcessor);
        /// <summary>
        /// Reaches only ZalneTecOption.ConfiguratorType. It is not part of DeviceOption or
        /// SearcherOption.
        /// </summary>
        private Type ConfiguratorType = typeof(SINDT02Configurator);

        /// <summary>
        /// Ten channels with display names and unit suffixes, in the order given here; ChipTime has
        /// no suffix. This one list instance is the record set for both recorders and the item set
        /// for DataGridView and MoreSensorGridView, so adding or removing a key changes what all
        /// four use. It holds AngleX and AngleY but not AngleZ, which only the main view lists. The
        /// AppStrings names become plain strings when this field initializer runs, i.e. when a
        /// SINDT02_485 is constructed.
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption() { Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime.ToString() },
            new CalcOption() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString(), Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString(), Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString(), Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString() ,Suffix="°/s"},
            new CalcOption() { Key = ZalneTecKey.AsY, Name =AppStrings.AsY.ToString() ,Suffix="°/s"},
            new CalcOption() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString(), Suffix = "°/s" },
            new CalcOption(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString(), Suffix="°" },
            new CalcOption(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString(), Suffix="°" },
            new CalcOption(){ Key=ZalneTecKey.T, Name=AppStrings.T.ToString(), Suffix="℃" },
        };

        /// <summary>
        /// Builds the pieces in order (device, connection, searcher, recorders, views, upgrade
        /// commands, read commands) and then packs them into one ZalneTecOption. None of the steps
        /// depends on another's result, so their order can change without effect. Each call returns
        /// independent new objects, apart from the shared Bauds and Keys lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // Gives the parsing setup for a device: resolver type, processor type and listener
            // key, plus an empty DefaultData dictionary, so no default values are preset.
            var DeviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
                {

                },
            };
            // IsMulti is true. DefaultId is the string "0x50", not an integer. The serial port
            // starts at 9600 baud and offers the whole Bauds list.
            var ConnectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId="0x50",
                SerialPortOption=new SerialPortOption() { 
                    DefaultBaud= 9600,
                    SupportBauds= Bauds
                }
            };

            // A new SPModbus16Searcher is created on every call and held through its AbsSearcher
            // base type.
            AbsSearcher searcher = new SPModbus16Searcher();
            // Reads the same four fields as DeviceOption and ConnectionOption. The searcher and a
            // directly opened device therefore get matching types, key and rates as long as the
            // fields are edited rather than these initializers.
            var SearcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
            };
            // Both helpers read the Keys field of this instance. By the time this instance method
            // runs, the field initializer has already filled it.
            var Recorders = GetRecorders();
            var viewContainerConfig = GetViewContainerConfig();
            // Firmware-upgrade commands are hex text with ${ADDR} and ${CRC16} tokens around fixed
            // bytes. Nothing here fills the tokens in; they are passed on as written.
            var iapconfig = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"
            };
            // A single polling command in the same token form as the upgrade commands. In Modbus
            // framing, function code 03 reads a block of holding registers.
            List<CmdBean> ReadCmdList = new List<CmdBean>()
            {
                new CmdBean()
                {
                    sendHex=  true,
                    sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                },
            };
            // Every piece built above is handed over here. Any ZalneTecOption member left out of
            // this initializer keeps its default value.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = DeviceOption,
                ConnectionOption = ConnectionOption,
                SearcherOption = SearcherOption,
                Searcher = searcher,
                RecorderList = Recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = iapconfig,
                ReadCmdList = ReadCmdList
            };
        }

        /// <summary>
        /// Returns a text recorder first and a CSV recorder second. Each gets its own RecordConfig,
        /// but both RecordKeys point at the same Keys list, so both record the same ten channels in
        /// the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> recorders = new List<AbsRecorder>();
            // The new RecordConfig objects are separate, so changing one recorder's config object
            // does not touch the other. Changing the contents of Keys affects both.
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys,
                }
            });
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys,
                }
            });
            return recorders;
        }

        /// <summary>
        /// Adds seven views in this order: main view, value grid, multi-sensor grid, configurable
        /// charts, map, 3D model and raw data view.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList = { ... } has no new, so C# calls Add on the list the
            // ViewContainerOption already holds. That property must be non-null after
            // construction, or this line throws a NullReferenceException.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                        new TitMainView()
                        {
                            // The main view builds its own item list (AngleX, AngleY, AngleZ)
                            // instead of using Keys, so changes to Keys do not reach it.
                            TitMainViewOption=new TitMainViewOption()
                            {
                                Protocol=ZalneTecProtocol.Modbus16,
                                Title=AppStrings.MainTips.ToString(),
                                Items=new List<CalcOption>()
                                {
                                    new CalcOption(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString(), Suffix="°" },
                                    new CalcOption(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString(), Suffix="°" },
                                    new CalcOption(){ Key=ZalneTecKey.AngleZ, Name=AppStrings.AngleZ.ToString(), Suffix="°" },
                                }
                            }
                        },
                        new DataGridView()
                        {
                             DataGridViewOption=new DataGridViewOption()
                            {
                                Title=AppStrings.DataTips.ToString(),
                                Cols=5,
                                Items=Keys
                            }
                        },
                        new MoreSensorGridView()
                        {
                            Title=AppStrings.DataListTips.ToString(),
                            ColumnsItems=Keys
                        },
                        new ConfigurableChartView()
                        {
                            ConfigurableChartViewOption=new ConfigurableChartViewOption()
                            {
                                Title=AppStrings.GraphTips.ToString(),
                                DefinKeys=new List<ConfigurableChartLine>()
                                {
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccX, Name=AppStrings.AccX.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccY, Name=AppStrings.AccY.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccZ, Name=AppStrings.AccZ.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsX, Name=AppStrings.AsX.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsY, Name=AppStrings.AsY.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsZ, Name=AppStrings.AsZ.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString() },
                                },
                                Items=new List<ConfigurableChartItemViewOption>()
                                {
                            new ConfigurableChartItemViewOption()
                            {
                                // DefinKeys above lists eight selectable lines. The three charts
                                // each set DotCount to 500 and take their own subset:
                                // AccX/AccY/AccZ, AsX/AsY/AsZ, and AngleX/AngleY. Their titles and
                                // the TimeTips axis label are fixed strings at build time.
                                ChartName=AppStrings.AccelerationTips.ToString(),
                                DotCount=500,
                                VerticalTitle=AppStrings.AccelerationTips.ToString(),
                                HorizontalTitle=AppStrings.TimeTips.ToString(),
                                Lines=new List<ConfigurableChartLine>()
                                {
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccX, Name=AppStrings.AccX.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccY, Name=AppStrings.AccY.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AccZ, Name=AppStrings.AccZ.ToString() },
                                }
                            },
                            new ConfigurableChartItemViewOption()
                            {
                                ChartName=AppStrings.AngularVelocityTips.ToString(),
                                DotCount=500,
                                VerticalTitle=AppStrings.AngularVelocityTips.ToString(),
                                HorizontalTitle=AppStrings.TimeTips.ToString(),
                                Lines=new List<ConfigurableChartLine>()
                                {
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsX, Name=AppStrings.AsX.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsY, Name=AppStrings.AsY.ToString() },
                                  new ConfigurableChartLine(){ Key=ZalneTecKey.AsZ, Name=AppStrings.AsZ.ToString() },
                                }
                            },
                            new ConfigurableChartItemViewOption()
                            {
                                ChartName=AppStrings.Angle.ToString(),
                                DotCount=500,
                                VerticalTitle=AppStrings.Angle.ToString(),
                                HorizontalTitle=AppStrings.TimeTips.ToString(),
                                Lines=new List<ConfigurableChartLine>()
                                {
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString() },
                                }
                            }
                            },
                            }
                        },
                        new UGPSMapView()
                        {
                            GpsMapViewOption=new GpsMapViewOption()
                            {
                                Title=AppStrings.MapTips.ToString()
                            }
                        },
                        Unity3DModelView.GetInstance(new Unity3DModelViewOption()
                        {

                        }),
                        new UOriginalDataView()
                }
            };
        }
    }
}
