/*
 * Builds the complete host-side description of one sensor model. The class implements ISensor, and
 * its only public method, GetSensorOption, assembles a ZalneTecOption. That option bundles the
 * protocol resolver and data processor types, the serial settings, a searcher and its settings,
 * file recorders, a set of data views, menu settings, an upgrade window and a configurator type.
 * GetSensorOption calls the private helpers GetRecorders and GetViewContainerConfig. The fields
 * Bauds, ProtocolResolverType, DataProcessorType and Keys are read by several of these pieces, so
 * an edit to one field reaches every part that uses it. No method writes to any field, so the
 * methods can be called in any order and any number of times.
 */
using System.Collections.Generic;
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
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JY901L.Controls;

namespace Melvolin.IxtaNex.Modular.JY901L
{
    /// <summary>
    /// JY901L传感器
    /// </summary>
    public class JY901L : ISensor
    {
        /// <summary>
        /// 型号
        /// </summary>
        public string Model = "JY901L";

        /// <summary>
        /// 支持的波特率
        /// </summary>
        private List<int> Bauds = new List<int>
            { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };

        /// <summary>
        /// 协议解析器类型
        /// </summary>
        private System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

        /// <summary>
        /// Data processor type. GetSensorOption hands this field to both DeviceOption and
        /// SearcherOption, so the connected device and the searcher are always given the same
        /// processor type.
        /// </summary>
        private System.Type DataProcessorType = typeof(JY901SDataProcessor);
        /// <summary>
        /// Configurator type handed to ZalneTecOption. It is the only member that refers to a
        /// JY901L-specific control.
        /// </summary>
        private System.Type ConfiguratorType = typeof(JY901LConfigurator);

        /// <summary>
        /// 数据类别
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption { Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime.ToString() },
            new CalcOption { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString(), Suffix = "°" },
            new CalcOption { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString(), Suffix = "°" },
            new CalcOption { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString(), Suffix = "°" },
            new CalcOption { Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString(), Suffix = "ʯt" },
            new CalcOption { Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString(), Suffix = "ʯt" },
            new CalcOption { Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString(), Suffix = "ʯt" },
            new CalcOption { Key = ZalneTecKey.T, Name = AppStrings.T.ToString(), Suffix = "℃" },
            new CalcOption { Key = ZalneTecKey.P, Name = AppStrings.P.ToString(), Suffix = "Pa" },
            new CalcOption { Key = ZalneTecKey.H, Name = AppStrings.H.ToString(), Suffix = "m" },
            new CalcOption { Key = ZalneTecKey.Lon, Name = AppStrings.Lon.ToString() },
            new CalcOption { Key = ZalneTecKey.Lat, Name = AppStrings.Lat.ToString() },
            new CalcOption { Key = ZalneTecKey.GPSV, Name = AppStrings.GPSV.ToString(), Suffix = "km" },
            new CalcOption { Key = ZalneTecKey.GPSYaw, Name = AppStrings.GPSYaw.ToString(), Suffix = "°" },
            new CalcOption { Key = ZalneTecKey.GPSHeight, Name = AppStrings.GPSHeight.ToString(), Suffix = "m" },
            new CalcOption { Key = ZalneTecKey.SN, Name = AppStrings.SN.ToString() },
            new CalcOption { Key = ZalneTecKey.PDOP, Name = AppStrings.PDOP.ToString() },
            new CalcOption { Key = ZalneTecKey.HDOP, Name = AppStrings.HDOP.ToString() },
            new CalcOption { Key = ZalneTecKey.VDOP, Name = AppStrings.VDOP.ToString() }
        };

        /// <summary>
        /// 读取文件导出的文件
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {
            // The recorders are added in a fixed order: the text recorder first, then the CSV
            // recorder.
            var recorders = new List<AbsRecorder>();
            // Each recorder gets its own new RecordConfig, but both receive the Keys field itself
            // as RecordKeys, not a copy. The MoreSensorGridView columns use that same list. An
            // entry added to or removed from Keys therefore shows up in both recorders and in the
            // grid's columns.
            recorders.Add(new TextRecorder
            {
                RecordConfig = new RecordConfig { RecordKeys = Keys },
            });
            recorders.Add(new CsvRecorder
            {
                RecordConfig = new RecordConfig { RecordKeys = Keys },
            });
            // This returns a list of exactly two recorders. GetSensorOption stores it unchanged as
            // RecorderList.
            return recorders;
        }

        /// <summary>
        /// 读取数据视图的配置
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {
            // Seven data views are built here, in this order: main view, data view, data list
            // grid, configurable charts, GPS map, 3D model view and original data view. Every call
            // creates new view objects, except the 3D model view, which is obtained through
            // Unity3DModelView.GetInstance instead of a constructor.
            return new ViewContainerOption
            {
                DataViewList = new List<IDataView>()
                {
                    //主视图
                    new TitMainView
                    {
                        // The main view is the only view here that is given a protocol value,
                        // MELVOLINStandardProtocol. Its item list is built from new CalcOption
                        // objects. They repeat the key, name and suffix of the matching Keys
                        // entries but are separate objects, so a change to a suffix in Keys does
                        // not reach the main view.
                        TitMainViewOption = new TitMainViewOption
                        {
                            Protocol = ZalneTecProtocol.MELVOLINStandardProtocol,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>
                            {
                                new CalcOption
                                {
                                    // Only the three angle values (X, Y, Z) appear in the main
                                    // view, each with a degree suffix.
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX.ToString(),
                                    Suffix = "°"
                                },
                                new CalcOption
                                {
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY.ToString(),
                                    Suffix = "°"
                                },
                                new CalcOption
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString(),
                                    Suffix = "°"
                                },
                            },
                        }
                    },

                    //数据
                    new TitDataView
                    {
                        TitDataViewOption = new TitDataViewOption
                        {
                            Title = AppStrings.DataTips.ToString(),
                        }
                    },

                    //数据列表
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },

                    //数据图表
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine
                                {
                                    // DefinKeys lists twelve chart lines: acceleration, angular
                                    // velocity, angle and magnetic field, each on X, Y and Z.
                                    // Below, the four chart items each take three of these same
                                    // keys, so together they cover all twelve. Unlike Keys, these
                                    // line entries carry no unit suffix.
                                    Key = ZalneTecKey.AccX,
                                    Name = AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AccY,
                                    Name = AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AccZ,
                                    Name = AppStrings.AccZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsX,
                                    Name = AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsY,
                                    Name = AppStrings.AsY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AsZ,
                                    Name = AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HX,
                                    Name = AppStrings.HX.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HY,
                                    Name = AppStrings.HY.ToString()
                                },
                                new ConfigurableChartLine
                                {
                                    Key = ZalneTecKey.HZ,
                                    Name = AppStrings.HZ.ToString()
                                },
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // This is the first of four chart items. For each item,
                                    // ChartName and VerticalTitle use the same string and
                                    // HorizontalTitle uses the time text. All four items set
                                    // DotCount to 500, so a change meant for every chart must be
                                    // made in all four places.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The acceleration chart draws AccX, AccY and AccZ.
                                            // These ConfigurableChartLine objects are new
                                            // instances, not the ones in DefinKeys, so they must
                                            // be kept in step with DefinKeys by hand.
                                            Key = ZalneTecKey.AccX,
                                            Name = AppStrings.AccX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AccY,
                                            Name = AppStrings.AccY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AccZ,
                                            Name = AppStrings.AccZ.ToString()
                                        }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle =AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The angular velocity chart draws AsX, AsY and AsZ.
                                            // In Keys, these values carry the °/s suffix.
                                            Key = ZalneTecKey.AsX,
                                            Name = AppStrings.AsX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AsY,
                                            Name = AppStrings.AsY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AsZ,
                                            Name = AppStrings.AsZ.ToString()
                                        }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The angle chart draws AngleX, AngleY and AngleZ, the
                                            // same three keys that the main view shows.
                                            Key = ZalneTecKey.AngleX,
                                            Name = AppStrings.AngleX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AngleY,
                                            Name = AppStrings.AngleY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.AngleZ,
                                            Name = AppStrings.AngleZ.ToString()
                                        }
                                    }
                                },

                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
                                            // The magnetic field chart draws HX, HY and HZ. It is
                                            // the last chart item, and with it the four items
                                            // cover every DefinKeys entry.
                                            Key = ZalneTecKey.HX,
                                            Name = AppStrings.HX.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.HY,
                                            Name = AppStrings.HY.ToString()
                                        },
                                        new ConfigurableChartLine
                                        {
                                            Key = ZalneTecKey.HZ,
                                            Name = AppStrings.HZ.ToString()
                                        }
                                    }
                                }
                            }
                        }
                    },
                    //轨迹
                    new UGPSMapView
                    {
                        GpsMapViewOption = new GpsMapViewOption
                        {
                            Title = AppStrings.MapTips.ToString()
                        }
                    },
                    //三D模型
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption
                    {
                    }),

                    //原始数据
                    new UOriginalDataView()
                }
            };
        }

        /// <summary>
        ///  获取传感器配置选项
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // The device option names the resolver and processor types taken from the fields, plus
            // the listener key "51_0". The searcher option below repeats this string as a separate
            // literal, so the two values agree only while both literals are edited together.
            var deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            // The default baud of 9600 is the second entry of Bauds. The supported list is the
            // Bauds field itself, the same list that the searcher option receives. A new default
            // should stay inside that list.
            var connectionOption = new ConnectionOption
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };

            // A new SPMelvolinSearcher is created on each call and kept as its base type
            // AbsSearcher. It is placed into ZalneTecOption next to its options, not configured
            // here.
            AbsSearcher searcher = new SPMelvolinSearcher();
            // The searcher option is given the same Bauds list, the same resolver and processor
            // types and the same listener key as deviceOption. This keeps the searcher's settings
            // in line with those of the connected device.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };

            // GetRecorders is called fresh on every call, so each returned ZalneTecOption gets its
            // own recorder objects. They still share the Keys list, as described in GetRecorders.
            var recorders = GetRecorders();
            // GetViewContainerConfig also builds a new container on each call. The exception is
            // the 3D model view, whose instance comes from GetInstance.
            var viewContainerOption = GetViewContainerConfig();

            // The menu hides the IAP update entry by setting IapUpdateVisble to false. The upgrade
            // window option below is still built and passed in through IapUpgradeOption.
            var menuOption = new MenuOption
            {
                IapUpdateVisble = false
            };

            // Both commands are written as strings of space-separated hexadecimal bytes. They are
            // stored exactly as given, and this code neither parses nor checks them.
            var iapOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // Everything built above is combined into one object. Model, ConfiguratorType and the
            // two searcher-related values are filled from fields or locals here, so each part of
            // the sensor description is set in this single initializer.
            var zalneTecOption = new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerOption,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapOption
            };
            // The caller receives the fully populated option. No member of it is left unset by
            // this method.
            return zalneTecOption;
        }
    }
}
