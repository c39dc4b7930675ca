/*
 * Describes one CAN-connected angle sensor model to the host framework by building a single
 * ZalneTecOption on each call to GetSensorOption. The baud list, protocol resolver type and data
 * processor type are shared by the device, connection and searcher settings. The Keys list is
 * shared by the recorders and the data grids, so the same four measured values are stored and
 * shown. The recorders, views, searcher and option objects are created anew on every call, and no
 * other call has to come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.SensorOption;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
namespace Melvolin.IxtaNex.Modular.JYME02CAN
{
    /// <summary>
    /// Sensor definition for the JY-ME02-CAN. GetSensorOption is its only public entry point, and
    /// it gathers connection, search, recording, view and upgrade settings into one
    /// ZalneTecOption.
    /// </summary>
    public class JY_ME02_CAN : ISensor
    {
        /// <summary>
        /// 型号
        /// </summary>
        public string Model = "JY-ME02-CAN";
        /// <summary>
        /// Holds the one supported rate, 230400. The same list instance becomes both the
        /// connection's SupportBauds and the searcher's Bauds, and Bauds.First() supplies the
        /// default rate, so this list must never be empty or GetSensorOption throws.
        /// </summary>
        List<int> Bauds { get; set; } = new List<int> {
            230400
        };


        /// <summary>
        /// Passed unchanged to both the device option and the searcher option, so search and normal
        /// connection decode frames with the same resolver.
        /// </summary>
        Type ProtocolResolverType { get; set; } = typeof(MelvolinCanProtocolResolver);

        /// <summary>
        /// 数据处理器
        /// </summary>
        public Type DataProcessorType = typeof(JY_ME02_CAN_DataProcessor);
        /// <summary>
        /// Handed over as a Type, not an instance, so whatever reads
        /// ZalneTecOption.ConfiguratorType decides when to create the configurator.
        /// </summary>
        public Type ConfiguratorType = typeof(Melvolin.IxtaNex.Modular.JYME02CAN.Controls.JY_ME02_CANConfigurator);

        /// <summary>
        /// Four values (Angle, NumberTurns, AngleSpeed, Temperature), each with a display name and
        /// unit suffix. The display names come from AppStrings and are evaluated once, when this
        /// instance is constructed. One list instance is shared by both recorders and both grid
        /// views, so a change here alters every one of them. The Key strings must match the keys
        /// the chart lines use.
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>() {
                    new CalcOption(){ Key = "Angle", Name = AppStrings.Angle.ToString(), Suffix = "°" }
                    ,new CalcOption(){Key = "NumberTurns", Name = AppStrings.RotationsTips.ToString(), Suffix = "" }
                    ,new CalcOption(){ Key = "AngleSpeed", Name = AppStrings.AngularVelocityTips.ToString(), Suffix = "°/S" }
                    ,new CalcOption(){Key = "Temperature", Name = AppStrings.T.ToString(), Suffix = "°C" }
                };
        /// <summary>
        /// 获取存储器
        /// </summary>
        /// <returns></returns>
        List<AbsRecorder> GetRecorders()
        {
            // Builds two recorders, text and CSV. Each gets its own RecordConfig, but both point
            // at the same Keys list and so record the same four columns.
            return new List<AbsRecorder>() {
                new TextRecorder(){ RecordConfig = new RecordConfig(){ RecordKeys =Keys } }
                ,new CsvRecorder(){ RecordConfig = new RecordConfig(){ RecordKeys =Keys } }
            };
        }
        /// <summary>
        /// 获取视图容器配置
        /// </summary>
        /// <returns></returns>
        ViewContainerOption GetViewContainerConfig()
        {
            // `DataViewList = { ... }` is a collection initializer. It adds the five views to the
            // list that ViewContainerOption already holds rather than assigning a new one, so that
            // property must be non-null after construction.
            return new ViewContainerOption
            {
                DataViewList = {
                        new DataGridView()
                        {
                            // Cols is 4, matching the four entries in Keys, so the main grid shows
                            // all values in one row of cells.
                            DataGridViewOption=new DataGridViewOption()
                            {
                                Title=AppStrings.MainTips.ToString(),
                                Cols=4,
                                Items=Keys
                            }
                        }
                        ,new MoreSensorGridView(){ Title=AppStrings.DataListTips.ToString(),ColumnsItems=Keys }
                        ,new ConfigurableChartView()
                        {
                             ConfigurableChartViewOption=new ConfigurableChartViewOption()
                             {
                                 Title=AppStrings.GraphTips.ToString(),
                                 DefinKeys=new List<ConfigurableChartLine>()
                                 {
                                    new ConfigurableChartLine(){ Key="Angle",Name=AppStrings.Angle.ToString() }
                                    ,new ConfigurableChartLine(){ Key="AngleSpeed",Name=AppStrings.AngularVelocityTips.ToString() }
                                    ,new ConfigurableChartLine(){ Key="Temperature",Name=AppStrings.T.ToString() }
                                 },
                                 Items=new List<ConfigurableChartItemViewOption>()
                                 {
                                     new ConfigurableChartItemViewOption()
                                     {
                                         // Each of the three charts plots one key and keeps 500
                                         // points: angle, angular velocity and temperature.
                                         // NumberTurns has no chart and is absent from DefinKeys,
                                         // so it appears only in the grids and recordings.
                                         ChartName=AppStrings.Angle.ToString(),
                                         DotCount=500,
                                         VerticalTitle=AppStrings.Angle.ToString(),
                                         HorizontalTitle=AppStrings.TimeTips.ToString(),
                                         Lines=new List<ConfigurableChartLine>()
                                         {
                                             new ConfigurableChartLine(){ Key="Angle",Name= AppStrings.Angle.ToString()}
                                         }
                                     }
                                     ,new ConfigurableChartItemViewOption()
                                     {
                                         ChartName=AppStrings.AngularVelocityTips.ToString(),
                                         DotCount=500,
                                         VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
                                         HorizontalTitle=AppStrings.TimeTips.ToString(),
                                         Lines=new List<ConfigurableChartLine>()
                                         {
                                             new ConfigurableChartLine(){ Key="AngleSpeed",Name=AppStrings.AngularVelocityTips.ToString()}
                                         }
                                     }
                                     ,new ConfigurableChartItemViewOption()
                                     {
                                         ChartName=AppStrings.T.ToString(),
                                         DotCount=500,
                                         VerticalTitle=AppStrings.T.ToString(),
                                         HorizontalTitle=AppStrings.TimeTips.ToString(),
                                         Lines=new List<ConfigurableChartLine>()
                                         {
                                             new ConfigurableChartLine(){ Key="Temperature",Name=AppStrings.T.ToString()}
                                         }
                                     }
                                 }
                             }
                        }
                        ,Unity3DModelView.GetInstance(new Unity3DModelViewOption())
                        ,new UOriginalDataView()
                }
            };
        }
        /// <summary>
        /// 获取传感器配置
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // ListenerKey "55_1" is repeated verbatim in the searcher option below, so the two
            // must be edited together.
            var deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType
                , DataProcessorType = DataProcessorType
                , ListenerKey = "55_1"
            };
            // IsMulti allows more than one device on the connection. DefaultId is the initial
            // device address string, and the serial settings reuse the shared baud list.
            var connectionOption = new ConnectionOption()
            {
                IsMulti = true,
                DefaultId = "0x50",
                SerialPortOption = new SerialPortOption() { DefaultBaud = Bauds.First(), SupportBauds = Bauds }
            };
            // A new searcher object is created on every GetSensorOption call, so no search state
            // carries over between calls.
            var searcher = new SPMelvolinCanSearcher();
            // Uses the same bauds, resolver type, processor type and listener key as the device
            // option. A device found by search is therefore read in the same way as a directly
            // connected one.
            var searchOption = new SearcherOption()
            {
                Bauds = Bauds
                , ProtocolResolverType = ProtocolResolverType
                , DataProcessorType = DataProcessorType
                , ListenerKey = "55_1"
            };
            // Fresh recorder instances for this option, sharing Keys as noted on that field.
            var recordList = GetRecorders();
            // Builds the full view set, rebuilt on each call.
            var viewContainerConfig = GetViewContainerConfig();
            // Sets the menu's IAP update flag to false for this model.
            var menuOption = new MenuOption()
            {
                IapUpdateVisble = false
            };
            // Unlock and restart commands are space-separated hex byte strings, and they are sent
            // using the same CAN protocol as the resolver above.
            var upgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
                Protocol = ZalneTecProtocol.MelvolinCanProtocol,
            };
            // Gathers every piece into the single option object. The model name, the configurator
            // type and the shared settings all come from the fields, so changing a field changes
            // every option built afterwards.
            return new ZalneTecOption
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searchOption,
                Searcher = searcher,
                RecorderList = recordList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,
                IapUpgradeOption = upgradeOption
            };
        }
    }
}
