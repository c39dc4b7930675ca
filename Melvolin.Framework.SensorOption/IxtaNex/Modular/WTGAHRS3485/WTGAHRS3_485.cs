/*
 * Assembles a ZalneTecOption that tells the host program how to reach, search for, record and
 * display one sensor model on a Modbus serial link. GetSensorOption is the only public entry
 * point. It builds the device, connection, searcher and upgrade settings inline, and it calls
 * GetRecorders for the recorder list and GetViewContainerConfig for the panel layout. The fields
 * hold the per-model constants. The Bauds list and the Keys list are each handed by reference to
 * several of the options built here, so the serial port, the searcher, the recorders and the grid
 * panels all refer to the same list objects. Apart from those two lists and whatever
 * Unity3DModelView.GetInstance returns, each call builds new option objects.
 */
using System;
using System.Collections.Generic;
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
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Modular.WTGAHRS3485.Controls;

namespace Melvolin.IxtaNex.Modular.WTGAHRS3485
{
    /// <summary>
    /// Builds the full ZalneTecOption for the WTGAHRS3-485 model. This covers serial settings,
    /// device search, text and CSV recorders, the display panels, firmware upgrade commands and the
    /// periodic read command.
    /// </summary>
    public class WTGAHRS3_485 : ISensor
    {
        //型号
        public string Model = "WTGAHRS3-485";

        /// <summary>
        /// 波特率
        /// </summary>
        private List<int> Bauds = new List<int> {  4800, 9600, 38400, 57600, 115200, 230400 };

        /// <summary>
        /// 设备的Modbus地址
        /// </summary>
        public string ListenerKey = "34";

        /// <summary>
        /// 协议解析器类型
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);

        /// <summary>
        /// 数据处理器类型
        /// </summary>
        private Type DataProcessorType = typeof(WTGAHRS3485DataProcessor);

        /// <summary>
        /// 传感器配置面板
        /// </summary>
        private Type ConfiguratorType = typeof(WTGAHRS3_485Configurator);

        /// <summary>
        /// 默认的取值集合
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
            {
                new CalcOption() { Key = ZalneTecKey.ChipTime, Name = AppStrings.ChipTime },
                new CalcOption() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX,Suffix="g"  },
                new CalcOption() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY ,Suffix="g" },
                new CalcOption() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ ,Suffix="g" },
                new CalcOption() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX ,Suffix="°/s" },
                new CalcOption() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY ,Suffix="°/s" },
                new CalcOption() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ ,Suffix="°/s" },
                new CalcOption() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX ,Suffix="°" },
                new CalcOption() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY ,Suffix="°" },
                new CalcOption() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ ,Suffix="°" },
                new CalcOption() { Key = ZalneTecKey.HX, Name = AppStrings.HX ,Suffix="ʯt" },
                new CalcOption() { Key = ZalneTecKey.HY, Name = AppStrings.HY,Suffix="ʯt"  },
                new CalcOption() { Key = ZalneTecKey.HZ, Name = AppStrings.HZ ,Suffix="ʯt"},
                new CalcOption() { Key = ZalneTecKey.T, Name = AppStrings.T,Suffix="℃"  },
                new CalcOption() { Key = ZalneTecKey.P, Name = AppStrings.P,Suffix="Pa"  },
                new CalcOption() { Key = ZalneTecKey.H, Name = AppStrings.H,Suffix="m"  },
                new CalcOption() { Key = ZalneTecKey.Lon, Name = AppStrings.Lon},
                new CalcOption() { Key = ZalneTecKey.Lat, Name = AppStrings.Lat},
                new CalcOption() { Key = ZalneTecKey.GPSV, Name = AppStrings.GPSV,Suffix="km"  },
                new CalcOption() { Key = ZalneTecKey.GPSYaw, Name = AppStrings.GPSYaw,Suffix="°"  },
                new CalcOption() { Key = ZalneTecKey.GPSHeight, Name = AppStrings.GPSHeight,Suffix="m"  },
                new CalcOption() { Key = ZalneTecKey.SN, Name = AppStrings.SN},
                new CalcOption() { Key = ZalneTecKey.PDOP, Name = AppStrings.PDOP},
                new CalcOption() { Key = ZalneTecKey.HDOP, Name = AppStrings.HDOP},
                new CalcOption() { Key = ZalneTecKey.VDOP, Name = AppStrings.VDOP}
            };

   

        /// <summary>
        /// Builds every part of the option graph and returns it from one object initializer; the
        /// two private helpers are called only from here. ProtocolResolverType, DataProcessorType
        /// and ListenerKey are written into both DeviceOption and SearcherOption, so a device found
        /// by the searcher and a device configured directly are decoded with the same resolver and
        /// processor. Editing one of those fields changes both paths at once, and setting them
        /// separately in the two options would let them drift apart.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData is given a new, empty dictionary instead of being left unset, so
            // anything that reads it gets an empty map rather than null.
            DeviceOption DeviceOption = new DeviceOption()
            {
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = ListenerKey,
                DefaultData = new Dictionary<String, String>(),
            };


            // DefaultId "0x50" is the hex form of 80, while ListenerKey "34" is register 0x34,
            // not an address. IsMulti allows several addresses to share one serial bus.
            ConnectionOption connectOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };

            // The searcher and its settings are built separately here and returned side by side in
            // ZalneTecOption, as Searcher and SearcherOption.
            AbsSearcher searcher = new SPModbus16Searcher();

     

            // The search tries the same list object the serial port offers, six rates from 4800 up
            // to 230400, so a device set to any supported rate can be found.
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = ListenerKey
            };

            // Both recorders are configured with the Keys field, so the recorded columns follow
            // that list's order.
            List<AbsRecorder> recorderList = GetRecorders();

            // The panel layout is built by GetViewContainerConfig; its list order is the order the
            // panels are added.
            ViewContainerOption ViewContainerConfig = GetViewContainerConfig();

            // Both upgrade commands are hex byte templates with ${ADDR} at the front and ${CRC16}
            // at the end around fixed bytes. In each, 06 is the Modbus write-single-register
            // function code. The unlock command writes to register 0x0069 and the restart command
            // writes to register 0x0000.
            SensorUpgradeWindowOption upgradeOption = new SensorUpgradeWindowOption
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"
            };

          


            // ReadCmdList holds a single read command. Its bytes follow the Modbus
            // read-holding-registers layout: function 03, start register 0x0010 and count 0x0044.
            // That count is 68 sixteen-bit registers, so a full reply carries 136 data bytes.
            return new ZalneTecOption()
            {
                Model = this.Model,
                DeviceOption = DeviceOption,
                ConnectionOption = connectOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorderList,
                ViewContainerConfig = ViewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                IapUpgradeOption = upgradeOption,
                ReadCmdList = new List<CmdBean>() { new CmdBean() { sendData= "${ADDR} 03 00 10 00 44 ${CRC16}",sendHex=true} }
            };
        }

        /// <summary>
        /// 得到记录器仓库
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {
           
            // The list gets two recorders, text first and CSV second, and both get the same Keys
            // list. Both therefore record the same 25 keys in the same order, from ChipTime
            // through the three acceleration, angular velocity, angle and magnetic axes,
            // temperature, pressure and height, the GPS fields, and on to VDOP.
            List<AbsRecorder> recorders = new List<AbsRecorder>();
            // Each recorder gets its own RecordConfig object, but both configs point at the one
            // Keys list held by this class.
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = this.Keys
                },
            });
            // The CSV recorder is set up exactly like the text recorder, so its columns match the
            // text output key for key.
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = this.Keys
                },
            });

            // The caller stores this list directly as RecorderList, so its two entries reach
            // ZalneTecOption in the order added.
            return recorders;
        }

        /// <summary>
        /// 得到视图容器配置
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {

            // Panels are added through a collection initializer on DataViewList, so they are
            // appended in the order written: main view, text data view, multi-sensor grid,
            // four-column data grid, configurable charts, GPS map, 3D model view and raw data
            // view. The chart view offers nine selectable lines in DefinKeys, covering the
            // acceleration, angular velocity and angle axes. It starts with three charts, one per
            // group of three axes, and each chart is set to 500 points. The multi-sensor grid and
            // the data grid both take the full Keys list, so they show the same 25 keys as the
            // recorders.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view is limited to the three angle keys and is tagged with the
                        // Modbus protocol value. Its item list is built inline here rather than
                        // taken from Keys, so it does not change when Keys is edited.
                        TitMainViewOption=new TitMainViewOption()
                    {
                         Protocol= ZalneTecProtocol.MODBUS,
                        Title = AppStrings.MainTips,

                        Items = new List<CalcOption>() {
                           new CalcOption() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX ,Suffix="°" },
                           new CalcOption() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY ,Suffix="°" },
                           new CalcOption() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ ,Suffix="°" },
                         }
                    }
                    
                    },

                    new TitDataView()
                     {
                         TitDataViewOption=new TitDataViewOption()
                         {
                              Title= AppStrings.DataTips
                         }

                     },
              
                   new MoreSensorGridView()
                    {
                         Title= AppStrings.DataListTips,
                        ColumnsItems = this.Keys
                    },
                    new DataGridView()
                    {
                        DataGridViewOption=new DataGridViewOption()
                        {
                              Title = AppStrings.DataTips,
                        Cols = 4,
                        Items = this.Keys
                        }
                    },
                   new ConfigurableChartView()
                    {
                         ConfigurableChartViewOption=new ConfigurableChartViewOption()
                    {
                Title = AppStrings.GraphTips,
                DefinKeys = new List<ConfigurableChartLine>() {
                        new ConfigurableChartLine() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX },
                        new ConfigurableChartLine() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY },
                        new ConfigurableChartLine() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ },
                         new ConfigurableChartLine() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX },
                        new ConfigurableChartLine() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY },
                        new ConfigurableChartLine() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ },
                          new ConfigurableChartLine() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX },
                           new ConfigurableChartLine() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ },
                      },
                Items = new List<ConfigurableChartItemViewOption>() {
                       new ConfigurableChartItemViewOption() { ChartName = AppStrings.AccelerationTips, DotCount = 500, VerticalTitle = AppStrings.AccelerationTips, HorizontalTitle = AppStrings.TimeTips, Lines = new List<ConfigurableChartLine>()
                        {
                            new ConfigurableChartLine() { Key = ZalneTecKey.AccX, Name = AppStrings.AccX },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AccY, Name = AppStrings.AccY },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AccZ, Name = AppStrings.AccZ },
                        } },
                        new ConfigurableChartItemViewOption() { ChartName = AppStrings.AngularVelocityTips, DotCount = 500, VerticalTitle = AppStrings.AngularVelocityTips, HorizontalTitle = AppStrings.TimeTips, Lines = new List<ConfigurableChartLine>()
                        {
                            new ConfigurableChartLine() { Key = ZalneTecKey.AsX, Name = AppStrings.AsX },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AsY, Name = AppStrings.AsY },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AsZ, Name = AppStrings.AsZ },

                        } },
                         new ConfigurableChartItemViewOption() { ChartName = AppStrings.Angle, DotCount = 500, VerticalTitle = AppStrings.Angle, HorizontalTitle = AppStrings.TimeTips, Lines = new List<ConfigurableChartLine>()
                        {
                            new ConfigurableChartLine() { Key = ZalneTecKey.AngleX, Name = AppStrings.AngleX },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AngleY, Name = AppStrings.AngleY },
                            new ConfigurableChartLine() { Key = ZalneTecKey.AngleZ, Name = AppStrings.AngleZ },
                        } },

                    }
                }
                    },
                   new UGPSMapView()
                    {
                         GpsMapViewOption=new GpsMapViewOption()
                    {
                        Title = AppStrings.MapTips,
                    }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                   new UOriginalDataView() ,
                }
            };

        }
    }
}
