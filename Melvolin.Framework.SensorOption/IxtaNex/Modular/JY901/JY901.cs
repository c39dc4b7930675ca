/*
 * Describes the JY901 sensor to the host framework as one ZalneTecOption: which protocol resolver,
 * data processor and configurator types to use, which serial baud rates to connect and search
 * with, which recorders to write and which data views to show. GetSensorOption is the single
 * public method; it builds the device, connection and searcher settings inline, then calls
 * GetRecorders and GetViewContainerConfig and packs everything into the returned option. The
 * instance fields are set up by their initializers at construction, before any call. Bauds and
 * Keys are each handed out as the same list instance to several of the options built here, so they
 * are shared state rather than copies.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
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
using Melvolin.IxtaNex.Modular.JY901.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;

namespace Melvolin.IxtaNex.Modular.JY901
{
    /// <summary>
    /// Implements ISensor for the JY901 model. Its state is only the initialized fields: the model
    /// string, the baud list, three Type references and the Keys list. Nothing is changed after
    /// construction, so GetSensorOption can be called any number of times on one instance and
    /// returns a freshly built option each time.
    /// </summary>
    public class JY901 : ISensor
    {
        /// <summary>
        ///     型号
        /// </summary>
        public string Model = "JY901";

        /// <summary>
        ///     波特率列表
        /// </summary>
        private List<int> Bauds = new List<int>
            { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };

        /// <summary>
        ///     协议解析类型
        /// </summary>
        private System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

        /// <summary>
        ///     数据处理程序类型
        /// </summary>
        private System.Type DataProcessorType = typeof(JY901SDataProcessor);

        /// <summary>
        ///     配置器类型
        /// </summary>
        private System.Type ConfiguratorType = typeof(JY901Configurator);

        /// <summary>
        ///     获取记录仪列表
        /// </summary>
        /// <returns>记录仪</returns>
        private List<AbsRecorder> GetRecorders()
        {
            // A new list is made on each call, but both recorders added to it point at the same
            // Keys instance.
            var recorders = new List<AbsRecorder>();

            // RecordKeys receives the Keys field itself, not a copy. This text recorder, the CSV
            // recorder below and the data grid's ColumnsItems all share one list. Adding, removing
            // or reordering an entry in any of them changes what every one of them sees. The entry
            // order in Keys is therefore the order these consumers receive.
            recorders.Add(new TextRecorder
                { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            // Gets the same RecordConfig shape as the text recorder, with its own RecordConfig
            // object but the same shared Keys list. Both recorders are configured with the same 29
            // keys.
            recorders.Add(new CsvRecorder
                { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            // Always returns exactly two recorders, text first and CSV second. The ZalneTecOption
            // takes this list as RecorderList.
            return recorders;
        }

        /// <summary>
        ///     检索数据显示关键字列表
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption
            {
                // Keys holds 29 entries in a fixed order: chip time, acceleration, angular
                // velocity, angle, magnetic field, temperature, pressure, height, longitude,
                // latitude, GPS speed, GPS yaw, GPS height, SN, the three DOP values and Q0 to Q3.
                // Chip time, longitude, latitude, SN, the DOP values and the Q values have no
                // Suffix. Every Name comes from AppStrings.ToString() and is evaluated once, when
                // the field initializer runs at construction, so the text is fixed for the life of
                // the instance. The view names built in GetViewContainerConfig are instead
                // evaluated again on every call.
                Key = ZalneTecKey.ChipTime,
                Name = AppStrings.ChipTime.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.AccX,
                Name = AppStrings.AccX.ToString(),
                Suffix = "g",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AccY,
                Name = AppStrings.AccY.ToString(),
                Suffix = "g",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AccZ,
                Name = AppStrings.AccZ.ToString(),
                Suffix = "g",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AsX,
                Name = AppStrings.AsX.ToString(),
                Suffix = "°/s",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AsY,
                Name = AppStrings.AsY.ToString(),
                Suffix = "°/s",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AsZ,
                Name = AppStrings.AsZ.ToString(),
                Suffix = "°/s",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AngleX,
                Name = AppStrings.AngleX.ToString(),
                Suffix = "°",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AngleY,
                Name = AppStrings.AngleY.ToString(),
                Suffix = "°",
            },
            new CalcOption
            {
                Key = ZalneTecKey.AngleZ,
                Name = AppStrings.AngleZ.ToString(),
                Suffix = "°",
            },
            new CalcOption
            {
                Key = ZalneTecKey.HX,
                Name = AppStrings.HX.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption
            {
                Key = ZalneTecKey.HY,
                Name = AppStrings.HY.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption
            {
                Key = ZalneTecKey.HZ,
                Name = AppStrings.HZ.ToString(),
                Suffix = "ʯt",
            },
            new CalcOption
            {
                Key = ZalneTecKey.T,
                Name = AppStrings.T.ToString(),
                Suffix = "℃",
            },
            new CalcOption
            {
                Key = ZalneTecKey.P,
                Name = AppStrings.P.ToString(),
                Suffix = "Pa",
            },
            new CalcOption
            {
                Key = ZalneTecKey.H,
                Name = AppStrings.H.ToString(),
                Suffix = "m",
            },
            new CalcOption
            {
                Key = ZalneTecKey.Lon,
                Name = AppStrings.Lon.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.Lat,
                Name = AppStrings.Lat.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.GPSV,
                Name = AppStrings.GPSV.ToString(),
                Suffix = "km",
            },
            new CalcOption
            {
                Key = ZalneTecKey.GPSYaw,
                Name = AppStrings.GPSYaw.ToString(),
                Suffix = "°",
            },
            new CalcOption
            {
                Key = ZalneTecKey.GPSHeight,
                Name = AppStrings.GPSHeight.ToString(),
                Suffix = "m",
            },
            new CalcOption
            {
                Key = ZalneTecKey.SN,
                Name = AppStrings.SN.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.PDOP,
                Name = AppStrings.PDOP.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.HDOP,
                Name = AppStrings.HDOP.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.VDOP,
                Name = AppStrings.VDOP.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.Q0,
                Name = AppStrings.Q0.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.Q1,
                Name = AppStrings.Q1.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.Q2,
                Name = AppStrings.Q2.ToString(),
            },
            new CalcOption
            {
                Key = ZalneTecKey.Q3,
                Name = AppStrings.Q3.ToString(),
            },
        };

        /// <summary>
        /// Builds the complete set of data views on every call, with new view objects each time
        /// except the 3D model view, which comes from Unity3DModelView.GetInstance. Only the home
        /// view gets a protocol. The data grid reuses the shared Keys list for its columns, while
        /// the home view, chart and map each build their own key lists here.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled by a nested collection initializer without "new". The C#
            // compiler turns that into Add calls on the list the ViewContainerOption already
            // holds. If that property were null, this line would throw a NullReferenceException.
            // The seven views are added in this order: home, data, data list, chart, GPS map, 3D
            // model and raw data.
            return new ViewContainerOption
            {
                DataViewList =
                {
                    // 首页
                    new TitMainView
                    {
                        // Only this home view sets a protocol: the standard one JY901Configurator
                        // passes, so the offset button sends FF AA frames.
                        TitMainViewOption = new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.MelvolinStandardProtocol,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>()
                            {
                                new CalcOption() { Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(), Suffix = "°", },
                                new CalcOption() { Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(), Suffix = "°", },
                                new CalcOption() { Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(), Suffix = "°", },
                            },
                        },
                    },

                    // 数据
                    new TitDataView
                    {
                        TitDataViewOption = new TitDataViewOption
                        {
                            Title = AppStrings.DataTips.ToString(),
                        }
                    },
                    // 数据列表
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
                            DefinKeys = new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString() },
                                
                                new ConfigurableChartLine() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString() },
                                new ConfigurableChartLine() { Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString() },
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Four chart items follow, each set to 500 points and each
                                    // with the time title on the horizontal axis. Each plots the
                                    // X, Y and Z lines of one quantity: acceleration, angular
                                    // velocity, angle and magnetic field. Together they use the
                                    // same 12 keys as DefinKeys above, 4 charts times 3 lines. To
                                    // add a quantity to a chart, its line also has to be in
                                    // DefinKeys if both lists are to stay aligned.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString() },
                                    },
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString() },
                                    },
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString() },
                                    },
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine() { Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString() },
                                        new ConfigurableChartLine() { Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString() },
                                    },
                                },
                            },
                        },
                    },
                    // gps
                    new UGPSMapView
                    {
                        GpsMapViewOption = new GpsMapViewOption()
                        {
                            Title = AppStrings.MapTips.ToString(),
                        }
                    },
                    // unity3D模型
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),

                    // 原始数据
                    new UOriginalDataView(),
                }
            };
        }

        /// <summary>
        /// The single public entry point of ISensor here. It has no parameters and does not change
        /// the instance; it gathers the field values and the two private builders into a new
        /// ZalneTecOption. Because GetRecorders and GetViewContainerConfig run on each call, every
        /// returned option carries its own recorder and view objects, but they still share the Keys
        /// list and the Bauds list.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // ProtocolResolverType and DataProcessorType are System.Type values
            // (MelvolinProtocolResolver and JY901SDataProcessor), not instances. The same two
            // fields are reused in the searcher option below, so changing a field updates both
            // places. The ListenerKey literal, however, is written out twice; searcherOption has
            // its own copy that has to be edited separately.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            // The default of 9600 is one of the seven values in Bauds, which runs from 4800 to
            // 230400. SupportBauds is the same list object as searcherOption.Bauds below, so the
            // rates offered for a manual connection and the rates tried while searching are always
            // the same set.
            var connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds,
                },
            };

            // 搜寻器
            AbsSearcher searcher = new SPMelvolinSearcher();
            // Mirrors deviceOption: the same resolver type, the same processor type and the same
            // listener key, plus the shared Bauds list as the set of rates to try. It is paired
            // with the new SPMelvolinSearcher instance created on the line above, and both go into
            // the returned option as SearcherOption and Searcher.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,

                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            // 记录仪
            var recorders = GetRecorders();

            // 视图容器
            var containerConfig = GetViewContainerConfig();

            // 菜单配置
            var menuOption = new MenuOption
            {
                IapUpdateVisble = false
            };

            // 程序更新配置
            var iapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // The model name, the protocol, and the searcher and device settings built above are
            // put together here. A new ZalneTecOption and new recorders and views are created on
            // every call.
            return new ZalneTecOption()
            {
                // 型号
                Model = Model,

                // 使用的协议
                ProtocolType = ZalneTecProtocol.Modbus,

                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,

                // 设备搜索参数
                SearcherOption = searcherOption,
                Searcher = searcher,

                // 记录仪
                RecorderList = recorders,

                // 视图容器配置
                ViewContainerConfig = containerConfig,

                // 配置器类型
                ConfiguratorType = ConfiguratorType,

                // 菜单配置
                MenuOption = menuOption,

                // 程序更新配置
                IapUpgradeOption = iapUpgradeOption,
            };
        }
    }
}
