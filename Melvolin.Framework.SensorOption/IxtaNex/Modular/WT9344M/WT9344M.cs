/*
 * Describes the WT9344M sensor model to the host framework as one ZalneTecOption, built on demand.
 * GetSensorOption puts together the device, connection, search, upgrade and read-command settings
 * itself, and calls GetRecorders and GetViewContainerConfig for the recording and view parts. The
 * private fields are shared inputs to that build. Bauds feeds both the serial port and the
 * searcher, the resolver and processor types feed both the device and the searcher, and Keys
 * drives the recorders and both grid views. Nothing is cached apart from whatever
 * Unity3DModelView.GetInstance returns, so each call builds a new option tree from the current
 * field values.
 */
using System;
using System.Collections.Generic;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;

using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Modular.WT9344M.Controls;

namespace Melvolin.IxtaNex.Modular.WT9344M
{
    /// <summary>
    /// Implements ISensor through GetSensorOption, the only public method shown; every other member
    /// is fixed configuration that is read when that method runs.
    /// </summary>
    public class WT9344M : ISensor
    {
        /// <summary>
        /// Public and mutable, so a caller that changes it before calling GetSensorOption changes
        /// the Model reported in the returned option.
        /// </summary>
        public string Model="WT9344M";

        /// <summary>
        /// Supported serial rates in ascending order, from 4800 to 921600. GetSensorOption passes
        /// this one field both as the port's SupportBauds and as the searcher's Bauds, so adding or
        /// removing a rate here affects both. The DefaultBaud of 115200 set in GetSensorOption is
        /// in this list, and a change here should keep the default among the listed rates.
        /// </summary>
        private List<int> Bauds = new List<int>
        {
            4800,
            9600,
            38400,
            57600,
            115200,
            230400,
            460800,
            921600
        };

        /// <summary>
        /// Copied into both DeviceOption and SearcherOption, so a connected device and the searcher
        /// are configured with the same ListenerKey. As a public field it is read at the moment
        /// GetSensorOption runs, not when the class is constructed.
        /// </summary>
        public string ListenerKey = "A0";

        /// <summary>
        /// These are handed on as Type values, and the returned option holds no instance of either.
        /// DeviceOption and SearcherOption receive these same two types, so searching and normal
        /// connection are configured with one resolver type and one processor type.
        /// </summary>
        private Type ProtocolResolverType = typeof(ADIS16505_485Modbus16ProtocolResolver);
        private Type DataProcessorType = typeof(ADIS16505_485DataProcessor);

        /// <summary>
        /// Passed through unchanged as ConfiguratorType in the returned option.
        /// </summary>
        private Type ConfiguratorType = typeof(WT9344MConfigurator);

        /// <summary>
        /// Thirteen channels in a fixed order: three acceleration axes in g, three angular velocity
        /// axes in °/s, three angles in °, three magnetic axes, then temperature. This one list
        /// goes to the text recorder, the CSV recorder, the DataGridView and the
        /// MoreSensorGridView, so a key added here shows up in all four. The charts use their own
        /// line lists and are not driven by it. Each Name is read from AppStrings by the field
        /// initializer, that is, when the WT9344M instance is constructed.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>() {
            //加速度
            new CalcOption(){Key=ZalneTecKey.AccX,Name=AppStrings.AccX.ToString(),Suffix = "g"},
            new CalcOption(){Key=ZalneTecKey.AccY,Name=AppStrings.AccY.ToString(),Suffix = "g"},
            new CalcOption(){Key=ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString(),Suffix = "g"},
            //角速度
            new CalcOption(){Key=ZalneTecKey.AsX,Name=AppStrings.AsX.ToString(),Suffix = "°/s"},
            new CalcOption(){Key=ZalneTecKey.AsY,Name=AppStrings.AsY.ToString(),Suffix = "°/s"},
            new CalcOption(){Key=ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString(),Suffix = "°/s"},
            //角度
            new CalcOption(){Key=ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix = "°"},
            new CalcOption(){Key=ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString(),Suffix = "°"},
            new CalcOption(){Key=ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString(),Suffix = "°"},
            //磁场
            new CalcOption(){Key=ZalneTecKey.HX,Name=AppStrings.HX.ToString(),Suffix = "ʯt"},
            new CalcOption(){Key=ZalneTecKey.HY,Name=AppStrings.HY.ToString(),Suffix = "ʯt"},
            new CalcOption(){Key=ZalneTecKey.HZ,Name=AppStrings.HZ.ToString(),Suffix = "ʯt"},
            //温度
            new CalcOption(){Key=ZalneTecKey.T,Name=AppStrings.T.ToString(),Suffix = "℃"},
        };

        /// <summary>
        /// 获取传感器配置
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // Builds the whole option tree in one object-initializer expression. DeviceOption gets
            // an empty DefaultData dictionary rather than null. The connection is marked IsMulti,
            // and its DefaultId is the string "0x50", not a number. The upgrade and read commands
            // are text templates with ${ADDR} and ${CRC16} placeholders, and no address or
            // checksum is worked out here.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = new DeviceOption()
                {
                    ProtocolResolverType = this.ProtocolResolverType,
                    DataProcessorType = this.DataProcessorType,
                    ListenerKey = this.ListenerKey,
                    DefaultData = new Dictionary<string, string>()
                },
                ConnectionOption = new ConnectionOption()
                {
                    IsMulti = true,
                    DefaultId = "0x50",
                    SerialPortOption = new SerialPortOption()
                    {
                        DefaultBaud = 115200,
                        SupportBauds = this.Bauds
                    }
                },
                SearcherOption = new SearcherOption()
                {
                    Bauds = this.Bauds,
                    ProtocolResolverType = this.ProtocolResolverType,
                    DataProcessorType = this.DataProcessorType,
                    ListenerKey = ListenerKey
                },
                Searcher = new SPModbus16Searcher(),
                RecorderList = this.GetRecorders(),
                ViewContainerConfig = GetViewContainerConfig(),
                ConfiguratorType = this.ConfiguratorType,
                IapUpgradeOption = new SensorUpgradeWindowOption(){
                    UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                    RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}"
                },
                ReadCmdList = new List<CmdBean>(){
                    new CmdBean(){
                        // The only read command in ReadCmdList. It is flagged sendHex, and its
                        // address and CRC16 parts are placeholders, so the template itself fixes
                        // no device address or checksum.
                        sendData = "${ADDR} 03 00 A0 00 30 ${CRC16}",
                        sendHex = true
                    }
                }
            };
        }
        
        /// <summary>
        /// 记录器
        /// </summary>
        /// <returns></returns>
        private List<AbsRecorder> GetRecorders()
        {
            // Creates a new list and new recorder objects on every call, so option trees from
            // separate GetSensorOption calls never share a recorder.
            List<AbsRecorder> recorders = new List<AbsRecorder>();
            // Each recorder gets its own RecordConfig object, but both set RecordKeys to the same
            // Keys field. A change to Keys therefore changes the channels of the text and CSV
            // outputs together.
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            // The CSV recorder is set up the same way as the text recorder above. With both in the
            // list, the returned RecorderList holds two entries, text first.
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            return recorders;
        }

        /// <summary>
        /// 视图容器
        /// </summary>
        /// <returns></returns>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList is filled by a nested collection initializer with no "new". Each
            // element is added to the list the ViewContainerOption already holds, so that property
            // must be non-null after construction, or the Add calls throw NullReferenceException.
            // The five views are added in this order: a DataGridView, a MoreSensorGridView, a
            // ConfigurableChartView, the Unity3DModelView instance and a UOriginalDataView.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new DataGridView(){
                        // Items is the full 13-entry Keys list with Cols = 5. If the grid fills
                        // row by row, this gives rows of 5, 5 and 3 cells.
                        DataGridViewOption = new DataGridViewOption(){
                            Title = AppStrings.MainTips.ToString(),
                            Cols = 5,
                            Items = Keys
                        }
                    },
                    new MoreSensorGridView(){
                        Title = AppStrings.DataListTips.ToString(),
                        ColumnsItems = this.Keys
                    },
                    new ConfigurableChartView(){
                        ConfigurableChartViewOption = new ConfigurableChartViewOption(){
                            Title = AppStrings.GraphTips.ToString(),
                            DefinKeys = new List<ConfigurableChartLine>(){
                                new ConfigurableChartLine(){
                                    // DefinKeys lists twelve lines: every channel in Keys except
                                    // temperature T. Temperature appears in the grids and
                                    // recorders but is not among the chart lines defined here.
                                    Key=ZalneTecKey.AccX,
                                    Name = AppStrings.AccX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AccY,
                                    Name = AppStrings.AccY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AccZ,
                                    Name = AppStrings.AccZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AsX,
                                    Name = AppStrings.AsX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AsY,
                                    Name = AppStrings.AsY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AsZ,
                                    Name = AppStrings.AsZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AngleX,
                                    Name = AppStrings.AngleX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AngleY,
                                    Name = AppStrings.AngleY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.AngleZ,
                                    Name = AppStrings.AngleZ.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.HX,
                                    Name = AppStrings.HX.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.HY,
                                    Name = AppStrings.HY.ToString()
                                },
                                new ConfigurableChartLine(){
                                    Key=ZalneTecKey.HZ,
                                    Name = AppStrings.HZ.ToString()
                                },
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                 {
                                    // Four charts follow, one for each three-axis group
                                    // (acceleration, angular velocity, angle, magnetic field).
                                    // Each keeps 500 points (DotCount), and each uses the same
                                    // text for ChartName and VerticalTitle, with time on the
                                    // horizontal axis. Their Lines are new ConfigurableChartLine
                                    // objects that repeat the keys and names from DefinKeys rather
                                    // than reusing those objects. A renamed or added channel must
                                    // therefore be changed here, in DefinKeys and in Keys.
                                    ChartName=AppStrings.AccelerationTips.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccX,Name = AppStrings.AccX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccY,Name = AppStrings.AccY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AccZ,Name = AppStrings.AccZ.ToString()},
                                    }
                                 },
                                 new ConfigurableChartItemViewOption(){
                                    ChartName=AppStrings.AngularVelocityTips.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsX,Name = AppStrings.AsX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsY,Name = AppStrings.AsY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AsZ,Name = AppStrings.AsZ.ToString()},
                                    }
                                 },
                                 new ConfigurableChartItemViewOption(){
                                    ChartName=AppStrings.Angle.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.Angle.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleX,Name = AppStrings.AngleX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleY,Name = AppStrings.AngleY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.AngleZ,Name = AppStrings.AngleZ.ToString()},
                                    }
                                 },
                                 new ConfigurableChartItemViewOption(){
                                    ChartName=AppStrings.MagneticFieldTips.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.MagneticFieldTips.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HX,Name = AppStrings.HX.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HY,Name = AppStrings.HY.ToString()},
                                        new ConfigurableChartLine(){Key=ZalneTecKey.HZ,Name = AppStrings.HZ.ToString()}
                                    }
                                 }
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()
                }
            };
        }
    }
}
