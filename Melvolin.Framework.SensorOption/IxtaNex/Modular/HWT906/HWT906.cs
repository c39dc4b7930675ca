/*
 * Describes the HWT906 sensor to the host framework by assembling one ZalneTecOption from fixed
 * settings: serial baud rates, protocol resolver, data processor and configurator types, a list of
 * data keys with display names and units, two recorders and a set of data views. GetSensorOption
 * is the only public method. It calls GetRecorders and GetViewContainerConfig, which both read the
 * Keys field, and it copies the Bauds and type fields into the device, connection and searcher
 * options. Beyond the field initializers the class holds no state, and it needs no call order
 * other than constructing an instance first.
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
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
using Melvolin.IxtaNex.Modular.WT931.Controls;

namespace Melvolin.IxtaNex.Modular.HWT906
{
    /// <summary>
    /// Implements ISensor through GetSensorOption. The private fields below use instance
    /// initializers, so every HWT906 object starts with its own Bauds and Keys lists, and changing
    /// one instance's lists leaves other instances untouched.
    /// </summary>
    public class HWT906 : ISensor
    {

        /// <summary>
        /// This is the model name passed to ZalneTecOption.
        /// </summary>
        public string Model = "HWT906";

        #region 波特率
        /// <summary>
        /// Supported serial baud rates, nine values in ascending order from 4800 up to 921600.
        /// GetSensorOption hands this same list to both ConnectionOption.SupportBauds and
        /// SearcherOption.Bauds. Adding or removing a rate here therefore changes the connection
        /// settings and the searcher settings together.
        /// </summary>
        private List<int> Bauds = new List<int>
        {
            4800,
            9600,
            19200,
            38400,
            57600,
            115200,
            230400,
            460800,
            921600
        };
        #endregion

        #region 协议解析器
        /// <summary>
        /// Held as a System.Type rather than an instance. GetSensorOption puts this type into both
        /// DeviceOption and SearcherOption, so the device settings and the searcher settings name
        /// the same resolver type from this one field.
        /// </summary>
        private System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
        #endregion

        #region 数据处理器
        /// <summary>
        /// Data processor type, passed to DeviceOption and SearcherOption alongside the resolver
        /// type. It names JY901SDataProcessor, so this model is configured with that class and not
        /// with a processor of its own.
        /// </summary>
        private System.Type DataProcessorType = typeof(JY901SDataProcessor);
        #endregion

        #region 配置器
        /// <summary>
        /// Configurator type taken from the WT931 module's Controls namespace. It goes only into
        /// ZalneTecOption.ConfiguratorType, unlike the resolver and processor types, which are also
        /// given to the searcher.
        /// </summary>
        private System.Type ConfiguratorType = typeof(WT931Configurator);
        #endregion

        #region 数据定义
        /// <summary>
        /// Master list of 25 data keys, each with a display name from AppStrings; 18 of them also
        /// carry a unit suffix, while ChipTime, Lon, Lat, SN, PDOP, HDOP and VDOP have none. This
        /// one list is handed to both recorders as RecordKeys and to the grid view as ColumnsItems.
        /// Editing an entry here changes what those receive. The main view and chart entries are
        /// built separately and must be edited on their own.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption()
            {
                // Each Name is computed by ToString once, when the HWT906 instance is created.
                // Each entry therefore keeps the text that AppStrings produced at that moment, not
                // text fetched again later.
                Key = ZalneTecKey.ChipTime,
                Name = AppStrings.ChipTime.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccX,
                Name = AppStrings.AccX.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccY,
                Name = AppStrings.AccY.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccZ,
                Name = AppStrings.AccZ.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.AsX,
                Name = AppStrings.AsX.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.AsY,
                Name = AppStrings.AsY.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.AsZ,
                Name = AppStrings.AsZ.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleX,
                Name = AppStrings.AngleX.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleY,
                Name = AppStrings.AngleY.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleZ,
                Name = AppStrings.AngleZ.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.HX,
                Name = AppStrings.HX.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.HY,
                Name = AppStrings.HY.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key =ZalneTecKey.HZ,
                Name = AppStrings.HZ.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.T,
                Name = AppStrings.T.ToString(),
                Suffix = "℃"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.P,
                Name = AppStrings.P.ToString(),
                Suffix = "Pa"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.H,
                Name = AppStrings.H.ToString(),
                Suffix = "m"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.Lon,
                Name = AppStrings.Lon.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.Lat,
                Name = AppStrings.Lat.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSV,
                Name = AppStrings.GPSV.ToString(),
                Suffix = "km"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSYaw,
                Name = AppStrings.GPSYaw.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSHeight,
                Name = AppStrings.GPSHeight.ToString(),
                Suffix = "m"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.SN,
                Name = AppStrings.SN.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.PDOP,
                Name = AppStrings.PDOP.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.HDOP,
                Name = AppStrings.HDOP.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.VDOP,
                Name = AppStrings.VDOP.ToString()
            }
        };
        #endregion

        #region 记录器配置
        /// <summary>
        /// Builds a new list holding one TextRecorder and then one CsvRecorder, each with its own
        /// new RecordConfig whose RecordKeys is the Keys field. Both recorders receive the same
        /// list of 25 keys. Recording a key in only one of the two formats would need a separate
        /// key list for that recorder.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // A fresh list and fresh recorder objects are created on every call, so results from
            // separate GetSensorOption calls do not share recorders.
            var list = new List<AbsRecorder>();
            list.Add(new TextRecorder()
            {
                RecordConfig=new RecordConfig()
                {
                    RecordKeys=Keys
                }
            });
            list.Add(new CsvRecorder()
            {
                RecordConfig=new RecordConfig()
                {
                    RecordKeys=Keys
                }
            });
            return list;
        }
        #endregion

        #region 页面配置
        /// <summary>
        /// Builds the layout of data views for this model. DataViewList is filled with
        /// collection-initializer syntax without new, so the seven views are passed to Add on the
        /// list that ViewContainerOption already holds. This relies on ViewContainerOption creating
        /// a non-null DataViewList itself. Views are added in this order: main view, data view,
        /// grid, charts, map, 3D model view, original data view.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view shows only the three angles and reads them using the Melvolin
                        // protocol. Its items are separate CalcOption objects, so unit or name
                        // changes in Keys are not reflected here.
                        TitMainViewOption =new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.Melvolin,
                            Title = AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>()
                            {
                                new CalcOption()
                                {
                                        Key = ZalneTecKey.AngleX,
                                        Name = AppStrings.AngleX.ToString(),
                                        Suffix = "°"
                                },
                                new CalcOption()
                                {
                                        Key = ZalneTecKey.AngleY,
                                        Name = AppStrings.AngleY.ToString(),
                                        Suffix = "°"
                                },
                                new CalcOption()
                                {
                                        Key = ZalneTecKey.AngleZ,
                                        Name = AppStrings.AngleZ.ToString(),
                                        Suffix = "°"
                                }
                            }
                        }
                    },
                    new TitDataView(){
                         TitDataViewOption=new TitDataViewOption()
                         {
                             Title=AppStrings.DataTips.ToString()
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
                              DefinKeys =new List<ConfigurableChartLine>()
                              {
                                    new ConfigurableChartLine()
                                    {
                                        // DefinKeys lists twelve chart lines: the X, Y and Z keys
                                        // of the Acc, As, Angle and H groups. That is exactly the
                                        // union of the lines in the four charts below. Keys such
                                        // as ChipTime, T, P or the GPS values appear neither here
                                        // nor in any of the charts.
                                        Key = ZalneTecKey.AccX,
                                        Name = AppStrings.AccX.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key = ZalneTecKey.AccY,
                                        Name =AppStrings.AccY.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key = ZalneTecKey.AccZ,
                                        Name = AppStrings.AccZ.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.AsX,
                                        Name = AppStrings.AsX.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.AsY,
                                        Name = AppStrings.AsY.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.AsZ,
                                        Name = AppStrings.AsZ.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key=ZalneTecKey.AngleX,
                                        Name = AppStrings.AngleX.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key=ZalneTecKey.AngleY,
                                        Name = AppStrings.AngleY.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key=ZalneTecKey.AngleZ,
                                        Name = AppStrings.AngleZ.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.HX,
                                        Name = AppStrings.HX.ToString(),
                                        
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.HY,
                                        Name = AppStrings.HY.ToString(),
                                    },
                                    new ConfigurableChartLine()
                                    {
                                        Key =ZalneTecKey.HZ,
                                        Name = AppStrings.HZ.ToString(),
                                    },
                              },
                              Items = new List<ConfigurableChartItemViewOption>()
                              {
                                  new ConfigurableChartItemViewOption()
                                  {
                                      // All four charts set DotCount to 500 and use TimeTips as
                                      // the horizontal title, with one string serving as both
                                      // chart name and vertical title. Each lists three lines, the
                                      // X, Y and Z keys of one group. None of the chart lines
                                      // carries a Suffix, unlike the matching entries in Keys.
                                      ChartName=AppStrings.AccelerationTips.ToString(),
                                      DotCount=500,
                                      VerticalTitle=AppStrings.AccelerationTips.ToString(),
                                      HorizontalTitle=AppStrings.TimeTips.ToString(),
                                      Lines=new List<ConfigurableChartLine>()
                                      {
                                          new ConfigurableChartLine()
                                          {
                                                Key = ZalneTecKey.AccX,
                                                Name = AppStrings.AccX.ToString()
                                          },new ConfigurableChartLine()
                                          {
                                                Key = ZalneTecKey.AccY,
                                                Name = AppStrings.AccY.ToString()
                                          },new ConfigurableChartLine()
                                          {
                                                Key = ZalneTecKey.AccZ,
                                                Name = AppStrings.AccZ.ToString()
                                          }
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
                                          new ConfigurableChartLine()
                                          {
                                                // Second chart, holding the AsX, AsY and AsZ lines,
                                                // which match the As entries already listed in
                                                // DefinKeys.
                                                Key =ZalneTecKey.AsX,
                                                Name = AppStrings.AsX.ToString()
                                          },new ConfigurableChartLine()
                                          {
                                                Key =ZalneTecKey.AsY,
                                                Name = AppStrings.AsY.ToString()
                                          },new ConfigurableChartLine()
                                          {
                                                Key =ZalneTecKey.AsZ,
                                                Name = AppStrings.AsZ.ToString()
                                          }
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
                                          new ConfigurableChartLine()
                                          {
                                                // The third chart takes its name and vertical title
                                                // from AppStrings.Angle, whereas the other three
                                                // charts use a string whose name ends in Tips.
                                                Key=ZalneTecKey.AngleX,
                                                Name = AppStrings.AngleX.ToString(),
                                          },new ConfigurableChartLine()
                                          {
                                                Key=ZalneTecKey.AngleY,
                                                Name = AppStrings.AngleY.ToString(),
                                          },new ConfigurableChartLine()
                                          {
                                                Key=ZalneTecKey.AngleZ,
                                                Name = AppStrings.AngleZ.ToString(),
                                          }
                                      }
                                  },
                                  new ConfigurableChartItemViewOption()
                                  {
                                      ChartName=AppStrings.MagneticFieldTips.ToString(),
                                      DotCount=500,
                                      VerticalTitle=AppStrings.MagneticFieldTips.ToString(),
                                      HorizontalTitle=AppStrings.TimeTips.ToString(),
                                      Lines=new List<ConfigurableChartLine>()
                                      {
                                          new ConfigurableChartLine()
                                          {
                                                // Last chart, grouping HX, HY and HZ. In Keys these
                                                // three carry the ʯt suffix, which is not repeated
                                                // on the chart lines.
                                                Key =ZalneTecKey.HX,
                                                Name = AppStrings.HX.ToString(),
                                          },new ConfigurableChartLine()
                                          {
                                                Key =ZalneTecKey.HY,
                                                Name = AppStrings.HY.ToString(),
                                          },new ConfigurableChartLine()
                                          {
                                                Key =ZalneTecKey.HZ,
                                                Name = AppStrings.HZ.ToString(),
                                          }
                                      }
                                  }
                              }
                          }
                    },
                    new UGPSMapView()
                    {
                         GpsMapViewOption=new GpsMapViewOption()
                         {
                             Title=AppStrings.MapTips.ToString()
                         }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()
                }
            };
        }
        #endregion

        /// <summary>
        /// Single public entry point. It builds the device, connection, searcher, recorder, view,
        /// menu and upgrade settings one after another and returns them packed into one
        /// ZalneTecOption. No step uses another step's result, so their order only affects
        /// readability. The shared inputs are the Model, Bauds, Keys and type fields.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The ListenerKey literal "51_0" appears here and again in SearcherOption. The two
            // stay equal only if both are edited together.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };
            // The connection defaults to 9600 baud and offers the full Bauds list. 9600 is the
            // second of its nine entries, so the default is one of the supported rates as long as
            // it stays in that list.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds,
                }
            };
            // A new SPMelvolinSearcher is created on each call and typed as AbsSearcher. It is
            // stored in the result next to SearcherOption, not inside it.
            AbsSearcher Searcher = new SPMelvolinSearcher();
            // Repeats the Bauds list, both type fields and the listener key used for the device
            // and connection. The searcher settings thus carry the same nine rates and the same
            // resolver and processor types as the device and connection settings.
            SearcherOption SearcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };
            // Recorders and views come from the two helpers above, and both helpers read the Keys
            // field.
            List<AbsRecorder> RecorderList = GetRecorders();
            ViewContainerOption ViewContainerConfig = GetViewContainerConfig();
            // IapUpdateVisble is set to false here, while an upgrade option is still built below.
            // The result holds the two settings independently of each other.
            MenuOption MenuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };
            // The unlock and restart commands are kept as literal strings and passed through
            // unchanged in IapUpgradeOption. Nothing in this class parses or sends them.
            var IapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"

            };
            // Gathers every piece into the result. Model, ConfiguratorType, the menu option and
            // the upgrade option are set only here. The Bauds list and the two processing types
            // reach the result through more than one nested option.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = SearcherOption,
                Searcher = Searcher,
                RecorderList = RecorderList,
                ViewContainerConfig = ViewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = MenuOption,
                IapUpgradeOption = IapUpgradeOption
            };
        }

    }
}
