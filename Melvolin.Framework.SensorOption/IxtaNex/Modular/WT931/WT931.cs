/*
 * Assembles the full configuration for one sensor model. GetSensorOption builds the device,
 * serial-connection, search, recording, menu and upgrade options and returns them in a single
 * aggregate object, together with the model string and the configurator type. It calls two private
 * helpers: GetRecorders builds the recorder list and GetViewContainerConfig builds the data-view
 * layout. The class fields hold the shared inputs: the baud list, the resolver, processor and
 * configurator types, and the Keys field list. Each call builds fresh option objects, but the
 * field lists are passed by reference, so every call shares them.
 */
using System.Collections.Generic;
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
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.WT931.Controls;

namespace Melvolin.IxtaNex.Modular.WT931
{
    /// <summary>
    /// Implements the sensor interface purely as a configuration source and keeps no state beyond
    /// its field initializers. Keys is initialized when the instance is constructed, so its display
    /// names are read from AppStrings once per instance. The titles inside GetViewContainerConfig
    /// are read again on every GetSensorOption call.
    /// </summary>
    public class WT931 : IxtaNex.Core.Modular.Sensor.Interface.ISensor
    {
        /// <summary>
        /// 传感器配置
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption() {
            /// 设备配置
            DeviceOption deviceOption = new DeviceOption {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            // DefaultBaud 9600 is one of the rates in Bauds, so the default is a supported rate.
            // The connection option and the searcher option below are given the same Bauds list
            // instance. Editing that field therefore changes the supported rates for both, and a
            // change made through either option shows up in the other.
            var connectionOption = new ConnectionOption { SerialPortOption = new SerialPortOption { DefaultBaud = 9600, SupportBauds = Bauds } };

            // A new searcher is created on every call, so separate results of GetSensorOption
            // never share a searcher object. It is paired with searcherOption only in the returned
            // object, not configured here.
            AbsSearcher absSearcher = new SPMelvolinSearcher();
            // Repeats the resolver type, processor type and listener key given to deviceOption.
            // Each option receives its own copy of these values and nothing here ties the two
            // together, so keep them identical when editing either one.
            SearcherOption searcherOption = new SearcherOption {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };
            // Neither helper depends on the other and both read only fields, so building the
            // recorders before the views is not an order the code relies on.
            List<AbsRecorder> recorderList = GetRecorders();

            // 数据显示视图
            var viewContainerOption = GetViewContainerConfig();

            // 菜单栏
            var menuOption = new MenuOption { IapUpdateVisble = false };
            // The menu option sets IapUpdateVisble to false, while the upgrade option is still
            // filled in and returned. The two command strings are handed over as literal text and
            // are not parsed in this class.
            var iapUpgradeOption = new SensorUpgradeWindowOption {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // Combines everything built above with the Model and ConfiguratorType fields. Model is
            // a public field, so a caller that reassigns it before this call changes the model
            // string in the result.
            return new ZalneTecOption {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = absSearcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerOption,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption
            };
        }


        /// <summary>
        /// 获取记录器
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders() {
            // Returns a new list on each call holding two recorders, a text recorder first and
            // then a CSV recorder, in that order.
            var recorders = new List<AbsRecorder>();
            // Both recorders receive the same Keys list instance, so the text and CSV outputs are
            // configured with identical fields in identical order. Editing Keys changes both
            // recorders and also the columns of the grid view built in GetViewContainerConfig.
            recorders.Add(new TextRecorder {
                RecordConfig = new RecordConfig {
                    RecordKeys = Keys
                },
            });
            // Only the recorder type differs from the entry above; its RecordConfig is a separate
            // object that points at the same Keys list.
            recorders.Add(new CsvRecorder {
                RecordConfig = new RecordConfig {
                    RecordKeys = Keys
                },
            });
            // The caller stores this list directly as RecorderList without copying it.
            return recorders;
        }

        /// <summary>
        /// 获取数据视图配置
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig() {
            // DataViewList is filled with a collection initializer and no new, so the views are
            // added to the list that ViewContainerOption already holds. If that property were
            // null, this line would throw NullReferenceException. The views go in as written:
            // overview, data, grid, chart, map, 3D model, raw data.
            return new ViewContainerOption {
                DataViewList = {
                    // 数据概览视图
                    new TitMainView {
                        // The overview view is bound to one protocol value and shows only the
                        // three angle keys. Their degree suffix matches the suffix that the Keys
                        // field gives the same keys, but these are separate CalcOption objects, so
                        // changing one does not change the other.
                        TitMainViewOption = new TitMainViewOption {
                            Protocol = Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.MelvolinProtocol,
                            Title = AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>() {
                                new CalcOption(){ Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix = "°"},
                                new CalcOption(){ Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix = "°"},
                                new CalcOption(){ Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix = "°"}
                                }
                        },

                    },
                    // 数据视图
                    new TitDataView {
                        TitDataViewOption = new TitDataViewOption {
                               Title = AppStrings.DataTips.ToString(),
                        }
                    },
                    // 列表视图
                    new MoreSensorGridView(){
                        Title=AppStrings.DataListTips.ToString(),
                        ColumnsItems=Keys
                    },
                    // 图形视图
                    new ConfigurableChartView(){
                        ConfigurableChartViewOption=new ConfigurableChartViewOption(){
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys=new List<ConfigurableChartLine>() {
                                new ConfigurableChartLine(){
                                    // DefinKeys lists twelve lines: acceleration, angular
                                    // velocity, angle and magnetic field, three axes each. They
                                    // appear in the same order as the four chart items below, so
                                    // DefinKeys is exactly the union of those items' Lines. When a
                                    // chart item gains or loses a line, update the matching entry
                                    // here to keep that equality.
                                    Key = ZalneTecKey.AccX,
                                    Name =AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AccY,
                                    Name =AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AccZ,
                                    Name =AppStrings.AccZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AsX,
                                    Name =AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AsY,
                                    Name = AppStrings.AsY.ToString(),
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AsZ,
                                    Name = AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.HX,
                                    Name = AppStrings.HX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.HY,
                                    Name = AppStrings.HY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.HZ,
                                    Name = AppStrings.HZ.ToString()
                                },

                            },
                             Items=new List<ConfigurableChartItemViewOption>(){
                                new ConfigurableChartItemViewOption {
                                   // All four chart items use DotCount 500 and the same time title
                                   // on the horizontal axis, and each repeats its chart name as
                                   // the vertical title. A change to the point count has to be
                                   // made in all four items.
                                   ChartName = AppStrings.AccelerationTips.ToString(),
                                   DotCount = 500,
                                   VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                   HorizontalTitle = AppStrings.TimeTips.ToString(),
                                   Lines=new List<ConfigurableChartLine>(){
                                     new ConfigurableChartLine(){
                                    // These Lines are new ConfigurableChartLine objects, not
                                    // references to the DefinKeys entries. Editing an entry in one
                                    // list leaves the other unchanged, so each key and name must
                                    // be kept matching by hand.
                                    Key = ZalneTecKey.AccX,
                                    Name =AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AccY,
                                    Name =AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key = ZalneTecKey.AccZ,
                                    Name =AppStrings.AccZ.ToString()
                                }
                                   }
                                },
                             new ConfigurableChartItemViewOption {
                                   ChartName = AppStrings.AngularVelocityTips.ToString(),
                                   DotCount = 500,
                                   VerticalTitle =  AppStrings.AngularVelocityTips.ToString(),
                                   HorizontalTitle = AppStrings.TimeTips.ToString(),
                                   Lines=new List<ConfigurableChartLine>(){
                                    new ConfigurableChartLine(){
                                         // The angular-velocity lines reuse the As keys. The Keys
                                         // field gives these keys the °/s suffix, while the chart
                                         // lines here set only Key and Name and no suffix.
                                         Key = ZalneTecKey.AsX,
                                         Name =AppStrings.AsX.ToString()
                                    },
                                     new ConfigurableChartLine(){
                                         Key = ZalneTecKey.AsY,
                                         Name =AppStrings.AsY.ToString()
                                    },
                                     new ConfigurableChartLine(){
                                         Key = ZalneTecKey.AsZ,
                                         Name =AppStrings.AsZ.ToString()
                                    }
                                   }
                                },
                                new ConfigurableChartItemViewOption {
                                   ChartName = AppStrings.Angle.ToString(),
                                   DotCount = 500,
                                   VerticalTitle = AppStrings.Angle.ToString(),
                                   HorizontalTitle = AppStrings.TimeTips.ToString(),
                                   Lines=new List<ConfigurableChartLine>(){
                                         new ConfigurableChartLine(){
                                            // This method uses the angle keys in three places: the
                                            // overview items, DefinKeys and this chart. Each place
                                            // holds its own objects, so a rename or key change has
                                            // to be repeated in all three.
                                            Key = ZalneTecKey.AngleX,
                                            Name = AppStrings.AngleX.ToString()
                                        },
                                         new ConfigurableChartLine(){
                                            Key = ZalneTecKey.AngleY,
                                            Name = AppStrings.AngleY.ToString()
                                        },
                                         new ConfigurableChartLine(){
                                            Key = ZalneTecKey.AngleZ,
                                            Name = AppStrings.AngleZ.ToString()
                                        }
                                   }
                                },
                                new ConfigurableChartItemViewOption {
                                   ChartName = AppStrings.MagneticFieldTips.ToString(),
                                   DotCount = 500,
                                   VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                   HorizontalTitle = AppStrings.TimeTips.ToString(),
                                   Lines=new List<ConfigurableChartLine>(){
                                         new ConfigurableChartLine(){
                                            // The magnetic-field chart is the last item. After it
                                            // the list adds a map view with only a title, a 3D
                                            // model view obtained through the static GetInstance
                                            // factory with an empty option, and a raw-data view
                                            // with default settings.
                                            Key = ZalneTecKey.HX,
                                            Name = AppStrings.HX.ToString()
                                        },
                                         new ConfigurableChartLine(){
                                            Key = ZalneTecKey.HY,
                                            Name = AppStrings.HY.ToString()
                                        },
                                         new ConfigurableChartLine(){
                                            Key = ZalneTecKey.HZ,
                                            Name = AppStrings.HZ.ToString()
                                        }
                                   }
                                }
                             }
                        },

                    },
                    // 地图视图
                    new UGPSMapView(){
                        GpsMapViewOption=new GpsMapViewOption{
                            Title = AppStrings.MapTips.ToString()
                        }
                    },
                                //模型视图
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption {
                    }),
                    new UOriginalDataView(),
                }
            };
        }

        #region Data
        #region 配置
        /// <summary>
        /// This string is returned as ZalneTecOption.Model.
        /// </summary>
        public string Model = "WT931";
        /// <summary>
        /// 波特率列表
        /// </summary>
        List<int> Bauds = new List<int>() {
            4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600
        };
        /// <summary>
        /// 协议解析器
        /// </summary>
        System.Type ProtocolResolverType = typeof(Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles.MelvolinProtocolResolver);
        /// <summary>
        /// 数据处理器
        /// </summary>
        System.Type DataProcessorType = typeof(Framework.Core.Modular.Sensor.Modular.DataProcessor.Role.JY901SDataProcessor);

        /// <summary>
        /// 配置器
        /// </summary>
        System.Type ConfiguratorType = typeof(WT931Configurator);

        /// <summary>
        /// 关注字段
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption(){ Key = ZalneTecKey.ChipTime,Name = AppStrings.ChipTime.ToString()},
            new CalcOption(){ Key = ZalneTecKey.AccX,Name = AppStrings.AccX.ToString(),Suffix = "g"},
            new CalcOption(){ Key = ZalneTecKey.AccY,Name = AppStrings.AccY.ToString(),Suffix = "g"},
            new CalcOption(){ Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString(),Suffix = "g"},
            new CalcOption(){ Key = ZalneTecKey.AsX,Name = AppStrings.AsX.ToString(),Suffix = "°/s"},
            new CalcOption(){ Key = ZalneTecKey.AsY,Name = AppStrings.AsY.ToString(),Suffix = "°/s"},
            new CalcOption(){ Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString(),Suffix = "°/s"},
            new CalcOption(){ Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix = "°"},
            new CalcOption(){ Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix = "°"},
            new CalcOption(){ Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix = "°"},
            new CalcOption(){ Key = ZalneTecKey.HX,Name = AppStrings.HX.ToString(),Suffix = "ʯt"},
            new CalcOption(){ Key = ZalneTecKey.HY,Name = AppStrings.HY.ToString(),Suffix = "ʯt"},
            new CalcOption(){ Key = ZalneTecKey.HZ,Name = AppStrings.HZ.ToString(),Suffix = "ʯt"},
            new CalcOption(){ Key = ZalneTecKey.T,Name = AppStrings.T.ToString(),Suffix = "℃"},
            new CalcOption(){ Key = ZalneTecKey.P,Name = AppStrings.P.ToString(),Suffix = "Pa"},
            new CalcOption(){ Key = ZalneTecKey.H,Name = AppStrings.H.ToString(),Suffix = "m"},
            new CalcOption(){ Key = ZalneTecKey.Lon,Name = AppStrings.Lon.ToString()},
            new CalcOption(){ Key = ZalneTecKey.Lat,Name = AppStrings.Lat.ToString()},
            new CalcOption(){ Key = ZalneTecKey.GPSV,Name = AppStrings.GPSV.ToString(),Suffix = "km"},
            new CalcOption(){ Key = ZalneTecKey.GPSYaw,Name = AppStrings.GPSYaw.ToString(),Suffix = "°"},
            new CalcOption(){ Key = ZalneTecKey.GPSHeight,Name = AppStrings.GPSHeight.ToString(),Suffix = "m"},
            new CalcOption(){ Key = ZalneTecKey.SN,Name = AppStrings.SN.ToString()},
            new CalcOption(){ Key = ZalneTecKey.PDOP,Name = AppStrings.PDOP.ToString()},
            new CalcOption(){ Key = ZalneTecKey.HDOP,Name = AppStrings.HDOP.ToString()},
            new CalcOption(){ Key = ZalneTecKey.VDOP,Name = AppStrings.VDOP.ToString()}
            };
        #endregion
        #endregion
    }
}
