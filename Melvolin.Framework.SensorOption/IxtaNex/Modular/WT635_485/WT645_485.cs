/*
 * Describes one sensor model to the framework as a single ZalneTecOption bundle. The bundle covers
 * its protocol and data-processing types, serial connection and device search settings, readout
 * commands, recorders and the set of data views. GetSensorOption is the only public entry point;
 * it builds every part fresh on each call and draws on the private GetRecorders and
 * GetViewContainerConfig helpers. The class fields act as the shared source of the values that
 * appear in more than one part: Bauds, Keys, ListenerKey and the resolver and processor types.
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
using Melvolin.IxtaNex.Modular.WT645_485.Controls;

namespace Melvolin.IxtaNex.Modular.WT635_485
{
    /// <summary>
    /// ISensor implementation that holds no runtime state beyond its field initialisers, so a call
    /// to GetSensorOption depends only on these fields.
    /// </summary>
    public class WT645_485 : ISensor
    {
        /// <summary>
        /// Copied into ZalneTecOption.Model as the model name of the returned option.
        /// </summary>
        public String Model = "WT645-485";
        /// <summary>
        /// Single supported baud rate; this same list object goes to both the connection option and
        /// the searcher option, and DefaultBaud in GetSensorOption repeats the value 230400
        /// separately, so the two must be kept in step by hand.
        /// </summary>
        private List<int> Bauds = new List<int>(new int[] { 230400 });
        /// <summary>
        /// Passed unchanged to both DeviceOption and SearcherOption, so a device found by the
        /// searcher and a configured device carry the same key.
        /// </summary>
        public String ListenerKey = "31";
        /// <summary>
        /// Resolver type stored as a Type rather than an instance; it is handed to both
        /// DeviceOption and SearcherOption, and replacing it here changes both.
        /// </summary>
        private Type ProtocolResolverType = typeof(Modbus16WT645ProtocolResolver);
        /// <summary>
        /// Like the resolver, this processor type is given to both the device option and the
        /// searcher option.
        /// </summary>
        private Type DataProcessorType = typeof(WT645_485DataProcessor);
        /// <summary>
        /// Only reaches the framework through ZalneTecOption.ConfiguratorType.
        /// </summary>
        private Type ConfiguratorType = typeof(WT645_485Configurator);
        /// <summary>
        /// Full list of readable values (29 entries) with display names from AppStrings and unit
        /// suffixes; entries with no Suffix set leave it at the CalcOption default. This one list
        /// object is assigned to both recorders, the data grid and the multi-sensor grid, so adding
        /// or removing a key here changes all of them at once.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>{
            new CalcOption(){Key=WT645_SensorKey.ChipTime,Name=AppStrings.ChipTime.ToString(), },
            new CalcOption(){Key=WT645_SensorKey.AccX,Name=AppStrings.AccX.ToString(),Suffix="g"},
            new CalcOption(){Key=WT645_SensorKey.AccY,Name=AppStrings.AccY.ToString(),Suffix="g"},
            new CalcOption(){Key=WT645_SensorKey.AccZ,Name=AppStrings.AccZ.ToString(),Suffix="g"},
            new CalcOption(){Key=WT645_SensorKey.AsX,Name=AppStrings.AsX.ToString(),Suffix="°/s"},
            new CalcOption(){Key=WT645_SensorKey.AsY,Name=AppStrings.AsY.ToString(),Suffix="°/s"},
            new CalcOption(){Key=WT645_SensorKey.AsZ,Name=AppStrings.AsZ.ToString(),Suffix="°/s"},
            new CalcOption(){Key=WT645_SensorKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix="°"},
            new CalcOption(){Key=WT645_SensorKey.AngleY,Name=AppStrings.AngleY.ToString(),Suffix="°"},
            new CalcOption(){Key=WT645_SensorKey.AngleZ,Name=AppStrings.AngleZ.ToString(),Suffix="°"},
            new CalcOption(){Key=WT645_SensorKey.EncoderA,Name=AppStrings.EncoderA.ToString(),Suffix=""},
            new CalcOption(){Key=WT645_SensorKey.EncoderB,Name=AppStrings.EncoderB.ToString(),Suffix=""},
            new CalcOption(){Key=WT645_SensorKey.XComponent,Name=AppStrings.XComponent.ToString(),Suffix=""},
            new CalcOption(){Key=WT645_SensorKey.YComponent,Name=AppStrings.YComponent.ToString(),Suffix=""},
            new CalcOption(){Key=WT645_SensorKey.ZComponent,Name=AppStrings.ZComponent.ToString(),Suffix=""},
            new CalcOption(){Key=WT645_SensorKey.T,Name=AppStrings.T.ToString(),Suffix="℃"},
            new CalcOption(){Key=WT645_SensorKey.Lon,Name=AppStrings.Lon.ToString(), },
            new CalcOption(){Key=WT645_SensorKey.Lat,Name=AppStrings.Lat.ToString(), },
            new CalcOption(){Key=WT645_SensorKey.GPSV,Name=AppStrings.GPSV.ToString(),Suffix="km/h"},
            new CalcOption(){Key=WT645_SensorKey.GPSYaw,Name=AppStrings.GPSYaw.ToString(),Suffix="°"},
            new CalcOption(){Key=WT645_SensorKey.GPSHeight,Name=AppStrings.GPSHeight.ToString(),Suffix="m"},
            new CalcOption(){Key=WT645_SensorKey.SN,Name=AppStrings.SN.ToString(), },
            new CalcOption(){Key=WT645_SensorKey.PDOP,Name=AppStrings.PDOP.ToString()},
            new CalcOption(){Key=WT645_SensorKey.HDOP,Name=AppStrings.HDOP.ToString()},
            new CalcOption(){Key=WT645_SensorKey.VDOP,Name=AppStrings.VDOP.ToString()},
            new CalcOption(){Key=WT645_SensorKey.DiffYaw,Name=AppStrings.DiffYaw.ToString(),Suffix="°" },
            new CalcOption(){Key=WT645_SensorKey.RtkRStatus,Name=AppStrings.RtkRStatus.ToString() },
            new CalcOption(){Key=WT645_SensorKey.RtkMStatus,Name=AppStrings.RtkMStatus.ToString(), },
            new CalcOption(){Key=WT645_SensorKey.Net4gStatus,Name=AppStrings.Net4gStatus.ToString() },
        };


        /// <summary>
        /// Assembles and returns a new ZalneTecOption on every call. Every nested option, the
        /// searcher instance and the recorders are newly created each time, so callers do not
        /// receive shared objects from earlier calls, except the Keys and Bauds lists, which are
        /// the same field instances each time.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DefaultData is an empty dictionary, so this model supplies no default values here.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey,
                DefaultData = new Dictionary<String, String>
                {

                },

            };

            // IsMulti is true and DefaultId is given as the hex string "0x50" rather than a
            // number, so the connection layer receives the address as text.
            var connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 230400,
                    SupportBauds = Bauds,
                },
            };


            // A new searcher instance is created per call and stored as the AbsSearcher base type
            // that ZalneTecOption.Searcher expects.
            var searcher = (AbsSearcher)new SPModbus16Searcher();
            // Reuses the class fields, so the searcher tries exactly the bauds in Bauds, which
            // here is only 230400.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = this.ProtocolResolverType,
                DataProcessorType = this.DataProcessorType,
                ListenerKey = this.ListenerKey,
            };

            // Each call builds two new recorder objects that record the Keys list.
            var recorders = GetRecorders();

            // Built last among the parts; the helper creates all its view objects on every call.
            var viewContainerConfig = GetViewContainerConfig();

            // The two commands are hex-byte templates that contain ${ADDR} and ${CRC16}
            // placeholders instead of a fixed device address or checksum, so one template works
            // for any device address.
            var chipUpgradeConfig = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
                RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
            };
            // Combines the parts built above; the read command list is created inline here rather
            // than from a field.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType=ConfiguratorType,
                IapUpgradeOption=chipUpgradeConfig,
                ReadCmdList=new List<CmdBean>()
                {
                    new CmdBean(){
                        // Same template form as the upgrade commands, with sendHex set to true so
                        // the string is treated as hex bytes rather than plain text.
                        sendData="${ADDR} 03 00 5E 00 31 ${CRC16}",
                        sendHex=true
                    }
                }
            };

        }
        /// <summary>
        /// Returns a new list holding a text recorder and a CSV recorder, in that order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            var recorders = new List<AbsRecorder>();
            // Each recorder gets its own RecordConfig, but both RecordKeys point to the same Keys
            // list object.
            recorders.Add(new TextRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            // Same key list as the text recorder, so both output formats are asked for the same 29
            // values.
            recorders.Add(new CsvRecorder() { RecordConfig = new RecordConfig() { RecordKeys = Keys } });
            // The caller receives the list directly; nothing else keeps a reference to it.
            return recorders;
        }
        /// <summary>
        /// Builds the view layout: a main angle display, a data grid, a multi-sensor grid, a
        /// configurable chart view, a GPS map, a 3D model view and a raw data view, added in that
        /// order.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            // DataViewList = { ... } has no new, so C# calls Add on the list that
            // ViewContainerOption already holds. If that property were null, this initializer
            // would throw a NullReferenceException.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new TitMainView()
                    {
                        // The main view shows only the three angle keys and builds its own
                        // CalcOption objects for them rather than reusing entries from Keys, so
                        // label or suffix changes must be made in both places.
                        TitMainViewOption=new TitMainViewOption()
                        {
                            Protocol=ZalneTecProtocol.MODBUS16,
                            Title=AppStrings.MainTips.ToString(),
                            Items=new List<CalcOption>
                            {
                                new CalcOption(){Key=WT645_SensorKey.AngleX,Name=AppStrings.AngleX.ToString(),Suffix="°"},
                                new CalcOption(){Key=WT645_SensorKey.AngleY,Name=AppStrings.AngleY.ToString(),Suffix="°"},
                                new CalcOption(){Key=WT645_SensorKey.AngleZ,Name=AppStrings.AngleZ.ToString(),Suffix="°"},
                            },
                        },
                    },
                    new DataGridView()
                    {
                        DataGridViewOption=new DataGridViewOption()
                        {
                            Title=AppStrings.DataTips.ToString(),
                            Cols=4,
                            Items=Keys
                        }
                    },
                    new MoreSensorGridView()
                    {
                        Title=AppStrings.DataListTips.ToString(),
                        ColumnsItems=Keys
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption()
                        {
                            Title=AppStrings.GraphTips.ToString(),
                            DefinKeys=new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AccX,Name=AppStrings.AccX.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AccY,Name=AppStrings.AccY.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AccZ,Name=AppStrings.AccZ.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AsX,Name=AppStrings.AsX.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AsY,Name=AppStrings.AsY.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AsZ,Name=AppStrings.AsZ.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AngleX,Name=AppStrings.AngleX.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AngleY,Name=AppStrings.AngleY.ToString() },
                                new ConfigurableChartLine(){Key=WT645_SensorKey.AngleZ,Name=AppStrings.AngleZ.ToString() },
                            },
                            Items=new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // Each of the three charts (acceleration, angular velocity,
                                    // angle) keeps DotCount 500 and uses the time label on its
                                    // horizontal axis; each holds three of the nine DefinKeys
                                    // lines as new ConfigurableChartLine objects. The GPS map gets
                                    // only a title. The 3D model view is obtained through a static
                                    // GetInstance call with an empty option object instead of a
                                    // constructor. The raw data view is added with no options.
                                    ChartName=AppStrings.AccelerationTips.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.AccelerationTips.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AccX,Name=AppStrings.AccX.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AccY,Name=AppStrings.AccY.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AccZ,Name=AppStrings.AccZ.ToString() },
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName=AppStrings.AngularVelocityTips.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.AngularVelocityTips.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AsX,Name=AppStrings.AsX.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AsY,Name=AppStrings.AsY.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AsZ,Name=AppStrings.AsZ.ToString() },
                                    }
                                },
                                new ConfigurableChartItemViewOption()
                                {
                                    ChartName=AppStrings.Angle.ToString(),
                                    DotCount=500,
                                    VerticalTitle=AppStrings.Angle.ToString(),
                                    HorizontalTitle=AppStrings.TimeTips.ToString(),
                                    Lines=new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AngleX,Name=AppStrings.AngleX.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AngleY,Name=AppStrings.AngleY.ToString() },
                                        new ConfigurableChartLine(){Key=WT645_SensorKey.AngleZ,Name=AppStrings.AngleZ.ToString() },
                                    }
                                },
                            }
                        }
                    },
                    new UGPSMapView()
                    {
                        GpsMapViewOption=new GpsMapViewOption()
                        {
                            Title=AppStrings.MapTips.ToString()
                        }
                    },
                   
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()
                    {

                    }),
                     new UOriginalDataView(),

                }
            };
        }



    }



}
