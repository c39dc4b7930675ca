/*
 * Builds the complete description of a SINDT01 device on a Modbus serial link: resolver and
 * processor types, serial defaults, a searcher, text and CSV recorders, a read command, upgrade
 * commands and a set of data views. GetSensorOption is the entry point; it calls GetRecorders and
 * GetViewContainerConfig and packs everything into one ZalneTecOption. The Bauds and Keys fields
 * are each passed to several consumers as the same list instance, so the connection and searcher
 * share one baud list, and the recorders and two grid views share one key list. Other variants
 * reuse this class by setting Model before calling GetSensorOption.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.SINDT01.Controls;
using Melvolin.Framework.SensorOption;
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
using Melvolin.Framework.Control.Modular.DataView.Entity;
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
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;

namespace Melvolin.IxtaNex.Modular.SINDT01
{
    /// <summary>
    /// The instance fields are the configuration source and GetSensorOption reads them at call
    /// time, so a field changed after construction but before that call shows up in the result.
    /// </summary>
    public class SINDT01_485 : ISensor
    {
        /// <summary>
        /// Public so wrapper classes can set it through an object initializer; it is copied into
        /// ZalneTecOption.Model and nothing else in this class reads it.
        /// </summary>
        public string Model = "SINDT01-485";
        /// <summary>
        /// Supported baud rates, ascending from 4800 to 230400. The same list object is given to
        /// both the serial port option and the searcher option, so adding or removing a rate here
        /// changes both.
        /// </summary>
        private List<int> Bauds = new List<int>
        {
            4800,
            9600,
            19200,
            38400,
            57600,
            115200,
            230400,
        };

        /// <summary>
        /// Passed unchanged into both DeviceOption and SearcherOption, so the device and the
        /// searcher always get the same value.
        /// </summary>
        public string ListenerKey = "3D";

        /// <summary>
        /// The resolver and processor types below also go into both DeviceOption and
        /// SearcherOption, so a search is set up with the same types as a normal connection. They
        /// are stored as Type values, so this class never creates either one itself.
        /// </summary>
        private System.Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
        private System.Type DataProcessorType = typeof(WT901C485DataProcessor);

        /// <summary>
        /// Used only for ZalneTecOption.ConfiguratorType; like the two types above it is a type
        /// reference and nothing here instantiates it.
        /// </summary>
        private System.Type ConfiguratorType = typeof(SINDT01Configurator);

        /// <summary>
        /// Nine fields, from chip time through temperature, each with a localized name and, except
        /// chip time, a unit suffix. One shared instance feeds both recorders, the DataGridView and
        /// the MoreSensorGridView, so all of them record or show the same columns in this order.
        /// Among the angles it lists only AngleX.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption { Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime.ToString() },
            new CalcOption { Key = ZalneTecKey.AccX, Name = AppStrings.AccX.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AccY, Name = AppStrings.AccY.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ.ToString(), Suffix = "g" },
            new CalcOption { Key = ZalneTecKey.AsX, Name = AppStrings.AsX.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AsY, Name = AppStrings.AsY.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ.ToString(), Suffix = "°/s" },
            new CalcOption { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX.ToString(), Suffix = "°" },
            new CalcOption { Key = ZalneTecKey.T, Name = AppStrings.T.ToString(), Suffix = "℃" },
        };

        /// <summary>
        /// Each call creates new option, searcher, recorder and view objects, but the Bauds and
        /// Keys lists inside them are this instance's fields, so two results from the same instance
        /// share those lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData is an empty dictionary rather than null, so consumers get a usable map
            // even though this device adds no entries.
            DeviceOption deviceOption = new DeviceOption
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<string, string>()
            };
            // DefaultBaud 9600 is the second entry of Bauds, and SupportBauds is that same list
            // object, so the default stays a supported rate as long as that entry remains in the
            // list.
            ConnectionOption connectionOption = new ConnectionOption
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption
                {
                    DefaultBaud = 9600,
                    SupportBauds = Bauds
                }
            };
            // A new searcher is created on every call, so each ZalneTecOption gets its own; it is
            // typed as AbsSearcher, so the option depends only on the base type.
            AbsSearcher searcher = new SPModbus16Searcher();
            // Mirrors DeviceOption with the same baud list, resolver type, processor type and
            // listener key, so a search uses exactly the settings a normal connection would.
            SearcherOption searcherOption = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = ListenerKey,
            };
            // Recorders and views are built by helper methods first, so the initializer below only
            // assembles finished parts; both helpers read the Keys field.
            List<AbsRecorder> records = GetRecorders();
            ViewContainerOption viewContainerConfig = GetViewContainerConfig();
            // Both commands are Modbus frames with function code 06, which writes a single
            // register; the device address and checksum are left as ${ADDR} and ${CRC16}
            // placeholders, so neither is fixed in these strings.
            SensorUpgradeWindowOption iapUpgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
            };

            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = records,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = iapUpgradeOption,
                ReadCmdList = new List<CmdBean>
                {
                    new CmdBean
                    {
                        // Modbus function 03 reads holding registers; start 0x0030 and count
                        // 0x0030 mean 48 registers starting at register 48, registers 48 through
                        // 95, in one request.
                        sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                        sendHex = true
                    }
                },
            };
        }

        /// <summary>
        /// Returns a TextRecorder and a CsvRecorder, each with its own RecordConfig but both
        /// pointing at the shared Keys list, so both record the same nine fields in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> records = new List<AbsRecorder>();
            records.Add(new TextRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            });
            records.Add(new CsvRecorder
            {
                RecordConfig = new RecordConfig
                {
                    RecordKeys = Keys
                }
            });
            return records;
        }

        /// <summary>
        /// Adds the views in a fixed order: main view, data grid, multi-sensor grid, charts, map,
        /// 3D model view and original data view, seven in all, built or obtained on every call.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList = { ... } has no new, so by C# rules each item is passed to Add on the
            // list the ViewContainerOption already holds; if that property were null the
            // initializer would throw.
            ViewContainerOption viewContainerOption = new ViewContainerOption
            {
                DataViewList = {
                    new TitMainView
                    {
                        // The main view uses its own item list rather than Keys, so it can show
                        // AngleY and AngleZ in degrees alongside AngleX even though Keys contains
                        // only AngleX.
                        TitMainViewOption = new TitMainViewOption{
                            Protocol = ZalneTecProtocol.Modbus,
                            Title = AppStrings.MainTips.ToString(),
                            Items = new List<CalcOption>{
                                new CalcOption{
                                    Key = ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX.ToString(),
                                    Suffix = "°",
                                },
                                new CalcOption{
                                    Key = ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY.ToString(),
                                    Suffix = "°",
                                },
                                new CalcOption{
                                    Key = ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString(),
                                    Suffix = "°",
                                },
                            },
                        }
                    },
                    new DataGridView
                    {
                        DataGridViewOption = new DataGridViewOption
                        {
                            Title = AppStrings.DataTips.ToString(),
                            Cols = 5,
                            Items = Keys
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
                                new ConfigurableChartLine
                                {
                                    // DefinKeys lists seven lines, the three acceleration axes,
                                    // the three angular velocity axes and AngleX, the same keys
                                    // the three charts below draw between them.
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
                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // All three charts set DotCount to 500 and put the time title
                                    // on the horizontal axis; this first one groups AccX, AccY and
                                    // AccZ.
                                    ChartName = AppStrings.AccelerationTips.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle = AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine
                                        {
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
                                            // The second chart groups the three angular velocity
                                            // axes, AsX, AsY and AsZ.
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
                                            // The third chart draws AngleX alone, the only angle
                                            // in DefinKeys.
                                            Key = ZalneTecKey.AngleX,
                                            Name = AppStrings.AngleX.ToString(),
                                        },
                                    }
                                }
                            }
                        },
                    },
                    new UGPSMapView
                    {
                        GpsMapViewOption = new GpsMapViewOption
                        {
                            Title = AppStrings.MapTips.ToString()
                        }
                    },
                    Unity3DModelView
                        .GetInstance(new Unity3DModelViewOption{})
                    ,
                    new UOriginalDataView{
                    }
                },
            };
            // The container is returned as filled, with every view already in DataViewList.
            return viewContainerOption;
        }
    }
}
