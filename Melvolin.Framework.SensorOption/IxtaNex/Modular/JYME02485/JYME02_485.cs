/*
 * Assembles a single ZalneTecOption that describes one sensor model to the host framework: how to
 * decode and process its data, how to connect to and search for it, how to record and display its
 * readings, and which configurator, menu and upgrade settings apply. Only GetSensorOption is
 * public; it builds the device, connection and searcher options itself and calls GetRecorders and
 * GetViewContainerConfig for the rest. Those pieces share the Keys, Bauds and type fields, so
 * changing one of those fields changes every option built from it.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JYME02485.Controls;

namespace Melvolin.IxtaNex.Modular.JYME02485
{
    /// <summary>
    /// Implements ISensor. All output comes from GetSensorOption, and each call builds new option
    /// objects.
    /// </summary>
    public class JYME02_485 : ISensor
    {
        /// <summary>
        /// Passed unchanged into ZalneTecOption.Model.
        /// </summary>
        public string Model = "JY-ME02-485";


        /// <summary>
        /// A single list instance serves as both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds. The connection's DefaultBaud of 9600 is one of its entries.
        /// </summary>
        private List<int> Bauds = new List<int> { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };


        /// <summary>
        /// Passed to both DeviceOption and SearcherOption, so a device found by the searcher and
        /// one configured directly use the same resolver type.
        /// </summary>
        private System.Type ProtocolResolverType = typeof(JY_ME02_485ProtocolResolver);


        /// <summary>
        /// Shared with DeviceOption and SearcherOption in the same way as ProtocolResolverType.
        /// </summary>
        public System.Type DataProcessorType = typeof(JY_ME02_485_DataProcessor);


        /// <summary>
        /// Copied into ZalneTecOption.ConfiguratorType. Nothing in this class creates an instance
        /// of it.
        /// </summary>
        public System.Type ConfiguratorType = typeof(JY_ME02_485Configurator);


        /// <summary>
        /// The four reading keys with display names and units. This one list instance goes to both
        /// recorders, the data grid and the multi-sensor grid, so adding a key here changes all
        /// four. The chart is defined separately and has no NumberTurns entry.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption> {
                                                                    new CalcOption{Key = "Angle",Name = AppStrings.Angle.ToString(),Suffix = "°"},
                                                                    new CalcOption{Key = "NumberTurns", Name = AppStrings.RotationsTips.ToString(), Suffix = ""},
                                                                    new CalcOption{Key = "AngleSpeed",Name = AppStrings.AngularVelocityTips.ToString(),Suffix = "°/S"},
                                                                    new CalcOption{Key = "Temperature", Name = AppStrings.T.ToString(), Suffix = "°C"}


                                                              };


        /// <summary>
        /// 记录仪
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // Returns a text recorder and a CSV recorder, in that order. Each gets its own
            // RecordConfig, but both use the same Keys list.
            List<AbsRecorder> list = new List<AbsRecorder>();
            list.Add(new TextRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            });

            list.Add(new CsvRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            });
            return list;
        }


        /// <summary>
        /// 视窗容器配置
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // Lists five views in order: a grid of current values, a multi-sensor grid, a chart
            // view, a 3D model view and a raw data view.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new DataGridView()
                    {
                        // Four columns fit the four entries in Keys exactly, so each key can take
                        // one column.
                        DataGridViewOption = new DataGridViewOption()
                        {
                            Title = AppStrings.MainTips.ToString(),
                            Cols = 4,
                            Items = Keys
                        }
                    },
                    new Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(), ColumnsItems = Keys
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption()
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new System.Collections.Generic.List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine{Key = "Angle",Name = AppStrings.Angle.ToString()},
                                new ConfigurableChartLine{Key = "AngleSpeed",Name =AppStrings.AngularVelocityTips.ToString()},
                                new ConfigurableChartLine{Key = "Temperature",Name = AppStrings.T.ToString()},

                            },
                            Items = new System.Collections.Generic.List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // Each of the three charts draws one key against time with a
                                    // DotCount of 500. The keys are Angle, AngleSpeed and
                                    // Temperature, matching DefinKeys, so NumberTurns is not
                                    // charted.
                                    ChartName =  AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new System.Collections.Generic.List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine{Key = "Angle",Name = AppStrings.Angle.ToString()},

                                    }
                                },
                                 new ConfigurableChartItemViewOption()
                                {
                                    ChartName =  AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new System.Collections.Generic.List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine{Key = "AngleSpeed",Name = AppStrings.AngularVelocityTips.ToString()}
                                    }
                                },
                                  new ConfigurableChartItemViewOption()
                                {
                                    ChartName =  AppStrings.T.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.T.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new System.Collections.Generic.List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine{Key = "Temperature",Name = AppStrings.T.ToString()}
                                    }
                                }




                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()

                }
            };
        }




        /// <summary>
        /// Builds new device, connection, searcher, recorder and view objects on every call and
        /// combines them into one ZalneTecOption, together with the fixed menu, upgrade and
        /// read-command settings.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // ListenerKey "13" is repeated in SearcherOption below. Both entries also use the same
            // resolver and processor types, so the two paths are set up identically.
            var deviceConfig = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "13"
            };


            // IsMulti is true and DefaultId is "0x50", a string rather than a number. The default
            // baud comes from the Bauds list.
            var connectionConfig = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };


            // This searcher is created fresh on each call and stored in ZalneTecOption.Searcher.
            // Its settings are held separately in SearcherOption.
            var searcher = new SPModbus16Searcher();
            // The searcher is given the full Bauds list and the same resolver, processor and
            // listener key as DeviceOption.
            var searcherConfig = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "13"

            };

            // Both helpers return new objects, so these parts are not shared between
            // ZalneTecOption instances.
            var recorders = GetRecorders();
            var viewContainerConfig = GetViewContainerConfig();
            // IapUpdateVisble is set to false here, even though an IapUpgradeOption is still
            // supplied below.
            var moreSensorMenuConfig = new MenuOption
            {
                IapUpdateVisble = false,
            };
            // The two commands are written with ${ADDR} and ${CRC16} markers in place of a fixed
            // address and checksum. The hex bytes between the markers are kept exactly as written.
            var iapUpgradeConfig = new SensorUpgradeWindowOption()
            {

                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"

            };
            // ReadCmdList holds one hex command (sendHex true) that uses the same ${ADDR} and
            // ${CRC16} markers as the upgrade commands.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceConfig,
                ConnectionOption = connectionConfig,
                SearcherOption = searcherConfig,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = moreSensorMenuConfig,
                IapUpgradeOption = iapUpgradeConfig,
                ReadCmdList = new List<CmdBean>()
                {
                    new CmdBean(){ sendData = "${ADDR} 03 00 04 00 20 ${CRC16}", sendHex = true }
                }

            };
        }
    }
}
