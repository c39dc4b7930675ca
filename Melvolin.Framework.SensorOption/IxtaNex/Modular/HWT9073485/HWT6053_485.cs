/*
 * Assembles the complete ZalneTecOption for a Modbus sensor reported as HWT6053-485.
 * GetSensorOption combines device, serial-connection, searcher, upgrade and read-command settings
 * with the recorders from GetRecorders and the views from GetViewContainerConfig. The baud list,
 * the Keys list and the three System.Type fields are shared state, handed by reference to several
 * of those options, so one edit here reaches the device, the searcher, both recorders and the data
 * grid together. Each call builds fresh option, searcher, recorder and view objects, except the 3D
 * model view taken from GetInstance, while those field lists persist across calls on the same
 * instance.
 */
using System.Collections.Generic;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT9073485.Controls;
using Melvolin.Framework.SensorOption;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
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
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;

namespace Melvolin.IxtaNex.Modular.HWT9073485;

/// <summary>
/// Implements ISensor directly rather than delegating to HWT9073_485 as the other model classes
/// here do, so changes made to HWT9073_485 do not reach this model.
/// </summary>
public class HWT6053_485 : ISensor
{
    /// <summary>
    /// Copied into ZalneTecOption.Model, so this is the name the rest of the tool sees for the
    /// device.
    /// </summary>
    public string Model = "HWT6053-485";

    /// <summary>
    /// The same List instance, not a copy, becomes both SerialPortOption.SupportBauds and
    /// SearcherOption.Bauds; the default baud of 9600 set in GetSensorOption is one of these seven
    /// entries.
    /// </summary>
    private List<int> Bauds = new List<int>
    {
        4800, 9600, 19200, 38400, 57600, 115200, 230400
    };

    /// <summary>
    /// Passed unchanged into both DeviceOption and SearcherOption, so the device and the searcher
    /// always receive the same key from this single field.
    /// </summary>
    public string ListenerKey = "34";
    /// <summary>
    /// Stored as a Type rather than an instance and given to both DeviceOption and SearcherOption;
    /// the main view's option names the same Modbus16 protocol separately, so the two should be
    /// changed together.
    /// </summary>
    private System.Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
    /// <summary>
    /// Like the resolver type above, shared by DeviceOption and SearcherOption so both are set up
    /// with the same data processor.
    /// </summary>
    private System.Type DataProcessorType = typeof(HWT9073485DataProcessor);
    /// <summary>
    /// Handed only to ZalneTecOption.ConfiguratorType; unlike the two types above, it is not part
    /// of the device or searcher options.
    /// </summary>
    private System.Type ConfiguratorType = typeof(HWT9073485Configurator);

    /// <summary>
    /// Twenty-five measured values, in the order both recorders and the data grid receive them; all
    /// three use this same list instance, so adding, removing or reordering an entry changes
    /// recorded fields and grid columns at once. As a field initializer, each AppStrings.ToString()
    /// here runs once when the HWT6053_485 object is constructed, so these names keep the text of
    /// that moment, while the views built in GetViewContainerConfig read AppStrings again on every
    /// call.
    /// </summary>
    private List<CalcOption> Keys = new List<CalcOption>
    {
        new CalcOption
        {
            // Entries with no Suffix, such as chip time, longitude, latitude, SN and the three DOP
            // values, leave that property at its default value.
            Key = ZalneTecKey.ChipTime,
            Name = AppStrings.ChipTime.ToString()
        },
        new CalcOption
        {
            Key = ZalneTecKey.AccX,
            Name = AppStrings.AccX.ToString(),
            Suffix = "g"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AccY,
            Name = AppStrings.AccY.ToString(),
            Suffix = "g"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AccZ,
            Name = AppStrings.AccZ.ToString(),
            Suffix = "g"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AsX,
            Name = AppStrings.AsX.ToString(),
            Suffix = "°/s"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AsY,
            Name = AppStrings.AsY.ToString(),
            Suffix = "°/s"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AsZ,
            Name = AppStrings.AsZ.ToString(),
            Suffix = "°/s"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AngleX,
            Name = AppStrings.AngleX.ToString(),
            Suffix = "°"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AngleY,
            Name = AppStrings.AngleY.ToString(),
            Suffix = "°"
        },
        new CalcOption
        {
            Key = ZalneTecKey.AngleZ,
            Name = AppStrings.AngleZ.ToString(),
            Suffix = "°"
        },
        new CalcOption
        {
            Key = ZalneTecKey.HX,
            Name = AppStrings.HX.ToString(),
            Suffix = "ʯt"
        },
        new CalcOption
        {
            Key = ZalneTecKey.HY,
            Name = AppStrings.HY.ToString(),
            Suffix = "ʯt"
        },
        new CalcOption
        {
            Key = ZalneTecKey.HZ,
            Name = AppStrings.HZ.ToString(),
            Suffix = "ʯt"
        },
        new CalcOption
        {
            Key = ZalneTecKey.T,
            Name = AppStrings.T.ToString(),
            Suffix = "℃"
        },
        new CalcOption
        {
            Key = ZalneTecKey.P,
            Name = AppStrings.P.ToString(),
            Suffix = "Pa"
        },
        new CalcOption
        {
            Key = ZalneTecKey.H,
            Name = AppStrings.H.ToString(),
            Suffix = "m"
        },
        new CalcOption
        {
            Key = ZalneTecKey.Lon,
            Name = AppStrings.Lon.ToString()
        },
        new CalcOption
        {
            Key = ZalneTecKey.Lat,
            Name = AppStrings.Lat.ToString()
        },
        new CalcOption
        {
            Key = ZalneTecKey.GPSV,
            Name = AppStrings.GPSV.ToString(),
            Suffix = "km"
        },
        new CalcOption
        {
            Key = ZalneTecKey.GPSYaw,
            Name = AppStrings.GPSYaw.ToString(),
            Suffix = "°"
        }, 
        new CalcOption
        {
            Key = ZalneTecKey.GPSHeight,
            Name = AppStrings.GPSHeight.ToString(),
            Suffix = "m"
        }, 
        new CalcOption
        {
            Key = ZalneTecKey.SN,
            Name = AppStrings.SN.ToString(),
        }, 
        new CalcOption
        {
            Key = ZalneTecKey.PDOP,
            Name = AppStrings.PDOP.ToString()
        },
        new CalcOption
        {
            Key = ZalneTecKey.HDOP,
            Name = AppStrings.HDOP.ToString()
        },
        new CalcOption
        {
            Key = ZalneTecKey.VDOP,
            Name = AppStrings.VDOP.ToString()
        },
    };

    /// <summary>
    /// Builds a new ZalneTecOption on every call. DeviceOption starts with an empty DefaultData
    /// dictionary, and the connection allows multiple devices through IsMulti, with default device
    /// id 0x50 (80 decimal) at a default baud of 9600. None of the local pieces depends on
    /// another's result, so the order they are built in can change without effect.
    /// </summary>
    public ZalneTecOption GetSensorOption()
    {
        // 设备配置
        var deviceOption = new DeviceOption
        {
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = ListenerKey,
            DefaultData = new Dictionary<string, string>()
        };

        // 连接方式
        var connectionOption = new ConnectionOption
        {
            IsMulti = true,
            DefaultId = "0x50",
            SerialPortOption = new SerialPortOption
            {
                DefaultBaud = 9600,
                SupportBauds = Bauds
            }
        };

        // A new SPModbus16Searcher is created per call and held as AbsSearcher; its settings
        // travel separately in searcherOption below rather than being set on the object itself.
        AbsSearcher searcher = new SPModbus16Searcher();
        // Repeats the baud list, protocol resolver type, data processor type and listener key
        // given to the device and connection options, so the searcher is configured with the same
        // values.
        var searcherOption = new SearcherOption
        {
            Bauds = Bauds,
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = ListenerKey
        };

        // A text recorder and a CSV recorder, both recording the fields listed in Keys.
        var recorderList = GetRecorders();

        // Six views in list order: main view, titled data view, multi-sensor grid, configurable
        // chart, 3D model view and UOriginalDataView.
        var viewContainerConfig = GetViewContainerConfig();
        // Only the restart command is set. In Modbus terms the template is function 06, writing
        // value 0x00FF to register 0x0000, with the ${ADDR} and ${CRC16} tokens standing for the
        // device address and checksum.
        var iapUpgradeOption = new SensorUpgradeWindowOption
        {
            // 重启
            RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
        };

        // Model is read from the public field at call time, so assigning Model before calling
        // GetSensorOption changes the name reported here; ConfiguratorType reaches only this
        // option.
        return new ZalneTecOption
        {
            Model = Model,
            DeviceOption = deviceOption,
            ConnectionOption = connectionOption,
            SearcherOption = searcherOption,
            Searcher = searcher,
            RecorderList = recorderList,
            ViewContainerConfig = viewContainerConfig,
            ConfiguratorType  = ConfiguratorType,
            IapUpgradeOption = iapUpgradeOption,
            ReadCmdList = new List<CmdBean>
            {
                // 读取数据
                new CmdBean
                {
                    // The single read command uses Modbus function 03 to read 0x30 (48)
                    // consecutive registers starting at register 0x30; sendHex is true, marking
                    // the string as hex bytes rather than text.
                    sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                    sendHex = true
                },
            },
        };
    }

    /// <summary>
    /// Returns a new list holding a TextRecorder then a CsvRecorder; each gets its own RecordConfig
    /// object, but both configs point at the same Keys list.
    /// </summary>
    private List<AbsRecorder> GetRecorders()
    {
        List<AbsRecorder> recorderList = new List<AbsRecorder>();

        // The text recorder is added first, so it sits at index 0 of the returned list.
        recorderList.Add(new TextRecorder
        {
            RecordConfig = new Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig
            {
                RecordKeys = Keys
            }
        });

        // Same key list as the text recorder, so both outputs carry the same 25 fields in the same
        // order.
        recorderList.Add(new CsvRecorder
        {
            RecordConfig = new Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig
            {
                RecordKeys = Keys
            }
        });

        return recorderList;
    }

    /// <summary>
    /// Returns a new ViewContainerOption on every call; the multi-sensor grid reuses Keys for its
    /// columns, while the other views build their own key lists.
    /// </summary>
    private ViewContainerOption GetViewContainerConfig()
    {
        // DataViewList uses a collection initializer without new, which calls Add on the list
        // ViewContainerOption already holds; this relies on that property being non-null right
        // after construction.
        return new ViewContainerOption
        {
            DataViewList =
            {
                new TitMainView
                {
                    // The main view is tied to the Modbus16 protocol, matching
                    // ProtocolResolverType, and shows only the three angle values.
                    TitMainViewOption = new TitMainViewOption
                    {
                        Protocol = Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.Modbus16,
                        Title = AppStrings.MainTips.ToString(),
                        Items = new List<CalcOption>
                        {
                            new CalcOption
                            {
                                // These CalcOption objects are new instances, not the entries in
                                // Keys, so editing a Keys entry does not change the main view's
                                // items.
                                Key = ZalneTecKey.AngleX,
                                Name = AppStrings.AngleX.ToString(),
                                Suffix = "°"
                            },
                            new CalcOption
                            {
                                Key = ZalneTecKey.AngleY,
                                Name = AppStrings.AngleY.ToString(),
                                Suffix = "°"
                            },
                            new CalcOption
                            {
                                Key = ZalneTecKey.AngleZ,
                                Name = AppStrings.AngleZ.ToString(),
                                Suffix = "°"
                            },
                        }
                    }
                },
                new TitDataView
                {
                    TitDataViewOption = new TitDataViewOption
                    {
                        Title = AppStrings.DataTips.ToString(),
                    }
                },
                new MoreSensorGridView
                {
                    Title = AppStrings.DataListTips.ToString(),
                    ColumnsItems = Keys
                },
                new ConfigurableChartView
                {
                    ConfigurableChartViewOption = new ConfigurableChartViewOption()
                    {
                        Title = AppStrings.GraphTips.ToString(),
                        DefinKeys = new List<ConfigurableChartLine>
                        {
                            new ConfigurableChartLine
                            {
                                // DefinKeys lists nine lines: acceleration, angular velocity and
                                // angle on X, Y and Z, the same nine keys the three charts below
                                // split into groups of three.
                                Key = ZalneTecKey.AccX,
                                Name = AppStrings.AccX.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AccY,
                                Name = AppStrings.AccY.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AccZ,
                                Name = AppStrings.AccZ.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AsX,
                                Name = AppStrings.AsX.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AsY,
                                Name = AppStrings.AsY.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AsZ,
                                Name = AppStrings.AsZ.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AngleX,
                                Name = AppStrings.AngleX.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AngleY,
                                Name = AppStrings.AngleY.ToString(),
                            },
                            new ConfigurableChartLine
                            {
                                Key = ZalneTecKey.AngleZ,
                                Name = AppStrings.AngleZ.ToString(),
                            }
                        },
                        Items = new List<ConfigurableChartItemViewOption>
                        {
                            new ConfigurableChartItemViewOption
                            {
                                // Each of the three charts sets DotCount to 500 and uses the time
                                // label as its horizontal title, while its chart name also serves
                                // as its vertical title.
                                ChartName = AppStrings.AccelerationTips.ToString(),
                                DotCount = 500,
                                VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                HorizontalTitle = AppStrings.TimeTips.ToString(),
                                Lines = new List<ConfigurableChartLine>
                                {
                                    new ConfigurableChartLine
                                    {
                                        // The chart's lines are separate ConfigurableChartLine
                                        // objects from those in DefinKeys, though their keys and
                                        // names match.
                                        Key = ZalneTecKey.AccX,
                                        Name = AppStrings.AccX.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AccY,
                                        Name = AppStrings.AccY.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AccZ,
                                        Name = AppStrings.AccZ.ToString(),
                                    }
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
                                    new ConfigurableChartLine
                                    {
                                        // The angular velocity chart groups AsX, AsY and AsZ, the
                                        // same three keys listed in DefinKeys.
                                        Key = ZalneTecKey.AsX,
                                        Name = AppStrings.AsX.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AsY,
                                        Name = AppStrings.AsY.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AsZ,
                                        Name = AppStrings.AsZ.ToString(),
                                    }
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
                                    new ConfigurableChartLine
                                    {
                                        // The angle chart plots AngleX to AngleZ, the same keys
                                        // the main view shows as numbers.
                                        Key = ZalneTecKey.AngleX,
                                        Name = AppStrings.AngleX.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AngleY,
                                        Name = AppStrings.AngleY.ToString(),
                                    },
                                    new ConfigurableChartLine
                                    {
                                        Key = ZalneTecKey.AngleZ,
                                        Name = AppStrings.AngleZ.ToString(),
                                    }
                                }
                            }
                        }
                    },
                },
                Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                new UOriginalDataView()
            }
        };
    }
    
}
