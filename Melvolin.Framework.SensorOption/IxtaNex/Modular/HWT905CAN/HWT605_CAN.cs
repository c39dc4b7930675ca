/*
 * Describes the HWT605-CAN sensor to the framework as one ZalneTecOption, assembled in
 * GetSensorOption from the instance fields and the results of GetRecorders and
 * GetViewContainerConfig. The type fields name the MelvolinCan protocol resolver together with
 * HWT905CANDataProcessor and HWT905CANConfigurator. The resolver type, processor type and
 * ListenerKey are written into both the device option and the searcher option, and the Bauds list
 * goes to both the serial settings and the searcher, so a searched sensor and a directly opened
 * one are set up alike. Keys is the one list of readings that feeds both recorders and the
 * multi-sensor grid, while the main view and the charts build their own smaller key lists inline.
 * Model and ListenerKey are public and read only while GetSensorOption runs, so they must be set
 * before that call.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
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
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT905CAN.Controls;

namespace Melvolin.IxtaNex.Modular.HWT905CAN
{
    /// <summary>
    /// Sensor description for the HWT605-CAN model. GetSensorOption builds a complete option set
    /// each time it is called, so every caller gets its own device, connection, searcher, recorder
    /// and view objects. Apart from Model, the fields are as in HWT905_CAN, except that
    /// HWT905_CAN also records Q0 to Q3 and charts the magnetic field.
    /// </summary>
    public class HWT605_CAN : ISensor
    {
        // 产品型号
        public string Model = "HWT605-CAN";

        // 支持波特率
        private List<int> Bauds = new List<int> { 230400 };

        // 产品协议解析器
        private System.Type ProtocolResolverType = typeof(MelvolinCanProtocolResolver);

        // 数据处理器
        private System.Type DataProcessorType = typeof(HWT905CANDataProcessor);


        // 配置器
        private System.Type ConfiguratorType = typeof(HWT905CANConfigurator);


        /// <summary>
        /// ListenerKey is public, unlike the type fields, and GetSensorOption reads it twice, once
        /// for the DeviceOption and once for the SearcherOption; a change made before the call
        /// reaches both, while one made after it reaches neither of the options already built.
        /// </summary>
        public string ListenerKey = "51_0";



        // 参数配置列表
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption{ Key= ZalneTecKey.ChipTime ,Name= AppStrings.ChipTime.ToString() },
            new CalcOption{ Key= ZalneTecKey.AccX ,Name= AppStrings.AccX.ToString(),Suffix="g" },
            new CalcOption{ Key= ZalneTecKey.AccY ,Name= AppStrings.AccY.ToString(),Suffix="g"},
            new CalcOption{ Key= ZalneTecKey.AccZ ,Name= AppStrings.AccZ.ToString(),Suffix="g" },
            new CalcOption{ Key= ZalneTecKey.AsX ,Name= AppStrings.AsX.ToString(),Suffix="°/s" },
            new CalcOption{ Key= ZalneTecKey.AsY ,Name= AppStrings.AsY.ToString(),Suffix="°/s" },
            new CalcOption{ Key= ZalneTecKey.AsZ ,Name= AppStrings.AsZ.ToString(),Suffix="°/s" },
            new CalcOption{ Key= ZalneTecKey.AngleX ,Name= AppStrings.AngleX.ToString() ,Suffix="°"},
            new CalcOption{ Key= ZalneTecKey.AngleY ,Name= AppStrings.AngleY.ToString() ,Suffix="°"},
            new CalcOption{ Key= ZalneTecKey.AngleZ ,Name= AppStrings.AngleZ.ToString() ,Suffix="°"},
            new CalcOption{ Key= ZalneTecKey.HX ,Name= AppStrings.HX.ToString(),Suffix="ʯt" },
            new CalcOption{ Key= ZalneTecKey.HY ,Name= AppStrings.HY.ToString(),Suffix="ʯt" },
            new CalcOption{ Key= ZalneTecKey.HZ ,Name= AppStrings.HZ.ToString() ,Suffix="ʯt"},
            new CalcOption{ Key= ZalneTecKey.T ,Name= AppStrings.T.ToString() ,Suffix="℃"},
            new CalcOption{ Key= ZalneTecKey.P ,Name= AppStrings.P.ToString() ,Suffix="Pa"},
        };



        /// <summary>
        /// 获取传感器配置
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {

            // The resolver and processor are handed over as System.Type values, not objects,
            // together with ListenerKey; DefaultData is a new empty dictionary on every call, so
            // default values put into one option set are not seen by another.
            var deviceOption = new DeviceOption
            {
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };

            // IsMulti lets more than one sensor sit on the connection, and DefaultId "0x50" is the
            // address used when none is given. DefaultBaud 230400 is the one rate held in Bauds.
            // The searcher is given only Bauds, so a search tries 230400 as well.
            var connectionOption = new ConnectionOption
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 230400,
                    SupportBauds =this.Bauds
                }
            };

            // A new SPMelvolinCanSearcher is created on each call and kept under its AbsSearcher
            // base type; it is not given searcherOption here, and the two are only placed side by
            // side in the returned ZalneTecOption.
            AbsSearcher searcher = new SPMelvolinCanSearcher();

            // Every value here is read from the same fields as deviceOption and connectionOption,
            // so changing ProtocolResolverType, DataProcessorType, ListenerKey or Bauds changes
            // the device and the search side together.
            var searcherOption = new SearcherOption
            {
                Bauds = this.Bauds,
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey,
            };

            // GetRecorders builds a fresh TextRecorder and CsvRecorder for this call, both
            // configured from the fifteen-entry Keys list.
            List<AbsRecorder> recorders = GetRecorders();

            // The returned ViewContainerOption holds six views, added in a fixed order inside
            // GetViewContainerConfig.
            var viewContainerConfig = GetViewContainerConfig();

            // The unlock and restart byte strings are written as space-separated hex bytes.
            // Protocol is MelvolinCan, the same as the main view uses. These are only options here, and
            // the upgrade window sends them.
            var iapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
                Protocol = ZalneTecProtocol.MelvolinCan
            };

            // Model is read here, at call time, so a value assigned after construction replaces
            // the default "HWT605-CAN" in the result. ConfiguratorType goes in as a type; no
            // configurator object is created in this class.
            return new ZalneTecOption
            {
                Model = this.Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = this.ConfiguratorType,
                IapUpgradeOption = iapUpgradeOption
            };
        }


        /// <summary>
        /// 获取传感器录制器列表
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {
            // Each recorder gets its own RecordConfig, but both RecordKeys are assigned the same
            // Keys list object of this instance.
            List<AbsRecorder> Recorders = new List<AbsRecorder>
            {
                new TextRecorder()
                {
                    // RecordKeys holds CalcOption entries with Name and Suffix, such as "g" for
                    // AccX or "Pa" for P; ChipTime is the only entry in this list without a
                    // Suffix.
                    RecordConfig = new RecordConfig
                    {
                        RecordKeys = this.Keys
                    }
                },
                new CsvRecorder()
                {
                    RecordConfig = new RecordConfig
                    {
                        RecordKeys = this.Keys
                    }
                }
            };
            // A new list is built on each call, so adding or removing recorders on the returned
            // list touches only the option set from this call.
            return Recorders;
        }

        /// <summary>
        /// Builds the view container for one call; titles come from AppStrings, and every view's
        /// key list is written inline except the grid, whose columns come from Keys.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList uses a collection initializer without new, so the six items are added
            // through Add to the list that ViewContainerOption already holds, and that list must
            // exist when the initializer runs; the order is main view, data view, grid, chart
            // view, 3D model view, original data view.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view lists only AngleX, AngleY and AngleZ with a degree suffix,
                        // written inline rather than taken from Keys, so adding a reading to Keys
                        // does not add it here.
                        TitMainViewOption=new TitMainViewOption{
                            // 协议
                            Protocol = ZalneTecProtocol.MelvolinCan,
                            // 标题
                            Title = AppStrings.MainTips.ToString(),
                            // 显示项
                            Items = new List<CalcOption>{
                                new CalcOption{ Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix="°" }  ,
                                new CalcOption{ Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString() ,Suffix="°"} ,
                                new CalcOption{ Key=ZalneTecKey.AngleZ ,Name=AppStrings.AngleZ.ToString() ,Suffix="°"}
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption = new TitDataViewOption{
                            Title = AppStrings.DataTips.ToString()
                        }
                    },
                     new MoreSensorGridView()
                    {
                        Title=AppStrings.DataListTips.ToString(),
                        ColumnsItems=this.Keys
                    },

                     new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption{
                        Title = AppStrings.GraphTips.ToString(),
                        // 可用数据源
                        DefinKeys = new List<ConfigurableChartLine>{
                            new ConfigurableChartLine{Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString() } ,
                            new ConfigurableChartLine{Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString() } ,
                            new ConfigurableChartLine{Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString() },
                            new ConfigurableChartLine{Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString() } ,
                        },
                        // 已配置数据
                        Items = new List<ConfigurableChartItemViewOption>{
                            new ConfigurableChartItemViewOption{
                                // Three charts are preset, acceleration, angular velocity and
                                // angle, each with three lines and DotCount 500; together their
                                // nine lines use exactly the nine DefinKeys. HX, HY, HZ, T and P
                                // are in Keys but are not among the chart keys here.
                                ChartName = AppStrings.AccelerationTips.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    
                                    new ConfigurableChartLine{Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString() } ,
                                }
                            },
                            new ConfigurableChartItemViewOption{
                                ChartName = AppStrings.AngularVelocityTips.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    
                                    new ConfigurableChartLine{Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString() } ,
                                }
                            },
                            new ConfigurableChartItemViewOption{
                                ChartName = AppStrings.Angle.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.Angle.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    
                                    new ConfigurableChartLine{Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString() },
                                    new ConfigurableChartLine{Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString() } ,
                                }
                            }
                        }
                        }
                    },
                     Unity3DModelView.GetInstance(new Unity3DModelViewOption()),

                    //历史版本数据
                    new UOriginalDataView()
                }
            };
        }
    }
}
