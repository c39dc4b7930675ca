/*
 * Assembles the full configuration bundle for the HWT9073-485 sensor model. The bundle covers the
 * device and serial connection, a bus searcher, text and CSV recorders, a set of data views, a
 * firmware-upgrade restart command and the command that polls readings. GetSensorOption is the
 * entry point: it reads the class's fields and calls GetRecorders and GetViewContainerConfig. Each
 * call builds new option objects, but the Bauds and Keys lists are passed by reference, so one
 * list instance is shared by every consumer that receives it. Nothing here changes after
 * construction, so the methods can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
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
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Modular.HWT9073485.Controls;

namespace Melvolin.IxtaNex.Modular.HWT9073485
{
    /// <summary>
    /// Holds configuration only: it has no connection state and performs no I/O.
    /// </summary>
    public class HWT9073_485 : ISensor
    {
        /// <summary>
        /// The model text is passed through unchanged as ZalneTecOption.Model.
        /// </summary>
        public string Model = "HWT9073-485";

        /// <summary>
        /// The same list instance is handed to the serial port as its supported rates and to the
        /// searcher, so an entry added or removed here changes both. The default of 9600 chosen in
        /// GetSensorOption is one of these entries.
        /// </summary>
        private List<int> Bauds = new List<int>
        {
            4800, 9600, 19200, 38400, 57600, 115200, 230400
        };


        /// <summary>
        /// Copied into both DeviceOption and SearcherOption when GetSensorOption runs. Because it
        /// is a public field, a change made afterwards only affects options built by later calls.
        /// </summary>
        public string ListenerKey = "34";
        /// <summary>
        /// Only DeviceOption reads this field. SearcherOption names Modbus16ProtocolResolver again
        /// with its own typeof, so changing this field does not change the type the searcher
        /// receives.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        /// <summary>
        /// As with the resolver type, only DeviceOption reads this field; SearcherOption names
        /// HWT9073485DataProcessor through its own typeof.
        /// </summary>
        private Type DataProcessorType = typeof(HWT9073485DataProcessor);
        /// <summary>
        /// Forwarded unchanged as ZalneTecOption.ConfiguratorType; this class never instantiates
        /// it.
        /// </summary>
        private Type ConfiguratorType = typeof(HWT9073485Configurator);


        /// <summary>
        /// Ordered list of output channels with display names and unit suffixes. The text recorder,
        /// the CSV recorder and the grid view all receive this same instance, so they see the same
        /// channels in the same order. ChipTime, Lon, Lat, SN, PDOP, HDOP and VDOP set no Suffix,
        /// so it keeps whatever default CalcOption gives it.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption()
            {
                // ChipTime comes first, so it heads each consumer that walks this list in order.
                Key = ZalneTecKey.ChipTime,
                Name = AppStrings.ChipTime.ToString()
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccX,
                Name = AppStrings.AccX.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccY,
                Name = AppStrings.AccY.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AccZ,
                Name = AppStrings.AccZ.ToString(),
                Suffix = "g"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AsX,
                Name = AppStrings.AsX.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AsY,
                Name = AppStrings.AsY.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AsZ,
                Name = AppStrings.AsZ.ToString(),
                Suffix = "°/s"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AngleX,
                Name = AppStrings.AngleX.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AngleY,
                Name = AppStrings.AngleY.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.AngleZ,
                Name = AppStrings.AngleZ.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.HX,
                Name = AppStrings.HX.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.HY,
                Name = AppStrings.HY.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.HZ,
                Name = AppStrings.HZ.ToString(),
                Suffix = "ʯt"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.T,
                Name = AppStrings.T.ToString(),
                Suffix = "℃"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.P,
                Name = AppStrings.P.ToString(),
                Suffix = "Pa"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.H,
                Name = AppStrings.H.ToString(),
                Suffix = "m"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.Lon,
                Name = AppStrings.Lon.ToString(),
            },
            new CalcOption()
            {
                Key = ZalneTecKey.Lat,
                Name = AppStrings.Lat.ToString(),
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSV,
                Name = AppStrings.GPSV.ToString(),
                Suffix = "km"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSYaw,
                Name = AppStrings.GPSYaw.ToString(),
                Suffix = "°"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.GPSHeight,
                Name = AppStrings.GPSHeight.ToString(),
                Suffix = "m"
            },
            new CalcOption()
            {
                Key = ZalneTecKey.SN,
                Name = AppStrings.SN.ToString(),
            },
            new CalcOption()
            {
                Key = ZalneTecKey.PDOP,
                Name = AppStrings.PDOP.ToString(),
            },
            new CalcOption()
            {
                Key = ZalneTecKey.HDOP,
                Name = AppStrings.HDOP.ToString(),
            },
            new CalcOption()
            {
                Key = ZalneTecKey.VDOP,
                Name = AppStrings.VDOP.ToString(),
            },
        };

        /// <summary>
        /// Builds each sub-option in turn, fetches the recorders and view layout from the two
        /// helper methods, and packs everything into one ZalneTecOption. No field is modified, so
        /// repeated calls yield equivalent but separate option objects, apart from the shared Bauds
        /// and Keys lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            
            // DefaultData is an empty dictionary rather than null, so a consumer can read or
            // enumerate it without a null check.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType, DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey, DefaultData = new Dictionary<string, string>
                {
                }
            };

            // IsMulti is set to true, and DefaultId is the string "0x50" written in hex notation,
            // not an integer. The default baud of 9600 appears in Bauds, so it is also one of the
            // supported rates.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                IsMulti = true, DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };


            // A new SPModbus16Searcher instance is created on every call, so searchers are never
            // shared between returned options.
            AbsSearcher searcher = new SPModbus16Searcher();
            // Bauds and ListenerKey come from the fields, while the resolver and processor types
            // are repeated literally. If the device types change, both this initializer and the
            // fields at the top must be edited together.
            SearcherOption searcherOption = new SearcherOption
            {
                Bauds = Bauds, ProtocolResolverType = typeof(Modbus16ProtocolResolver),
                DataProcessorType = typeof(HWT9073485DataProcessor), ListenerKey =this.ListenerKey
            };


            // The recorders are returned as a new list on each call, though both recorders
            // reference the shared Keys list.
            List<AbsRecorder> recorders = GetRecorders();

            // The view layout is built fresh here, and its order is fixed inside
            // GetViewContainerConfig.
            ViewContainerOption viewContainerConfig = GetViewContainerConfig();


            // The command is a template: ${ADDR} and ${CRC16} are placeholders around the fixed
            // bytes. The fixed bytes follow Modbus RTU layout: function 06 (write single
            // register), register 0x0000, value 0x00FF.
            SensorUpgradeWindowOption iapUpgradeOption = new SensorUpgradeWindowOption
            {
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"
            };

            return new ZalneTecOption()
            {
                Model = Model, DeviceOption = deviceOption, ConnectionOption = connectionOption,
                SearcherOption = searcherOption, Searcher = searcher, RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig, ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = iapUpgradeOption, ReadCmdList = new List<CmdBean>()
                {
                    new CmdBean()
                    {
                        // Modbus function 03 (read holding registers), starting at register 0x0030
                        // with a count of 0x0030. The count is 48 registers, which makes a reply
                        // of 96 data bytes. The ${ADDR} and ${CRC16} placeholders frame it as in
                        // the restart command. sendHex marks the string as hex text.
                        sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                        sendHex = true
                    }
                }
            };
        }


        /// <summary>
        /// Returns a text recorder and a CSV recorder. Each has its own RecordConfig, but both set
        /// RecordKeys to the same Keys instance, so their channels always match each other and
        /// match the grid columns.
        /// </summary>
        List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> recorders = new List<AbsRecorder>
            {
                new TextRecorder()
                {
                    // RecordKeys holds a reference, not a copy. Editing Keys therefore changes
                    // what every recorder and the grid view list.
                    RecordConfig = new RecordConfig()
                    {
                        RecordKeys = Keys
                    }
                },
                new CsvRecorder()
                {
                    RecordConfig = new RecordConfig()
                    {
                        RecordKeys = Keys
                    }
                }
            };
            return recorders;
        }


        /// <summary>
        /// Returns the six views in display-list order: the main title panel with angles, the data
        /// title, the multi-sensor grid, the configurable charts, the 3D model view and the raw
        /// data view. DataViewList is filled with a collection initializer that has no new, so the
        /// items are added to the list ViewContainerOption already holds. That list must exist, or
        /// the initializer throws NullReferenceException.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            /*
             *  IxtaNex View
             */

            return new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView
                    {
                        // This is the only view given an explicit protocol, Modbus16, which
                        // matches the resolver type used by the device and searcher.
                        TitMainViewOption = new TitMainViewOption
                        {
                            Protocol = ZalneTecProtocol.Modbus16,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>()
                            {
                                new CalcOption
                                {
                                    // These three angle entries are new CalcOption objects, not
                                    // the ones in Keys. Editing Keys does not change this panel,
                                    // and the reverse also holds.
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
                                }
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
                    /*
                     *  Table View
                     */
                    new MoreSensorGridView
                    {
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },
                    /*
                     *  Chart View
                     */
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption
                        {
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine()
                                {
                                    // DefinKeys lists twelve lines: acceleration, angular
                                    // velocity, angle and magnetic field, each on X, Y and Z.
                                    // Temperature, pressure, height and the GPS channels in Keys
                                    // have no chart line here.
                                    Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString()
                                },
                                new ConfigurableChartLine()
                                {
                                    Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString()
                                }
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Four charts follow, each with DotCount 500 and time on the
                                    // horizontal axis. Each chart draws three lines taken from the
                                    // twelve defined in DefinKeys. The chart name and vertical
                                    // title use the same string.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine()
                                        {
                                            // The acceleration chart plots AccX, AccY and AccZ.
                                            // Keys gives these a suffix of g, but chart lines
                                            // carry no suffix.
                                            Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString()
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
                                        new ConfigurableChartLine()
                                        {
                                            // The angular velocity chart groups AsX, AsY and AsZ,
                                            // the channels Keys labels in °/s.
                                            Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString()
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
                                        new ConfigurableChartLine()
                                        {
                                            // The angle chart repeats the three angle keys shown
                                            // on the main title panel, drawing them over time
                                            // instead of as current values.
                                            Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ.ToString()
                                        }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = AppStrings.MagneticFieldTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine()
                                        {
                                            // The magnetic field chart is the last chart. HX, HY
                                            // and HZ here carry only a Key and a Name, so the ʯt
                                            // suffix set in Keys does not appear on this chart.
                                            Key = ZalneTecKey.HX, Name = AppStrings.HX.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.HY, Name = AppStrings.HY.ToString()
                                        },
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.HZ, Name = AppStrings.HZ.ToString()
                                        }
                                    }
                                }
                            }
                        }
                    },
                    /*
                    *  3D Model View
                    */
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption
                    {
                    }),
                    /*
                    *  Original data
                    */
                    new UOriginalDataView()
                }
            };
        }
    }
}
