/*
 * Describes one sensor model to the framework as a single ZalneTecOption. GetSensorOption puts the
 * ASCII resolver and JY_ME01 processor types into both the device options and the searcher
 * options, with "Yaw" as the listener key. It also sets up a single-device serial connection
 * (default ID 0x50, 9600 baud by default) and attaches recorders and data views. The one-entry
 * Keys list (the GPSYaw angle) is shared by both recorders, the grid view and the multi-sensor
 * list, so editing it changes what is recorded and what is shown together. Each call builds fresh
 * option and recorder objects.
 */
using HandyControl.Themes;

using System;
using System.Collections.Generic;
using System.Windows;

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
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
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
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JYME.Controls;

namespace Melvolin.IxtaNex.Modular.JYME
{
    /// <summary>
    /// 此文件为感传感器的模块文件，配置传感器大部分功能
    /// 新增一个传感器推荐复制此文件为新传感器，修改名字即可创建新的传感器的核心部分
    /// </summary>
    public class JY_ME01 : ISensor
    {
        //基础信息，传感器型号，可用于搜索，模拟传感器不提供
        public string Model = "ZENNEMEX-ME01";

        //支持的波特率
        private List<int> Bauds = new List<int> { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
        //数据解析器，可以通过抽象将传感器的协议完全解耦到SDK中
        private Type ProtocolResolverType = typeof(AsciiProtocolResolver);
        //数据解析器，如果传感器没有复杂的算法，只有简单的数据偏移，那么不建议开发者处理此部分
        public Type DataProcessorType = typeof(JY_ME01DataProcessor);
        //配置器，如果传感器可以改变配置，则具备此部分，目前预制两种类型的配置器，
        //1. 标准配置器可以配置 波特率 设备ID 通信协议 回传速度 回传项这些基础的
        //2.选配配置器，如果传感器额外配置内容则使用，通常在此配置器中也保留了标准配置器的信息
        public Type ConfiguratorType = typeof(JYME01Configurator);

        //记录传感器输出项，主要将项写到CSV或TXT表格中，传感器非常丰富的格式，可以输出多余显示的内容
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption()
            {
                // GPSYaw is the key the data processor fills from "Yaw", formatted with two
                // decimals.
                Key = ZalneTecKey.GPSYaw,
                Name = AppStrings.Angle.ToString(),
                Suffix = "°"
            },
        };

        //传感器总配置（不要更改方法或变量名）
        public ZalneTecOption GetSensorOption()
        {
            // "Yaw" is the key the resolver writes, both from "Angle:" text lines and from the
            // D5/D6 register pair.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "Yaw"//监听的值
            };

            //连接配置
            ConnectionOption connectionOption = new ConnectionOption
            {
                IsMulti = false,//Modbus协议，支持单总线挂多个设备设置True需要PC-485接线方式
                DefaultId = "0x50",
                //单个连接对象包含了如下五种连接方式
                //网口服务器,网口客户端,搜索设备(PC-485),串口
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };


            //搜索器配置
            AbsSearcher Searcher = new SPAtSearcher();
            // The searcher gets the same resolver, processor, listener key and baud list as a
            // normal connection, so a found device is parsed the same way.
            SearcherOption searcherOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "Yaw"
            };

            //记录器配置
            List<AbsRecorder> Recorders = GetRecorders();
            //页面配置
            ViewContainerOption ViewContainerConfig = GetViewContainerConfig();


            // Hides the IAP update entry from the menu for this model.
            MenuOption menuOption = new MenuOption
            {
                IapUpdateVisble = false
            };

            // The restart command is an AT line ending in CRLF, like the queries the data
            // processor sends. BolSendHex is false.
            SensorUpgradeWindowOption IapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "AT+RST\r\n",
                BolSendHex = false,
            };

            // The model string, the three Type fields and every option built above are handed over
            // in one object.
            return new ZalneTecOption
            {
                Model = this.Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = Searcher,
                RecorderList = Recorders,
                ViewContainerConfig = ViewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = IapUpgradeOption,
            };

        }

        /// <summary>
        /// Two recorders, text and CSV, each with its own RecordConfig but pointing at the same
        /// Keys list instance.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> recorders = new List<AbsRecorder>();

            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = this.Keys
                },
            });

            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = this.Keys
                },
            });
            return recorders;
        }

        private ViewContainerOption GetViewContainerConfig()
        {
            // The views are listed in order: main grid, multi-sensor list, angle chart, 3D model
            // view and raw data view.
            return new ViewContainerOption
            {
                DataViewList =
                {
                    //原始数据页
                    //标签，标题，选项和 内部控件是绑定的
                    new DataGridView{ DataGridViewOption = new DataGridViewOption
                        {
                            Title = AppStrings.MainTips.ToString(),
                            Cols = 1,
                            Items = Keys
                        }
                    },
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys,
                    },
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>
                            {
                                new ConfigurableChartLine{Key = ZalneTecKey.GPSYaw, Name = AppStrings.Angle.ToString() }
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // The chart keeps 500 points of the GPSYaw line, plotted
                                    // against time.
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{Key = ZalneTecKey.GPSYaw, Name = AppStrings.Angle.ToString() }
                                    }
                                }
                            }
                        }
                    },
                    //3d模型页
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()

                }
            };
        }
    }
}
