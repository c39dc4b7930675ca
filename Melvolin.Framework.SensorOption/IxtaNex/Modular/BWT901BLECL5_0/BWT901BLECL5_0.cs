/*
 * Builds the full configuration for a family of Bluetooth sensors as one ZalneTecOption: device
 * and serial connection settings, a searcher with its options, text and CSV recorders, and a view
 * container with six views appended. BWT901BLECL5_0.GetSensorOption assembles everything. It calls
 * GetRecorders and GetViewContainerConfig, which read the instance fields Keys and Bauds, so those
 * two lists decide what is recorded, what the grid shows and which baud rates are offered.
 * BWT901BLE5_0 creates a fresh BWT901BLECL5_0, overwrites only Model and returns its result. Each
 * call builds new option, recorder and view objects.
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
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Modular.BWT901BLECL5_0.Controls;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.BWT901BLECL5_0
{
    /// <summary>
    /// 对应bwt901ble5.0蓝牙传感器
    /// </summary>
    public class BWT901BLE5_0 : ISensor
    {
        /// <summary>
        /// Creates a new BWT901BLECL5_0 on every call, so this model shares every device, search,
        /// recording and view setting with that class. A change there changes this model too.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // Model is set in the object initializer, before GetSensorOption runs, because
            // GetSensorOption copies Model into the returned ZalneTecOption while building it.
            // Setting it afterwards on this temporary instance would not reach the result.
            return new BWT901BLECL5_0
            {
                Model = "BWT901BLE5.0"
            }.GetSensorOption();
        }
    }

    /// <summary>
    /// Holds the base model definition that the BWT901BLE5_0 and WT901BLE5_0 wrappers reuse. Model
    /// is a public field so callers can rename the result. Bauds, the three type fields and Keys
    /// are private per-instance fields read during GetSensorOption, so editing any of them affects
    /// all three models.
    /// </summary>
    public class BWT901BLECL5_0 : ISensor
    {
        /// <summary>
        /// 传感器型号名称
        /// </summary>
        public string Model = "BWT901BLECL5.0";

        /// <summary>
        ///  搜索支持的波特率数值
        /// </summary>
        private List<int> Bauds = new List<int> { 4800, 9600, 38400, 57600, 115200, 230400 };

        /// <summary>
        /// 协议处理器类型
        /// </summary>
        private Type ProtocolResolverType = typeof(Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles.BWT901BLECL5_0ProtocolResolver);

        /// <summary>
        /// 数据处理器类型
        /// </summary>
        private Type DataProcessorType = typeof(Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles.BWT901BLECL5_0DataProcessor);

        /// <summary>
        /// 配置器类型
        /// </summary>
        private Type ConfiguratorType = typeof(BWT901BLECL5_0Configurator);

        /// <summary>
        /// 公共支持的输出数据
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption{Key = ZalneTecKey.AccX,Name = AppStrings.AccX,Suffix = "g"},
            new CalcOption{Key = ZalneTecKey.AccY,Name = AppStrings.AccY,Suffix = "g"},
            new CalcOption{Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ,Suffix = "g"},
            new CalcOption{Key = ZalneTecKey.AsX,Name = AppStrings.AsX,Suffix = "°/s"},
            new CalcOption{Key = ZalneTecKey.AsY,Name = AppStrings.AsY,Suffix = "°/s"},
            new CalcOption{Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ,Suffix = "°/s"},
            new CalcOption{Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX,Suffix = "°"},
            new CalcOption{Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY,Suffix = "°"},
            new CalcOption{Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ,Suffix = "°"},
            new CalcOption{Key = ZalneTecKey.HX,Name = AppStrings.HX,Suffix = "ʯt"},
            new CalcOption{Key = ZalneTecKey.HY,Name = AppStrings.HY,Suffix = "ʯt"},
            new CalcOption{Key = ZalneTecKey.HZ,Name = AppStrings.HZ,Suffix = "ʯt"},
            new CalcOption{Key = ZalneTecKey.T,Name = AppStrings.T,Suffix = "℃"},
            new CalcOption{Key = ZalneTecKey.Q0,Name = AppStrings.Q0,Suffix = ""},
            new CalcOption{Key = ZalneTecKey.Q1,Name = AppStrings.Q1,Suffix = ""},
            new CalcOption{Key = ZalneTecKey.Q2,Name = AppStrings.Q2,Suffix = ""},
            new CalcOption{Key = ZalneTecKey.Q3,Name = AppStrings.Q3,Suffix = ""}
        };

        /// <summary>
        /// 获取当前型号传感器的传感器配置
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            //设备参数
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "61_0"
            };
            //连接配置
            var connection = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 9600,
                    DTREnable = true,
                    SupportBauds = Bauds
                }
            };

            //搜索器参数
            AbsSearcher searcher = new Ble5Searcher();

            // Mirrors deviceOption. The resolver and processor types and Bauds come from the same
            // fields, so editing those fields keeps device and searcher in step. The ListenerKey
            // literal is written separately here and in deviceOption, and both must be changed
            // together to stay equal. Bauds is the same list given to
            // SerialPortOption.SupportBauds, so searcher and connection both get the six rates
            // 4800 to 230400. The connection's DefaultBaud of 9600 is the second of them.
            var searchOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "61_0"
            };

            //记录仪配置
            List<AbsRecorder> recorders = GetRecorders();

            //获取通用View容器配置

            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            // Model is read only at this point, so a value set by a wrapper before the call, such
            // as WT901BLE5.0, ends up here. Searcher is the Ble5Searcher built above, while its
            // settings travel separately in SearcherOption. ConfiguratorType is passed as a Type,
            // not an instance.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connection,
                SearcherOption = searchOption,
                Searcher = searcher,
                RecorderList = recorders,
                //注入View容器配置
                ViewContainerConfig = viewContainerConfig,
                //配置器类型 注入后将会支持操作配置界面
                ConfiguratorType = ConfiguratorType,
            };
        }

        /// <summary>
        /// 获取Csv与txt记录器
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {
            // Returns a fresh list with the text recorder first and the CSV recorder second. Both
            // are handed the same Keys field, so its 17 entries (AccX–AccZ, AsX–AsZ,
            // AngleX–AngleZ, HX–HZ, T and Q0–Q3) set the recorded values for both formats.
            return new List<AbsRecorder>()
            {
                new TextRecorder()
                {
                    // Each recorder gets its own new RecordConfig object, so the two configs are
                    // separate even though their RecordKeys are assigned from the same Keys field.
                    RecordConfig = new RecordConfig()
                    {
                        RecordKeys = Keys
                    }
                },
                new CsvRecorder()
                {
                    RecordConfig = new RecordConfig()
                    {
                        RecordKeys = Keys
                    }
                }
            };
        }

        /// <summary>
        /// Builds the view container: a title view for the three angles, a title data view, a grid
        /// over every Keys entry, a four-chart history view, a 3D model view and a raw data view.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList = { ... } is used without new, so C# calls Add on the list the new
            // ViewContainerOption already holds. The views are appended rather than replacing that
            // list, and a null DataViewList there would throw NullReferenceException.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    //标题数据图表视图
                    new TitMainView
                    {
                        // The header items are new CalcOption objects for AngleX, AngleY and
                        // AngleZ rather than entries taken from Keys. Editing a name or suffix in
                        // Keys therefore does not change this header.
                        TitMainViewOption = new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.Main,
                            Title = AppStrings.MainTips,
                            Items = new List<CalcOption>()
                            {
                                new CalcOption()
                                {
                                    // Key selects the value shown, Name is its label and Suffix
                                    // its unit text. The "°" matches the suffix Keys uses for the
                                    // same three angle keys.
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX,
                                    Suffix = "°"
                                },
                                new CalcOption()
                                {
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY,
                                    Suffix = "°"
                                },
                                new CalcOption()
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ,
                                    Suffix = "°"
                                }
                            }
                        }
                    },
                    new TitDataView
                    {
                        TitDataViewOption = new TitDataViewOption()
                        {
                            Title = AppStrings.DataTips
                        }
                    },
                    //数据列表视图
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips,
                        ColumnsItems = Keys
                    },
                    //历史图表视图
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips,
                            //配置支持的传感器key
                            DefinKeys = new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine
                                {
                                    // DefinKeys lists the 12 keys offered to the chart view. They
                                    // are the first 12 entries of Keys in the same order, leaving
                                    // out T and Q0 to Q3. ConfigurableChartLine carries only Key
                                    // and Name, with no suffix, unlike CalcOption.
                                    Key = ZalneTecKey.AccX,
                                    Name = AppStrings.AccX
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AccY,
                                    Name = AppStrings.AccY
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AccZ,
                                    Name = AppStrings.AccZ
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsX,
                                    Name = AppStrings.AsX
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsY,
                                    Name = AppStrings.AsY
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsZ,
                                    Name = AppStrings.AsZ
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HX,
                                    Name = AppStrings.HX
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HY,
                                    Name = AppStrings.HY
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HZ,
                                    Name = AppStrings.HZ
                                },
                            },
                            //配置视图
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Each of the four charts uses DotCount 500, the same string
                                    // for ChartName and VerticalTitle, and TimeTips as the
                                    // horizontal title. Its Lines are three new
                                    // ConfigurableChartLine objects that repeat key and name pairs
                                    // from DefinKeys rather than referencing them. The 4 charts of
                                    // 3 lines each cover exactly the 12 DefinKeys.
                                    ChartName = AppStrings.AccelerationTips,
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips,
                                    HorizontalTitle = AppStrings.TimeTips,
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // Acceleration chart lines AccX, AccY and AccZ are the
                                            // first three DefinKeys entries.
                                            Key = ZalneTecKey.AccX,
                                            Name = AppStrings.AccX
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AccY,
                                            Name = AppStrings.AccY
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AccZ,
                                            Name = AppStrings.AccZ
                                        },
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.AngularVelocityTips,
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips,
                                    HorizontalTitle = AppStrings.TimeTips,
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // Angular rate lines AsX to AsZ are DefinKeys entries
                                            // four to six.
                                            Key = ZalneTecKey.AsX,
                                            Name = AppStrings.AsX
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AsY,
                                            Name = AppStrings.AsY
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AsZ,
                                            Name = AppStrings.AsZ
                                        },
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.Angle,
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle,
                                    HorizontalTitle =AppStrings.TimeTips,
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // Angle lines AngleX to AngleZ are DefinKeys entries
                                            // seven to nine. The same three keys also appear in
                                            // the title view above.
                                            Key = ZalneTecKey.AngleX,
                                            Name = AppStrings.AngleX
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AngleY,
                                            Name = AppStrings.AngleY
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AngleZ,
                                            Name = AppStrings.AngleZ
                                        },
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.MagneticFieldTips,
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips,
                                    HorizontalTitle = AppStrings.TimeTips,
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // HX to HZ are the last three DefinKeys entries. No
                                            // chart plots T or Q0 to Q3, which still reach the
                                            // recorders and the grid through Keys.
                                            Key = ZalneTecKey.HX,
                                            Name = AppStrings.HX
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.HY,
                                            Name = AppStrings.HY
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.HZ,
                                            Name = AppStrings.HZ
                                        },
                                    }
                                },
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new global::Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity.Unity3DModelViewOption()),
                    new UOriginalDataView()
                }
            };
        }
    }
}
