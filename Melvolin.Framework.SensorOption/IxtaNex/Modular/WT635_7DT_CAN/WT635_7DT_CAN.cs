/*
 * Builds the full runtime description of the WT635-7DT-CAN sensor as a ZalneTecOption:
 * GetSensorOption assembles device, connection, searcher and upgrade settings, then calls
 * GetRecorders and GetViewContainerConfig for the recording and display parts. The resolver type,
 * processor type and ListenerKey are copied into both DeviceOption and SearcherOption, so live
 * connections and device searches decode frames the same way. The Keys and Bauds list instances
 * are handed to several consumers by reference, so one list feeds the recorders, both grids, the
 * port settings and the searcher. Each GetSensorOption call creates new option objects around
 * those shared lists.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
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
using Melvolin.IxtaNex.Modular.WT635_7DT_CAN.Controls;

namespace Melvolin.IxtaNex.Modular.WT635_7DT_CAN
{
    /// <summary>
    /// Every field is an instance field, so each WT635_7DT_CAN object carries its own Keys and
    /// Bauds lists. The lists are shared only among the options built from that one instance.
    /// </summary>
    public class WT635_7DT_CAN : ISensor
    {
        /// <summary>
        /// GetSensorOption reads this public field on every call. An assignment made before the
        /// call shows up in the returned ZalneTecOption.Model.
        /// </summary>
        public string Model = "WT635-7DT-CAN";//传感器型号
        /// <summary>
        /// The only baud offered, to both the port settings and the searcher. DefaultBaud below is
        /// the same value, so the default and the offered bauds agree.
        /// </summary>
        private List<int> Bauds = new List<int> { 230400 };//支持的波特率
        /// <summary>
        /// This holds a Type, not a resolver instance. It goes to both DeviceOption and
        /// SearcherOption, so changing it here switches both paths at once.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinCanProtocolResolver); //使用的数据解析器
        /// <summary>
        /// Like the resolver type, this is passed unchanged to both DeviceOption and
        /// SearcherOption.
        /// </summary>
        private Type DataProcessorType = typeof(WT635_7DT_CANDataProcessor);//数据处理器

        /// <summary>
        /// Only the returned ZalneTecOption gets this type. Neither the device nor the searcher
        /// options reference it.
        /// </summary>
        private Type ConfiguratorType = typeof(WT635_7DT_CANConfigurator);//使用的配置器

        /// <summary>
        /// The same string goes into DeviceOption and SearcherOption. Editing it here keeps both
        /// listeners on the same key, and the value must still match what the resolver reports.
        /// </summary>
        public string ListenerKey = "51_0";//监听key,需要与数据解析器返回的修改后的寄存器地址值对应

        /// <summary>
        /// Lists 28 readable values: acceleration, angular velocity and angle (three axes each),
        /// encoder, the X/Y/Z components, magnetic field, temperature, pressure, height, five GPS
        /// values, and the SN/PDOP/HDOP/VDOP group. Both recorders, the DataGridView and the
        /// MoreSensorGridView receive this same list object, so adding, removing or reordering an
        /// entry changes all four at once. The Name strings are computed by ToString() when the
        /// instance is constructed, not on each GetSensorOption call. Entries without a Suffix
        /// leave that property at whatever CalcOption defaults it to.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption { Key = WT635_7DTSensorKey.AccX, Name = AppStrings.AccX.ToString(), Suffix = "g" },
            new CalcOption { Key = WT635_7DTSensorKey.AccY, Name = AppStrings.AccY.ToString(), Suffix = "g" },
            new CalcOption { Key = WT635_7DTSensorKey.AccZ, Name = AppStrings.AccZ.ToString(), Suffix = "g" },
            new CalcOption { Key = WT635_7DTSensorKey.AsX, Name = AppStrings.AsX.ToString(), Suffix = "°/s" },
            new CalcOption { Key = WT635_7DTSensorKey.AsY, Name = AppStrings.AsY.ToString(), Suffix = "°/s" },
            new CalcOption { Key = WT635_7DTSensorKey.AsZ, Name = AppStrings.AsZ.ToString(), Suffix = "°/s" },
            new CalcOption { Key = WT635_7DTSensorKey.AngleX, Name = AppStrings.AngleX.ToString(), Suffix = "°" },
            new CalcOption { Key = WT635_7DTSensorKey.AngleY, Name = AppStrings.AngleY.ToString(), Suffix = "°" },
            new CalcOption { Key = WT635_7DTSensorKey.AngleZ, Name = AppStrings.AngleZ.ToString(), Suffix = "°" },
            new CalcOption { Key = WT635_7DTSensorKey.Encoder, Name = AppStrings.Encoder.ToString(), Suffix = "" },
            new CalcOption { Key = WT635_7DTSensorKey.XComponent, Name = AppStrings.XComponent.ToString(), Suffix = "" },
            new CalcOption { Key = WT635_7DTSensorKey.YComponent, Name = AppStrings.YComponent.ToString(), Suffix = "" },
            new CalcOption { Key = WT635_7DTSensorKey.ZComponent, Name = AppStrings.ZComponent.ToString(), Suffix = "" },
            new CalcOption { Key = WT635_7DTSensorKey.HX, Name = AppStrings.HX.ToString(), Suffix = "ʯt" },
            new CalcOption { Key = WT635_7DTSensorKey.HY, Name = AppStrings.HY.ToString(), Suffix = "ʯt" },
            new CalcOption { Key = WT635_7DTSensorKey.HZ, Name = AppStrings.HZ.ToString(), Suffix = "ʯt" },

            new CalcOption { Key = WT635_7DTSensorKey.T, Name = AppStrings.T.ToString(), Suffix = "℃" },
            new CalcOption { Key = WT635_7DTSensorKey.P, Name = AppStrings.P.ToString(), Suffix = "Pa" },
            new CalcOption { Key = WT635_7DTSensorKey.H, Name = AppStrings.H.ToString(), Suffix = "m" },


            new CalcOption { Key = WT635_7DTSensorKey.Lon, Name = AppStrings.Lon.ToString() },
            new CalcOption { Key = WT635_7DTSensorKey.Lat, Name = AppStrings.Lat.ToString() },
            new CalcOption { Key = WT635_7DTSensorKey.GPSV, Name = AppStrings.GPSV.ToString(), Suffix = "km/h" },
            new CalcOption { Key = WT635_7DTSensorKey.GPSYaw, Name = AppStrings.GPSYaw.ToString(), Suffix = "°" },
            new CalcOption { Key = WT635_7DTSensorKey.GPSHeight, Name = AppStrings.GPSHeight.ToString(), Suffix = "m" },

            new CalcOption { Key = WT635_7DTSensorKey.SN, Name = AppStrings.SN.ToString() },
            new CalcOption { Key = WT635_7DTSensorKey.PDOP, Name = AppStrings.PDOP.ToString() },
            new CalcOption { Key = WT635_7DTSensorKey.HDOP, Name = AppStrings.HDOP.ToString() },
            new CalcOption { Key = WT635_7DTSensorKey.VDOP, Name = AppStrings.VDOP.ToString() }
        };

        /// <summary>
        /// Builds every part fresh on each call except the shared Keys and Bauds lists. The order
        /// of steps does not matter, since no part reads another before the final object is
        /// assembled.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData starts as an empty dictionary here, so this class supplies no initial
            // values itself. Anything shown at startup must be filled in by the code that receives
            // the option.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,//使用的数据解析器
                DataProcessorType = DataProcessorType,//数据处理器
                ListenerKey = ListenerKey,//监听key,需要与数据解析器返回的修改后的寄存器地址值对应
                DefaultData = new Dictionary<string, string>()//初始化数据,设置上次关闭软件时候设备上一次的配置，在打开软件时显示对应的数据
            };

            // Allows several devices at once and writes the default ID in hex text form.
            // DefaultBaud is a literal rather than a read from Bauds, so changing the supported
            // baud list means updating this number by hand as well.
            ConnectionOption conning = new ConnectionOption//配置搜索连接的配置
            {
                IsMulti = true,//多设备
                DefaultId = "0x50",//默认modbus-id
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 230400,
                    SupportBauds = Bauds//波特率
                }
            };


            // A new searcher object is created per call, so two ZalneTecOption instances never
            // share searcher state created here.
            AbsSearcher SPSearcher = new SPMelvolinCanSearcher();//Can协议的搜索器

            // Gets the same Bauds list object as SerialPortOption.SupportBauds. It also gets the
            // same resolver, processor and listener values as deviceOption, so a device found by
            // the search decodes the same way as a direct connection.
            SearcherOption SPSearcherOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,//使用的数据解析器
                DataProcessorType = DataProcessorType,//数据处理器
                ListenerKey = ListenerKey,//监听key,需要与数据解析器返回的修改后的寄存器地址值对应
            };//搜索配置


            //数据记录器
            List<AbsRecorder> recorderList = GetRecorders();

            //视图容器
            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            //升级配置
            SensorUpgradeWindowOption IapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",//解锁命令
                RestartCmd = "FF AA 00 FF 00",//重启命令
                Protocol = ZalneTecProtocol.MelvolinCan,//协议
            };

            // Combines the pieces built above. IapUpgradeOption and TitMainViewOption both name
            // the MelvolinCan protocol, matching the CAN searcher chosen earlier.
            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = conning,
                SearcherOption = SPSearcherOption,
                Searcher = SPSearcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = IapUpgradeOption
            };
        }

        /// <summary>
        /// Returns two recorders, text and CSV, each with its own RecordConfig. Both point at the
        /// same Keys list, so they record the same 28 values and any change to Keys affects both
        /// files alike.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            return new List<AbsRecorder>
            {
                new TextRecorder//文本格式的记录器
                {
                    // Each recorder gets a separate RecordConfig object while sharing the key list
                    // inside it. Replacing RecordKeys on one recorder later does not touch the
                    // other.
                    RecordConfig = new RecordConfig//只包含需要记录的地址值
                    {
                        RecordKeys = Keys
                    }
                },
                new CsvRecorder//csv格式的记录器
                {
                    RecordConfig = new RecordConfig//只包含需要记录的地址值
                    {
                        RecordKeys = Keys
                    }
                }
            };
        }

        /// <summary>
        /// Produces six views in this order: main angle summary, a four-column value grid, a
        /// multi-sensor grid, the chart panel, the 3D model view and the raw-data view. The two
        /// grids take the shared Keys list. The charts and main view build their own lists, so they
        /// do not follow edits to Keys. All AppStrings texts here are converted to strings on every
        /// call.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled with a nested collection initializer, which calls Add on the
            // list the ViewContainerOption already holds instead of assigning a new one. This
            // relies on ViewContainerOption creating that list itself; if it were null, the
            // initializer would throw a NullReferenceException.
            ViewContainerOption conf = new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView  //主要信息
                    {
                        // Shows only AngleX, AngleY and AngleZ, using the same keys and suffix as
                        // the matching Keys entries. These items are separate CalcOption objects,
                        // so editing Keys does not change them.
                        TitMainViewOption = new TitMainViewOption{
                            Protocol = ZalneTecProtocol.MelvolinCan,//数据解析器设置的最后修改的寄存器地址值对应的协议
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>{//需要显示的数据
                                new CalcOption{ Key = WT635_7DTSensorKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix = "°"},
                                new CalcOption{ Key = WT635_7DTSensorKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix = "°"},
                                new CalcOption{ Key = WT635_7DTSensorKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix = "°"}
                            }
                        }
                    },
                    new DataGridView//数显
                    {
                        DataGridViewOption=new DataGridViewOption
                        {
                            Title = AppStrings.DataTips.ToString(),
                            Cols = 4,
                            Items = Keys
                        }
                    },
                    new MoreSensorGridView//数显2
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },
                    new ConfigurableChartView()//波形图
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption
                        {
                            Title =AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccX,Name= AppStrings.AccX.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccY,Name= AppStrings.AccY.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccZ,Name= AppStrings.AccZ.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsX,Name= AppStrings.AsX.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsY,Name= AppStrings.AsY.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsZ,Name= AppStrings.AsZ.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleX,Name= AppStrings.AngleX.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleY,Name= AppStrings.AngleY.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleZ,Name= AppStrings.AngleZ.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.HX,Name= AppStrings.HX.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.HY,Name= AppStrings.HY.ToString()},
                                new ConfigurableChartLine{Key = WT635_7DTSensorKey.HZ,Name= AppStrings.HZ.ToString()}
                            },
                            Items=new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption//单个图表1
                                {
                                    // The four chart items (acceleration, angular velocity, angle,
                                    // magnetic field) each plot three lines over 500 points. Each
                                    // uses the same text for ChartName and VerticalTitle and the
                                    // shared time title for the horizontal axis. Their 12 lines
                                    // together match the 12 entries in DefinKeys exactly. Adding a
                                    // line to a chart without adding it to DefinKeys, or the
                                    // reverse, breaks that match.
                                    ChartName = AppStrings.AccelerationTips.ToString(),//图表名称
                                    DotCount = 500,//点数
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),//竖向的标题
                                    HorizontalTitle= AppStrings.TimeTips.ToString(),//横向 的标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccX,Name= AppStrings.AccX.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccY,Name= AppStrings.AccY.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AccZ,Name= AppStrings.AccZ.ToString()},
                                    }
                                },
                                    new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.AngularVelocityTips.ToString(),//图表名称
                                    DotCount = 500,//点数
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(),//竖向的标题
                                    HorizontalTitle= AppStrings.TimeTips.ToString(),//横向 的标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                      new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsX,Name= AppStrings.AsX.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsY,Name= AppStrings.AsY.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AsZ,Name= AppStrings.AsZ.ToString()},

                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.Angle.ToString(),//图表名称
                                    DotCount = 500,//点数
                                    VerticalTitle = AppStrings.Angle.ToString(),//竖向的标题
                                    HorizontalTitle= AppStrings.TimeTips.ToString(),//横向 的标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                         new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleX,Name= AppStrings.AngleX.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleY,Name= AppStrings.AngleY.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.AngleZ,Name= AppStrings.AngleZ.ToString()},
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),//图表名称
                                    DotCount = 500,//点数
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),//竖向的标题
                                    HorizontalTitle= AppStrings.TimeTips.ToString(),//横向 的标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.HX,Name= AppStrings.HX.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.HY,Name= AppStrings.HY.ToString()},
                                        new ConfigurableChartLine{Key = WT635_7DTSensorKey.HZ,Name= AppStrings.HZ.ToString()},
                                    }
                                }
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),//3d立方体
                    new UOriginalDataView()//原始数据
                }
            };

            // The returned container holds new view objects from this call, except the 3D view.
            // That one comes from Unity3DModelView.GetInstance rather than a constructor, with a
            // new Unity3DModelViewOption passed on each call.
            return conf;
        }
    }
}
