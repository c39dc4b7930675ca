/*
 * Describes the WT9011G4K sensor to the host application as a single ZalneTecOption object.
 * GetSensorOption assembles that object and calls GetRecorders and GetViewContainerConfig for the
 * recording and display sections. The instance fields feed more than one section: the same Bauds
 * list goes to both the serial connection and the searcher, the same processing types go to both
 * the device and the searcher, and the same Keys list goes to both recorders and the data grid.
 * Field initializers run when the object is constructed, so the fields are ready before any method
 * is called. No call order between the methods is required.
 */
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.WT9011G4K
{
    /// <summary>
    /// Implements ISensor with GetSensorOption as its only public method. Everything else is
    /// private setup data or a helper that GetSensorOption calls.
    /// </summary>
    public class WT9011G4K : ISensor
    {
        /// <summary>
        /// A public, writable field that is copied into ZalneTecOption.Model when GetSensorOption
        /// runs. A value assigned before that call is what the option carries.
        /// </summary>
        public string Model = "WT9011G4K";
        /// <summary>
        /// Nine supported baud rates, from 4800 to 921600. One list instance is handed to both
        /// SerialPortOption.SupportBauds and SearcherOption.Bauds, so a change made through either
        /// reference is seen by the other. The DefaultBaud of 9600 used in GetSensorOption is the
        /// second entry of this list.
        /// </summary>
        private List<int> Bauds = new List<int>() { 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };
        /// <summary>
        /// Holds a Type rather than an instance. GetSensorOption passes this same Type to both
        /// DeviceOption and SearcherOption, so the connected device and the searcher are configured
        /// with the same resolver type.
        /// </summary>
        private System.Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

        /// <summary>
        /// Like the resolver type, this Type is passed unchanged to both DeviceOption and
        /// SearcherOption, keeping the two processor settings identical.
        /// </summary>
        private System.Type DataProcessorType = typeof(WT9011G4KDataProcessor);

        /// <summary>
        /// Only the Type of the configurator control is stored, and it is copied into
        /// ZalneTecOption.ConfiguratorType. No configurator instance is created in this class.
        /// </summary>
        private System.Type ConfiguratorType = typeof(Controls.WT9011G4KConfigurator);

        /// <summary>
        /// This one list drives the text recorder, the CSV recorder and the data grid columns.
        /// Adding, removing or reordering an entry changes the recorded file layout and the grid at
        /// the same time. Each Key must be a ZalneTecKey that the data processor fills in, or that
        /// column stays empty. Suffix is only a display unit, and an entry without one shows a bare
        /// value.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption(){Key = ZalneTecKey.ChipTime,Name = AppStrings.ChipTime.ToString()},
            new CalcOption(){Key = ZalneTecKey.AccX,Name = AppStrings.AccX.ToString(),Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AccY,Name = AppStrings.AccY.ToString(),Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString(),Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AsX,Name = AppStrings.AsX.ToString(),Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AsY,Name = AppStrings.AsY.ToString(),Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString(),Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.HX,Name = AppStrings.HX.ToString(),Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.HY,Name = AppStrings.HY.ToString(),Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.HZ,Name = AppStrings.HZ.ToString(),Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.T,Name = AppStrings.T.ToString(),Suffix = "℃"},
            new CalcOption(){Key = ZalneTecKey.P,Name = AppStrings.P.ToString(),Suffix = "Pa"},
            new CalcOption(){Key = ZalneTecKey.H,Name = AppStrings.H.ToString(),Suffix = "m"},
            new CalcOption(){Key = ZalneTecKey.Lon,Name = AppStrings.Lon.ToString()},
            new CalcOption(){Key = ZalneTecKey.Lat,Name = AppStrings.Lat.ToString()},
            new CalcOption(){Key = ZalneTecKey.GPSV,Name = AppStrings.GPSV.ToString(),Suffix = "km"},
            new CalcOption(){Key = ZalneTecKey.GPSYaw,Name = AppStrings.GPSYaw.ToString(),Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.GPSHeight,Name = AppStrings.GPSHeight.ToString(),Suffix = "m"},
            new CalcOption(){Key = ZalneTecKey.SN,Name = AppStrings.SN.ToString()},
            new CalcOption(){Key = ZalneTecKey.PDOP,Name = AppStrings.PDOP.ToString()},
            new CalcOption(){Key = ZalneTecKey.HDOP,Name = AppStrings.HDOP.ToString()},
            new CalcOption(){Key = ZalneTecKey.VDOP,Name = AppStrings.VDOP.ToString()},
        };

        /// <summary>
        /// Builds two new recorders on every call. Each recorder gets its own new RecordConfig, but
        /// both configs point at the same Keys list. As a result, the text and CSV recorders always
        /// record the same columns in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            // The returned list holds exactly two recorders, text first and CSV second.
            return new List<AbsRecorder>
            {
                new TextRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } },
                new CsvRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } }
            };
        }

        /// <summary>
        /// Builds the seven data views in the order they are added to DataViewList: main view, data
        /// view, grid, charts, map, 3D model and raw data. A new set of view objects is created on
        /// each call, except that the 3D model view is obtained through the static
        /// Unity3DModelView.GetInstance with a fresh option rather than by constructor.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled with a collection initializer that has no new. C# therefore
            // calls Add on the list that ViewContainerOption already exposes, which only works if
            // that property is non-null after construction.
            return new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view is limited to the IMU protocol and shows only the three
                        // angle entries. These CalcOption objects are separate from the ones in
                        // Keys even though their values match. Editing a Name or Suffix in Keys
                        // does not change this view, and the reverse is also true.
                        TitMainViewOption = new TitMainViewOption()
                        {
                            Protocol = ZalneTecProtocol.IMU,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>()
                            {
                                new CalcOption(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix = "°"},
                                new CalcOption(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix = "°"},
                                new CalcOption(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix = "°"}
                            }
                        }
                    },
                    new TitDataView()
                    {
                        TitDataViewOption = new TitDataViewOption()
                        {
                            Title = AppStrings.DataTips.ToString()
                        }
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
                                new ConfigurableChartLine(){Key=ZalneTecKey.AccX,Name = AppStrings.AccX.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AccY,Name = AppStrings.AccY.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AsX,Name = AppStrings.AsX.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AsY,Name = AppStrings.AsY.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.HX,Name = AppStrings.HX.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.HY,Name = AppStrings.HY.ToString()},
                                new ConfigurableChartLine(){Key=ZalneTecKey.HZ,Name = AppStrings.HZ.ToString()},
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // The four chart items cover acceleration, angular velocity,
                                    // angle and magnetic field. Each chart plots three X/Y/Z lines
                                    // and uses the same text for its chart name and vertical
                                    // title. Together they plot the same twelve keys listed in
                                    // DefinKeys above, so the four charts show 4 × 3 = 12 lines.
                                    // Every chart keeps a DotCount of 500 along a time axis.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccX,Name = AppStrings.AccX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccY,Name = AppStrings.AccY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString()}
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.AngularVelocityTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsX,Name = AppStrings.AsX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsY,Name = AppStrings.AsY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString()}
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.Angle.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.Angle.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString()}
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HX,Name = AppStrings.HX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HY,Name = AppStrings.HY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HZ,Name = AppStrings.HZ.ToString()}
                                    }
                                },
                            }
                        },
                    },
                    new UGPSMapView()
                    {
                        GpsMapViewOption = new GpsMapViewOption
                        {
                            Title = AppStrings.MapTips.ToString(),
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView(),
                }
            };
        }

        /// <summary>
        /// Returns a freshly built option on every call, including new recorders and views, while
        /// the Bauds and Keys list instances are shared across calls. The listener key literal is
        /// written twice, once in DeviceOption and once in SearcherOption, and nothing here keeps
        /// the two in step if one is edited.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The serial connection starts at 9600 and may use any rate in Bauds, and the searcher
            // tries the same list through a new SPMelvolinSearcher. The menu's IapUpdateVisble
            // flag is set to false, but IapUpgradeOption is still filled with an unlock command
            // string and a restart command string. Both are written as space-separated hexadecimal
            // byte text and are passed through as given.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = new DeviceOption()
                {
                    ProtocolResolverType = ProtocolResolverType,
                    DataProcessorType = DataProcessorType,
                    ListenerKey = "51_0"
                },
                ConnectionOption = new ConnectionOption()
                {
                    SerialPortOption = new SerialPortOption()
                    {
                        DefaultBaud = 9600,
                        SupportBauds = Bauds,
                    },
                },
                SearcherOption = new SearcherOption()
                {
                    Bauds = Bauds,
                    ProtocolResolverType = ProtocolResolverType,
                    DataProcessorType = DataProcessorType,
                    ListenerKey = "51_0",
                },
                Searcher = new SPMelvolinSearcher(),
                RecorderList = GetRecorders(),
                ViewContainerConfig = GetViewContainerConfig(),
                ConfiguratorType = ConfiguratorType,
                MenuOption = new MenuOption()
                {
                    IapUpdateVisble = false
                },
                IapUpgradeOption = new SensorUpgradeWindowOption()
                {
                    UnlockCmd = "FF AA 69 88 B5",
                    RestartCmd = "FF AA 00 FF 00",
                }
            };
        }
    }
}
