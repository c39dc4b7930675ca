/*
 * Builds the full configuration for one sensor model: the serial connection, device search,
 * recorders and the data views. GetSensorOption is the entry point. It calls GetRecorders and
 * GetViewContainerConfig and merges their results with this class's field values into a new
 * ZalneTecOption on every call. The instance fields hold the shared pieces: model name, baud list,
 * resolver and processor types, and the key list. Because one object is used for each of them, the
 * same values reach the device, the searcher, the recorders and the grid. Model is public and
 * writable, so other classes can reuse the whole configuration under a different model name.
 */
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
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT101.Controls;

namespace Melvolin.IxtaNex.Modular.HWT101
{
    /// <summary>
    /// 3轴
    /// 欧拉角输出
    /// 串口输出
    /// 双串口PCB(TTL和232)
    /// </summary>
    public class HWT101CT_232 : ISensor
    {
        /// <summary>
        /// Public so a caller can set it in an object initializer, which runs after field
        /// initializers, before calling GetSensorOption. The variant classes change only this
        /// value.
        /// </summary>
        public string Model = "HWT101CT-232";

        /// <summary>
        /// This one list instance becomes both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds, so an edit here changes the connection choices and the search
        /// range together. The DefaultBaud of 9600 set in GetSensorOption is one of these entries.
        /// </summary>
        List<int> Bauds = new List<int> { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
        /// <summary>
        /// Both type fields are passed to DeviceOption and to SearcherOption alike, so the
        /// connected device and the searcher always receive the same resolver and processor pair.
        /// </summary>
        System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
        System.Type DataProcessorType = typeof(JY901SDataProcessor);
        /// <summary>
        /// Public, unlike the other type fields, and copied unchanged into the option's
        /// ConfiguratorType.
        /// </summary>
        public System.Type ConfiguratorType = typeof(HWT101Configurator);

        /// <summary>
        /// The recorders and the grid columns all share this list, because the same reference is
        /// assigned in three places without copying. An edit to it therefore reaches the text log,
        /// the CSV log and the grid at once. The main view and the charts build their own lists and
        /// are not affected. Suffix carries the unit shown next to each value.
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption{ Key= ZalneTecKey.AsY,Name = Framework.SensorOption.AppStrings.AsY.ToString(), Suffix = "°/s"},
            new CalcOption{ Key= ZalneTecKey.AsZ,Name = Framework.SensorOption.AppStrings.AsZ.ToString(), Suffix = "°/s"},
            new CalcOption{ Key= ZalneTecKey.AngleZ,Name = Framework.SensorOption.AppStrings.AngleZ.ToString(), Suffix = "°"}

        };

        /// <summary>
        /// Returns a new list on each call with one text recorder and one CSV recorder. Each has
        /// its own RecordConfig, but both point at the shared Keys list.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> absRecorders = new List<AbsRecorder>();
            absRecorders.Add(new TextRecorder { RecordConfig = new RecordConfig { RecordKeys = Keys } });
            absRecorders.Add(new CsvRecorder { RecordConfig = new RecordConfig { RecordKeys = Keys } });
            return absRecorders;
        }

        /// <summary>
        /// Builds a new container on each call, with the views in the order listed: main readout,
        /// data panel, key grid, charts, 3D model view and raw data view. Only the grid draws its
        /// columns from Keys.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            return new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView
                    {
                        // The main readout has its own item list of the X, Y and Z angles under
                        // the standard protocol. Changing Keys does not alter what it shows.
                        TitMainViewOption=new TitMainViewOption
                        {
                            Protocol = Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.MelvolinStandardProtocol,
                            Title=Framework.SensorOption.AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>{
                                new CalcOption{ Key = ZalneTecKey.AngleX, Name = Framework.SensorOption.AppStrings.AngleX.ToString(), Suffix = "°"},
                                new CalcOption{ Key = ZalneTecKey.AngleY, Name = Framework.SensorOption.AppStrings.AngleY.ToString(), Suffix = "°"},
                                new CalcOption{ Key = ZalneTecKey.AngleZ, Name = Framework.SensorOption.AppStrings.AngleZ.ToString(), Suffix = "°"},
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption=new TitDataViewOption
                        {
                            Title=Framework.SensorOption.AppStrings.DataTips.ToString()
                        }
                    },

                    new MoreSensorGridView
                    {
                        Title=Framework.SensorOption.AppStrings.DataListTips.ToString(),
                        ColumnsItems=Keys
                    },
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption
                        {
                            Title=Framework.SensorOption.AppStrings.GraphTips.ToString(),
                            DefinKeys=new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine
                                {
                                    // DefinKeys lists all six plottable keys: angular velocity X,
                                    // Y and Z, then angle X, Y and Z. The two chart items below
                                    // each take three of them, velocities in the first chart and
                                    // angles in the second.
                                    Key=ZalneTecKey.AsX,
                                    Name= Framework.SensorOption.AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key=ZalneTecKey.AsY,
                                    Name= Framework.SensorOption.AppStrings.AsY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key=ZalneTecKey.AsZ,
                                    Name= Framework.SensorOption.AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key=ZalneTecKey.AngleX,
                                    Name= Framework.SensorOption.AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key=ZalneTecKey.AngleY,
                                    Name= Framework.SensorOption.AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key=ZalneTecKey.AngleZ,
                                    Name= Framework.SensorOption.AppStrings.AngleZ.ToString()
                                },
                            },
                            Items=new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Each chart uses its name string again as the vertical title
                                    // and the time string as the horizontal title, with DotCount
                                    // fixed at 500 for both.
                                    ChartName= Framework.SensorOption.AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = Framework.SensorOption.AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = Framework.SensorOption.AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // These three lines repeat the velocity entries of
                                            // DefinKeys with the same key and name pairs, so a key
                                            // added to one list does not appear in the other on
                                            // its own.
                                            Key=ZalneTecKey.AsX,
                                            Name= Framework.SensorOption.AppStrings.AsX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key=ZalneTecKey.AsY,
                                            Name= Framework.SensorOption.AppStrings.AsY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key=ZalneTecKey.AsZ,
                                            Name= Framework.SensorOption.AppStrings.AsZ.ToString()
                                        }
                                    }
                                },
                                new ConfigurableChartItemViewOption{
                                    ChartName = Framework.SensorOption.AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = Framework.SensorOption.AppStrings.Angle.ToString(),
                                    HorizontalTitle = Framework.SensorOption.AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The angle chart mirrors the last three DefinKeys
                                            // entries in the same way.
                                            Key=ZalneTecKey.AngleX,
                                            Name= Framework.SensorOption.AppStrings.AngleX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key=ZalneTecKey.AngleY,
                                            Name= Framework.SensorOption.AppStrings.AngleY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key=ZalneTecKey.AngleZ,
                                            Name= Framework.SensorOption.AppStrings.AngleZ.ToString()
                                        }
                                    }
                                }
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption
                    {
                    }
                    ),
                    new UOriginalDataView()
                }
            };
        }

        /// <summary>
        /// Builds a new option graph on every call. Bauds and Keys are still shared by reference
        /// between calls on the same instance. The variant classes create a new HWT101CT_232 for
        /// each call, so their results never share those lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // ListenerKey "52_0" is written into both DeviceOption and SearcherOption, so a change
            // must be made in both places. The menu flag is set false while upgrade command
            // strings are still provided. Those strings are passed through as written.
            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = new DeviceOption
                {
                    ProtocolResolverType = ProtocolResolverType,
                    DataProcessorType = DataProcessorType,
                    ListenerKey = "52_0"
                },
                ConnectionOption = new ConnectionOption
                {
                    SerialPortOption = new SerialPortOption
                    {
                        DefaultBaud = 9600,
                        SupportBauds = Bauds
                    }
                },
                SearcherOption = new SearcherOption
                {
                    Bauds = Bauds,
                    ProtocolResolverType = ProtocolResolverType,
                    DataProcessorType = DataProcessorType,
                    ListenerKey = "52_0"
                },
                Searcher = new SPMelvolinSearcher(),
                RecorderList = GetRecorders(),
                ViewContainerConfig = GetViewContainerConfig(),
                ConfiguratorType = ConfiguratorType,
                MenuOption = new MenuOption { IapUpdateVisble = false },
                IapUpgradeOption = new SensorUpgradeWindowOption
                {
                    UnlockCmd = "FF AA 69 88 B5",
                    RestartCmd = "FF AA 00 FF 00",
                }
            };
        }
    }
}
