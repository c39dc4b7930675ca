/*
 * Builds the configuration bundle that the host application reads for each supported laser ranging
 * sensor model, returned as a ZalneTecOption from GetSensorOption. WT53D holds the full recipe:
 * baud list, protocol resolver and data processor types, the measured value keys, recorders, data
 * views, connection and searcher settings, menu and upgrade options, plus a register read command.
 * Most other classes are thin wrappers that create a WT53D, overwrite its public Model,
 * ConfiguratorType and sometimes DataProcessorType through an object initializer, and delegate to
 * its GetSensorOption. VL53_400S is the exception: it repeats the recipe with its own resolver,
 * processor and keys, and sends no read command list.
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
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.VL_WT53.Controls;


namespace Melvolin.IxtaNex.Modular.VL_WT53
{
    /// <summary>
    /// Reuses the WT53D recipe under the "VL53L1" model name; it picks the same configurator type
    /// as VL53_400, so both models open the same configuration UI.
    /// </summary>
    public class VL53L1 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            // The object initializer runs after WT53D's field initializers, so Model and
            // ConfiguratorType are replaced before GetSensorOption reads them; every other WT53D
            // setting stays at its default.
            return new WT53D()
            {
                Model = "VL53L1",
                ConfiguratorType = typeof(VL53_400Configurator)

            }.GetSensorOption();

        }
    }


    /// <summary>
    /// Same delegation pattern as VL53L1, differing only in the model name and configurator type.
    /// </summary>
    public class VL53_100 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            return new WT53D()
            {
                Model = "VL53-100",
                ConfiguratorType = typeof(VL53_100Configurator)

            }.GetSensorOption();

        }
    }


    /// <summary>
    /// Same delegation pattern, with its own model name and the VL53_200 configurator, which
    /// WTVL53L0 also uses.
    /// </summary>
    public class VL53_200 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            return new WT53D()
            {
                Model = "VL53-200",
                ConfiguratorType = typeof(VL53_200Configurator)

            }.GetSensorOption();

        }
    }

    /// <summary>
    /// Same delegation pattern; the result matches VL53L1's except for the Model string.
    /// </summary>
    public class VL53_400 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            return new WT53D()
            {
                Model = "VL53-400",
                ConfiguratorType = typeof(VL53_400Configurator)

            }.GetSensorOption();

        }
    }

    /// <summary>
    /// Stand-alone definition that does not go through WT53D, because it needs a different protocol
    /// resolver, data processor and set of measured keys; the remaining settings mirror WT53D's.
    /// </summary>
    public class VL53_400S : ISensor
    {
        #region 模型定义

        public string Model = "VL53-400S";
        /// <summary>
        /// A single list instance is handed to both the serial port options and the searcher
        /// options, so any change to it shows up in both; the default baud of 115200 chosen later
        /// is one of these entries.
        /// </summary>
        private List<int> Bauds = new List<int>()
        {
            4800, 9600, 19200, 38400, 57600, 115200, 230400,
        };
        /// <summary>
        /// Private and not settable from outside, unlike ConfiguratorType, so this resolver is
        /// fixed for the model.
        /// </summary>
        Type ProtocolResolverType = typeof(VL5300ProtocolResolver);
        Type DataProcessorType = typeof(VL53_00DataProcessor);

        /// <summary>
        /// Public so a caller could replace it with an object initializer, the way the WT53D
        /// wrappers do.
        /// </summary>
        public Type ConfiguratorType = typeof(VL53_400SConfigurator);

        /// <summary>
        /// Shared definition of the measured values; the same list object feeds both recorders, the
        /// data grid and the multi-sensor grid, so adding a key here adds it to all of them. The
        /// display names come from AppStrings.ToString() when the instance is constructed, not when
        /// they are shown.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption()
            {
                // Distance is the only key with a unit suffix, and the only one plotted in the
                // chart below.
                Key = LaserRangingKeys.Distance,
                Name = AppStrings.Distance.ToString(),
                Suffix = "mm"
            },
            new CalcOption()
            {
                Key = LaserRangingKeys.Reliability,
                Name = AppStrings.Reliability.ToString(),
                Suffix = "",


            },
            new CalcOption()
            {
                Key = LaserRangingKeys.Noise,
                Name = AppStrings.Noise.ToString(),
                Suffix = "",


            },
        };

        #endregion
        /// <summary>
        /// 获得数据记录器
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {

            // Each call creates fresh recorder objects, so two ZalneTecOption results never share
            // recorder instances, though they do share the Keys list.
            List<AbsRecorder> list = new List<AbsRecorder>();


            // The text and CSV recorders get separate RecordConfig objects, each pointing at the
            // same key list.
            list.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            list.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            return list;

        }

        /// <summary>
        /// 获取数据显示组件容器
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {

            // DataViewList is filled through a collection initializer, so the views are added in
            // this order: main grid, multi-sensor grid, chart, 3D model view, raw data view.
            ViewContainerOption viewConfig = new ViewContainerOption()
            {
                DataViewList =
                {
                    //数据显示组件 ，这里的数组存了一堆组件
                   new DataGridView()
                    {
                        // Three columns here because this model shows three keys; WT53D uses two
                        // even though it also has three keys.
                        DataGridViewOption = new DataGridViewOption()
                        {
                            Title =AppStrings.MainTips.ToString(),
                            Cols = 3,
                            Items = Keys,
                        }
                    },
                    new MoreSensorGridView()
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys,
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
                                    // DefinKeys and the chart item's Lines both name Distance; a
                                    // new curve would need its key in Keys so that a value exists
                                    // for it.
                                    Key = LaserRangingKeys.Distance,
                                    Name = AppStrings.Distance.ToString(),
                                },
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // Distance is plotted against time with DotCount set to 500.
                                    ChartName = AppStrings.Distance.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Distance.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),

                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine()
                                        {

                                            Key = LaserRangingKeys.Distance,
                                            Name = AppStrings.Distance.ToString()
                                        }

                                    }
                                }
                            }
                        }
                    },

                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView(),

                }
            };

            return viewConfig;

        }

        public ZalneTecOption GetSensorOption()
        {
            // The ListenerKey, resolver and processor given here are repeated in the searcher
            // options below; editing one without the other would let search and normal use decode
            // data differently.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "34"
            };

            // IsMulti with a DefaultId marks the connection as addressing devices by ID on a
            // shared serial line.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };


            // A new searcher instance is created on every call, so results are not tied to a
            // shared searcher.
            AbsSearcher searcher = new SPModbus16Searcher();

            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "34"

            };

            // Recorders and views are built only after the device, connection and searcher
            // settings, but nothing here depends on that order.
            List<AbsRecorder> recorderList = GetRecorders();

            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            // The IAP update menu entry is hidden even though upgrade commands are still supplied
            // below.
            MenuOption menuOptionRoles = new MenuOption()
            {
                IapUpdateVisble = false
            };


            // Raw hex command strings kept for the upgrade window; the same bytes appear in WT53D.
            SensorUpgradeWindowOption iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };





            // Unlike WT53D, no ReadCmdList is set, so this model supplies no explicit read
            // command.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOptionRoles,
                IapUpgradeOption = iapUpgradeOption

            };

        }


    }

    /// <summary>
    /// Base recipe used directly for the WT53D model and indirectly by every wrapper class except
    /// VL53_400S.
    /// </summary>
    public class WT53D : ISensor
    {
        #region 模型定义

        /// <summary>
        /// Public so wrappers can replace it; the string flows unchanged into ZalneTecOption.Model.
        /// </summary>
        public string Model = "WT53D";
        private List<int> Bauds = new List<int>()
        {
            4800, 9600, 19200, 38400, 57600, 115200, 230400,
        };
        /// <summary>
        /// Not public, so wrappers cannot change the resolver; every WT53D-based model decodes
        /// frames with VL53ProtocolResolver.
        /// </summary>
        Type ProtocolResolverType = typeof(VL53ProtocolResolver);
        /// <summary>
        /// Public so WT53R_485 can swap in its own processor; the chosen type goes to both
        /// DeviceOption and SearcherOption.
        /// </summary>
        public Type DataProcessorType = typeof(VL53XDataProcessor);

        /// <summary>
        /// Public; each wrapper sets its own configurator type, and this default applies only when
        /// WT53D is used as is.
        /// </summary>
        public Type ConfiguratorType = typeof(WT53DConfigurator);

        /// <summary>
        /// Status and StatusText replace VL53_400S's Reliability and Noise; the same list object
        /// feeds the recorders and both grid views.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption()
            {
                Key = LaserRangingKeys.Distance,
                Name = AppStrings.Distance.ToString(),
                Suffix = "mm"
            },

            new CalcOption()
            {
                Key = LaserRangingKeys.Status,
                Name = AppStrings.Status.ToString(),
                Suffix = "",


            },
            new CalcOption()
            {
                Key = LaserRangingKeys.StatusText,
                Name = AppStrings.StatusText.ToString(),
                Suffix = "",


            },

        };

        #endregion
        /// <summary>
        /// 获得数据记录器
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {

            // Same recorder construction as VL53_400S: two new recorders per call, both keyed by
            // this instance's Keys.
            List<AbsRecorder> list = new List<AbsRecorder>();


            list.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            list.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            return list;

        }

        /// <summary>
        /// 获取数据显示组件容器
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {

            // Same view order and chart layout as VL53_400S; only the grid column count differs.
            ViewContainerOption viewConfig = new ViewContainerOption()
            {
                DataViewList =
                {
                    //数据显示组件 ，这里的数组存了一堆组件
                   new DataGridView()
                    {
                        // Two columns for three keys, so the grid lays the items out over more
                        // than one row.
                        DataGridViewOption = new DataGridViewOption()
                        {
                            Title =AppStrings.MainTips.ToString(),
                            Cols = 2,
                            Items = Keys,
                        }
                    },
                    new MoreSensorGridView()
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys,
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
                                    Key = LaserRangingKeys.Distance,
                                    Name = AppStrings.Distance.ToString(),
                                },
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.Distance.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Distance.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),

                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine()
                                        {

                                            Key = LaserRangingKeys.Distance,
                                            Name = AppStrings.Distance.ToString()
                                        }

                                    }
                                }
                            }
                        }
                    },

                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView(),

                }
            };

            return viewConfig;

        }

        public ZalneTecOption GetSensorOption()
        {
            // Reads the possibly overridden DataProcessorType field, which is how WT53R_485's
            // processor reaches the device options.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "34"
            };

            // Connection settings are the same for every WT53D-based model, since none of these
            // fields can be overridden by the wrappers.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };


            AbsSearcher searcher = new SPModbus16Searcher();

            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "34"

            };

            List<AbsRecorder> recorderList = GetRecorders();

            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            MenuOption menuOptionRoles = new MenuOption()
            {
                IapUpdateVisble = false
            };


            SensorUpgradeWindowOption iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };


            // Commands sent to read measurements; this is the main output difference from
            // VL53_400S.
            List<CmdBean> ReadCmdList = new List<CmdBean>()
            {
                //读取寄存器指令 , 此传感器读取数据指令
                new CmdBean()
                {
                    // Hex frame template in which the device address and the CRC16 are left as
                    // placeholders instead of fixed bytes, so one template serves any device ID;
                    // sendHex marks the string as hex rather than text.
                    sendData = "${ADDR} 03 00 34 00 02 ${CRC16}",
                    sendHex = true,
                },

            };





            // ReadCmdList is built anew on each call, so callers never share the command list.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOptionRoles,
                IapUpgradeOption = iapUpgradeOption,
                ReadCmdList = ReadCmdList,

            };

        }


    }

    /// <summary>
    /// The only wrapper that also replaces the data processor, since its 485 variant needs
    /// VL53R485_DataProcessor instead of WT53D's default.
    /// </summary>
    public class WT53R_485 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            // DataProcessorType must be set here, before GetSensorOption runs, because that method
            // copies the field into both DeviceOption and SearcherOption.
            return new WT53D()
            {
                Model = "WT53R-485",
                ConfiguratorType = typeof(WT53R_485Configurator),
                DataProcessorType = typeof(VL53R485_DataProcessor)

            }.GetSensorOption();

        }
    }

    /// <summary>
    /// TTL variant: keeps WT53D's default data processor and changes only the name and
    /// configurator.
    /// </summary>
    public class WT53R_TTL : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            return new WT53D()
            {
                Model = "WT53R-TTL",
                ConfiguratorType = typeof(WT53R_TTLConfigurator)

            }.GetSensorOption();

        }
    }



    /// <summary>
    /// Uses the VL53_200 configurator, so it shares that configuration UI while reporting its own
    /// model name.
    /// </summary>
    public class WTVL53L0 : ISensor
    {


        public ZalneTecOption GetSensorOption()
        {

            return new WT53D()
            {
                Model = "WTVL53L0",
                ConfiguratorType = typeof(VL53_200Configurator)

            }.GetSensorOption();

        }
    }




}
