/*
 * Describes one sensor model to the host framework: which parser, processor and configurator types
 * to use, how to connect, search, record, upgrade, poll and show its data. GetSensorOption is the
 * only public entry point; it builds a fresh ZalneTecOption each call and fills it from
 * GetRecorders and GetViewContainerConfig. All three methods read the same instance fields, above
 * all Bauds and Keys. Those lists are shared by reference across every option, recorder and view
 * built, including across calls, so changing either one changes them all.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ScatterPlotView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.WT_VB01.Controls;
using Melvolin.IxtaNex.Modular.WT_VB01.DataView.Controls;
using Melvolin.IxtaNex.Modular.WT_VB01.DataView.Entity;
using Melvolin.IxtaNex.Modular.WT_VB01.Processor;
using Melvolin.IxtaNex.Modular.WT_VB01.Resolver;
using Melvolin.IxtaNex.Modular.WT_VB01.Searcher;

namespace Melvolin.IxtaNex.Modular.WT_VB01
{
    /// <summary>
    /// Implements ISensor by returning a single option bundle; the class keeps no state beyond the
    /// field initializers, which run once per instance.
    /// </summary>
    public class WT_VB01_485 : ISensor
    {
        /// <summary>
        /// Copied into ZalneTecOption.Model unchanged; the same string is what the returned option
        /// reports as its model.
        /// </summary>
        public string Model = "OBRETIX-VB01-485";

        /// <summary>
        /// The same list instance is handed to both the serial connection settings and the
        /// searcher, so both work from one set of rates. The connection default of 9600 is one of
        /// its seven entries; if it is removed, the default is no longer among the supported rates.
        /// </summary>
        List<int> Bauds = new List<int>() { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };         // 默认波特率列表


        /* 传感器监听关键词 */
        public string ListenerKey = "34";

        /* 类型 */
        Type ProtocolResolverType = typeof(Modbus16WTVB01ProtocolResolver);     // 传感器的协议解析器类型      // 传感器的协议解析器。用于对字节数据和指令做封装或解析
        /// <summary>
        /// Passed, like the resolver type and ListenerKey, to both DeviceOption and SearcherOption,
        /// so a device found by searching and a device connected directly are parsed and processed
        /// the same way.
        /// </summary>
        Type DataProcessorType = typeof(WT_VB01_485DataProcessor);              // 传感器的数据处理器。用于对传感器的数据进行处理和保存，将保存好的数据的key和value存放到DeviceModel.deviceData中
        /// <summary>
        /// Unlike the resolver and processor types, this goes only to the top-level ZalneTecOption,
        /// not to the device or searcher options.
        /// </summary>
        Type ConfiguratorType = typeof(WT_VB01_485Configurator);                 // 传感器的配置器类型

        /* 传感器定义好的数据的名称和单位 */
        List<CalcOption> Keys = new List<CalcOption>
        {
            // 振动速度
            new CalcOption(){Key = WTVB01SensorKey.VX , Name=AppStrings.VX.ToString() ,Suffix = "mm/s"},
            new CalcOption(){Key = WTVB01SensorKey.VY , Name=AppStrings.VY.ToString() ,Suffix = "mm/s"},
            new CalcOption(){Key = WTVB01SensorKey.VZ , Name=AppStrings.VZ.ToString() ,Suffix = "mm/s"},

            // 芯片时间
            new CalcOption(){Key = WTVB01SensorKey.ChipTime , Name=AppStrings.ChipTime.ToString()},

            // 振动角度
            new CalcOption(){Key = WTVB01SensorKey.ADX , Name=AppStrings.ADX.ToString() ,Suffix = "°"},
            new CalcOption(){Key = WTVB01SensorKey.ADY , Name=AppStrings.ADY.ToString() ,Suffix = "°"},
            new CalcOption(){Key = WTVB01SensorKey.ADZ , Name=AppStrings.ADZ.ToString() ,Suffix = "°"},

            // 温度
            new CalcOption(){Key = WTVB01SensorKey.TEMP , Name=AppStrings.TEMP.ToString() ,Suffix = "℃"},

            // 振动位移
            new CalcOption(){Key = WTVB01SensorKey.DX , Name=AppStrings.DX.ToString() ,Suffix = "um"},
            new CalcOption(){Key = WTVB01SensorKey.DY , Name=AppStrings.DY.ToString() ,Suffix = "um"},
            new CalcOption(){Key = WTVB01SensorKey.DZ , Name=AppStrings.DZ.ToString() ,Suffix = "um"},

            // 频率
            new CalcOption(){Key = WTVB01SensorKey.HZX , Name=AppStrings.HZX.ToString() ,Suffix = ""},
            new CalcOption(){Key = WTVB01SensorKey.HZY , Name=AppStrings.HZY.ToString() ,Suffix = ""},
            new CalcOption(){Key = WTVB01SensorKey.HZZ , Name=AppStrings.HZZ.ToString() ,Suffix = ""},
        };


        /// <summary>
        /// Builds the full sensor description in steps: device, connection, searcher, recorders,
        /// views, upgrade commands and a poll command. It then gathers them into one
        /// ZalneTecOption. Each call creates new option objects, a new searcher, new recorders and
        /// new views, but Bauds and Keys are the same list instances each time.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData is an empty dictionary rather than null, so code that reads or adds
            // default values gets a usable collection.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
                {
                }
            };

            // IsMulti is true and a default id is supplied, so the connection is set up for more
            // than one addressed device on the line. The baud choices point to the shared Bauds
            // list rather than a copy.
            ConnectionOption connectionOption = new ConnectionOption
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };

            // A new searcher is created on every call, so two options from the same instance never
            // share searcher state.
            AbsSearcher searcher = new SPModbus16VB01Searcher();

            // Mirrors the device option: the same resolver type, processor type and listener key,
            // plus the shared Bauds list to try during a search.
            SearcherOption searcherOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
            };


            // Two recorders (text, then CSV) that both log the full Keys list.
            List<AbsRecorder> recorders = GetRecorders();

            // The view layout is built separately to keep this method short; it returns a freshly
            // built container each time.
            ViewContainerOption viewContainerOption = GetViewContainerConfig();

            // Both commands are templates with ${ADDR} and ${CRC16} tokens rather than fixed
            // bytes, so one definition serves a device at any address.
            SensorUpgradeWindowOption sensorUpgradeWindowOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"
            };



            // Gathers every piece built above into one object; ConfiguratorType and the poll
            // command list appear only here.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerOption,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = sensorUpgradeWindowOption,
                ReadCmdList = new List<CmdBean>
                {
                    new CmdBean
                    {
                        // A single hex read command forms the whole read list. It uses the same
                        // ${ADDR}/${CRC16} template form as the upgrade commands, and sendHex
                        // marks the text as hex to be sent as bytes.
                        sendData = "${ADDR} 03 00 30 00 17 ${CRC16}",
                        sendHex = true
                    },
                },
            };
        }




        /// <summary>
        /// Returns a new list holding a TextRecorder and then a CsvRecorder. Each one gets its own
        /// RecordConfig, but both point at the same Keys list, so the two outputs always log the
        /// same 14 fields in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // A new list per call, so callers can add or remove recorders without affecting other
            // options.
            List<AbsRecorder> list = new List<AbsRecorder>();

            //记录为txt
            list.Add(new TextRecorder
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            //记录为Csv           
            list.Add(new CsvRecorder
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            // Always holds exactly two recorders.
            return list;
        }

        /// <summary>
        /// Builds the data views in this order: a four-column value grid, a multi-sensor table, a
        /// configurable line chart, three displacement scatter plots and a raw data view. Display
        /// text comes from AppStrings when this method runs. The Names inside Keys, by contrast,
        /// were fixed when the instance was built.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {

            // DataViewList = { ... } has no "new", so C# calls Add on the list the
            // ViewContainerOption constructor already made. If that property were ever null after
            // construction, this initializer would throw.
            ViewContainerOption viewContainerOption = new ViewContainerOption
            {
                DataViewList =
                {
                    //自定义数据展示控件
                    new DataGridView
                    {
                        // Cols = 4 with the 14 entries of Keys gives four rows (4+4+4+2). The
                        // table next to it uses the same Keys list, so both show the same fields.
                        DataGridViewOption = new DataGridViewOption
                        {
                            Title = AppStrings.MainTips.ToString(),Cols = 4,
                            Items = Keys
                        },
                    },


                    //多传感器表格展示
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },


                    // 可配置图表视图
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine{Key = WTVB01SensorKey.VX,Name = AppStrings.VX.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.VY,Name = AppStrings.VY.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.VZ,Name = AppStrings.VZ.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.ADX,Name = AppStrings.ADX.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.ADY,Name = AppStrings.ADY.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.ADZ,Name = AppStrings.ADZ.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.DX,Name = AppStrings.DX.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.DY,Name = AppStrings.DY.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.DZ,Name = AppStrings.DZ.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.HZX,Name = AppStrings.HZX.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.HZY,Name = AppStrings.HZY.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.HZZ,Name = AppStrings.HZZ.ToString()},
                                new ConfigurableChartLine{Key = WTVB01SensorKey.TEMP,Name = AppStrings.TEMP.ToString()},
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Each of the five charts keeps DotCount = 500 points and
                                    // plots against time. Each chart's Lines are a subset of the
                                    // 13 DefinKeys: three per vibration group and one for
                                    // temperature. ChipTime is in Keys but appears in no chart.
                                    ChartName = AppStrings.VibrationSpeed.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.VibrationSpeed.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.VX,Name = AppStrings.VX.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.VY,Name = AppStrings.VY.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.VZ,Name = AppStrings.VZ.ToString()},
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.VibrationAngle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.VibrationAngle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.ADX,Name = AppStrings.ADX.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.ADY,Name = AppStrings.ADY.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.ADZ,Name = AppStrings.ADZ.ToString()},
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.VibrationDisplacement.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.VibrationDisplacement.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.DX,Name = AppStrings.DX.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.DY,Name = AppStrings.DY.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.DZ,Name = AppStrings.DZ.ToString()},
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.VibrationFrequency.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.VibrationFrequency.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.HZX,Name = AppStrings.HZX.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.HZY,Name = AppStrings.HZY.ToString()},
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.HZZ,Name = AppStrings.HZZ.ToString()},
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.TEMP.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.TEMP.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = WTVB01SensorKey.TEMP,Name = AppStrings.TEMP.ToString()},
                                    }
                                },
                            }
                        },
                    },


                    // 数据散点图视图（ECharts）
                    new ScatterPlotView
                    {
                        ViewOption = new ScatterPlotEChartViewOption
                        {
                            Title = AppStrings.Scatterplot.ToString(),
                            Items = new List<DataScatterPlotEChartItemConfig>
                            {
                                new DataScatterPlotEChartItemConfig
                                {
                                    // Each scatter chart pairs two displacement axes as its two
                                    // CalcOptions (X/Y, X/Z, Y/Z). These entries are built fresh
                                    // here rather than taken from Keys, so their names are axis
                                    // labels, not the grid's field names.
                                    ChartName = AppStrings.XY_VibrationDisplacement.ToString(),
                                    Lines = new List<CalcOption>
                                    {
                                        new CalcOption(){Key = WTVB01SensorKey.DX , Name=AppStrings.AxisX.ToString(),Suffix = "um"},
                                        new CalcOption(){Key = WTVB01SensorKey.DY , Name=AppStrings.AxisY.ToString(),Suffix = "um"},
                                    }
                                },
                                new DataScatterPlotEChartItemConfig
                                {
                                    ChartName = AppStrings.XZ_VibrationDisplacement.ToString(),
                                    Lines = new List<CalcOption>
                                    {
                                        new CalcOption(){Key = WTVB01SensorKey.DX , Name=AppStrings.AxisX.ToString(),Suffix = "um"},
                                        new CalcOption(){Key = WTVB01SensorKey.DZ , Name=AppStrings.AxisZ.ToString(),Suffix = "um"},
                                    }
                                },
                                new DataScatterPlotEChartItemConfig
                                {
                                    ChartName = AppStrings.YZ_VibrationDisplacement.ToString(),
                                    Lines = new List<CalcOption>
                                    {
                                        new CalcOption(){Key = WTVB01SensorKey.DY , Name=AppStrings.AxisY.ToString(),Suffix = "um"},
                                        new CalcOption(){Key = WTVB01SensorKey.DZ , Name=AppStrings.AxisZ.ToString(),Suffix = "um"},
                                    }
                                },
                            },
                        },
                    },


                    //原始数据
                    new UOriginalDataView(),
                },
            };

            // A new container per call, so views are not shared between options, though the grid
            // and multi-sensor table still share Keys.
            return viewContainerOption;
        }

    }
}
