/*
 * Builds the full option set the framework uses for the HWT101CT-485 sensor: device, serial
 * connection, search, recorders, data views, upgrade commands and the polling command.
 * GetSensorOption assembles these from the instance fields, and calls GetRecorders and
 * GetViewContainerConfig for the recorder and view parts. The baud list and the key list are
 * instance fields handed by reference to several options, so one edit reaches every place that
 * uses them. Public fields such as Model and ConfiguratorType can be set in an object initializer
 * before GetSensorOption is called, which is how HWT101DT_485 and WT101 reuse this class.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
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
using Melvolin.IxtaNex.Modular.HWT101485.Controls;
using SensorOption = Melvolin.Framework.SensorOption;

namespace Melvolin.IxtaNex.Modular.HWT101485
{
    public class HWT101CT_485 : ISensor
    {
        /// <summary>
        /// Copied into ZalneTecOption.Model. It is public and not readonly so a wrapper can replace
        /// it in an object initializer, which runs after this default is assigned; for example,
        /// HWT101DT_485 sets it to HWT101DT-485.
        /// </summary>
        public string Model = "HWT101CT-485";

        /// <summary>
        /// Supported baud rates in ascending order. The same list object becomes both
        /// SerialPortOption.SupportBauds and SearcherOption.Bauds, so adding a rate here, or to
        /// either of those lists later, changes all three at once. Keep 9600 in it, because
        /// DefaultBaud names that value (here it is the second entry).
        /// </summary>
        private List<int> Bauds = new List<int>() { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
        /// <summary>
        /// Passed to both DeviceOption and SearcherOption, so the device setup and the searcher
        /// setup always carry the same key; editing it here keeps them in step.
        /// </summary>
        public string ListenerKey = "34";

        /// <summary>
        /// Private, unlike ConfiguratorType, so the classes that reuse this one cannot swap the
        /// resolver or processor. Both types go to DeviceOption and SearcherOption together.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        private Type DataProcessorType = typeof(WT901C485DataProcessor);
        public Type ConfiguratorType = typeof(HWT101485Configurator);

        /// <summary>
        /// Fields that are recorded and listed in the grid: Y and Z angular velocity (°/s) and Z
        /// angle (°). One list instance is shared by TextRecorder, CsvRecorder and
        /// MoreSensorGridView, so changing it changes the recorded columns and the grid columns
        /// together. It is separate from the main view's items (X, Y, Z angles) and from the chart
        /// lines (all six values).
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption()
            {
                Key=ZalneTecKey.AsY,
                Name=SensorOption.AppStrings.AsY.ToString(),
                Suffix="°/s",
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AsZ,
                Name=SensorOption.AppStrings.AsZ.ToString(),
                Suffix="°/s",
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleZ,
                Name=SensorOption.AppStrings.AngleZ.ToString(),
                Suffix="°",
            },
        };
        /// <summary>
        /// Builds a new ZalneTecOption on each call, with a new searcher, new recorders and new
        /// view objects each time. Bauds and Keys, however, are this instance's lists and are
        /// reused across calls. Model and ConfiguratorType are read at call time, so set them
        /// before calling.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData starts as an empty dictionary rather than null.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };
            // IsMulti is true and the default id is given as the string "0x50"; 9600 is the
            // starting baud and Bauds the allowed choices.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };

            // A new searcher is made on each call; its baud, resolver, processor and key settings
            // are carried separately in SearcherOption rather than set on this object.
            AbsSearcher searcher = new SPModbus16Searcher();

            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,

                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
            };

            List<AbsRecorder> recorderList = GetRecorders();

            ViewContainerOption viewContainerOption = GetViewContainerConfig();

            // Upgrade-window command templates written as hex text. ${ADDR} and ${CRC16} are left
            // as tokens here, for whatever sends the commands to fill in with the device address
            // and checksum.
            SensorUpgradeWindowOption updateOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
            };
            return new ZalneTecOption()
            {
                Model = Model,

                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,

                Searcher = searcher,

                RecorderList = recorderList,
                ViewContainerConfig = viewContainerOption,

                ConfiguratorType = ConfiguratorType,

                IapUpgradeOption = updateOption,

                ReadCmdList = new List<CmdBean>() { new CmdBean()
                {
                    // The only polling command. sendHex marks it as hex text, and it uses the same
                    // unresolved ${ADDR} and ${CRC16} tokens as the upgrade commands.
                    sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                    sendHex = true
                }},
            };
        }

        /// <summary>
        /// Returns a text recorder and a CSV recorder, in that order. Each gets its own
        /// RecordConfig, but both point at the shared Keys list, so the two files record the same
        /// fields.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> list = new List<AbsRecorder>();

            list.Add(new TextRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } }
            );

            list.Add(new CsvRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } }
            );

            return list;


        }
        /// <summary>
        /// DataViewList uses collection-initializer syntax without new, so these entries are added
        /// to the list that ViewContainerOption already holds. If that property were null, this
        /// would throw NullReferenceException. Views are added in the order written: main, data,
        /// grid, chart, 3D model, raw data.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            return new ViewContainerOption()
            {
                DataViewList = {
                    new TitMainView()
                    {
                        // The main view lists the three angles from its own item list, not from
                        // Keys.
                        TitMainViewOption=new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.MELVOLIN_MODBUS_16,
                            Title=SensorOption.AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>
                            {
                                new CalcOption
                                {
                                    Key=ZalneTecKey.AngleX,
                                    Name=SensorOption.AppStrings.AngleX.ToString(),
                                    Suffix="°"
                                },
                                new CalcOption
                                {
                                    Key=ZalneTecKey.AngleY,
                                    Name=SensorOption.AppStrings.AngleY.ToString(),
                                    Suffix="°"
                                },
                                new CalcOption
                                {
                                    Key=ZalneTecKey.AngleZ,
                                    Name=SensorOption.AppStrings.AngleZ.ToString(),
                                    Suffix="°"
                                },
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption=new TitDataViewOption()
                        {
                            Title=SensorOption.AppStrings.DataTips.ToString()
                        }
                    },

                    new MoreSensorGridView()
                    {
                        Title=SensorOption.AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys,
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption()
                        {
                            Title=SensorOption.AppStrings.GraphTips.ToString(),
                            DefinKeys=new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsX,Name=SensorOption.AppStrings.AsX.ToString()},
                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsY,Name=SensorOption.AppStrings.AsY.ToString()},
                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsZ,Name=SensorOption.AppStrings.AsZ.ToString()},

                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX,Name=SensorOption.AppStrings.AngleX.ToString()},
                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY,Name=SensorOption.AppStrings.AngleY.ToString()},
                                new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ,Name=SensorOption.AppStrings.AngleZ.ToString()},
                            },
                            Items=new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                        // Both charts use DotCount 500 and time as the horizontal
                                        // axis. The first plots X, Y and Z angular velocity and
                                        // the second X, Y and Z angle; together they cover the
                                        // same six keys as DefinKeys above.
                                        ChartName=SensorOption.AppStrings.AngularVelocityTips.ToString(),
                                        DotCount=500,
                                        VerticalTitle=SensorOption.AppStrings.AngularVelocityTips.ToString(),
                                        HorizontalTitle=SensorOption.AppStrings.TimeTips.ToString(),
                                        Lines=new List<ConfigurableChartLine>
                                        {
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsX,Name=SensorOption.AppStrings.AsX.ToString()},
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsY,Name=SensorOption.AppStrings.AsY.ToString()},
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsZ,Name=SensorOption.AppStrings.AsZ.ToString()},
                                        }
                                },
                                   new ConfigurableChartItemViewOption()
                                {
                                        ChartName=SensorOption.AppStrings.Angle.ToString(),
                                        DotCount=500,
                                        VerticalTitle=SensorOption.AppStrings.Angle.ToString(),
                                        HorizontalTitle=SensorOption.AppStrings.TimeTips.ToString(),
                                        Lines=new List<ConfigurableChartLine>
                                        {
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX,Name=SensorOption.AppStrings.AngleX.ToString()},
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY,Name=SensorOption.AppStrings.AngleY.ToString()},
                                            new ConfigurableChartLine(){Key= Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ,Name=SensorOption.AppStrings.AngleZ.ToString()},
                                        }
                                },
                            }
                        }
                    },

                    Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls.Unity3DModelView.GetInstance(new Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity.Unity3DModelViewOption()),
                    new UOriginalDataView()
                },
            };

        }
    }
}
