/*
 * Builds the ZalneTecOption configuration bundle for a family of CAN sensor models. Four of the
 * classes get theirs by creating an HWT9073_CAN with a different Model string and returning that
 * object's GetSensorOption result unchanged. HWT6053_CAN assembles every part itself: a device
 * option, a serial connection option, a searcher with its option, text and CSV recorders, a view
 * container and an upgrade-window option. These draw on its private fields for the baud list,
 * handler types, listener key and measurement keys. Each call builds new option objects, but they
 * share the instance's Bauds and Keys lists.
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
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

namespace Melvolin.IxtaNex.Modular.HWT9073CAN
{
    /// <summary>
    /// Only overrides Model, to "HWT6052-CAN"; every other setting in the returned option is
    /// whatever HWT9073_CAN.GetSensorOption produces, because the result is passed straight back.
    /// </summary>
    public class HWT6052_CAN : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new HWT9073_CAN() { Model = "HWT6052-CAN" }.GetSensorOption();
        }
    }

    /// <summary>
    /// Model and ListenerKey are public fields, so a caller can replace them in an object
    /// initializer before calling GetSensorOption. The remaining settings are private and fixed per
    /// instance.
    /// </summary>
    public class HWT6053_CAN : ISensor
    {
        public string Model = "HWT6053-CAN";

        /// <summary>
        /// This single-entry list is handed by reference to both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds, and its first element becomes the default baud (230400). It must
        /// keep at least one element or Bauds[0] throws, and adding an entry changes both options
        /// at once.
        /// </summary>
        private List<int> Bauds = new List<int>() { 230400 };
        /// <summary>
        /// This and DataProcessorType are stored as Type values, not instances, and each is copied
        /// into both DeviceOption and SearcherOption, so editing one field keeps the device and
        /// searcher settings consistent.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinCanProtocolResolver);
        private Type DataProcessorType = typeof(HWT9073CANDataProcessor);
        /// <summary>
        /// Unlike the two types above, ConfiguratorType is passed only to the final ZalneTecOption.
        /// </summary>
        private Type ConfiguratorType = typeof(IxtaNex.Modular.HWT9073CAN.Controls.HWT9073CANConfigurator);
        /// <summary>
        /// Given unchanged to both DeviceOption and SearcherOption; the same string must serve
        /// both.
        /// </summary>
        public string ListenerKey = "51_0";

        /// <summary>
        /// Fifteen entries, each pairing a ZalneTecKey with a display name and unit suffix;
        /// ChipTime has no suffix. The names come from AppStrings.ToString() in a field
        /// initializer, so they are fixed when the instance is constructed. This same list instance
        /// becomes the RecordKeys of both recorders and the grid's ColumnsItems. A key added here
        /// is therefore recorded and shown in the grid, but not in the main view or charts, which
        /// build their own lists.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption() { Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime.ToString()},
            new CalcOption() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString(),Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString(),Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString(),Suffix = "g" },
            new CalcOption() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString(),Suffix = "°/s" },
            new CalcOption() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString(),Suffix = "°/s" },
            new CalcOption() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString(),Suffix = "°/s" },
            new CalcOption() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString(),Suffix = "°" },
            new CalcOption() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString(),Suffix = "°" },
            new CalcOption() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString(),Suffix = "°" },
            new CalcOption() { Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString(),Suffix = "ʯt" },
            new CalcOption() { Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString(),Suffix = "ʯt" },
            new CalcOption() { Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString(),Suffix = "ʯt" },
            new CalcOption() { Key = ZalneTecKey.T, Name = AppStrings.T.ToString(),Suffix = "℃" },
            new CalcOption() { Key = ZalneTecKey.P, Name = AppStrings.P.ToString(),Suffix = "Pa" }
        };

        /// <summary>
        /// Builds each part into a local, then combines them in one ZalneTecOption at the end; the
        /// parts do not depend on one another, so the order of these steps carries no meaning.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData starts as an empty dictionary rather than null.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };


            // IsMulti is true and DefaultId is the string "0x50"; DefaultBaud reads Bauds[0],
            // which gives 230400 with the current list.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = Bauds[0],
                    SupportBauds = Bauds
                }
            };

            // A new SPMelvolinCanSearcher is created per call and typed as AbsSearcher. It and its
            // SearcherOption are stored in separate properties of the result.
            AbsSearcher searcher = new SPMelvolinCanSearcher();
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey
            };


            // Recorders and views are rebuilt on every call, so two results never share recorder
            // or view objects, only the Keys list inside them.
            List<AbsRecorder> recorders = GetRecorders();

            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            // The unlock and restart commands are space-separated hex byte strings held as text.
            // Protocol is the same SelfDefine value the main view uses.
            Framework.Control.Modular.IapUpdate.Entity.SensorUpgradeWindowOption iapUpgradeOption =
                new Framework.Control.Modular.IapUpdate.Entity.SensorUpgradeWindowOption()
                {
                    UnlockCmd = "FF AA 69 88 B5",
                    RestartCmd = "FF AA 00 FF 00",
                    Protocol = Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.SelfDefine,
                };

            // Model is read here, so a value assigned to the public field before the call is the
            // one that ends up in the result.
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
                IapUpgradeOption = iapUpgradeOption
            };
        }

        /// <summary>
        /// Returns exactly two recorders, text first and then CSV. Each gets its own RecordConfig,
        /// but both RecordKeys refer to the shared Keys list.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> Recorders = new List<AbsRecorder>();
            Recorders.Add(new TextRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            Recorders.Add(new CsvRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            return Recorders;
        }

        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList uses a nested collection initializer without "new". That adds to the
            // list ViewContainerOption already holds, so that class must create the list itself,
            // or this throws NullReferenceException. Views are added in order: main view, data
            // view, grid, chart, 3D model view, raw data view.
            return new ViewContainerOption()
            {
                DataViewList =
            {
                new TitMainView{
                    // The main view shows only the three angle axes, using its own CalcOption
                    // objects with the "°" suffix rather than entries from Keys.
                    TitMainViewOption = new TitMainViewOption{
                        Protocol = Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.SelfDefine,
                        Title = AppStrings.MainTips.ToString(),
                        Items = new List<CalcOption>
                        {
                            new CalcOption(){ Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString(),Suffix = "°"},
                            new CalcOption(){ Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString(),Suffix = "°"},
                            new CalcOption(){ Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString(),Suffix = "°"},
                        }
                    }
                },
                new TitDataView
                {
                    TitDataViewOption = new TitDataViewOption
                    {
                        Title = AppStrings.DataTips.ToString()
                    },
                },
                new MoreSensorGridView()
                {
                    Title = AppStrings.DataListTips.ToString(),
                    ColumnsItems = Keys
                },
                new ConfigurableChartView()
                {
                    ConfigurableChartViewOption = new ConfigurableChartViewOption()
                    {
                        Title = AppStrings.GraphTips.ToString(),
                        DefinKeys = new List<ConfigurableChartLine>()
                        {
                            new ConfigurableChartLine()
                            {
                                // DefinKeys lists nine lines: the X, Y and Z axes of acceleration,
                                // angular velocity and angle. Magnetic field, temperature,
                                // pressure and chip time are recorded and shown in the grid but
                                // have no chart line here.
                                Key = ZalneTecKey.AccX,
                                Name = AppStrings.AccX.ToString(),
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AccY,
                                Name = AppStrings.AccY.ToString(),
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AccZ,
                                Name = AppStrings.AccZ.ToString(),
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AsX,
                                Name = AppStrings.AsX.ToString(),
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AsY,
                                Name = AppStrings.AsY.ToString(),
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AsZ,
                                Name = AppStrings.AsZ.ToString()
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AngleX,
                                Name = AppStrings.AngleX.ToString()
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AngleY,
                                Name = AppStrings.AngleY.ToString()
                            },
                            new ConfigurableChartLine()
                            {
                                Key = ZalneTecKey.AngleZ,
                                Name = AppStrings.AngleZ.ToString()
                            }
                        },
                        Items = new List<ConfigurableChartItemViewOption>
                        {
                            new ConfigurableChartItemViewOption()
                                {
                                    // Each of the three charts keeps 500 points, uses the same
                                    // text for chart name and vertical title, and uses time on the
                                    // horizontal axis.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine()
                                        {
                                            // The chart's lines are new ConfigurableChartLine
                                            // objects repeating the keys and names from DefinKeys,
                                            // not references to them, so renaming a line means
                                            // editing both places.
                                            Key = ZalneTecKey.AccX,
                                            Name = AppStrings.AccX.ToString(),
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AccY,
                                            Name = AppStrings.AccY.ToString(),
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AccZ,
                                            Name = AppStrings.AccZ.ToString(),
                                        }
                                    }
                                },
                            new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine()
                                        {
                                            // The angular velocity chart groups AsX, AsY and AsZ,
                                            // matching the "°/s" entries in Keys.
                                            Key = ZalneTecKey.AsX,
                                            Name = AppStrings.AsX.ToString(),
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AsY,
                                            Name = AppStrings.AsY.ToString(),
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AsZ,
                                            Name = AppStrings.AsZ.ToString()
                                        },
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                         new ConfigurableChartLine()
                                        {
                                            // The angle chart uses the same three angle keys as
                                            // the main view.
                                            Key = ZalneTecKey.AngleX,
                                            Name = AppStrings.AngleX.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AngleY,
                                            Name = AppStrings.AngleY.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AngleZ,
                                            Name = AppStrings.AngleZ.ToString()
                                        }
                                    }
                                }
                        }
                    }
                },
                Unity3DModelView.GetInstance(new Unity3DModelViewOption
                {
                }),
                new UOriginalDataView()
            }
            };
        }
    }

    /// <summary>
    /// Returns the HWT9073_CAN option with Model set to "HWT6073-CAN"; nothing else is changed.
    /// </summary>
    public class HWT607_CAN : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new HWT9073_CAN() { Model = "HWT6073-CAN" }.GetSensorOption();
        }
    }

    /// <summary>
    /// Returns the HWT9073_CAN option with Model set to "HWT9052-CAN".
    /// </summary>
    public class HWT9052_CAN : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new HWT9073_CAN() { Model = "HWT9052-CAN" }.GetSensorOption();
        }
    }

    /// <summary>
    /// Returns the HWT9073_CAN option with Model set to "HWT9053-CAN"; a new HWT9073_CAN is created
    /// on every call.
    /// </summary>
    public class HWT9053_CAN : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new HWT9073_CAN() { Model = "HWT9053-CAN" }.GetSensorOption();
        }
    }
}
