/*
 * Assembles the full runtime configuration for one HWT905-422 sensor model and returns it from
 * GetSensorOption as a single ZalneTecOption. GetSensorOption builds the device, serial
 * connection, search, menu and upgrade options itself, and calls GetRecorder and
 * GetViewContainerConfig for the recorder and the set of data views. The fields act as shared
 * inputs: the Bauds list and the resolver and processor types feed both the connection and search
 * options, and Keys feeds the recorder. No result is cached, so each call to GetSensorOption
 * builds a fresh set of option objects.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.IxtaNex.Modular.JY901.Controls;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;

namespace Melvolin.IxtaNex.Modular.JY901
{
    /// <summary>
    /// Describes the HWT905-422 model for the monitoring tool. GetSensorOption gathers the
    /// protocol, serial rates, search settings, recorder, views, menu and upgrade commands into one
    /// ZalneTecOption.
    /// </summary>
    public class HWT905_422 : ISensor
    {
        /// <summary>型号名</summary>
        public string Model = "HWT905-422";
        /// <summary>
        /// Baud rates offered for this model, in ascending order from 4800 to 230400 (seven
        /// entries). The same list object is given to both SerialPortOption.SupportBauds and
        /// SearcherOption.Bauds in GetSensorOption. Adding or removing a rate here therefore
        /// changes the manual connection choices and the search settings together.
        /// </summary>
        private List<int> Bauds = new List<int> {
            4800,
            9600,
            19200,
            38400,
            57600,
            115200,
            230400
        };
        /// <summary>
        /// The three types are stored as Type objects rather than instances and are passed along
        /// unchanged. GetSensorOption gives the resolver and processor types to both DeviceOption
        /// and SearcherOption, so a changed type here applies to both paths.
        /// </summary>
        private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);
        /// <summary>
        /// Model-specific data processor, in contrast to the shared resolver and configurator types
        /// on the neighbouring lines.
        /// </summary>
        private Type DataProcessorType = typeof(HWT905_422DataProcessor);
        /// <summary>
        /// Only reaches ZalneTecOption.ConfiguratorType; neither DeviceOption nor SearcherOption
        /// receives it.
        /// </summary>
        private Type ConfiguratorType = typeof(JY901Configurator);



        /// <summary> 设置保留项 </summary>
        private List<CalcOption> Keys = new List<CalcOption>
        {
            new CalcOption(){Key = ZalneTecKey.ChipTime,Name = "片上时间"},
            new CalcOption(){Key = ZalneTecKey.AccX,Name="加速度X",Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AccY,Name="加速度Y",Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AccZ,Name="加速度Z",Suffix = "g"},
            new CalcOption(){Key = ZalneTecKey.AsX,Name="角速度X",Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AsY,Name="角速度Y",Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AsZ,Name="角速度Z",Suffix = "°/s"},
            new CalcOption(){Key = ZalneTecKey.AngleX,Name="角度X",Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.AngleY,Name="角度Y",Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.AngleZ,Name="角度Z",Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.HX,Name="磁场X",Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.HY,Name="磁场Y",Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.HZ,Name="磁场Z",Suffix = "ʯt"},
            new CalcOption(){Key = ZalneTecKey.T,Name="温度",Suffix = "℃"},
            new CalcOption(){Key = ZalneTecKey.P,Name="气压",Suffix = "Pa"},
            new CalcOption(){Key = ZalneTecKey.H,Name="高度",Suffix = "m"},
            new CalcOption(){Key = ZalneTecKey.Lon,Name="经度"},
            new CalcOption(){Key = ZalneTecKey.Lat,Name="纬度"},
            new CalcOption(){Key = ZalneTecKey.GPSV,Name="GPS地速",Suffix = "km"},
            new CalcOption(){Key = ZalneTecKey.GPSYaw,Name="GPS航向",Suffix = "°"},
            new CalcOption(){Key = ZalneTecKey.GPSHeight,Name="GPS高度",Suffix = "m"},
            new CalcOption(){Key = ZalneTecKey.SN,Name="卫星数"},
            new CalcOption(){Key = ZalneTecKey.PDOP,Name="定位精度"},
            new CalcOption(){Key = ZalneTecKey.HDOP,Name="水平定位精度"},
            new CalcOption(){Key = ZalneTecKey.VDOP,Name="垂直定位精度"}
        };

        /// <summary>
        /// Builds a new TextRecorder on every call, configured to record the 25 entries of Keys,
        /// from ChipTime through VDOP.
        /// </summary>
        private AbsRecorder GetRecorder()
        {
            TextRecorder recorder = new TextRecorder();
            // The Keys list itself is assigned, not a filtered copy, so the recorded fields and
            // their display names and suffixes follow Keys exactly.
            recorder.RecordConfig = new RecordConfig() { RecordKeys = Keys };
            return recorder;
        }

        /// <summary>
        /// 设置数据图显示界面
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()    
        {
            // DataViewList is filled with a nested collection initializer, without new, so C#
            // calls Add on the list that ViewContainerOption already holds. That list must
            // therefore exist after construction, or this initializer throws. Views are added in
            // the order main readout, data table, charts, map, 3D model, raw data.
            return new ViewContainerOption
            {
                DataViewList =
                {
                    new TitMainView
                    {
                        // The main readout shows only the three angles and uses the Melvolin protocol.
                        TitMainViewOption = new TitMainViewOption
                        {
                            Protocol = ZalneTecProtocol.MelvolinProtocol,
                            Title = "主界面",
                            Items = new List<CalcOption>
                            {
                                new CalcOption { Key = ZalneTecKey.AngleX, Name = "角度X", Suffix = "°" },
                                new CalcOption { Key = ZalneTecKey.AngleY, Name = "角度Y", Suffix = "°" },
                                new CalcOption { Key = ZalneTecKey.AngleZ, Name = "角度Z", Suffix = "°" }
                            }
                        }
                    },
                    new TitDataView
                    {
                        TitDataViewOption = new TitDataViewOption
                        {
                            Title = "数据",
                        }
                    },
                    new ConfigurableChartView
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption{
                            Title="曲线图",
                            DefinKeys = new List<ConfigurableChartLine> {
                                new ConfigurableChartLine{ Key = ZalneTecKey.AccX, Name = "加速度X" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AccY, Name = "加速度Y" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AccZ, Name = "加速度Z" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AsX, Name = "角速度X" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AsY, Name = "角速度Y" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AsZ, Name = "角速度Z" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AngleX, Name = "角度X" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AngleY, Name = "角度Y" },
                                new ConfigurableChartLine { Key = ZalneTecKey.AngleZ, Name = "角度Z" },
                                new ConfigurableChartLine { Key = ZalneTecKey.HX, Name = "磁场X" },
                                new ConfigurableChartLine { Key = ZalneTecKey.HY, Name = "磁场Y" },
                                new ConfigurableChartLine { Key = ZalneTecKey.HZ, Name = "磁场Z" }

                            },
                            Items = new List<ConfigurableChartItemViewOption>
                            {
                                new ConfigurableChartItemViewOption
                                {
                                    // Each of the four charts below shows three axes of one
                                    // quantity with DotCount 500. The 3 lines × 4 charts give
                                    // exactly the 12 keys listed in DefinKeys above. A new chart
                                    // line should normally be added to DefinKeys as well to keep
                                    // the two lists matched.
                                    ChartName = "加速度",
                                    DotCount = 500,
                                    VerticalTitle = "加速度",
                                    HorizontalTitle = "时间",
                                    Lines= new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{ Key = ZalneTecKey.AccX, Name = "加速度X" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AccY, Name = "加速度Y" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AccZ, Name = "加速度Z" }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = "角速度",
                                    DotCount = 500,
                                    VerticalTitle = "角速度",
                                    HorizontalTitle = "时间",
                                    Lines= new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{ Key = ZalneTecKey.AsX, Name = "角速度X" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AsY, Name = "角速度Y" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AsZ, Name = "角速度Z" }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = "角度",
                                    DotCount = 500,
                                    VerticalTitle = "角度",
                                    HorizontalTitle = "时间",
                                    Lines= new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{ Key = ZalneTecKey.AngleX, Name = "角度X" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AngleY, Name = "角度Y" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.AngleZ, Name = "角度Z" }
                                    }
                                },
                                new ConfigurableChartItemViewOption
                                {
                                    ChartName = "磁场",
                                    DotCount = 500,
                                    VerticalTitle = "磁场",
                                    HorizontalTitle = "时间",
                                    Lines= new List<ConfigurableChartLine>
                                    {
                                        new ConfigurableChartLine{ Key = ZalneTecKey.HX, Name = "磁场X" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.HY, Name = "磁场Y" },
                                        new ConfigurableChartLine { Key = ZalneTecKey.HZ, Name = "磁场Z" }
                                    }
                                }
                            }

                        }
                    },
                    new UGPSMapView
                    {
                        GpsMapViewOption = new GpsMapViewOption
                        {
                            Title="地图"
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()
                }
            };
        }

        /// <summary>
        /// Single public entry point. It builds every part from the fields and the two private
        /// helpers, then packs them into one ZalneTecOption. Repeated calls return separate
        /// objects, except that the Bauds list and Keys list instances are reused.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // DeviceOption and the SearcherOption below carry the same resolver type, processor
            // type and listener key "51_0". Change them together so a device opened directly and
            // one set up through search are configured alike.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };

            // The default rate 9600 is the second entry of Bauds, so the default is one of the
            // supported choices. A new default should also be present in Bauds.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption { DefaultBaud = 9600, SupportBauds = Bauds }
            };

            // The searcher instance and its settings are created separately and both are placed in
            // the result, as Searcher and SearcherOption.
            AbsSearcher searcher = new SPMelvolinSearcher();
            // Mirrors DeviceOption's resolver, processor and listener key, and adds the full Bauds
            // list as the rates for the search.
            SearcherOption searcherConfig = new SearcherOption
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0"
            };
            // Both helpers are invoked on every call, so the recorder and each view object are new
            // for each returned option.
            AbsRecorder recorder = GetRecorder();
            // Returns the six views in the fixed order set in GetViewContainerConfig.
            ViewContainerOption viewConfig = GetViewContainerConfig();

            // Only the IapUpdateVisble flag is set here. It is false for this model, while an
            // upgrade option is still built below and included in the result.
            MenuOption menu = new MenuOption()
            {
                IapUpdateVisble = false,
            };

            // Unlock and restart commands are given as space-separated hexadecimal byte strings,
            // five bytes each, and are stored as text for the upgrade window.
            SensorUpgradeWindowOption upgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // Each local built above is copied into its matching property. ConfiguratorType is
            // passed as a Type, the same way as the resolver and processor types.
            return new ZalneTecOption()
            {
                Model = this.Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherConfig,
                Searcher = searcher,
                AbsRecorder = recorder,
                ViewContainerConfig = viewConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menu,
                IapUpgradeOption = upgradeOption,
            };
        }
    }
}
