/*
 * Describes the HWT9073-CAN sensor to the framework by returning one ZalneTecOption bundle from
 * GetSensorOption, which callers read to find how to resolve frames, process data, connect,
 * search, record, display, configure and upgrade the device. The class-level fields act as a
 * shared catalogue. The resolver, processor and listener values go into both the device and
 * searcher options, Bauds feeds both the serial-port and searcher options, and Keys feeds both
 * recorders and the data grid. GetSensorOption calls the two private helpers itself, so no call
 * order is required beyond calling it.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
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
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT9073CAN.Controls;

namespace Melvolin.IxtaNex.Modular.HWT9073CAN
{
    /// <summary>
    /// Within this class every field is only read. GetSensorOption therefore returns the
    /// initializer values unless outside code first assigns the public Model or ListenerKey fields.
    /// </summary>
    public class HWT9073_CAN : ISensor
    {
        /// <summary>
        /// Copied unchanged into ZalneTecOption.Model, the only place this class uses it.
        /// </summary>
        public string Model = "HWT9073-CAN";
        /// <summary>
        /// The searcher and the serial-port options share this list, so adding a baud here makes it
        /// both searchable and selectable. The default baud set below is the first entry of the list.
        /// </summary>
        private List<int> Bauds = new List<int> { 230400 };
        /// <summary>
        /// Stored as a Type rather than an instance. Whichever component reads the device or
        /// searcher option must construct the resolver itself.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinCanProtocolResolver);
        /// <summary>
        /// Passed to both the device and searcher options alongside the resolver type. Changing it
        /// here changes how data is processed both for searched devices and for added devices.
        /// </summary>
        private Type DataProcessorType = typeof(HWT9073CANDataProcessor);
        /// <summary>
        /// Used only in the final ZalneTecOption, not in the device or searcher options.
        /// </summary>
        private Type ConfiguratorType = typeof(HWT9073CANConfigurator);
        /// <summary>
        /// Handed unchanged to both the device and searcher options, so both paths listen under the
        /// same key.
        /// </summary>
        public string ListenerKey = "51_0";

        /// <summary>
        /// Nineteen entries, in display and record order. The same list instance becomes RecordKeys
        /// for both recorders and ColumnsItems for the data grid, so editing it affects all three.
        /// ChipTime and Q0 to Q3 have no Suffix; the others carry their unit text.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption{Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime+""},
            new CalcOption{Key = ZalneTecKey.AccX, Name = AppStrings.AccX+"", Suffix="g"},
            new CalcOption{Key = ZalneTecKey.AccY, Name = AppStrings.AccY+"", Suffix="g"},
            new CalcOption{Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ+"", Suffix="g"},
            new CalcOption{Key = ZalneTecKey.AsX, Name = AppStrings.AsX+"", Suffix="°/s"},
            new CalcOption{Key = ZalneTecKey.AsY, Name = AppStrings.AsY+"", Suffix="°/s"},
            new CalcOption{Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ+"", Suffix="°/s"},
            new CalcOption{Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX+"", Suffix="°"},
            new CalcOption{Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY+"", Suffix="°"},
            new CalcOption{Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ+"", Suffix="°"},
            new CalcOption{Key = ZalneTecKey.HX, Name = AppStrings.HX+"", Suffix="ʯt"},
            new CalcOption{Key = ZalneTecKey.HY, Name = AppStrings.HY+"", Suffix="ʯt"},
            new CalcOption{Key = ZalneTecKey.HZ, Name = AppStrings.HZ+"", Suffix="ʯt"},
            new CalcOption{Key = ZalneTecKey.T, Name = AppStrings.T+"", Suffix="℃"},
            new CalcOption{Key = ZalneTecKey.P, Name = AppStrings.P+"", Suffix="Pa"},
            new CalcOption{Key = ZalneTecKey.Q0, Name = AppStrings.Q0+""},
            new CalcOption{Key = ZalneTecKey.Q1, Name = AppStrings.Q1+""},
            new CalcOption{Key = ZalneTecKey.Q2, Name = AppStrings.Q2+""},
            new CalcOption{Key = ZalneTecKey.Q3, Name = AppStrings.Q3+""},

        };

        /// <summary>
        /// Builds new option objects on every call, but the Bauds and Keys lists inside them are
        /// this instance's fields. A caller that mutates those lists alters what later calls
        /// return.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {

            // DefaultData starts empty here; nothing in this class fills it.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };

            // IsMulti is set to true and DefaultId is kept as the text "0x50", not a number.
            // Bauds[0] throws ArgumentOutOfRangeException if the list has been emptied.
            var connectionOption = new ConnectionOption
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = Bauds[0],
                    SupportBauds = Bauds
                },
            };

            // A new searcher is created per call and exposed only through the AbsSearcher base
            // type. Each returned option therefore owns its own searcher.
            AbsSearcher searcher = new SPMelvolinCanSearcher();
            // Repeats the resolver, processor and listener values given to deviceOption. A device
            // found by searching is thus handled with the same types as one added directly. Bauds
            // is the same list object given to SupportBauds.
            var searcherOption = new SearcherOption
            {
                Bauds = this.Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
            };

            //记录器
            var recorders = GetRecorders();

            // The view layout is built by the helper below. Nothing in it depends on deviceOption
            // or connectionOption.
            var viewContainerConfig = GetViewContainerConfig();

            // The unlock and restart commands are kept as space-separated hex text. Protocol is
            // CAN, the same protocol named in the main view option.
            var iapUpgradeWindowConfig = new SensorUpgradeWindowOption() { UnlockCmd = "FF AA 69 88 B5", RestartCmd = "FF AA 00 FF 00", Protocol=ZalneTecProtocol.CAN };

            // Every property is set from a local or a field built above. Nothing is left for the
            // caller to fill before use.
            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = iapUpgradeWindowConfig
            };
        }

        /// <summary>
        /// Returns two recorders, one text and one CSV. Each gets its own RecordConfig, but both
        /// configs point at the same Keys list, so both record identical columns in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            //记录器
            var recorders = new List<AbsRecorder>();
            // The text recorder is added first, so it sits at index 0 of the returned list.
            recorders.Add(new TextRecorder { RecordConfig = new RecordConfig { RecordKeys = Keys } });
            // The CSV recorder receives the same Keys instance as the text recorder, not a copy.
            recorders.Add(new CsvRecorder { RecordConfig = new RecordConfig { RecordKeys = Keys } });
            // A new list is returned each call, so callers may add or remove recorders without
            // affecting other calls.
            return recorders;
        }

        /// <summary>
        /// Lists the views the container shows: main angles, data, data grid, charts, 3D model and
        /// raw data.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList uses a collection initializer without new. By C# rules this calls Add
            // on the collection already returned by the property getter, so ViewContainerOption
            // must create that collection itself or this line throws NullReferenceException.
            return new ViewContainerOption
            {
                DataViewList =
                    {
                        new TitMainView
                        {
                            // The main view gets its own three CalcOption objects for AngleX,
                            // AngleY and AngleZ rather than entries from Keys. Editing a name or
                            // suffix in Keys therefore does not change the main view.
                            TitMainViewOption = new TitMainViewOption
                            {
                                Protocol = ZalneTecProtocol.CAN,
                                Title = AppStrings.MainTips+"",
                                Items = new List<CalcOption>
                                {
                                    new CalcOption
                                    {
                                        // The names and "°" suffixes here duplicate the matching
                                        // Keys entries. Both places must be edited together to
                                        // keep the units consistent.
                                        Key = ZalneTecKey.AngleX,
                                        Name = AppStrings.AngleX +"",
                                        Suffix = "°"
                                    },
                                     new CalcOption
                                    {
                                        Key = ZalneTecKey.AngleY,
                                        Name = AppStrings.AngleY +"",
                                        Suffix = "°"
                                    },
                                      new CalcOption
                                    {
                                        Key = ZalneTecKey.AngleZ,
                                        Name = AppStrings.AngleZ +"",
                                        Suffix = "°"
                                    }
                                }

                            }
                        },
                        new TitDataView
                        {
                            TitDataViewOption = new TitDataViewOption
                            {
                                Title = AppStrings.DataTips +"",
                            }
                        },
                        new Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.MoreSensorGridView
                        {
                            Title = AppStrings.DataListTips+"",
                            ColumnsItems =Keys,
                        },
                        new ConfigurableChartView
                        {
                            ConfigurableChartViewOption = new ConfigurableChartViewOption
                            {
                                Title = AppStrings.GraphTips+"" ,
                                DefinKeys = new List<ConfigurableChartLine>
                                {
                                    new ConfigurableChartLine { Key = ZalneTecKey.AccX, Name =AppStrings.AccX+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AccY, Name =AppStrings.AccY+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AccZ, Name =AppStrings.AccZ+"" },

                                    new ConfigurableChartLine { Key = ZalneTecKey.AsX, Name =AppStrings.AsX+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AsY, Name =AppStrings.AsY+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AsZ, Name =AppStrings.AsZ+"" },

                                    new ConfigurableChartLine { Key = ZalneTecKey.AngleX, Name =AppStrings.AngleX+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AngleY, Name =AppStrings.AngleY+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.AngleZ, Name =AppStrings.AngleZ+""},

                                    new ConfigurableChartLine { Key = ZalneTecKey.HX, Name =AppStrings.HX+"" },
                                    new ConfigurableChartLine { Key = ZalneTecKey.HY, Name =AppStrings.HY +""},
                                    new ConfigurableChartLine { Key = ZalneTecKey.HZ, Name =AppStrings.HZ +""},
                                },
                                Items = new List<ConfigurableChartItemViewOption>{
                                    new ConfigurableChartItemViewOption
                                    {
                                        // Four chart items, each with DotCount 500, split the
                                        // twelve DefinKeys lines into groups of three:
                                        // acceleration, angular velocity, angle and magnetic
                                        // field. ChipTime, T, P and Q0 to Q3 appear in Keys but
                                        // are never charted.
                                        ChartName=AppStrings.AccelerationTips+"",
                                        DotCount=500,
                                        VerticalTitle=AppStrings.AccelerationTips+"",
                                        HorizontalTitle = AppStrings.TimeTips+"",
                                        Lines = new List<ConfigurableChartLine>
                                        {
                                            new ConfigurableChartLine { Key = ZalneTecKey.AccX, Name =AppStrings.AccX+"" },
                                             new ConfigurableChartLine { Key = ZalneTecKey.AccY, Name =AppStrings.AccY+"" },
                                            new ConfigurableChartLine { Key = ZalneTecKey.AccZ, Name =AppStrings.AccZ+"" },
                                        }
                                    },
                                     new ConfigurableChartItemViewOption
                                    {
                                        ChartName=AppStrings.AngularVelocityTips+"",
                                        DotCount=500,
                                        VerticalTitle=AppStrings.AngularVelocityTips+"",
                                        HorizontalTitle = AppStrings.TimeTips+"",
                                        Lines = new List<ConfigurableChartLine>
                                        {
                                                 new ConfigurableChartLine { Key = ZalneTecKey.AsX, Name =AppStrings.AsX+"" },
                                             new ConfigurableChartLine { Key = ZalneTecKey.AsY, Name =AppStrings.AsY +""},
                                              new ConfigurableChartLine { Key = ZalneTecKey.AsZ, Name =AppStrings.AsZ+"" },
                                        }
                                    },
                                     new ConfigurableChartItemViewOption
                                    {
                                        ChartName=AppStrings.Angle+"",
                                        DotCount=500,
                                        VerticalTitle=AppStrings.Angle+"",
                                        HorizontalTitle = AppStrings.TimeTips+"",
                                        Lines = new List<ConfigurableChartLine>
                                        {
                                            new ConfigurableChartLine { Key = ZalneTecKey.AngleX, Name =AppStrings.AngleX+"" },
                                            new ConfigurableChartLine { Key = ZalneTecKey.AngleY, Name =AppStrings.AngleY+"" },
                                              new ConfigurableChartLine { Key = ZalneTecKey.AngleZ, Name =AppStrings.AngleZ+"" },
                                        }
                                    },
                                     new ConfigurableChartItemViewOption
                                    {
                                        ChartName=AppStrings.MagneticFieldTips+"",
                                        DotCount=500,
                                        VerticalTitle=AppStrings.MagneticFieldTips+"",
                                        HorizontalTitle = AppStrings.TimeTips+"",
                                        Lines = new List<ConfigurableChartLine>
                                        {
                                              new ConfigurableChartLine { Key = ZalneTecKey.HX, Name =AppStrings.HX+"" },
                                            new ConfigurableChartLine { Key = ZalneTecKey.HY, Name =AppStrings.HY+"" },
                                            new ConfigurableChartLine { Key = ZalneTecKey.HZ, Name =AppStrings.HZ +""},
                                        }
                                    }

                                }
                            }
                        },

                            Unity3DModelView.GetInstance(new Unity3DModelViewOption()),

                            new Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls.UOriginalDataView()
                    }
            };
        }

    }
}
