/*
 * Describes the WT635-7DT-485 sensor to the framework: GetSensorOption gathers device, serial
 * connection, search, recording, view, firmware-upgrade and polling settings into one
 * ZalneTecOption. Two private helpers build the recorder list and the view layout. Fields
 * initialised at construction hold the model text, the supported baud rates, the listener key, the
 * protocol, processor and configurator types, and the Keys catalogue. Each call to GetSensorOption
 * creates new option objects, but the Bauds and Keys lists are the same instances every time, and
 * several consumers share them.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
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
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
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
using Melvolin.IxtaNex.Modular.WT635_7DT_485.Controls;

namespace Melvolin.IxtaNex.Modular.WT635_7DT_485 {
    /// <summary>
    /// Every field is initialised inline and there is no constructor, so a newly created instance
    /// can go straight to GetSensorOption.
    /// </summary>
    public class WT635_7DT_485 : ISensor {
        /// <summary>
        /// Passed unchanged into the returned ZalneTecOption; since the field is public and
        /// mutable, a value set before GetSensorOption runs is the one reported.
        /// </summary>
        public string Model = "WT635-7DT-485";
        /// <summary>
        /// The same list instance becomes both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds, so editing it changes both the rates offered for connection and
        /// the rates searched. The DefaultBaud of 9600 set below is the second entry here; removing
        /// it would leave the default outside the supported set.
        /// </summary>
        private List<int> Bauds = new List<int> { 4800, 9600, 38400, 57600, 115200, 230400 };
        /// <summary>
        /// Handed to both DeviceOption and SearcherOption, so a searched device and a connected
        /// device are listened to under the same key.
        /// </summary>
        public string ListenerKey = "A0";

        /// <summary>
        /// Stored as a Type rather than an instance, so GetSensorOption never builds a resolver
        /// itself. The Modbus16 resolver matches SPModbus16Searcher and the TitMainView Protocol of
        /// Modbus16 below; changing one without the others leaves them out of step.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        /// <summary>
        /// Like the resolver type, this goes into both DeviceOption and SearcherOption, keeping
        /// search and normal operation on the same processor.
        /// </summary>
        private Type DataProcessorType = typeof(WT635_7DT_485DataProcessor);
        /// <summary>
        /// Placed only on the returned ZalneTecOption; neither the device option nor the searcher
        /// option receives it.
        /// </summary>
        private Type ConfiguratorType = typeof(WT635_7DT_485Configurator);

        /// <summary>
        /// Catalogue of 36 values, in the order the recorders and both data grids receive them. The
        /// Name texts are interpolated once, when the instance is constructed, so they keep the
        /// AppStrings values of that moment, while names inside GetViewContainerConfig are re-read
        /// on every call. Entries without Suffix leave it unset, whereas Encoder and the three
        /// component keys set it to an empty string. The same list instance goes to both recorders,
        /// DataGridView and MoreSensorGridView.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption> {
            new CalcOption() { Key = WT635_7DTSensorKey.ChipTime, Name = $"{AppStrings.ChipTime}" },
            new CalcOption() { Key = WT635_7DTSensorKey.AccX, Name = $"{AppStrings.AccX}", Suffix = "g" },
            new CalcOption() { Key = WT635_7DTSensorKey.AccY, Name = $"{AppStrings.AccY}", Suffix = "g" },
            new CalcOption() { Key = WT635_7DTSensorKey.AccZ, Name = $"{AppStrings.AccZ}", Suffix = "g" },
            new CalcOption() { Key = WT635_7DTSensorKey.AsX, Name = $"{AppStrings.AsX}", Suffix = "°/s", },
            new CalcOption() { Key = WT635_7DTSensorKey.AsY, Name = $"{AppStrings.AsY}", Suffix = "°/s" },
            new CalcOption() { Key = WT635_7DTSensorKey.AsZ, Name = $"{AppStrings.AsZ}", Suffix = "°/s", },
            new CalcOption() { Key = WT635_7DTSensorKey.AngleX, Name = $"{AppStrings.AngleX}", Suffix = "°" },
            new CalcOption() { Key = WT635_7DTSensorKey.AngleY, Name = $"{AppStrings.AngleY}", Suffix = "°" },
            new CalcOption() { Key = WT635_7DTSensorKey.AngleZ, Name = $"{AppStrings.AngleZ}", Suffix = "°" },
            new CalcOption() { Key = WT635_7DTSensorKey.Encoder, Name = $"{AppStrings.Encoder}", Suffix = "" },
            new CalcOption() { Key = WT635_7DTSensorKey.XComponent, Name = $"{AppStrings.XComponent}", Suffix = "" },
            new CalcOption() { Key = WT635_7DTSensorKey.YComponent, Name = $"{AppStrings.YComponent}", Suffix = "" },
            new CalcOption() { Key = WT635_7DTSensorKey.ZComponent, Name = $"{AppStrings.ZComponent}", Suffix = "" },
            new CalcOption() { Key = WT635_7DTSensorKey.HX, Name = $"{AppStrings.HX}", Suffix = "ʯt" },
            new CalcOption() { Key = WT635_7DTSensorKey.HY, Name = $"{AppStrings.HY}", Suffix = "ʯt" },
            new CalcOption() { Key = WT635_7DTSensorKey.HZ, Name = $"{AppStrings.HZ}", Suffix = "ʯt" },
            new CalcOption() { Key = WT635_7DTSensorKey.T, Name = $"{AppStrings.T}", Suffix = "℃" },
            new CalcOption() { Key = WT635_7DTSensorKey.P, Name = $"{AppStrings.P}", Suffix = "Pa" },
            new CalcOption() { Key = WT635_7DTSensorKey.H, Name = $"{AppStrings.H}", Suffix = "m" },
            new CalcOption() { Key = WT635_7DTSensorKey.Lon, Name = $"{AppStrings.Lon}" },
            new CalcOption() { Key = WT635_7DTSensorKey.Lat, Name = $"{AppStrings.Lat}" },
            new CalcOption() { Key = WT635_7DTSensorKey.GPSV, Name = $"{AppStrings.GPSV}" ,Suffix = "km/h"},
            new CalcOption() { Key = WT635_7DTSensorKey.GPSYaw, Name = $"{AppStrings.GPSYaw}", Suffix = "°"},
            new CalcOption() { Key = WT635_7DTSensorKey.GPSHeight, Name = $"{AppStrings.GPSHeight}" , Suffix = "m"},
            new CalcOption() { Key = WT635_7DTSensorKey.SN, Name = $"{AppStrings.SN}"},
            new CalcOption() { Key = WT635_7DTSensorKey.PDOP, Name = $"{AppStrings.PDOP}" },
            new CalcOption() { Key = WT635_7DTSensorKey.HDOP , Name = $"{AppStrings.HDOP}"},
            new CalcOption() { Key = WT635_7DTSensorKey.VDOP, Name = $"{AppStrings.VDOP}" },
            new CalcOption() { Key = WT635_7DTSensorKey.DiffX, Name = $"{AppStrings.DiffX}" , Suffix = "cm"},
            new CalcOption() { Key = WT635_7DTSensorKey.DiffY , Name = $"{AppStrings.DiffY}", Suffix = "cm" },
            new CalcOption() { Key = WT635_7DTSensorKey.DiffZ, Name = $"{AppStrings.DiffZ}" , Suffix = "cm"},
            new CalcOption() { Key = WT635_7DTSensorKey.DiffYaw, Name = $"{AppStrings.DiffYaw}" , Suffix = "°"},
            new CalcOption() { Key = WT635_7DTSensorKey.RtkRStatus, Name = $"{AppStrings.RtkRStatus}" },
            new CalcOption() { Key = WT635_7DTSensorKey.RtkMStatus, Name = $"{AppStrings.RtkMStatus}" },
            new CalcOption() { Key = WT635_7DTSensorKey.Net4gStatus, Name = $"{AppStrings.Net4gStatus}" }
        };

        /// <summary>
        /// Builds the complete option graph in one pass. The only dependency between the locals is
        /// that connectionOption embeds serialPortOption. Recorders and views come from the
        /// helpers. Repeated calls return separate option objects that still share the Bauds and
        /// Keys lists.
        /// </summary>
        public ZalneTecOption GetSensorOption() {
            // DefaultData starts as an empty dictionary rather than null.
            var deviceOption = new DeviceOption() {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };
            // 9600 is picked from Bauds as the starting rate, and the full list is what a user may
            // choose from.
            SerialPortOption serialPortOption = new SerialPortOption() {
                DefaultBaud = 9600,
                SupportBauds = Bauds
            };
            // IsMulti is true, and DefaultId is given as a hex-notation string, not a number.
            ConnectionOption connectionOption = new ConnectionOption {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = serialPortOption
            };
            // A new Modbus16 searcher per call, so results from one returned option are not shared
            // with another.
            AbsSearcher searcher = new SPModbus16Searcher();

            // Mirrors the device option's baud list, resolver type, processor type and listener
            // key, so a device found by searching is decoded the same way as one connected
            // directly.
            SearcherOption searcherOption = new SearcherOption {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey
            };


            // Text and CSV recorders, both built on the shared Keys list.
            var recorderList = GetRecorders();

            // The ordered list of views shown for this sensor.
            var viewContainerOption = GetViewContainerConfig();

            // Both commands are hex-text templates; ${ADDR} and ${CRC16} are placeholders left in
            // the string rather than fixed bytes, so one template serves any device address.
            SensorUpgradeWindowOption sensorUpgradeWindowOption = new SensorUpgradeWindowOption {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
            };

            // All parts are gathered here; ReadCmdList holds a single polling command.
            return new ZalneTecOption {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerOption,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = sensorUpgradeWindowOption,
                ReadCmdList = new List<CmdBean> {
                    new CmdBean {
                        // With sendHex set, the space-separated pairs are sent as hex bytes, and
                        // the same ${ADDR} and ${CRC16} placeholders as the upgrade commands are
                        // used.
                        sendData = "${ADDR} 03 00 A0 00 3C ${CRC16}",
                        sendHex = true
                    }
                }
            };
        }
        /// <summary>
        /// Each recorder gets its own RecordConfig, but both point RecordKeys at the same Keys
        /// list, so the text and CSV outputs carry the same 36 fields in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders() {
            // List order is text recorder first, then CSV.
            return new List<AbsRecorder> {
                new TextRecorder{ RecordConfig= new RecordConfig {RecordKeys= Keys } },
                new CsvRecorder{ RecordConfig= new RecordConfig {RecordKeys= Keys } }
            };
        }
        /// <summary>
        /// Views are listed in display order: main tiles, data grid, multi-sensor grid, charts,
        /// map, the instance returned by Unity3DModelView.GetInstance, then the original-data view.
        /// Names here are interpolated on every call, unlike those in Keys.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig() {
            // DataViewList is filled with a collection initialiser, which adds to the list the new
            // ViewContainerOption already holds rather than assigning a new list.
            return new ViewContainerOption {
                DataViewList = {
                    new TitMainView() {
                        // The main view shows only the three angle values, with Protocol set to
                        // Modbus16 to match the resolver type. The data grid after it lays the
                        // full Keys list out in four columns.
                        TitMainViewOption= new TitMainViewOption {

                            Protocol=ZalneTecProtocol.Modbus16,
                            Title=$"{AppStrings.MainTips}",
                            Items= new List<CalcOption> {
                                new CalcOption{ Key=WT635_7DTSensorKey.AngleX,Name=$"{AppStrings.AngleX}",Suffix="°" },
                                new CalcOption{ Key=WT635_7DTSensorKey.AngleY,Name=$"{AppStrings.AngleY}",Suffix="°" },
                                new CalcOption{ Key=WT635_7DTSensorKey.AngleZ,Name=$"{AppStrings.AngleZ}",Suffix="°" },
                            }
                        }
                    },
                    new DataGridView{ DataGridViewOption=new DataGridViewOption {

                        Title=$"{AppStrings.DataTips}",
                        Cols=4,
                        Items=Keys,
                    
                    } },
                    new MoreSensorGridView() {
                        Title=$"{AppStrings.DataListTips}",
                         ColumnsItems=Keys,
                    } ,
                    new ConfigurableChartView{ ConfigurableChartViewOption=new ConfigurableChartViewOption {

                        Title=$"{AppStrings.GraphTips}",
                        DefinKeys=new List<ConfigurableChartLine> {
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccX, Name=$"{AppStrings.AccX}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccY, Name=$"{AppStrings.AccY}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccZ, Name=$"{AppStrings.AccZ}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsX, Name=$"{AppStrings.AsX}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsY, Name=$"{AppStrings.AsY}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsZ, Name=$"{AppStrings.AsZ}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleX, Name=$"{AppStrings.AngleX}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleY, Name=$"{AppStrings.AngleY}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleZ, Name=$"{AppStrings.AngleZ}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HX, Name=$"{AppStrings.HX}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HY, Name=$"{AppStrings.HY}"},
                            new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HZ, Name=$"{AppStrings.HZ}"},
                        },
                        Items=new List<ConfigurableChartItemViewOption> {
                            new ConfigurableChartItemViewOption {
                                // All four charts keep 500 points and use time on the horizontal
                                // axis. DefinKeys lists 12 lines, exactly the union of these
                                // charts' lines (acceleration, angular velocity, angle and
                                // magnetic field, three axes each). Adding a line to a chart
                                // without adding it to DefinKeys would break that match.
                                ChartName=$"{AppStrings.AccelerationTips}",
                                DotCount=500,
                                VerticalTitle=$"{AppStrings.AccelerationTips}",
                                HorizontalTitle=$"{AppStrings.TimeTips}",
                                Lines=new List<ConfigurableChartLine> {
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccX, Name=$"{AppStrings.AccX}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccY, Name=$"{AppStrings.AccY}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AccZ, Name=$"{AppStrings.AccZ}"},
                                }
                            },
                            new ConfigurableChartItemViewOption {

                                ChartName=$"{AppStrings.AngularVelocityTips}",
                                DotCount=500,
                                VerticalTitle=$"{AppStrings.AngularVelocityTips}",
                                HorizontalTitle=$"{AppStrings.TimeTips}",
                                Lines=new List<ConfigurableChartLine> {
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsX, Name=$"{AppStrings.AsX}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsY, Name=$"{AppStrings.AsY}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AsZ, Name=$"{AppStrings.AsZ}"},

                                }
                            },
                            new ConfigurableChartItemViewOption {

                                ChartName=$"{AppStrings.Angle}",
                                DotCount=500,
                                VerticalTitle=$"{AppStrings.Angle}",
                                HorizontalTitle=$"{AppStrings.TimeTips}",
                                Lines=new List<ConfigurableChartLine> {
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleX, Name=$"{AppStrings.AngleX}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleY, Name=$"{AppStrings.AngleY}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.AngleZ, Name=$"{AppStrings.AngleZ}"},

                                }
                            },
                             new ConfigurableChartItemViewOption {

                                ChartName=$"{AppStrings.MagneticFieldTips}",
                                DotCount=500,
                                VerticalTitle=$"{AppStrings.MagneticFieldTips}",
                                HorizontalTitle=$"{AppStrings.TimeTips}",
                                Lines=new List<ConfigurableChartLine> {
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HX, Name=$"{AppStrings.HX}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HY, Name=$"{AppStrings.HY}"},
                                    new ConfigurableChartLine{ Key=WT635_7DTSensorKey.HZ, Name=$"{AppStrings.HZ}"},

                                }
                            }
                        }
                    }},
                     new UGPSMapView{ GpsMapViewOption=new GpsMapViewOption {

                        Title=$"{AppStrings.MapTips}"
                    
                    } },
                     Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                     new UOriginalDataView(),
                }
            };
        }
    }
}
