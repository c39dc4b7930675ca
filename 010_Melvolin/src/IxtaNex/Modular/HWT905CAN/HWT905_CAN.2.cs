/*
 * Describes one sensor model to the host framework by assembling a single option object from fixed
 * settings: protocol resolver, data processor and configurator types, a listener key, serial baud
 * rates, recorders and a set of data views. GetSensorOption is the only public entry point. It
 * calls GetRecorders and GetViewContainerConfig and wires their results together with the device,
 * connection and searcher options. The Keys list is shared by reference between both recorders and
 * the grid columns, and the Bauds list between the connection and searcher options, so editing
 * either list reaches every consumer.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.Log.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Log.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpgrade.Controls;
using Melvolin.Framework.Control.Modular.IapUpgrade.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Controls;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.MagCal.Modular.Controls;
using Melvolin.IxtaNex.Core.Modular.UA.Controls.Ui.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity.RuleData;
using Melvolin.IxtaNex.Core.Modular.Sensor.Device.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Interface;
using Melvolin.IxtaNex.Modular.DG_F03_1_2.Controls.Ui;
using Melvolin.IxtaNex.Modular.HWT905CAN.Controls;
using Melvolin.IxtaNex.Modular.HWT905CAN;
using Res = Melvolin.Framework.SensorOption.AppStrings;

namespace Melvolin.IxtaNex.Modular.HWT905CAN
{
    /// <summary>
    /// Every member except GetSensorOption and the two public fields is private, so callers see
    /// this model only through those public members.
    /// </summary>
    public class HWT905_CAN : ISensor
    {

        /// <summary>
        /// Copied into the result's Model on each GetSensorOption call, so reassigning this public
        /// field before a call changes the model name that call reports.
        /// </summary>
        public string Model = "HWT905-CAN";

        /// <summary>
        /// Holds the single supported rate. This same list instance becomes SupportBauds of the
        /// connection option and Bauds of the searcher option. The connection's DefaultBaud is a
        /// separate literal 230400, so changing this list alone leaves the default out of step with
        /// it.
        /// </summary>
        private List<int> Bauds = new List<int>() { 230400 };

        /// <summary>
        /// These are passed as Type objects, not instances. The resolver and processor types go to
        /// both the device option and the searcher option, while the configurator type goes only to
        /// the final result.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinCanProtocolResolver);
        private Type DataProcessorType = typeof(HWT905CANDataProcessor);
        private Type ConfiguratorType = typeof(HWT905CANConfigurator);
        /// <summary>
        /// Both the device option and the searcher option read this one field, so a single
        /// assignment keeps their listener keys equal.
        /// </summary>
        public string ListenerKey = "51_0";
        /// <summary>
        /// Holds nineteen entries in display order: chip time, three acceleration axes in g, three
        /// angular rate axes in °/s, three angles in °, HX, HY, HZ, T, P and four Q entries without
        /// a suffix. Being a field initializer, it runs once per instance, so each Name is read
        /// from the resource strings when the object is constructed, not at each GetSensorOption
        /// call. Both recorders and the grid columns receive this list by reference.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new(){Key = ZalneTecKey.ChipTime,Name = Res.ChipTime.ToString()},
            new(){Key = ZalneTecKey.AccX,Name = Res.AccX.ToString(),Suffix = "g"},
            new(){Key = ZalneTecKey.AccY,Name = Res.AccY.ToString(),Suffix = "g"},
            new(){Key = ZalneTecKey.AccZ,Name = Res.AccZ.ToString(),Suffix = "g"},
            new(){Key = ZalneTecKey.AsX,Name = Res.AsX.ToString(),Suffix = "°/s"},
            new(){Key = ZalneTecKey.AsY,Name = Res.AsY.ToString(),Suffix = "°/s"},
            new(){Key = ZalneTecKey.AsZ,Name = Res.AsZ.ToString(),Suffix = "°/s"},
            new() {Key =  ZalneTecKey.AngleX,Name = Res.AngleX.ToString(),Suffix = "°"},
            new(){Key = ZalneTecKey.AngleY,Name = Res.AngleY.ToString(),Suffix = "°"},
            new(){Key = ZalneTecKey.AngleZ,Name = Res.AngleZ.ToString(),Suffix = "°"},

            new(){Key = ZalneTecKey.HX,Name = Res.HX.ToString(),Suffix = "ʯt"},
            new(){Key = ZalneTecKey.HY,Name = Res.HY.ToString(),Suffix = "ʯt"},
            new(){Key = ZalneTecKey.HZ,Name = Res.HZ.ToString(),Suffix = "ʯt"},
            new(){Key = ZalneTecKey.T,Name = Res.T.ToString(),Suffix = "℃"},
            new(){Key = ZalneTecKey.P,Name = Res.P.ToString(),Suffix = "Pa"},

            new(){Key = ZalneTecKey.Q0,Name = Res.Q0.ToString()},
            new(){Key = ZalneTecKey.Q1,Name = Res.Q1.ToString()},
            new(){Key = ZalneTecKey.Q2,Name = Res.Q2.ToString()},
            new(){Key = ZalneTecKey.Q3,Name = Res.Q3.ToString()},
        };


        /// <summary>
        /// Builds the device, connection and searcher options first, then takes the recorders and
        /// view configuration from the helpers, and finally bundles them with the model name,
        /// configurator type and upgrade settings. Nothing is cached, so each call returns a new
        /// object graph that still shares the Keys and Bauds lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData gets a freshly constructed instance on each call, so no default data
            // object is shared between two results.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey,
                DefaultData = new()
            };
            // Multi mode is switched on and a default id is given as a hex string. The serial part
            // offers only the rates in Bauds, with 230400 as the default, which equals that list's
            // only entry.
            var connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new()
                {
                    DefaultBaud = 230400,
                    SupportBauds = Bauds
                }
            };
            // A new searcher is created on each call. Its settings are not passed to it here; they
            // travel separately in searcherOption, which the result carries alongside it.
            var searcher = new SPMelvolinCanSearcher();

            // Reads the same three fields as the device option. Changing the resolver type,
            // processor type or listener key therefore updates both options together.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey
            };

            // Both helpers run on every call, so no two results share recorder or view instances.
            var recordList = GetRecorders();
            var config = GetViewContainerConfig();

            // The upgrade option fixes the protocol to CAN, as the main view does. It carries the
            // unlock and restart commands as space-separated hex strings, taken as they stand.
            var result = new ZalneTecOption()
            {
                Model = this.Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recordList,
                ViewContainerConfig = config,
                ConfiguratorType = this.ConfiguratorType,
                IapUpgradeOption = new SensorUpgradeWindowOption()
                {
                    UnlockCmd = "FF AA 69 88 B5",
                    RestartCmd = "FF AA 00 FF 00",
                    Protocol = ZalneTecProtocol.CAN
                }
            };
            return result;
        }

        /// <summary>
        /// Returns two recorders, text then CSV. Each gets its own RecordConfig, but both
        /// RecordKeys point at the same Keys list, so both record the same nineteen fields in the
        /// same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            var list = new List<AbsRecorder>();
            list.Add(new TextRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            list.Add(new CsvRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            return list;
        }

        /// <summary>
        /// Builds six views in the order they appear in DataViewList: the main angle view, the data
        /// view, the data grid, the configurable chart, the 3D model view and the raw data view.
        /// DataViewList is filled through a collection initializer. That calls Add on the list the
        /// option object already holds instead of assigning a new list.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            var result = new ViewContainerOption()
            {
                DataViewList = { 
                    new TitMainView()
                    {
                        // Shows only the three angle keys, each with a ° suffix, under the main
                        // tips title. Unlike Keys, these names are read from the resources on
                        // every call.
                        TitMainViewOption = new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.CAN,
                            Title = Res.MainTips.ToString(),
                            Items = new()
                            {
                                new(){Key = ZalneTecKey.AngleX, Name = Res.AngleX.ToString(), Suffix = "°"},
                                new(){Key = ZalneTecKey.AngleY,Name = Res.AngleY.ToString(), Suffix = "°"},
                                new(){Key = ZalneTecKey.AngleZ,Name = Res.AngleZ.ToString(), Suffix = "°"}
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption = new TitDataViewOption()
                        {
                            Title = Res.DataTips.ToString()
                        }
                    },
                    new MoreSensorGridView()
                    {
                        Title = Res.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new()
                        {
                            Title =  Res.GraphTips.ToString(),

                            DefinKeys = new()
                            {
                                new()
                                {
                                    // DefinKeys lists twelve keys: the acceleration, angular rate
                                    // and angle axes plus HX, HY and HZ. These are exactly the
                                    // keys drawn by the four charts below. Chip time, T, P and the
                                    // Q entries are left out.
                                    Key = ZalneTecKey.AccX,
                                    Name = Res.AccX.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AccY,
                                    Name = Res.AccY.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AccZ,
                                    Name = Res.AccZ.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AsX,
                                    Name = Res.AsX.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AsY,
                                    Name = Res.AsY.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AsZ,
                                    Name = Res.AsZ.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AngleX,
                                    Name = Res.AngleX.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AngleY,
                                    Name = Res.AngleY.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = Res.AngleZ.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.HX,
                                    Name = Res.HX.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.HY,
                                    Name = Res.HY.ToString()
                                },
                                new()
                                {
                                    Key = ZalneTecKey.HZ,
                                    Name = Res.HZ.ToString()
                                },
                            },

                            Items = new()
                            {
                                new()
                                {
                                     // All four charts keep 500 points, use time as the horizontal
                                     // title, and repeat the chart name as the vertical title.
                                     ChartName = Res.AccelerationTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = Res.AccelerationTips.ToString(),
                                     HorizontalTitle = Res.TimeTips.ToString(),
                                     Lines = new()
                                     {
                                         new()
                                         {
                                             // The acceleration chart draws AccX, AccY and AccZ.
                                             // These line entries carry no suffix, unlike the
                                             // matching Keys entries.
                                             Key = ZalneTecKey.AccX,
                                             Name = Res.AccX.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AccY,
                                             Name = Res.AccY.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AccZ,
                                             Name = Res.AccZ.ToString()
                                         }
                                     }
                                },
                                new()
                                {
                                     ChartName = Res.AngularVelocityTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = Res.AngularVelocityTips.ToString(),
                                     HorizontalTitle = Res.TimeTips.ToString(),
                                     Lines = new()
                                     {
                                         new()
                                         {
                                             // The angular velocity chart draws the As axes in the
                                             // same X, Y, Z order as Keys.
                                             Key = ZalneTecKey.AsX,
                                             Name = Res.AsX.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AsY,
                                             Name = Res.AsY.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AsZ,
                                             Name = Res.AsZ.ToString()
                                         }
                                     }
                                },
                                new()
                                {
                                     ChartName = Res.Angle.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = Res.Angle.ToString(),
                                     HorizontalTitle = Res.TimeTips.ToString(),
                                     Lines = new()
                                     {
                                         new()
                                         {
                                             // The angle chart repeats the three keys shown in the
                                             // main view, so angles appear both as numbers there
                                             // and as curves here.
                                             Key = ZalneTecKey.AngleX,
                                             Name = Res.AngleX.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AngleY,
                                             Name = Res.AngleY.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.AngleZ,
                                             Name = Res.AngleZ.ToString()
                                         }
                                     }
                                },
                                 new()
                                {
                                     ChartName = Res.MagneticFieldTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = Res.MagneticFieldTips.ToString(),
                                     HorizontalTitle = Res.TimeTips.ToString(),
                                     Lines = new()
                                     {
                                         new()
                                         {
                                             // The magnetic field chart draws HX, HY and HZ. T and
                                             // P from Keys get no chart.
                                             Key = ZalneTecKey.HX,
                                             Name = Res.HX.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.HY,
                                             Name = Res.HY.ToString()
                                         },
                                         new()
                                         {
                                             Key = ZalneTecKey.HZ,
                                             Name = Res.HZ.ToString()
                                         }
                                     }
                                },
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()
                } 
            };
            // Only DataViewList is filled here; no other property of the view container option is
            // set.
            return result;
        }

    }
}
