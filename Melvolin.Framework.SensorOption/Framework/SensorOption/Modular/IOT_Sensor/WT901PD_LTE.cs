/*
 * Describes the WT901PD-LTE sensor model to the framework as one ZalneTecOption that is built on
 * demand. GetSensorOption is the entry point. It copies the model name, the baud list and the
 * protocol-resolver and data-processor types into both the device and searcher sections. It then
 * calls GetRecorders and GetViewContainerConfig to attach the recording and display setups. The
 * Keys list is the shared column set that ties the two recorders, the value grid and the
 * multi-sensor grid together, and the shown code never mutates any field, so calls may come in any
 * order.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.IOT_Sensor.Controls;

namespace Melvolin.Framework.SensorOption.Modular.IOT_Sensor;

/// <summary>
/// Only the public Model field and GetSensorOption are visible to callers; every other member is
/// private and exists to feed that method's result.
/// </summary>
public class WT901PD_LTE : ISensor
{
    /// <summary>
    /// The model name is copied into ZalneTecOption.Model when GetSensorOption runs. Because this
    /// is a public mutable field, assigning it before that call changes the name in the produced
    /// option.
    /// </summary>
    public string Model = "WT901PD-LTE";

    /// <summary>
    /// 波特率列表
    /// </summary>
    private List<int> Bauds = new List<int>() { 115200 };

    /// <summary>
    /// 数据协议解析器
    /// </summary>
    private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

    /// <summary>
    /// 数据处理器
    /// </summary>
    private Type DataProcessorType = typeof(WT901IOTPD_LTEDataProcessor);

    /// <summary>
    /// 配置器
    /// </summary>
    private Type ConfiguratorType = typeof(WT901PD_LTEConfigurator);

    /// <summary>
    /// Each entry pairs an IOTPDSensorKey with a localised display name and a unit suffix; the
    /// suffix is an empty string where no unit is shown, and ChipTime leaves it at CalcOption's
    /// default. The same list instance is assigned to both recorders, the DataGridView and the
    /// MoreSensorGridView, so adding, removing or reordering an entry changes all four at once. The
    /// angle and magnetic-field keys are not here; they appear only in the title view and the
    /// charts. The AppStrings names are turned into text when this initialiser runs, once per
    /// WT901PD_LTE instance.
    /// </summary>
    private List<CalcOption> Keys = new List<CalcOption> {
        new CalcOption { Key = IOTPDSensorKey.ChipTime, Name = AppStrings.ChipTime.ToString()},
        new CalcOption { Key = IOTPDSensorKey.Voltage, Name = AppStrings.Voltage.ToString(), Suffix="V"},
        new CalcOption { Key = IOTPDSensorKey.Temperature, Name =AppStrings.Temperature.ToString(), Suffix="℃"},
        new CalcOption { Key = IOTPDSensorKey.Humidity, Name = AppStrings.Humidity.ToString(), Suffix=""},
        new CalcOption { Key = IOTPDSensorKey.AlarmStatus, Name = AppStrings.AlarmStatus.ToString(), Suffix=""},
        new CalcOption { Key = IOTPDSensorKey.AccX, Name = AppStrings.AccX.ToString(),Suffix="g" },
        new CalcOption { Key = IOTPDSensorKey.AccY, Name = AppStrings.AccY.ToString() ,Suffix="g"},
        new CalcOption { Key = IOTPDSensorKey.AccZ, Name = AppStrings.AccZ.ToString(), Suffix="g"},
        new CalcOption { Key = IOTPDSensorKey.VibrateData, Name = AppStrings.VibrateData.ToString(), Suffix=""},
        new CalcOption { Key = IOTPDSensorKey.AsX, Name = AppStrings.AsX.ToString(), Suffix="°/s" },
        new CalcOption { Key = IOTPDSensorKey.AsY, Name = AppStrings.AsY.ToString() ,Suffix="°/s"},
        new CalcOption { Key = IOTPDSensorKey.AsZ, Name = AppStrings.AsZ.ToString(), Suffix="°/s" },
        new CalcOption { Key = IOTPDSensorKey.Lon, Name = AppStrings.Lon.ToString(), Suffix=""},
        new CalcOption { Key = IOTPDSensorKey.Lat, Name = AppStrings.Lat.ToString(), Suffix=""},
    };

    /// <summary>
    /// Creates a new text recorder and a new CSV recorder on every call, so each ZalneTecOption
    /// returned by GetSensorOption holds its own recorder objects. Only their RecordConfig differs
    /// from a default instance.
    /// </summary>
    private List<AbsRecorder> GetRecorders()
    {
        return new List<AbsRecorder> {
            new TextRecorder {
                // Both recorders get the same Keys list as RecordKeys, so their configured columns
                // match the value grid and the multi-sensor grid in content and order. A key that
                // should be recorded has to be added to Keys, not to the chart or title-view
                // lists.
                RecordConfig = new RecordConfig { RecordKeys = Keys }
            },
            new CsvRecorder {
                RecordConfig = new RecordConfig { RecordKeys = Keys }
            },
        };
    }

    /// <summary>
    /// Builds the data views in this order: a title view for the three angles, a four-column value
    /// grid, a multi-sensor list, a configurable chart view with four charts, a GPS map, a 3D model
    /// view and a raw data view. Every view except the 3D model view is constructed anew on each
    /// call. The 3D model view is obtained through Unity3DModelView.GetInstance with a fresh
    /// default option.
    /// </summary>
    private ViewContainerOption GetViewContainerConfig()
    {
        // DataViewList is filled with a nested collection initialiser, so the compiler calls Add
        // on the list that ViewContainerOption already exposes instead of assigning a new list.
        // The pattern therefore depends on that property being non-null right after construction.
        return new ViewContainerOption
        {
            DataViewList = {
                    new TitMainView()
                    {
                        // The title view sets its protocol explicitly to IxtaNexProtocol. Its
                        // Items list is separate from Keys and holds only AngleX, AngleY and
                        // AngleZ, each with a degree suffix.
                        TitMainViewOption = new TitMainViewOption()
                        {
                            //设置协议类型
                            Protocol = ZalneTecProtocol.IxtaNexProtocol,
                            Title = AppStrings.MainTips.ToString(),
                            //大数据列表
                            Items=new List<CalcOption>
                            {
                                new CalcOption { Key = IOTPDSensorKey.AngleX, Name = AppStrings.AngleX.ToString(), Suffix="°"},
                                new CalcOption { Key = IOTPDSensorKey.AngleY, Name = AppStrings.AngleY.ToString(), Suffix="°"},
                                new CalcOption { Key = IOTPDSensorKey.AngleZ, Name = AppStrings.AngleZ.ToString(), Suffix="°"},
                            },
                        }
                    },
                    //新数据列表
                    new DataGridView()
                    {
                     DataGridViewOption = new DataGridViewOption
                     {
                         Title = AppStrings.DataTips.ToString(),
                         Cols = 4,
                         Items = Keys
                     }
                    },
                    //数据列表
                    new MoreSensorGridView()
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },
                    //可配置曲线图
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>
                            {
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccX , Name = AppStrings.AccX.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccY , Name = AppStrings.AccY.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccZ , Name = AppStrings.AccZ.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.VibrateData , Name = AppStrings.VibrateData.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsX , Name = AppStrings.AsX.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsY , Name = AppStrings.AsY.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsZ , Name = AppStrings.AsZ.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleX , Name = AppStrings.AngleX.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleY , Name = AppStrings.AngleY.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleZ , Name = AppStrings.AngleZ.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HX , Name = AppStrings.HX.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HY , Name = AppStrings.HY.ToString() },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HZ , Name = AppStrings.HZ.ToString() }
                            },
                            Items = new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption>
                            {
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption
                                {
                                     // Every chart item sets DotCount to 500, uses the time label
                                     // on the horizontal axis and reuses its chart name as the
                                     // vertical title. Each Lines list is a three-key subset of
                                     // the thirteen keys in DefinKeys: acceleration, angular
                                     // velocity, angle and magnetic field. VibrateData is in
                                     // DefinKeys but in none of the four charts.
                                     ChartName = AppStrings.AccelerationTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = AppStrings.AccelerationTips.ToString() ,
                                     HorizontalTitle = AppStrings.TimeTips.ToString(),
                                     Lines =new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>
                                     {
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccX , Name = AppStrings.AccX.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccY , Name = AppStrings.AccY.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AccZ ,Name = AppStrings.AccZ.ToString() },
                                     }
                                },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption
                                {
                                     ChartName = AppStrings.AngularVelocityTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = AppStrings.AngularVelocityTips.ToString() ,
                                     HorizontalTitle = AppStrings.TimeTips.ToString(),
                                     Lines =new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>
                                     {
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsX , Name = AppStrings.AsX.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsY , Name = AppStrings.AsY.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AsZ ,Name = AppStrings.AsZ.ToString() },
                                     }
                                },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption
                                {
                                     ChartName = AppStrings.Angle.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = AppStrings.Angle.ToString() ,
                                     HorizontalTitle = AppStrings.TimeTips.ToString(),
                                     Lines =new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>
                                     {
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleX , Name = AppStrings.AngleX.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleY , Name = AppStrings.AngleY.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.AngleZ ,Name = AppStrings.AngleZ.ToString() },
                                     }
                                },
                                new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartItemViewOption
                                {
                                     ChartName = AppStrings.MagneticFieldTips.ToString(),
                                     DotCount = 500,
                                     VerticalTitle = AppStrings.MagneticFieldTips.ToString() ,
                                     HorizontalTitle = AppStrings.TimeTips.ToString(),
                                     Lines =new List<Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine>
                                     {
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HX , Name = AppStrings.HX.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HY , Name = AppStrings.HY.ToString() },
                                        new Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config.ConfigurableChartLine{ Key = IOTPDSensorKey.HZ ,Name = AppStrings.HZ.ToString() },
                                     }
                                },
                            }
                        }
                    },
                    //地图
                    new UGPSMapView
                    {
                        GpsMapViewOption = new GpsMapViewOption
                        {
                            Title = AppStrings.MapTips.ToString()
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    //数据
                    new UOriginalDataView(),
            },
        };
    }

    /// <summary>
    /// Because the method is expression-bodied, each call builds a new option graph with a new
    /// searcher, new recorders and new views. Bauds, Keys and the two Type fields are shared
    /// references across all calls. ProtocolResolverType, DataProcessorType and the "51_0" listener
    /// key are written into both DeviceOption and SearcherOption as separate literals and
    /// assignments, so editing one place leaves the other unchanged. DefaultBaud 115200 is the
    /// single entry of Bauds, and SupportBauds and SearcherOption.Bauds point at that one list. The
    /// upgrade window still receives unlock and restart command strings even though MenuOption sets
    /// IapUpdateVisble to false.
    /// </summary>
    public ZalneTecOption GetSensorOption() => new ZalneTecOption
    {
        Model = Model,
        DeviceOption = new DeviceOption
        {
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0"
        },
        ConnectionOption = new ConnectionOption
        {
            SerialPortOption = new SerialPortOption
            {
                DefaultBaud = 115200,
                SupportBauds = Bauds
            },
        },
        SearcherOption = new SearcherOption
        {
            Bauds = Bauds,
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0",
        },
        //搜索器
        Searcher = new SPMelvolinSearcher(),
        RecorderList = GetRecorders(),
        ViewContainerConfig = GetViewContainerConfig(),
        ConfiguratorType = ConfiguratorType,
        MenuOption = new MenuOption
        {
            IapUpdateVisble = false,
        },
        IapUpgradeOption = new SensorUpgradeWindowOption
        {
            UnlockCmd = "FF AA 69 88 B5",
            RestartCmd = "FF AA 00 FF 00",
        }
    };
}
