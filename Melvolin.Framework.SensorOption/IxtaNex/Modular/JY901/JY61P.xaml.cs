/*
 * Describes one sensor model to the host framework as a single ZalneTecOption bundle, which holds
 * serial-port and search settings, protocol and data-processing types, recorders, a data-view
 * layout, menu flags and upgrade commands. GetSensorOption is the only public method; it calls
 * GetRecorders and GetViewContainerConfig and combines their results with the instance fields. The
 * Bauds and Keys list instances are shared by reference among several of the returned options, so
 * every consumer sees the same lists. Each call builds fresh recorders and views but reuses those
 * lists, and no call order is needed beyond constructing the object.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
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
using Constant = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey;

namespace Melvolin.IxtaNex.Modular.JY901;

/// <summary>
/// Has no constructor and no mutable state beyond its field initializers, so every JY61P instance
/// produces an equivalent option bundle.
/// </summary>
public class JY61P : ISensor
{
    /// <summary>
    /// Public and writable; GetSensorOption copies whatever value it holds at call time into the
    /// returned option's Model.
    /// </summary>
    public string Model = "JY61P";

    /// <summary>
    /// This single list instance becomes both the connection's SupportBauds and the searcher's
    /// Bauds, so editing it changes both at once. The DefaultBaud of 9600 set in GetSensorOption is
    /// one of these seven entries.
    /// </summary>
    private List<int> Bauds = new()
    {
        4800,
        9600,
        19200,
        38400,
        57600,
        115200,
        230400
    };

    /// <summary>
    /// Stored as System.Type values rather than instances; both DeviceOption and SearcherOption
    /// receive the same type, so the receiving code decides when to create objects.
    /// </summary>
    private System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
    /// <summary>
    /// Passed with ProtocolResolverType to both the device and the searcher options, keeping the
    /// two paired.
    /// </summary>
    private System.Type DataProcessorType = typeof(JY901SDataProcessor);
    /// <summary>
    /// Only forwarded as ConfiguratorType on the final ZalneTecOption; nothing else here uses it.
    /// </summary>
    private System.Type ConfiguratorType = typeof(JY901Configurator);

    /// <summary>
    /// Twenty-five channel descriptors, each pairing a ZalneTecKey constant with a localized name
    /// and an optional unit suffix. The same list instance becomes the record keys of both
    /// recorders and the columns of the data grid, so adding or removing an entry changes what is
    /// saved and what the grid shows together. Entries without Suffix, such as ChipTime, Lon, Lat,
    /// SN and the DOP values, are shown without a unit.
    /// </summary>
    private List<CalcOption> Keys = new()
    {
        new CalcOption { Key = Constant.ChipTime, Name = AppStrings.ChipTime.ToString() },
        new CalcOption { Key = Constant.AccX, Name = AppStrings.AccX.ToString(), Suffix = "g" },
        new CalcOption { Key = Constant.AccY, Name = AppStrings.AccY.ToString(), Suffix = "g" },
        new CalcOption { Key = Constant.AccZ, Name = AppStrings.AccZ.ToString(), Suffix = "g" },
        new CalcOption { Key = Constant.AsX, Name = AppStrings.AsX.ToString(), Suffix = "°/s" },
        new CalcOption { Key = Constant.AsY, Name = AppStrings.AsY.ToString(), Suffix = "°/s" },
        new CalcOption { Key = Constant.AsZ, Name = AppStrings.AsZ.ToString(), Suffix = "°/s" },
        new CalcOption { Key = Constant.AngleX, Name = AppStrings.AngleX.ToString(), Suffix = "°" },
        new CalcOption { Key = Constant.AngleY, Name = AppStrings.AngleY.ToString(), Suffix = "°" },
        new CalcOption { Key = Constant.AngleZ, Name = AppStrings.AngleZ.ToString(), Suffix = "°" },
        new CalcOption { Key = Constant.HX, Name = AppStrings.HX.ToString(), Suffix = "ʯt" },
        new CalcOption { Key = Constant.HY, Name = AppStrings.HY.ToString(), Suffix = "ʯt" },
        new CalcOption { Key = Constant.HZ, Name = AppStrings.HZ.ToString(), Suffix = "ʯt" },
        new CalcOption { Key = Constant.T, Name = AppStrings.T.ToString(), Suffix = "℃" },
        new CalcOption { Key = Constant.P, Name = AppStrings.P.ToString(), Suffix = "Pa" },
        new CalcOption { Key = Constant.H, Name = AppStrings.H.ToString(), Suffix = "m" },
        new CalcOption { Key = Constant.Lon, Name = AppStrings.Lon.ToString() },
        new CalcOption { Key = Constant.Lat, Name = AppStrings.Lat.ToString() },
        new CalcOption { Key = Constant.GPSV, Name = AppStrings.GPSV.ToString(), Suffix = "km" },
        new CalcOption { Key = Constant.GPSYaw, Name = AppStrings.GPSYaw.ToString(), Suffix = "°" },
        new CalcOption { Key = Constant.GPSHeight, Name = AppStrings.GPSHeight.ToString(), Suffix = "m" },
        new CalcOption { Key = Constant.SN, Name = AppStrings.SN.ToString() },
        new CalcOption { Key = Constant.PDOP, Name = AppStrings.PDOP.ToString() },
        new CalcOption { Key = Constant.HDOP, Name = AppStrings.HDOP.ToString() },
        new CalcOption { Key = Constant.VDOP, Name = AppStrings.VDOP.ToString() }
    };

    /// <summary>
    /// Builds one text recorder and one CSV recorder; a new pair is created on each call, but both
    /// point at the shared Keys list.
    /// </summary>
    private List<AbsRecorder> GetRecorders()
    {
        // The two recorders are configured identically, so the output formats differ only by
        // recorder type and not by which channels they contain.
        return new List<AbsRecorder>
        {
            new TextRecorder
            {
                // RecordKeys holds a reference to Keys rather than a copy, so later changes to
                // Keys also reach these recorders.
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            },
            new CsvRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            }
        };
    }

    /// <summary>
    /// Assembles the seven data views in this order: main angle panel, data panel, channel grid,
    /// charts, GPS map, 3D model and raw-data view. All options objects are newly created on every
    /// call.
    /// </summary>
    private ViewContainerOption GetViewContainerConfig()
    {
        // DataViewList is filled with a collection initializer, which adds to the list the
        // ViewContainerOption already provides instead of assigning a new list.
        return new ViewContainerOption
        {
            DataViewList =
            {
                new TitMainView
                {
                    // Its three angle items are built separately from Keys but repeat the same
                    // keys, names and "°" suffix; if the angle entries in Keys change, these do
                    // not follow.
                    TitMainViewOption = new TitMainViewOption
                    {
                        Protocol = ZalneTecProtocol.IxtaNexBase,
                        Title = AppStrings.MainTips.ToString(),
                        Items = new List<CalcOption>
                        {
                            new CalcOption { Key = Constant.AngleX, Name = AppStrings.AngleX.ToString(), Suffix = "°" },
                            new CalcOption { Key = Constant.AngleY, Name = AppStrings.AngleY.ToString(), Suffix = "°" },
                            new CalcOption { Key = Constant.AngleZ, Name = AppStrings.AngleZ.ToString(), Suffix = "°" }
                        }
                    }
                },
                new TitDataView
                {
                    TitDataViewOption = new TitDataViewOption
                    {
                        Title = AppStrings.DataTips.ToString()
                    }
                },
                new MoreSensorGridView
                {
                    Title = AppStrings.DataListTips.ToString(),
                    ColumnsItems = Keys
                },
                new ConfigurableChartView
                {
                    ConfigurableChartViewOption = new ConfigurableChartViewOption
                    {
                        Title = AppStrings.GraphTips.ToString(),
                        DefinKeys = new List<ConfigurableChartLine>
                        {
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccX, Name = AppStrings.AccX.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccY, Name = AppStrings.AccY.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsX, Name = AppStrings.AsX.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsY, Name = AppStrings.AsY.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString() },
                            new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString() }
                        },
                        Items = new List<ConfigurableChartItemViewOption>
                        {
                            new ConfigurableChartItemViewOption
                            {
                                // Each of the three charts holds 500 points and draws three lines:
                                // acceleration (AccX to AccZ), angular velocity (AsX to AsZ) and
                                // angle (AngleX to AngleZ). Together they cover the nine keys
                                // listed in DefinKeys. The keys use the fully qualified
                                // ZalneTecKey name, which is the same type as the Constant alias.
                                ChartName = AppStrings.AccelerationTips.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccX, Name = AppStrings.AccX.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccY, Name = AppStrings.AccY.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString() }
                                }
                            },
                            new ConfigurableChartItemViewOption
                            {
                                ChartName = AppStrings.AngularVelocityTips.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsX, Name = AppStrings.AsX.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsY, Name = AppStrings.AsY.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString() }
                                }
                            },
                            new ConfigurableChartItemViewOption
                            {
                                ChartName = AppStrings.Angle.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.Angle.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString() },
                                    new ConfigurableChartLine { Key = Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant.ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString() }
                                }
                            }
                        }
                    }
                },
                new UGPSMapView
                {
                    GpsMapViewOption = new GpsMapViewOption
                    {
                        Title = AppStrings.MapTips.ToString()
                    }
                },
                Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                new UOriginalDataView()
            }
        };
    }

    /// <summary>
    /// Entry point for the host: builds every sub-option and returns them in one ZalneTecOption.
    /// Only the recorders and views are new objects on each call; the Bauds list, the Keys list and
    /// the stored types are the same on every call.
    /// </summary>
    public ZalneTecOption GetSensorOption()
    {
        // ListenerKey is set to the same literal here and in searcherOption below; if you edit
        // one, edit the other or they will no longer match.
        DeviceOption deviceOption = new DeviceOption
        {
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0",
        };
        // Serial connections start at 9600 and may pick any rate in the shared Bauds list.
        ConnectionOption connectionOption = new ConnectionOption
        {
            SerialPortOption = new SerialPortOption
            {
                DefaultBaud = 9600,
                SupportBauds = Bauds
            }
        };
        // The searcher object is created here and handed over separately from its option object.
        // The SearcherOption below gives it the candidate baud rates and the same resolver and
        // processor types as the device.
        AbsSearcher searcher = new SPMelvolinSearcher();
        // Mirrors deviceOption's types and ListenerKey and adds the baud list, so a device found
        // by search is set up the same way as one configured directly.
        SearcherOption searcherOption = new SearcherOption()
        {
            Bauds = Bauds,
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0",
        };
        // Fresh recorder instances per call, so two bundles from this object never share recorder
        // objects.
        List<AbsRecorder> recorders = GetRecorders();
        // Built after the recorders but independent of them; only the shared Keys list connects
        // the two.
        var container = GetViewContainerConfig();
        // Hides the in-app update menu entry, while the upgrade command strings below are still
        // supplied in IapUpgradeOption.
        var menu = new MenuOption
        {
            IapUpdateVisble = false
        };
        // These hex command strings are passed on unchanged to the upgrade window option; this
        // class neither parses nor sends them.
        var iap = new SensorUpgradeWindowOption
        {
            UnlockCmd = "FF AA 69 88 B5",
            RestartCmd = "FF AA 00 FF 00"
        };
        // Every sub-option built above is attached here, together with Model and ConfiguratorType
        // taken from the fields.
        return new ZalneTecOption()
        {
            Model = this.Model,
            DeviceOption = deviceOption,
            ConnectionOption = connectionOption,
            SearcherOption = searcherOption,
            Searcher = searcher,
            RecorderList = recorders,
            ViewContainerConfig = container,
            ConfiguratorType = ConfiguratorType,
            MenuOption = menu,
            IapUpgradeOption = iap
        };
    }
}
