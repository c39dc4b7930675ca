/*
 * Describes the HWT3100-485 module to the host framework as a single ZalneTecOption.
 * GetSensorOption is the public entry point. It builds the device settings, the serial connection
 * settings and an SPModbus16Searcher, takes recorders from GetRecorders and data views from
 * GetViewContainerConfig, and packs these with menu and upgrade settings into the result. The
 * instance fields are the shared inputs: Keys feeds the recorders and both grid views, Bauds feeds
 * the serial port and the searcher, and the resolver and processor types go to both the device and
 * the searcher. No call order is required, and the option objects created with new are made afresh
 * on each call.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;

using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT3100.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using System;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.SensorOption;

namespace Melvolin.IxtaNex.Modular.HWT3100
{
    /// <summary>
    /// HWT3100_485模组
    /// </summary>
    public class HWT3100_485 : ISensor
    {
        /// <summary>
        /// Read once, at the end of GetSensorOption, into ZalneTecOption.Model. Being a public
        /// field, a caller can replace it in an object initializer before making that call.
        /// </summary>
        public string Model = "HWT3100-485"; //这里决定了该模块的型号
        /// <summary>
        /// Handed unchanged to SerialPortOption.SupportBauds and to SearcherOption.Bauds. The
        /// DefaultBaud of 9600 set in GetSensorOption is the first entry here, so dropping 9600
        /// from this list would leave a default that is not among the supported bauds.
        /// </summary>
        private List<int> Bauds = new List<int>() { 9600, 115200, 460800 }; //支持的波特率
        /// <summary>
        /// Read only by the id choice in GetSensorOption. As an int field it starts at 0, which
        /// selects the branch marked as standard mode.
        /// </summary>
        private int Mode;
        /// <summary>
        /// Given to both DeviceOption and SearcherOption, so changing it here changes the resolver
        /// type for the connected device and for the searcher together.
        /// </summary>
        private Type ProtocolResolverType = typeof(HWT3100ProtocolResolver); //协议解析器类型
        /// <summary>
        /// Given to both DeviceOption and SearcherOption next to the resolver type. It is public,
        /// so a caller may replace it before calling GetSensorOption.
        /// </summary>
        public Type DataProcessorType = typeof(HWT3100DataProcessor); //数据处理器类型
        /// <summary>
        /// A type, not an instance. It is passed on as ZalneTecOption.ConfiguratorType, and this
        /// class never creates an object of it.
        /// </summary>
        public Type ConfiguratorType = typeof(HWT3100_485Configurator); //配置器类型
        /// <summary>
        /// Five entries in the order HX, HY, HZ, HM, AngleZ. The same list object is given to both
        /// recorders, to the data grid (whose Cols of 5 matches this count) and to the data list
        /// view as its columns. Adding, removing or reordering an entry here therefore changes what
        /// each of them receives.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>() //传感器数据
        {
            new CalcOption(){ Key = ZalneTecKey.HX,    Name=AppStrings.HX.ToString(), Suffix = "ʯt" },
            new CalcOption(){ Key = ZalneTecKey.HY,    Name=AppStrings.HY.ToString(),Suffix = "ʯt" },
            new CalcOption(){ Key = ZalneTecKey.HZ,    Name=AppStrings.HZ.ToString(),Suffix = "ʯt" },
            new CalcOption(){ Key = ZalneTecKey.HM,    Name=AppStrings.HM.ToString(),Suffix = "ʯt" },
            new CalcOption(){ Key = ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString(), Suffix = "°" },
        };
        /// <summary>
        /// Returns a new list holding one TextRecorder and one CsvRecorder. Each has its own
        /// RecordConfig, but both configs point at Keys. It is called once per GetSensorOption, so
        /// each option set gets its own recorder objects.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> RecorderList = new List<AbsRecorder>();
            RecorderList.Add(new TextRecorder()
            {
                RecordConfig = new Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig()
                {
                    RecordKeys = Keys,//传感器数据
                },
            });
            // The CSV recorder gets the same Keys, so its columns follow the same key order as the
            // text recorder.
            RecorderList.Add(new CsvRecorder()
            {
                RecordConfig = new Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig()
                {
                    RecordKeys = Keys,//传感器数据
                },
            });
            return RecorderList;
        }
        /// <summary>
        /// 返回数据界面配置
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {
            // Returns five views in this order: value grid, multi-sensor list, charts, 3D model
            // view and raw data view. The first two take their columns from Keys. The charts name
            // their keys one by one, so a key added to Keys is not plotted unless it is also
            // listed in the chart lines below.
            return new ViewContainerOption()
            {
                DataViewList = new List<Framework.Core.Modular.Sensor.Modular.DataView.Interface.IDataView>()
                {
                    //数据展示界面
                    new Framework.Control.Modular.DataView.Modular.DataGridView.Controls.DataGridView()
                    {
                        // Cols is 5, one column for each Keys entry; with Items = Keys the grid
                        // shows HX, HY, HZ, HM and AngleZ.
                        DataGridViewOption = new Framework.Control.Modular.DataView.Modular.DataGridView.Entity.DataGridViewOption()
                        {
                            Title = AppStrings.DataTips.ToString(),
                            Cols = 5,
                            Items = Keys,
                        },
                    },
                    //数据列表界面
                        new Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.MoreSensorGridView(){
                            Title = AppStrings.DataListTips.ToString(),
                            ColumnsItems = Keys,
                        },
                    //曲线展示界面
                    new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls.ConfigurableChartView(){
                        ConfigurableChartViewOption = new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.ConfigurableChartViewOption(){
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>()
                            {
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                {
                                    // DefinKeys lists four keys: HX, HY, HZ and AngleZ. HM from
                                    // Keys is not among them, and it is absent from both charts
                                    // below as well.
                                    Key = ZalneTecKey.HX,
                                    Name = AppStrings.HX.ToString(),
                                },
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.HY,
                                    Name = AppStrings.HY.ToString(),
                                },
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.HZ,
                                    Name = AppStrings.HZ.ToString(),
                                },
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString(),
                                },
                            },
                            Items = new List<Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption>()
                            {
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption()
                                {
                                    // The first chart plots HX, HY and HZ against time with a
                                    // DotCount of 500, the same as the angle chart. Its vertical
                                    // title reuses the chart name string.
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>()
                                    {
                                        new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.HX,
                                            Name = AppStrings.HX.ToString(),
                                        },
                                        new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.HY,
                                            Name = AppStrings.HY.ToString(),
                                        },
                                        new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.HZ,
                                            Name = AppStrings.HZ.ToString(),
                                        },
                                    }
                                },
                                new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>()
                                    {
                                        new Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine()
                                        {
                                            // The angle chart has AngleZ as its only line, so the
                                            // two charts split DefinKeys between them with no
                                            // overlap.
                                            Key = ZalneTecKey.AngleZ,
                                            Name = AppStrings.AngleZ.ToString(),
                                        },
                                    }
                                },
                            },
                        },
                    },
                    //地理方位
                    Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls.Unity3DModelView.GetInstance(new Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity.Unity3DModelViewOption()
                    {
                    }),
                    //数据原值
                    new Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls.UOriginalDataView()
                }
            };
        }
        /// <summary>
        /// Assembles the module's ZalneTecOption from settings built locally and from the two
        /// helper methods. The key list, the baud list and the types come from this instance's
        /// fields, so changing a field before the call changes the result.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            //传感器设备配置项
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "DB",
            };
            // Both branches give "0x00", so the default device address is the same whatever
            // Mode holds.
            string id;
            if (Mode == 0)
            {
                //标准模式
                id = "0x00";
            }
            else
            {
                id = "0x00";
            }
            //连接选项  
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true,//支持多传感器连接
                DefaultId = id,
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds,
                },
            };
            #region IxtaNex通讯地址搜索器配置
            // The searcher is created in the same call as its SearcherOption. Both are returned,
            // as the separate Searcher and SearcherOption members of the result.
            AbsSearcher searcherModel = new SPModbus16Searcher();
            // Shares Bauds, ProtocolResolverType and DataProcessorType with the device and
            // connection settings above, through the same fields. The "DB" listener key, however,
            // is a separate literal in each place, so changing one does not change the other.
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "DB"
            };
            #endregion


            // Fresh TextRecorder and CsvRecorder objects for this option set, both keyed on Keys.
            List<AbsRecorder> RecorderList = GetRecorders();
            // View list built in GetViewContainerConfig; its grid columns come from Keys, its
            // chart lines from fixed lists.
            ViewContainerOption viewContainerOption = GetViewContainerConfig();
            // Only IapUpdateVisble is set, to false; every other MenuOption member keeps the value
            // its constructor gives it.
            MenuOption menuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };
            // The unlock and restart commands are kept as space-separated hex byte strings and are
            // passed on unchanged as IapUpgradeOption. This class only stores them and never sends
            // them.
            SensorUpgradeWindowOption melvolinUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };
            // Each value built above goes into exactly one member of the result. Model is read at
            // this point, so a Model replaced through an object initializer on this instance shows
            // up here.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcherModel,
                RecorderList = RecorderList,
                ViewContainerConfig = viewContainerOption,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = melvolinUpgradeOption,
            };
        }
    }
}
