/*
 * Builds the full set of settings for one serial sensor model: GetSensorOption gathers device,
 * serial-connection, search, recording, view, menu and upgrade settings into one ZalneTecOption.
 * Shared fields feed several of these parts, so the connection, the searcher and the device use
 * the same baud list, resolver type and processor type. The Keys list drives both the recorder and
 * the grid view. GetRecorder and GetViewContainerConfig are helpers that GetSensorOption calls
 * once each, and they return new objects on every call.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JY901.Controls;
using System;
using System.Collections.Generic;

namespace Melvolin.Framework.SensorOption.CP.Pridavex
{
    public class PridavexSINRT_232 : ISensor
    {
        /// <summary>
        /// This is a public field, so callers can change it before GetSensorOption copies it into
        /// the returned option's Model.
        /// </summary>
        public string Model = "PridavexSINRT-232";

        /// <summary>
        /// The list is handed to both the serial connection's supported bauds and the searcher's
        /// bauds, so editing it changes both. It holds seven rates in ascending order, from 4800 to
        /// 230400.
        /// </summary>
        private List<int> Bauds = new List<int>() { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
        /// <summary>
        /// Types are stored here, not instances. The same resolver and processor types go to both
        /// DeviceOption and SearcherOption, so a device found by search and a connected device
        /// parse data the same way.
        /// </summary>
        private Type ProtocolResolverType = typeof(PridavexSINRTProtocolResolver);
        private Type DataProcessorType = typeof(PridavexSINRTDataProcessor);
        private Type ConfiguratorType = typeof(JY901Configurator);

        /// <summary>
        /// This one list is used as the recorder's RecordKeys and as the grid's Items. Adding a key
        /// here adds it to both. The chart lines are listed separately in GetViewContainerConfig
        /// and need their own matching edit.
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption>()
        {
            new CalcOption(){Key = ZalneTecKey.AngleX,Name="角度X",Suffix="°"},
            new CalcOption(){Key = ZalneTecKey.AngleY,Name="角度Y",Suffix="°"},
        };

        /// <summary>
        /// A new TextRecorder is created on each call, so two GetSensorOption calls never share a
        /// recorder.
        /// </summary>
        private AbsRecorder GetRecorder()
        {
            var recorder = new TextRecorder();
            recorder.RecordConfig = new RecordConfig()
            {
                RecordKeys = Keys,
            };
            return recorder;
        }

        /// <summary>
        /// The view list holds four views: a grid, a configurable chart, a 3D model view and a
        /// raw-data view.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {
            return new ViewContainerOption()
            {
                DataViewList =
                {
                    new DataGridView()
                    {
                        // The grid shows the same Keys list that the recorder records.
                        DataGridViewOption=new DataGridViewOption()
                        {
                            Title="主界面",
                            Cols=2,
                            Items=Keys,
                        }
                    },
                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption = new ConfigurableChartViewOption()
                        {
                            Title = "曲线图",
                            DefinKeys=new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine(){Key = ZalneTecKey.AngleX, Name = "角度X"},
                                new ConfigurableChartLine(){Key = ZalneTecKey.AngleY, Name = "角度Y"},
                            },
                            Items = new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption()
                                {
                                    // Each chart item lists its own lines, separate from
                                    // DefinKeys, so both lists must be edited together when a key
                                    // is added.
                                    ChartName = "角度",
                                    DotCount = 500,
                                    VerticalTitle = "角度",
                                    HorizontalTitle = "时间",
                                    Lines = new List<ConfigurableChartLine>()
                                    {
                                        new ConfigurableChartLine(){Key = ZalneTecKey.AngleX, Name = "角度X"},
                                        new ConfigurableChartLine(){Key = ZalneTecKey.AngleY, Name = "角度Y"},
                                    }
                                },
                            }
                        }
                    },
                    Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                    new UOriginalDataView()
                }
            };
        }

        public ZalneTecOption GetSensorOption()
        {
            // ListenerKey has the same value here and in searcherOption below. Changing only one
            // would leave the device and the searcher with different keys.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };
            // DefaultBaud 9600 is one of the rates in Bauds.
            var connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud =9600,
                    SupportBauds = Bauds,
                },
            };

            // A new searcher instance is made on each call.
            AbsSearcher searcher = new SPMelvolinSearcher();
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "51_0",
            };

            var Recorder = GetRecorder();
            var viewContainerConfig = GetViewContainerConfig();

            var menuOption = new Melvolin.IxtaNex.Core.Modular.Menu.Entity.MenuOption()
            {
                IapUpdateVisble = false
            };

            // Both commands are written as space-separated hex byte strings.
            var iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };

            // The returned object gathers every part built above. Its Model comes from the public
            // field at the time of this call.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = searcher,
                AbsRecorder = Recorder,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption,
            };
        }
    }
}
