/*
 * Describes the WTRTK-4G sensor to the host framework by building one ZalneTecOption from fixed
 * parts: protocol-resolver and data-processor types, serial baud choices, a searcher, text and CSV
 * recorders, a set of data views, menu settings and upgrade commands. GetSensorOption is the
 * public entry point. It calls GetRecorders and GetViewContainerConfig, and both of them read the
 * Keys list, so one field list drives the recorded keys, the grid items and the data-list columns.
 * The Bauds list is likewise handed to both the connection options and the searcher options. All
 * fields are set up during construction, so GetSensorOption can be called at any time after that.
 */
using System;
using System.Collections.Generic;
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
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.WTRTK4G
{
    /// <summary>
    /// Implements ISensor. Its only state is the field values, which are built once per instance
    /// and reused by every GetSensorOption call.
    /// </summary>
    public class WTRTK_4G : ISensor
    {
        /// <summary>
        /// Copied into ZalneTecOption.Model. It is public and writable, so a change made before
        /// GetSensorOption is called changes the reported model.
        /// </summary>
        public string Model = "WTRTK-4G";

        /// <summary>
        /// Baud rates offered for the serial link. The same list instance goes to
        /// SerialPortOption.SupportBauds and to SearcherOption.Bauds, so adding or removing a rate
        /// here affects both connecting and searching. The default of 115200 chosen in
        /// GetSensorOption is one of these entries.
        /// </summary>
        private List<int> Bauds = new List<int>()
        {
            9600,38400,115200,230400,460800,
        };
        /// <summary>
        /// The resolver and processor types are stored as Type values, not instances. Both
        /// DeviceOption and SearcherOption receive this same pair, so the device and the searcher
        /// are configured alike.
        /// </summary>
        private Type ProtocolResolverType = typeof(GPS_RTK_4GProtocolResolver);
        private Type DataProcessorType = typeof(RTK_4GDataProcessor);
        /// <summary>
        /// Only passed through to ZalneTecOption.ConfiguratorType.
        /// </summary>
        private Type ConfiguratorType = typeof(Controls.WTRTK4G_Configurator);

        /// <summary>
        /// Returns a new list of two recorders on each call. Each recorder gets its own
        /// RecordConfig, but both configs point at the shared Keys list, so the two outputs cover
        /// the same keys.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            List<AbsRecorder> recorders = new List<AbsRecorder>();
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = this.Keys,
                }
            });

            // Configured exactly like the text recorder above; only the recorder type differs.
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = this.Keys,
                }
            });

            return recorders;
        }

        /// <summary>
        /// Every call returns a new ViewContainerOption. Its DataViewList is filled by a collection
        /// initializer, so the views sit in the list in the order written: data grid, position map,
        /// data list, chart, GPS map, 3D model, then the original-data view.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
            => new ViewContainerOption()
            {
                DataViewList =
                {
                    new DataGridView()
                    {
                        // Keys holds 20 entries, so Cols = 5 divides them evenly.
                        DataGridViewOption = new DataGridViewOption()
                        {
                            Title = Melvolin.Framework.SensorOption.AppStrings.MainTips.ToString(),
                            Cols = 5,
                            Items = Keys,
                        }
                    },

                    new URTK4GPositionMapView()
                    {
                        URTK4GPositionMapViewOption = new URTK4GPositionMapViewOption()
                        {
                            Title = Melvolin.Framework.SensorOption.AppStrings.PositioningTips.ToString(),
                        }
                    },


                    new MoreSensorGridView()
                    {
                        Title = Melvolin.Framework.SensorOption.AppStrings.DataListTips.ToString(),
                        ColumnsItems = Keys
                    },

                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption()
                        {
                            Title = Melvolin.Framework.SensorOption.AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>()
                            {
                                 new ConfigurableChartLine()
                                 {
                                     // The chart's keys come from ZalneTecKey, while the grid, the
                                     // data list and the recorders use RTKSensorKey values through
                                     // Keys.
                                     Key = ZalneTecKey.SN,
                                     Name = Melvolin.Framework.SensorOption.AppStrings.SN.ToString()
                                 }
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // Defines one chart with a single SN line against time and
                                    // DotCount set to 500. The chart name, the vertical title and
                                    // the line name all use the same localized SN string.
                                    ChartName = Melvolin.Framework.SensorOption.AppStrings.SN.ToString(),
                                    DotCount = 500,
                                    VerticalTitle = Melvolin.Framework.SensorOption.AppStrings.SN.ToString(),
                                    HorizontalTitle = Melvolin.Framework.SensorOption.AppStrings.TimeTips.ToString(),
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine()
                                        {
                                            Key = ZalneTecKey.SN,
                                            Name = Melvolin.Framework.SensorOption.AppStrings.SN.ToString()
                                        },
                                    }
                                },
                            }
                        }
                    },

                    new UGPSMapView()
                    {
                        GpsMapViewOption = new GpsMapViewOption()
                        {
                            Title = Melvolin.Framework.SensorOption.AppStrings.MapTips.ToString(),
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView(),
                }
            };

        /// <summary>
        /// Combines all parts into one ZalneTecOption. Each call creates new device, connection,
        /// searcher, recorder, view, menu and upgrade option objects, while Bauds and Keys are the
        /// same instances every time.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The ListenerKey literal "GPS_Hour" is written again in SearcherOption below. The two
            // literals are kept identical so the device and the searcher use the same key.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = "GPS_Hour"
            };

            // The serial connection defaults to 115200, which is one of the entries in Bauds.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };
            // The searcher instance goes into ZalneTecOption.Searcher. Its SearcherOption carries
            // the same bauds, resolver type, processor type and listener key as the device option.
            AbsSearcher searcher = new SPMelvolinRTK4GSearcher();
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = "GPS_Hour"
            };

            // Both helpers read Keys. Keys is already filled because field initializers run during
            // construction, before any method can be called.
            List<AbsRecorder> recorderList = GetRecorders();
            var viewContainerConfig = this.GetViewContainerConfig();

            // IapUpdateVisble is set to false to hide the upgrade menu entry, while the upgrade
            // option below is still filled in and passed on.
            MenuOption menuOption = new MenuOption()
            {
                IapUpdateVisble = false,
            };
            // The unlock and restart commands are kept as space-separated hex byte strings and
            // passed unchanged into IapUpgradeOption.
            SensorUpgradeWindowOption iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };

            // Assembles every part. Nothing is checked here, so a null or mismatched part would
            // only show up in the code that consumes the option.
            ZalneTecOption option = new ZalneTecOption()
            {
                Model = this.Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = this.ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption,
            };
            return option;
        }


        /// <summary>
        /// The shared key list. It is declared last in the class, but as an instance field
        /// initializer it is still built at construction, before GetSensorOption can run. Each
        /// entry pairs an RTKSensorKey with a localized name, and some entries add a unit Suffix
        /// such as m or °. The names come from AppStrings values converted with ToString once, when
        /// the instance is constructed.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption() { Key = RTKSensorKey.PCTime, Name =  Melvolin.Framework.SensorOption.AppStrings.PCTime.ToString() },
            new CalcOption() { Key = RTKSensorKey.GPSHeight, Name =  Melvolin.Framework.SensorOption.AppStrings.GPSHeight.ToString(),Suffix="m" },
            new CalcOption() { Key = RTKSensorKey.PDOP, Name =  Melvolin.Framework.SensorOption.AppStrings.PDOP.ToString()},
            new CalcOption() { Key = RTKSensorKey.SN, Name =  Melvolin.Framework.SensorOption.AppStrings.SN.ToString() },
            new CalcOption() { Key = RTKSensorKey.GPSTime, Name =  Melvolin.Framework.SensorOption.AppStrings.GPSTime.ToString() },
            new CalcOption() { Key = RTKSensorKey.LongitudeDeg, Name =  Melvolin.Framework.SensorOption.AppStrings.LongitudeDeg.ToString()  },
            new CalcOption() { Key = RTKSensorKey.LatitudeDeg, Name =  Melvolin.Framework.SensorOption.AppStrings.LatitudeDeg.ToString() },
            new CalcOption() { Key = RTKSensorKey.GPSYaw, Name =  Melvolin.Framework.SensorOption.AppStrings.GPSYaw.ToString(),Suffix="°" },
            new CalcOption() { Key = RTKSensorKey.GPSV, Name =  Melvolin.Framework.SensorOption.AppStrings.GPSV.ToString(),Suffix="km" },
            new CalcOption() { Key = RTKSensorKey.STATUS_TEXT, Name =  Melvolin.Framework.SensorOption.AppStrings.STATUS_TEXT.ToString()  },
            new CalcOption() { Key = RTKSensorKey.AngleX, Name =  Melvolin.Framework.SensorOption.AppStrings.AngleX.ToString() ,Suffix="°" },
            new CalcOption() { Key = RTKSensorKey.AngleY, Name =  Melvolin.Framework.SensorOption.AppStrings.AngleY.ToString() ,Suffix="°" },
            new CalcOption() { Key = RTKSensorKey.AngleZ, Name =  Melvolin.Framework.SensorOption.AppStrings.AngleZ.ToString() ,Suffix="°" },
            new CalcOption() { Key = RTKSensorKey.DiffX, Name =  Melvolin.Framework.SensorOption.AppStrings.DiffX.ToString() ,Suffix="m" },
            new CalcOption() { Key = RTKSensorKey.DiffY, Name =  Melvolin.Framework.SensorOption.AppStrings.DiffY.ToString() ,Suffix="m"},
            new CalcOption() { Key = RTKSensorKey.DiffZ, Name =  Melvolin.Framework.SensorOption.AppStrings.DiffZ.ToString() ,Suffix="m" },
            new CalcOption() { Key = RTKSensorKey.Distance, Name =  Melvolin.Framework.SensorOption.AppStrings.Distance.ToString() ,Suffix="m" },
            new CalcOption() { Key = RTKSensorKey.FGState_TEXT, Name =  Melvolin.Framework.SensorOption.AppStrings.FGState_TEXT.ToString()  },
            new CalcOption() { Key = RTKSensorKey.RTKState_TEXT, Name =  Melvolin.Framework.SensorOption.AppStrings.RTKState_TEXT.ToString() },
            new CalcOption() { Key = RTKSensorKey.BaseStation_TEXT, Name =  Melvolin.Framework.SensorOption.AppStrings.BaseStation_TEXT.ToString() },
        };

    }
}
