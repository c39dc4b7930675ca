/*
 * Describes the WT901IOT-LTE sensor to the host framework. GetSensorOption builds one
 * ZalneTecOption from this class's fields, the recorders from GetRecorders and the view layout
 * from GetViewContainerConfig. The Keys list is the shared list of readings: both recorders and
 * two grid views receive it, while the title view and the charts carry their own key lists. Bauds,
 * ProtocolResolverType, DataProcessorType and the listener key are each written into more than one
 * option object, so they must be changed together. Each call builds new option, recorder and view
 * objects, except the 3D view, but reuses the same Keys and Bauds list instances.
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
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.IOT_Sensor.Controls;
using MoreSensorGridView = Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.MoreSensorGridView;

namespace Melvolin.IxtaNex.Modular.IOT_Sensor
{
    /// <summary>
    /// Implements ISensor. GetSensorOption is the only public method, and every private field below
    /// is consumed inside it or inside the two helpers it calls.
    /// </summary>
    public class WT901IOT_LTE : ISensor
    {
        /// <summary>
        /// Public and writable. It is copied into ZalneTecOption.Model when GetSensorOption runs,
        /// so a change made before that call shows up in the returned option.
        /// </summary>
        public string Model = "WT901IOT-LTE";

        /// <summary>
        /// Holds a single rate, 115200. The same list instance becomes both
        /// SerialPortOption.SupportBauds and SearcherOption.Bauds, so adding a rate here offers it
        /// to both the connection settings and the searcher.
        /// </summary>
        private List<int> Bauds = new List<int>
        {
            115200,
        };

        /// <summary>
        /// 通信协议类型
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

        /// <summary>
        /// 数据处理器类型
        /// </summary>
        private Type DataProcessorType = typeof(WT901IOT_LTEDataProcessor);
        /// <summary>
        /// 配置器类型
        /// </summary>
        private Type ConfiguratorType = typeof(WT901IOT_LTEConfigurator);

        /// <summary>
        /// 支持的数据
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption()
            {
                // Keys holds 18 entries. Each pairs a data key with a localized name from
                // AppStrings and an optional unit suffix. ChipTime sets no Suffix at all, whereas
                // Humidity, AlarmStatus and CSQ set it to an empty string. The list covers the six
                // status readings (chip time, voltage, temperature, humidity, alarm status, CSQ)
                // followed by the angle, magnetic, acceleration and angular-velocity triples.
                Key = IOTSensorKey.ChipTime,
                Name = AppStrings.ChipTime.ToString(),
            },
            new CalcOption()
            {
                Key =IOTSensorKey.Voltage,
                Name = AppStrings.Voltage.ToString(),
                Suffix = "V",
            },
            new CalcOption()
            {
                Key = IOTSensorKey.Temperature,
                Name = AppStrings.Temperature.ToString(),
                Suffix = "℃",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.Humidity,
                Name = AppStrings.Humidity.ToString(),
                Suffix = "",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AlarmStatus,
                Name = AppStrings.AlarmStatus.ToString(),
                Suffix = "",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.CSQ,
                Name = AppStrings.CSQ.ToString(),
                Suffix = "",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AngleX,
                Name = AppStrings.AngleX.ToString(),
                Suffix = "°",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AngleY,
                Name = AppStrings.AngleY.ToString(),
                Suffix = "°",
            },
            new CalcOption()
            {
                Key =ZalneTecKey.AngleZ,
                Name = AppStrings.AngleZ.ToString(),
                Suffix = "°",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.HX,
                Name = AppStrings.HX.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.HY,
                Name = AppStrings.HY.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.HZ,
                Name = AppStrings.HZ.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AccX,
                Name = AppStrings.AccX.ToString(),
                Suffix = "g",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AccY,
                Name = AppStrings.AccY.ToString(),
                Suffix = "g",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AccZ,
                Name = AppStrings.AccZ.ToString(),
                Suffix = "g",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AsX,
                Name = AppStrings.AsX.ToString(),
                Suffix = "°/s",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AsY,
                Name = AppStrings.AsY.ToString(),
                Suffix = "°/s",
            },
            new CalcOption()
            {
                Key =IOTSensorKey.AsZ,
                Name = AppStrings.AsZ.ToString(),
                Suffix = "°/s",
            },
        };

        /// <summary>
        /// Builds the recorders handed to ZalneTecOption.RecorderList. One text recorder and one
        /// CSV recorder are returned, in that order, both configured to record the same Keys.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // A new list and new recorder objects are created on every call, so two calls to
            // GetSensorOption never share recorder instances. They do share the Keys list they
            // reference.
            List<AbsRecorder> list = new List<AbsRecorder>();
            // Each recorder gets its own RecordConfig object, but RecordKeys points at the
            // class-level Keys list. Editing Keys therefore changes what both recorders are
            // configured with.
            list.Add(new TextRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys,
                }
            });
            // Configured the same way as the text recorder above, so both outputs are set up for
            // the identical key set.
            list.Add(new CsvRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys,
                }
            });

            // Always returns exactly two recorders. Nothing in this class adds to or filters the
            // list later.
            return list;
        }

        /// <summary>
        /// Assembles the six data views for this sensor, in this order: a title view with the three
        /// angles, a data grid, a multi-sensor grid, a configurable chart view, a 3D model view and
        /// a raw data view. The result is returned as one ViewContainerOption for GetSensorOption.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled with a collection initializer inside the object initializer,
            // so the views are added to the list that ViewContainerOption itself provides rather
            // than to a new list assigned here.
            var config = new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The title view is configured with ZalneTecProtocol.Standard and its own
                        // three-item list of AngleX, AngleY and AngleZ. These entries repeat names
                        // and suffixes from Keys rather than referencing them, so a change to a
                        // Keys entry does not reach this view.
                        TitMainViewOption = new TitMainViewOption
                        {
                            Protocol = ZalneTecProtocol.Standard,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>
                            {
                                new CalcOption()
                                {
                                    // AngleZ here uses IOTSensorKey, matching AngleX and AngleY,
                                    // and takes the degree suffix "°" as its unit.
                                    Key = IOTSensorKey.AngleX,
                                    Name = AppStrings.AngleX.ToString(),
                                    Suffix = "°",
                                },
                                new CalcOption()
                                {
                                    Key = IOTSensorKey.AngleY,
                                    Name = AppStrings.AngleY.ToString(),
                                    Suffix = "°",
                                },
                                new CalcOption()
                                {
                                    Key = IOTSensorKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString(),
                                    Suffix = "°",
                                },
                            }
                        },
                    },
                    new DataGridView()
                    {
                        DataGridViewOption = new DataGridViewOption()
                        {
                            Title = AppStrings.DataTips.ToString(),
                            Cols = 4,
                            Items = Keys,
                        }
                    },
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys,
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine
                                {
                                    // DefinKeys lists twelve lines: the acceleration,
                                    // angular-velocity, angle and magnetic triples. These are the
                                    // same twelve keys that the four charts below use, three per
                                    // chart, so 4 × 3 = 12. The six status readings from Keys are
                                    // not charted.
                                    Key = IOTSensorKey.AccX,
                                    Name = AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AccY,
                                    Name = AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AccZ,
                                    Name = AppStrings.AccZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AsX,
                                    Name = AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AsY,
                                    Name = AppStrings.AsY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AsZ,
                                    Name = AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AngleX,
                                    Name = AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AngleY,
                                    Name = AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.HX,
                                    Name = AppStrings.HX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.HY,
                                    Name = AppStrings.HY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = IOTSensorKey.HZ,
                                    Name = AppStrings.HZ.ToString()
                                },
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // The first of four chart options. Every chart sets DotCount
                                    // to 500, uses TimeTips as its horizontal title and uses its
                                    // own chart name as the vertical title.
                                    ChartName =  AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(), //纵坐标标题
                                    HorizontalTitle = AppStrings.TimeTips.ToString(), //横坐标标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The acceleration chart draws AccX, AccY and AccZ,
                                            // matching the Keys entries whose unit suffix is "g".
                                            Key = IOTSensorKey.AccX,
                                            Name = AppStrings.AccX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AccY,
                                            Name = AppStrings.AccY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AccZ,
                                            Name = AppStrings.AccZ.ToString()
                                        },
                                    },
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName =  AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(), //纵坐标标题
                                    HorizontalTitle = AppStrings.TimeTips.ToString(), //横坐标标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The angular-velocity chart draws AsX, AsY and AsZ,
                                            // the Keys entries whose unit suffix is "°/s".
                                            Key = IOTSensorKey.AsX,
                                            Name = AppStrings.AsX.ToString(),
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AsY,
                                            Name = AppStrings.AsY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AsZ,
                                            Name = AppStrings.AsZ.ToString()
                                        },
                                    },
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName =  AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(), //纵坐标标题
                                    HorizontalTitle = AppStrings.TimeTips.ToString(), //横坐标标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The angle chart draws the same three angles that the
                                            // title view shows.
                                            Key = IOTSensorKey.AngleX,
                                            Name = AppStrings.AngleX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AngleY,
                                            Name = AppStrings.AngleY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.AngleZ,
                                            Name = AppStrings.AngleZ.ToString()
                                        },
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName =  AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(), //纵坐标标题
                                    HorizontalTitle = AppStrings.TimeTips.ToString(), //横坐标标题
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The magnetic-field chart draws HX, HY and HZ,
                                            // completing the twelve keys listed in DefinKeys.
                                            Key = IOTSensorKey.HX,
                                            Name = AppStrings.HX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.HY,
                                            Name = AppStrings.HY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = IOTSensorKey.HZ,
                                            Name = AppStrings.HZ.ToString()
                                        },
                                    },
                                },
                            },
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption
                    {
                    }),
                    new UOriginalDataView
                    {

                    },
                }
            };
            // Returns the populated container. The 3D model view inside it comes from a static
            // Unity3DModelView.GetInstance call with an empty option object, unlike the other five
            // views, which are created with new.
            return config;
        }

        /// <summary>
        /// The single entry point of the class. It builds the device, connection, searcher,
        /// recorder, view, menu and upgrade settings, then packs them into one ZalneTecOption. It
        /// reads only instance fields and calls the two private helpers, so it can be called at any
        /// time and any number of times.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The resolver type, processor type and listener key "51_0" set here are repeated in
            // searcherOption below. Change them in both places together, or the two options will
            // name different types or keys.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            // DefaultBaud is written as a literal 115200, which is currently also the only entry
            // in Bauds. If Bauds is changed, the default is no longer guaranteed to be one of the
            // supported rates unless this literal is updated to match.
            ConnectionOption connectionOption = new ConnectionOption
            {
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds,
                },
            };

            // The searcher instance is created here and handed over as ZalneTecOption.Searcher,
            // while its settings travel separately as SearcherOption. Both objects are built on
            // every call.
            AbsSearcher searcher = new SPMelvolinSearcher();
            // Passes the same Bauds list instance as the connection option, plus the same resolver
            // type, processor type and listener key as deviceOption.
            SearcherOption searcherOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };
            // Each call gets a new pair of text and CSV recorders, both recording Keys.
            List<AbsRecorder> recorderList = GetRecorders();
            // Each call gets a new view container, though the 3D view inside it is obtained
            // through GetInstance.
            ViewContainerOption viewContainerConfig = GetViewContainerConfig();
            // The menu option sets IapUpdateVisble to false. The upgrade option below is still
            // built and returned alongside it.
            var menuOption = new MenuOption
            {
                IapUpdateVisble = false,
            };
            // Both commands are given as space-separated hex byte strings and are stored here
            // only. This class does not send them itself.
            var iapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };

            // Every part built above goes into the returned option, along with Model and
            // ConfiguratorType, which are taken from the fields. No field of ZalneTecOption that
            // this method assigns is left as null.
            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption,
            };
        }
    }
}
