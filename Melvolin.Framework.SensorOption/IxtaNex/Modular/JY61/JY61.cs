/*
 * Assembles the full configuration for one sensor model as a single ZalneTecOption object graph.
 * GetSensorOption is the public entry point. It builds the device, serial connection and searcher
 * settings from the private type and baud fields, calls GetRecorders and GetViewContainerConfig
 * for recorders and display views, and packs everything together with the current Model value. The
 * Keys list of ten measurement channels is passed to both recorders and to the data grid, so
 * editing it changes all three. Other model classes in this namespace reuse this class by setting
 * Model before calling GetSensorOption.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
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
using Melvolin.IxtaNex.Modular.JY61.Controls;

namespace Melvolin.IxtaNex.Modular.JY61
{
    /// <summary>
    /// State lives only in field initializers and nothing is cached between calls, so each
    /// GetSensorOption call constructs new option, recorder and view objects.
    /// </summary>
    public class JY61 : ISensor
    {
        /// <summary>
        /// Public and writable so other classes can relabel the configuration. It is read only when
        /// the final ZalneTecOption is built, so it has to be set before GetSensorOption is called.
        /// </summary>
        public string Model = "JY61";
        /// <summary>
        /// Holds the baud rates offered for the serial connection and handed to the searcher. This
        /// list is passed to both options, and the 9600 default set in GetSensorOption is its first
        /// entry.
        /// </summary>
        private List<int> Bauds = new List<int>() { 9600, 115200 };
        /// <summary>
        /// These are types, not instances, handed to the option objects. DeviceOption and
        /// SearcherOption both receive the same resolver and processor pair, and the configurator
        /// type goes only to the final ZalneTecOption.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
        private Type DataProcessorType = typeof(JY61DataProcessor);
        private Type ConfiguratorType = typeof(JY61Configurator);
        
        /// <summary>
        /// Returns a new text recorder and a new CSV recorder, each with its own RecordConfig. Both
        /// RecordKeys refer to the Keys list, so the two recorders are configured with the same ten
        /// channels in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            return new List<AbsRecorder>() {
              
                new TextRecorder(){ 
                    // Keys is an instance field initialized during construction, before any method
                    // can run, so it is already set here even though it is declared below this
                    // method.
                    RecordConfig = new RecordConfig(){ RecordKeys= Keys } 
                },
                new CsvRecorder(){ 
                    RecordConfig = new RecordConfig(){ 
                        RecordKeys=Keys  
                    } 
                },
            };
        }

        /// <summary>
        /// Lists ten channels in order: three acceleration axes in g, three angular-rate axes in
        /// °/s, three angles in °, and temperature in ℃. Names are AppStrings entries converted
        /// with ToString when the instance is constructed. The charts and main view define their
        /// own lists, so a channel added here reaches the recorders and grid but no chart.
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption(){ Key=ZalneTecKey.AccX , Name=AppStrings.AccX.ToString(),Suffix="g" },
            new CalcOption(){ Key=ZalneTecKey.AccY , Name=AppStrings.AccY.ToString(),Suffix="g"  },
            new CalcOption(){ Key=ZalneTecKey.AccZ , Name=AppStrings.AccZ.ToString(),Suffix="g"  },
            new CalcOption(){ Key=ZalneTecKey.AsX, Name=AppStrings.AsX.ToString(),Suffix="°/s"  },
            new CalcOption(){ Key=ZalneTecKey.AsY, Name=AppStrings.AsY.ToString(),Suffix="°/s"   },
            new CalcOption(){ Key=ZalneTecKey.AsZ, Name=AppStrings.AsZ.ToString(),Suffix="°/s"   },
            new CalcOption(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString(),Suffix="°"   },
            new CalcOption(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString(),Suffix="°"   },
            new CalcOption(){ Key=ZalneTecKey.AngleZ, Name=AppStrings.AngleZ.ToString(),Suffix="°"   },
            new CalcOption(){ Key=ZalneTecKey.T, Name=AppStrings.T.ToString(),Suffix="℃"   }

        };

        /// <summary>
        /// Builds the views in the order they are added: main view, data view, data grid, chart
        /// view, 3D model view and raw data view. Each call creates new view objects, except that
        /// the 3D model view is obtained through a static GetInstance call.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {

            return new ViewContainerOption()
            {
                DataViewList = {

                    new TitMainView()
                    {
                        // The main view shows only the three angle channels, in degrees, and
                        // carries the Bluetooth value of ZalneTecProtocol.
                        TitMainViewOption= new TitMainViewOption(){
                            Protocol=ZalneTecProtocol.Bluetooth,
                            Title=AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>(){
                                new CalcOption(){ Key= ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString() , Suffix="°" },
                                new CalcOption(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString()  , Suffix="°" },
                                new CalcOption(){ Key=ZalneTecKey.AngleZ, Name=AppStrings.AngleZ.ToString()  , Suffix="°" }
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption=new TitDataViewOption()
                        {
                            Title=AppStrings.DataTips.ToString(),
                        }
                    },
                    new MoreSensorGridView()
                    {
                         Title=AppStrings.DataListTips.ToString(),
                         ColumnsItems=Keys
                    },

                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption(){
                          Title=AppStrings.GraphTips.ToString(),
                          DefinKeys=new List<ConfigurableChartLine>(){
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccX , Name=AppStrings.AccX.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccY , Name=AppStrings.AccY.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccZ , Name=AppStrings.AccZ.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsX, Name=AppStrings.AsX.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsY, Name=AppStrings.AsY.ToString()   },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsZ, Name=AppStrings.AsZ.ToString()   },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleZ, Name=AppStrings.AngleZ.ToString()  },

                          },
                          Items=new List<ConfigurableChartItemViewOption>(){
                            new ConfigurableChartItemViewOption(){
                              // Three charts each have DotCount 500 and time on the horizontal
                              // axis. They split the nine DefinKeys channels into groups of three:
                              // acceleration, angular rate and angle. Temperature is in Keys but
                              // is not among DefinKeys or any chart's lines.
                              ChartName = AppStrings.AccelerationTips.ToString(),
                              DotCount =500,
                              VerticalTitle =AppStrings.AccelerationTips.ToString(),
                              HorizontalTitle = AppStrings.TimeTips.ToString(),
                              Lines =new List<ConfigurableChartLine>(){
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccX , Name=AppStrings.AccX.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccY , Name=AppStrings.AccY.ToString() },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AccZ , Name=AppStrings.AccZ.ToString() },

                              }
                            },
                            new ConfigurableChartItemViewOption(){
                              ChartName = AppStrings.AngularVelocityTips.ToString(),
                              DotCount =500,
                              VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                              HorizontalTitle = AppStrings.TimeTips.ToString(),
                              Lines =new List<ConfigurableChartLine>(){
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsX, Name=AppStrings.AsX.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsY, Name=AppStrings.AsY.ToString()   },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AsZ, Name=AppStrings.AsZ.ToString()   },
                              }
                            },
                            new ConfigurableChartItemViewOption(){
                              ChartName = AppStrings.Angle.ToString(),
                              DotCount =500,
                              VerticalTitle = AppStrings.Angle.ToString(),
                              HorizontalTitle = AppStrings.TimeTips.ToString(),
                              Lines =new List<ConfigurableChartLine>(){

                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleX, Name=AppStrings.AngleX.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleY, Name=AppStrings.AngleY.ToString()  },
                                    new ConfigurableChartLine(){ Key=ZalneTecKey.AngleZ, Name=AppStrings.AngleZ.ToString()  }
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
        /// Builds every part from fields and helper methods only, and no part reads another local.
        /// The order of the steps below therefore does not affect the result.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The listener key "51_0" and the resolver and processor types here are repeated
            // exactly in SearcherOption below, so a change to one belongs in both.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };
            // The serial port starts at 9600 and offers the Bauds list. Since 9600 is in Bauds,
            // the default is one of the offered rates.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                },
            };

            // A new SPMelvolinSearcher is created on every call and returned alongside its
            // SearcherOption rather than inside it.
            AbsSearcher searcher = new SPMelvolinSearcher();
            // Mirrors DeviceOption's resolver type, processor type and listener key, and adds the
            // Bauds list for the searcher.
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };

            // Both helpers read the Keys field: the recorders through RecordKeys and the view
            // container through the data grid's columns.
            List<AbsRecorder> recorders = GetRecorders();
            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            MenuOption menuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };
            // Both commands are written as text of five space-separated hex bytes. They are passed
            // unchanged as the IapUpgradeOption of the result.
            SensorUpgradeWindowOption sensorUpgradeWindowOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // Model is the only member that the wrapper classes change. Every other member comes
            // from the locals built above.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = sensorUpgradeWindowOption
            };
        }
    }
}
