/*
 * Describes the WTLC01 sensor to the host as one ZalneTecOption. GetSensorOption builds device,
 * serial-connection, searcher, recorder, view, menu and upgrade settings and returns them
 * together. The resolver type, processor type, listener key "2E" and baud list are each passed to
 * both the device or connection options and the searcher options, so these copies must be changed
 * together. GetRecorders and GetViewContainerConfig run on every GetSensorOption call, so each
 * returned option gets new recorder and view objects.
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.WTLC01.Controls;
using Melvolin.IxtaNex.Modular.WTLC01.DataView;

namespace Melvolin.IxtaNex.Modular.WTLC01
{
    public class WTLC01 : ISensor
    {
        public string Model = "WTLC01";

        /// <summary>
        /// The only supported baud rate. The connection's SupportBauds and the searcher's Bauds
        /// both use this one list.
        /// </summary>
        private List<int> Bauds = new List<int> { 115200 };
        private Type ProtocolResolverType = typeof(WTLCProtocolResolver);
        public Type DataProcessorType = typeof(WTLCDataProcessor);

        public Type ConfiguratorType = typeof(WTLC01Configurator);

        /// <summary>
        /// 要导出的数据项
        /// </summary>
        private List<CalcOption> Keys = new List<CalcOption> {
              new CalcOption()
            {
                // Exports a single value, the GPSYaw reading, labelled with the localized angle
                // text and shown with a degree suffix.
                Key=ZalneTecKey.GPSYaw,Name=AppStrings.Angle.ToString(),Suffix="°"
            }
        };



        /// <summary>
        /// Builds a text recorder and a CSV recorder. Both get the same Keys list, so they record
        /// the same single angle column.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {
            var recorders = new List<AbsRecorder>();
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig()
                {
                    RecordKeys = Keys
                }
            });

            return recorders;
        }

        private ViewContainerOption GetViewContainerConfig()
        {

            // DataViewList has no "new" here, so the collection initializer calls Add on the list
            // that ViewContainerOption already creates. The WTLC01 view is added first, then the
            // raw-data view.
            return new ViewContainerOption()
            {
                DataViewList =
                {
                   
                    new UWTLC01DataView(),
                    new UOriginalDataView()
                }
            };
        }

        public ZalneTecOption GetSensorOption()
        {
            // The ListenerKey must match the one in searcherOption below. Otherwise the searcher
            // and the device would listen for different keys.
            var deviceMelvolinOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "2E",
            };


            var connectorMelvolinOption = new ConnectionOption()
            {
                IsMulti = false,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };
            var serialPortWTLC01Searcher = new SPMelvolinLC01Searcher();
            // Repeats the device's resolver type, processor type and listener key, so the searcher
            // decodes data the same way as the connected device.
            var searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "2E"
            };
            var recorders = GetRecorders();
            var viewContainerConfig = GetViewContainerConfig();

            var menuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };

            var iapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00"
            };


            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceMelvolinOption,
                ConnectionOption = connectorMelvolinOption,
                SearcherOption = searcherOption,
                Searcher = serialPortWTLC01Searcher,
                RecorderList = recorders,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = iapUpgradeOption
            };
        }
    }
}
