/*
 * Assembles the WTLS01 sensor model's settings into one ZalneTecOption that the host can run.
 * GetSensorOption builds the device, connection and search settings, then calls GetRecorders and
 * GetViewContainerConfig, adds the menu and upgrade settings, and returns them all in a single
 * object. The class fields carry the shared state. Bauds, ProtocolResolverType and
 * DataProcessorType feed both the device side and the search side. The one Keys list goes to both
 * recorders and to the data table view. No call order is required beyond construction, because
 * every method reads only the fields set by their initializers.
 */
using System;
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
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
using Melvolin.IxtaNex.Modular.WTLC01.Controls;
using Melvolin.IxtaNex.Modular.WTLC01.DataView;

namespace Melvolin.IxtaNex.Modular.WTLC01
{
    /// <summary>
    /// Settings for the WTLS01 sensor: the standard protocol and processor, fourteen recorded
    /// values, and the full set of live views.
    /// </summary>
    public class WTLS01 : ISensor
    {
        /// <summary>
        /// This is a public, writable field that is copied into the returned option's Model
        /// property. A value assigned to it before GetSensorOption runs is therefore the name the
        /// returned option carries. WTLC01 sits in the same namespace and uses the same pattern
        /// with its own name, so the two classes are told apart only by this text and the types
        /// they supply.
        /// </summary>
        public string Model = "WTLS01";

        /// <summary>
        /// Only one speed is offered, so both connecting and searching use 115200 alone.
        /// </summary>
        private List<int> Bauds = new List<int> { 115200 };
        /// <summary>
        /// The resolver is stored as a Type, not as an object, and the same Type value goes into
        /// both DeviceOption and SearcherOption. WTLC01 names its own resolver and processor at
        /// this point. This model uses the standard resolver, which matches the standard protocol
        /// that the main view selects below.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
        /// <summary>
        /// These fields feed both the device settings and the search settings, so the two always
        /// agree.
        /// </summary>
        private Type DataProcessorType = typeof(JY901SDataProcessor);

        /// <summary>
        /// This is the type of the settings panel that the host opens for this model. It is passed
        /// out only through the ConfiguratorType property of the returned option. It is private
        /// here, while WTLC01 exposes its matching field publicly, but both reach the host by the
        /// same route.
        /// </summary>
        private Type ConfiguratorType = typeof(WTLS01Configurator);

        /// <summary>
        /// 要导出的数据项
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption> {
             new CalcOption()
            {
                // The order of this list sets the column order in the text file, the CSV file and
                // the data table, with chip time first.
                Key=ZalneTecKey.ChipTime,Name=AppStrings.ChipTime.ToString()
            },
              new CalcOption()
            {
                Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString(),Suffix="g"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString(),Suffix="g"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString(),Suffix="g"
            },
             new CalcOption()
            {
                Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString(),Suffix="°/s"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString(),Suffix="°/s"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString(),Suffix="°/s"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix="°"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString(),Suffix="°"
            },
            new CalcOption()
            {
                Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString(),Suffix="°"
            },  new CalcOption()
            {
                Key=ZalneTecKey.HX,Name=AppStrings.HX.ToString(),Suffix="ʯt"
            },
               new CalcOption()
            {
                Key=ZalneTecKey.HY,Name=AppStrings.HY.ToString(),Suffix="ʯt"
            },
               new CalcOption()
            {
                Key=ZalneTecKey.HZ,Name=AppStrings.HZ.ToString(),Suffix="ʯt"
            },
               new CalcOption()
            {
                Key=ZalneTecKey.T,Name=AppStrings.T.ToString(),Suffix="℃"
            }
        };



        /// <summary>
        /// Both recorders share one key list, so adding a value here changes both files and the
        /// data table together.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // A new list and new recorder objects are made on every call, so each ZalneTecOption
            // returned by GetSensorOption has recorders of its own. The only thing those recorders
            // share with earlier ones is the Keys list they point to.
            var recorders = new List<AbsRecorder>();
            // The text recorder is added first and the CSV recorder second. RecorderList keeps
            // this order, so anything that walks the list reaches the text output before the CSV
            // output.
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            // Each recorder gets its own RecordConfig, but RecordKeys points at the same Keys
            // list. Because of that, the fourteen values from chip time to temperature appear in
            // both outputs under the same names and suffixes.
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            // The list always holds exactly two recorders, text then CSV. Nothing in this method
            // adds a recorder conditionally, so no sensor state can change the count.
            return recorders;
        }

        /// <summary>
        /// Views are listed in display order: main angles, readings, table, charts, map, 3D model
        /// and raw data.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {

            // DataViewList is filled by a nested collection initializer with no new. In C# this
            // calls Add on the list the property already holds, so ViewContainerOption must create
            // that list itself, or this line would throw a null reference exception. Seven views
            // are added. The 3D view is obtained through GetInstance, and every other view is
            // built here with new.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view shows only the three angles, taken from the standard
                        // protocol.
                        TitMainViewOption=new TitMainViewOption()
                        {
                            Protocol = Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.Melvolin,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>()
                            {
                               new CalcOption()
                               {
                                   // The main view's three angle items are separate CalcOption
                                   // objects, not entries taken from Keys. Editing the names or
                                   // suffixes in Keys therefore leaves this view unchanged, and
                                   // the two definitions must be kept in step by hand. Both
                                   // currently use the degree suffix.
                                   Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix="°"
                               },
                               new CalcOption()
                               {
                                   Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString(),Suffix="°"
                               },
                               new CalcOption()
                               {
                                   Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString(),Suffix="°"
                               }
                            }
                        }
                    },
                     new TitDataView()
                    {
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
                            DefinKeys=new List<ConfigurableChartLine>()
                            {
                                   new ConfigurableChartLine()
                                {
                                    // Defines the lines the user can pick from in the chart view;
                                    // the temperature value is not among them.
                                    Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString()
                                },
                                   new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString()
                                },
                                     new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString()
                                },
                               new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString()
                                },
                                     new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString()
                                },
                               new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString()
                                },
                                 new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString()
                                },
                                    new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString()
                                },
                                   new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString()
                                },   new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.HX,Name=AppStrings.HX.ToString()
                                },
                                      new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.HY,Name=AppStrings.HY.ToString()
                                },
                                     new ConfigurableChartLine()
                                {
                                    Key=ZalneTecKey.HZ,Name=AppStrings.HZ.ToString()
                                }
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                      // Each chart keeps up to 500 points plotted against time;
                                      // acceleration, angular speed, angle and magnetic field each
                                      // get their own chart of three axes.
                                      ChartName=AppStrings.AccelerationTips.ToString(),
                                            DotCount=500,
                                            VerticalTitle=AppStrings.AccelerationTips.ToString(),
                                            HorizontalTitle=AppStrings.TimeTips.ToString(),
                                            Lines=new List<ConfigurableChartLine>()
                                            {
                                                   new ConfigurableChartLine()
                                                {
                                                    // Chart lines carry a key and a name but no suffix,
                                                    // so units do not appear per line here. These three
                                                    // acceleration lines are new objects, separate from
                                                    // the matching DefinKeys entries above. The chart
                                                    // view pairs them only through the shared
                                                    // ZalneTecKey values.
                                                    Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString()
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
                                                    // The angular velocity chart plots AsX, AsY and AsZ.
                                                    // Keys records these same three values with the °/s
                                                    // suffix, while the chart lines themselves carry no
                                                    // unit.
                                                    Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString()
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
                                                    // The angle chart reuses the AppStrings.Angle text
                                                    // that WTLC01 gives its single recorded value. Here
                                                    // it titles a chart of three axis angles, so the
                                                    // same label names different data in the two models.
                                                    Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString()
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
                                                    // Four charts of three lines each give twelve lines.
                                                    // That matches the twelve DefinKeys entries one for
                                                    // one, and it is every recorded value in Keys except
                                                    // chip time and temperature. With DotCount at 500,
                                                    // the four charts together hold up to 2000 points,
                                                    // or 6000 plotted values across the twelve lines.
                                                    Key=ZalneTecKey.HX,Name=AppStrings.HX.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.HY,Name=AppStrings.HY.ToString()
                                                },
                                                new ConfigurableChartLine()
                                                {
                                                    Key=ZalneTecKey.HZ,Name=AppStrings.HZ.ToString()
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

        /// <summary>
        /// Assembles every setting the host needs to run this sensor model.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // This listener key must match the one in the search settings so a device found by the
            // search is decoded the same way once connected.
            var deviceMelvolinOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };


            // Unlike the other model, no single-device flag or default address is set, so the
            // connection keeps its own defaults for these.
            var connectorMelvolinOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };
            // This search object's type is specific to WTLS01, unlike the shared resolver and
            // processor types. A new instance is made on each call and returned as the Searcher,
            // next to the settings object that describes how it should search.
            var serialPortWTLS01Searcher = new SPMelvolinLS01Searcher();
            // The search reuses the Bauds list and both Type fields, so it always matches the
            // connection settings. The listener key, however, is written out again as a literal
            // rather than shared. Changing one of the two copies without the other would break
            // that match.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };
            // Recorders are built only after the device, connection and search settings exist,
            // though none of these depend on each other. The order could change without affecting
            // the result.
            var recorders = GetRecorders();
            // Each call builds new chart, table, map and readout views. The 3D view instead comes
            // from GetInstance on every call, so whether it is a fresh object depends on that
            // method.
            var viewContainerConfig = GetViewContainerConfig();

            // The firmware-upgrade menu entry is hidden, though upgrade commands are still
            // supplied below.
            var menuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };

            // These are the same unlock and restart byte strings as the other model uses, sent as
            // space-separated hex.
            var iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };


            // The returned object mirrors WTLC01's field for field. It differs only in the values
            // assembled above, namely the resolver, processor, listener key, search type, recorded
            // values and views. It also leaves the connection's single-device flag and default
            // address unset.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceMelvolinOption,
                ConnectionOption = connectorMelvolinOption,
                SearcherOption = searcherOption,
                Searcher = serialPortWTLS01Searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption
            };
        }
    }
}
