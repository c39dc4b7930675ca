/*
 * Builds the complete description of one serial sensor model for the surrounding framework as a
 * single ZalneTecOption, returned by GetSensorOption. That method fills in the model string, the
 * protocol resolver, data processor and configurator types, serial connection defaults, a Modbus
 * searcher, and hex command templates for reading and upgrading. It also attaches the recorder and
 * view lists that GetRecorders and GetViewContainerConfig produce. The fields at the top are the
 * shared state: the baud list and the Keys list are handed out as the same instances to several
 * consumers, which keeps those consumers in step. No call order is needed, and each call returns a
 * fresh option tree apart from those shared lists.
 */
using System;
using System.Collections.Generic;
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
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.WT901C485.Controls;

namespace Melvolin.IxtaNex.Modular.WT901C485
{
    /// <summary>
    /// WT901C-485传感器配置
    /// </summary> 
    public class WT901C_485 :ISensor
    {
        #region 配置相关属性 
        

        /// <summary>
        /// Copied into ZalneTecOption.Model each time the option is built; as a public field it can
        /// be changed by a caller, and later builds pick up the new value.
        /// </summary>
        public string Model = "WT901C-485";

        /// <summary>
        /// Passed by reference both as the serial port's SupportBauds and as the searcher's Bauds,
        /// so one edit changes both. The DefaultBaud of 9600 set in GetSensorOption is one of these
        /// seven entries; keep it listed if the list is trimmed, so the default stays among the
        /// supported values.
        /// </summary>
        private List<int> Bauds = new List<int>() { 4800,9600, 19200, 38400, 57600, 115200, 230400};


        /// <summary>
        /// Given unchanged to both DeviceOption and SearcherOption, so a device found by searching
        /// and one opened directly use the same key; change it here rather than in either option.
        /// </summary>
        public String ListenerKey = "34";

        /// <summary>
        /// Stored as a Type rather than an instance, so whatever consumes the option decides when
        /// to create the resolver. The same Type goes to both DeviceOption and SearcherOption,
        /// which means searching and normal reading decode frames the same way.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);

        /// <summary>
        /// Like the resolver type above, this Type goes into both DeviceOption and SearcherOption,
        /// so replacing it changes how data is processed during the search and on the connected
        /// device at once.
        /// </summary>
        private Type DataProcessorType = typeof(WT901C485DataProcessor);

        /// <summary>
        /// Unlike the two types above, this one is passed only to ZalneTecOption.ConfiguratorType
        /// and not to the searcher option.
        /// </summary>
        private Type ConfiguratorType = typeof(WT901C485Configurator);

        #endregion
        #region 全局公共变量

        /// <summary>
        /// One list is shared by both recorders and the data grid's columns. Adding or removing an
        /// entry changes the text file, the CSV file and the grid together. Each Key must be a
        /// ZalneTecKey that the data processor actually sets, or that field stays empty.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>() {
            new CalcOption(){Key = ZalneTecKey.ChipTime ,Name = AppStrings.ChipTime.ToString()},
            new CalcOption(){Key = ZalneTecKey.AccX,Name = AppStrings.AccX.ToString(),Suffix="g"},
            new CalcOption(){Key = ZalneTecKey.AccY,Name = AppStrings.AccY.ToString(),Suffix="g"},
            new CalcOption(){Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString(),Suffix="g"},
            new CalcOption(){Key = ZalneTecKey.AsX,Name = AppStrings.AsX.ToString(),Suffix="°/s"},
            new CalcOption(){Key = ZalneTecKey.AsY,Name = AppStrings.AsY.ToString(),Suffix="°/s"},
            new CalcOption(){Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString(),Suffix="°/s"},
            new CalcOption(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix="°"},
            new CalcOption(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix="°"},
            new CalcOption(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix="°"},
            new CalcOption(){Key = ZalneTecKey.HX,Name = AppStrings.HX.ToString(),Suffix="ʯt"},
            new CalcOption(){Key = ZalneTecKey.HY,Name = AppStrings.HY.ToString(),Suffix="ʯt"},
            new CalcOption(){Key = ZalneTecKey.HZ,Name = AppStrings.HZ.ToString(),Suffix="ʯt"},
            new CalcOption(){Key = ZalneTecKey.T,Name = AppStrings.T.ToString(),Suffix="℃"},
            new CalcOption(){Key = ZalneTecKey.P,Name = AppStrings.P.ToString(),Suffix="Pa"},
            new CalcOption(){Key = ZalneTecKey.H,Name = AppStrings.H.ToString(),Suffix="m"},
            new CalcOption(){Key = ZalneTecKey.Lon,Name = AppStrings.Lon.ToString()},
            new CalcOption(){Key = ZalneTecKey.Lat,Name = AppStrings.Lat.ToString()},
            new CalcOption(){Key = ZalneTecKey.GPSV,Name = AppStrings.GPSV.ToString(),Suffix="km"},
            new CalcOption(){Key = ZalneTecKey.GPSYaw,Name = AppStrings.GPSYaw.ToString(),Suffix="°"},
            new CalcOption(){Key = ZalneTecKey.GPSHeight,Name = AppStrings.GPSHeight.ToString(),Suffix="m"},
            new CalcOption(){Key = ZalneTecKey.SN,Name = AppStrings.SN.ToString()},
            new CalcOption(){Key = ZalneTecKey.PDOP,Name = AppStrings.PDOP.ToString()},
            new CalcOption(){Key = ZalneTecKey.HDOP,Name = AppStrings.HDOP.ToString()},
            new CalcOption(){Key = ZalneTecKey.VDOP,Name = AppStrings.VDOP.ToString()},
            new CalcOption(){Key = ZalneTecKey.Q0,Name = AppStrings.Q0.ToString()},
            new CalcOption(){Key = ZalneTecKey.Q1,Name = AppStrings.Q1.ToString()},
            new CalcOption(){Key = ZalneTecKey.Q2,Name = AppStrings.Q2.ToString()},
            new CalcOption(){Key = ZalneTecKey.Q3,Name = AppStrings.Q3.ToString()}
        };


        #endregion


        /// <summary>
        /// 获取配置装载对象
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        { 
            // Every call builds a new option tree, including new recorders and views, but Bauds
            // and Keys are attached as the same list objects each time. DefaultData starts as an
            // empty dictionary. IsMulti and the DefaultId string are passed to the connection
            // settings as they stand; DefaultId is text, not a number. The protocol is named
            // twice: here as TStandardModbus and again in the main view option built by
            // GetViewContainerConfig, so the two should be changed together.
            return new ZalneTecOption()
            {
                Model = Model,

                DeviceOption = new DeviceOption()
                {
                    ProtocolResolverType = this.ProtocolResolverType,
                    DataProcessorType = this.DataProcessorType,
                    ListenerKey = ListenerKey,
                    DefaultData = new Dictionary<String, String>()
                },

                ProtocolType = ZalneTecProtocol.TStandardModbus,

                ConnectionOption = new ConnectionOption()
                {
                    IsMulti = true,
                    DefaultId = "0x50",
                    SerialPortOption = new SerialPortOption()
                    {
                        DefaultBaud = 9600,
                        SupportBauds = Bauds
                    },
                },

                Searcher = new SPModbus16Searcher(),

                SearcherOption = new SearcherOption()
                {
                    Bauds = Bauds,

                    ProtocolResolverType = this.ProtocolResolverType,

                    DataProcessorType = this.DataProcessorType,

                    ListenerKey = ListenerKey,
                },

                RecorderList = GetRecorders(),

                ViewContainerConfig = GetViewContainerConfig(),

                ConfiguratorType = ConfiguratorType,

                IapUpgradeOption = new SensorUpgradeWindowOption()
                {
                    UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                    RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
                },

                ReadCmdList = new List<CmdBean>(){
                    new CmdBean(){
                        // In these hex templates, ${ADDR} and ${CRC16} are placeholders, not
                        // bytes. Under the standard Modbus frame layout, 03 is Read Holding
                        // Registers, the first 00 30 is the start register and the second 00 30 is
                        // the count, so one request asks for 0x30 = 48 registers starting at
                        // register 0x30. The unlock and restart templates above use function 06,
                        // Write Single Register: the unlock writes B5 88 to register 00 69, and
                        // the restart writes 00 FF to register 00 00.
                        sendData = "${ADDR} 03 00 30 00 30 ${CRC16}",
                        sendHex = true
                    }
                }

            };

        }


        //获取数据记录工具
        private List<AbsRecorder> GetRecorders()
        {
            // Builds one TextRecorder and one CsvRecorder. Each gets its own RecordConfig, but
            // both point at the same Keys list, so the two record the same keys in the order Keys
            // lists them. A new pair is created on every call to GetSensorOption.
            return new List<AbsRecorder>() {
                new TextRecorder()
                {
                    // The two recorders are configured identically; the only difference between
                    // them is the recorder type.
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
        }



        //获取数据展示视图组
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled through a collection initializer without new, so the views
            // are added to the list that ViewContainerOption already holds. If that property were
            // null, this construction would throw. Views are added in this order: main view, data
            // view, data grid, chart view, map, 3D model, raw data view. UGPSMapView gets only a
            // title. Unity3DModelView is obtained through a static GetInstance call and is given a
            // new default option. UOriginalDataView is added with no settings.
            return new ViewContainerOption()
            {
                DataViewList = {
                        new TitMainView()
                        {
                            // The main view gets its own three angle entries instead of reusing
                            // Keys. Their names and suffixes match the AngleX, AngleY and AngleZ
                            // entries in Keys, but they are separate objects, so changing a suffix
                            // in one place does not change the other. The grid, by contrast, takes
                            // Keys directly as its ColumnsItems.
                            TitMainViewOption = new TitMainViewOption()
                            {
                                Protocol= ZalneTecProtocol.TStandardModbus,
                                Title = AppStrings.MainTips.ToString(),
                                Items = new List<CalcOption>()
                                {
                                    new CalcOption(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString(),Suffix="°" },
                                    new CalcOption(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString(),Suffix="°" },
                                    new CalcOption(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString(),Suffix="°" }
                                }
                            }
                        },
                        new TitDataView()
                        {
                            TitDataViewOption = new TitDataViewOption()
                            {
                                Title = AppStrings.DataTips.ToString(),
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
                                DefinKeys = new List<ConfigurableChartLine>(){
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AccX,Name = AppStrings.AccX.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AccY,Name = AppStrings.AccY.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AsX,Name = AppStrings.AsX.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AsY,Name = AppStrings.AsY.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.HX,Name = AppStrings.HX.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.HY,Name = AppStrings.HY.ToString()},
                                    new ConfigurableChartLine(){Key = ZalneTecKey.HZ,Name = AppStrings.HZ.ToString()}

                                },
                                Items = new List<ConfigurableChartItemViewOption>(){
                                         new ConfigurableChartItemViewOption()
                                         {
                                             // DefinKeys lists twelve chartable keys: the Acc, As,
                                             // Angle and H channels, each on X, Y and Z. Items
                                             // then lays out four charts, each drawing three of
                                             // those keys with a DotCount of 500. All four share
                                             // the same horizontal title, and each uses one string
                                             // for both ChartName and VerticalTitle. The ChipTime,
                                             // T, P, H, Lon, Lat, GPS, SN, DOP and Q0 to Q3 keys
                                             // from Keys appear in the grid and recorders but in
                                             // none of these charts.
                                             ChartName = AppStrings.AccelerationTips.ToString(),
                                             DotCount = 500,
                                             VerticalTitle = AppStrings.AccelerationTips.ToString(),
                                             HorizontalTitle = AppStrings.TimeTips.ToString(),
                                             Lines = new List<ConfigurableChartLine>(){
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AccX,Name = AppStrings.AccX.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AccY,Name = AppStrings.AccY.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString()}
                                             }
                                         },
                                         new ConfigurableChartItemViewOption()
                                         {
                                             ChartName = AppStrings.AngularVelocityTips.ToString(),
                                             DotCount = 500,
                                             VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                             HorizontalTitle = AppStrings.TimeTips.ToString(),
                                             Lines = new List<ConfigurableChartLine>(){
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AsX,Name = AppStrings.AsX.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AsY,Name = AppStrings.AsY.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString()}
                                             }
                                         },
                                         new ConfigurableChartItemViewOption()
                                         {
                                             ChartName = AppStrings.Angle.ToString(),
                                             DotCount = 500,
                                             VerticalTitle = AppStrings.Angle.ToString(),
                                             HorizontalTitle = AppStrings.TimeTips.ToString(),
                                             Lines = new List<ConfigurableChartLine>(){
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString()}
                                             }
                                         },
                                         new ConfigurableChartItemViewOption()
                                         {
                                             ChartName = AppStrings.MagneticFieldTips.ToString(),
                                             DotCount = 500,
                                             VerticalTitle = AppStrings.MagneticFieldTips.ToString(),
                                             HorizontalTitle = AppStrings.TimeTips.ToString(),
                                             Lines = new List<ConfigurableChartLine>(){
                                                new ConfigurableChartLine(){Key = ZalneTecKey.HX,Name = AppStrings.HX.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.HY,Name = AppStrings.HY.ToString()},
                                                new ConfigurableChartLine(){Key = ZalneTecKey.HZ,Name = AppStrings.HZ.ToString()}
                                             }
                                         },
                                    }
                            }
                        },
                        new UGPSMapView()
                        {
                            GpsMapViewOption = new GpsMapViewOption()
                            {
                                Title = AppStrings.MapTips.ToString()
                            }
                        },
                        Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                        new UOriginalDataView()
                }
            };
        }

    }
}
