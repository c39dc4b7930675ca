/*
 * Describes the JY61N-TTL sensor model as one ZalneTecOption bundle for other components to
 * consume. GetSensorOption is the only public entry point. It assembles device, serial connection,
 * search, recording, view, menu and upgrade settings, and calls GetRecorders and
 * GetViewContainerConfig along the way. The private fields act as shared state: one Bauds list
 * feeds both the connection and the searcher, one pair of resolver and processor types feeds both
 * the device and the searcher, and one Keys list feeds both recorders and the data grid. Nothing
 * here opens a port or reads data; the result only names types and values.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Modular.Elevator.Controls;
using AppStrings = Melvolin.Framework.SensorOption.AppStrings;

namespace Melvolin.IxtaNex.Modular.Elevator
{
/// <summary>
/// Each call to GetSensorOption builds new option objects, but they hold references to the same
/// field instances. A change made to Bauds or Keys through any of those options therefore shows up
/// in every other option that shares them.
/// </summary>
public class JY61N_TTL : ISensor
{
    /// <summary>
    /// Copied into ZalneTecOption.Model when the option set is built; no other member of this class
    /// reads it.
    /// </summary>
    public string Model = "JY61N-TTL";

    /// <summary>
    /// Used both as the selectable serial bauds and as the bauds the searcher works with. The
    /// default of 115200 chosen in GetSensorOption is one of these seven entries.
    /// </summary>
    private List<int> Bauds = new List<int> { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };

    /// <summary>
    /// This resolver type and the processor type below are each passed to both DeviceOption and
    /// SearcherOption, so changing a field here changes both options together.
    /// </summary>
    private Type ProtocolResolverType = typeof(MelvolinProtocolResolver);

    private Type DataProcessorType = typeof(ElevatorDataProcessor);

    /// <summary>
    /// Handed over as a Type rather than an instance, so creating the configurator is left to
    /// whatever reads ZalneTecOption.
    /// </summary>
    private Type ConfiguratorType = typeof(ElevatorConfigurator);

    /// <summary>
    /// Lists the 15 channels with their display names and unit suffixes, and serves as the column
    /// set for both recorders and the grid view. HX is shown under the speed label with m/s, and HY
    /// under the status label with an empty suffix, so these two labels do not follow the axis
    /// naming used by the other keys.
    /// </summary>
    private List<CalcOption> Keys = new List<CalcOption> {
        new CalcOption(){ Key = ZalneTecKey.ChipTime , Name=AppStrings.ChipTime.ToString() },
        new CalcOption(){ Key = ZalneTecKey.AccX , Name=AppStrings.AccX.ToString(),Suffix="g" },
        new CalcOption(){ Key = ZalneTecKey.AccY , Name=AppStrings.AccY.ToString(),Suffix="g" },
        new CalcOption(){ Key = ZalneTecKey.AccZ , Name=AppStrings.AccZ.ToString(),Suffix="g" },
        new CalcOption(){ Key = ZalneTecKey.AsX , Name=AppStrings.AsX.ToString(),Suffix="°/s" },
        new CalcOption(){ Key = ZalneTecKey.AsY , Name=AppStrings.AsY.ToString(),Suffix="°/s" },
        new CalcOption(){ Key = ZalneTecKey.AsZ , Name=AppStrings.AsZ.ToString(),Suffix="°/s" },
        new CalcOption(){ Key = ZalneTecKey.AngleX , Name=AppStrings.AngleX.ToString(),Suffix="°" },
        new CalcOption(){ Key = ZalneTecKey.AngleY , Name=AppStrings.AngleY.ToString(),Suffix="°" },
        new CalcOption(){ Key = ZalneTecKey.AngleZ , Name=AppStrings.AngleZ.ToString(),Suffix="°" },
        new CalcOption(){ Key = ZalneTecKey.T , Name=AppStrings.T.ToString(),Suffix="℃" },
        new CalcOption(){ Key = ZalneTecKey.P , Name=AppStrings.P.ToString(),Suffix="Pa" },
        new CalcOption(){ Key = ZalneTecKey.H , Name=AppStrings.H.ToString(),Suffix="m" },
        new CalcOption(){ Key = ZalneTecKey.HX , Name=AppStrings.SpeedTips.ToString(),Suffix="m/s" },
        new CalcOption(){ Key = ZalneTecKey.HY , Name=AppStrings.Status.ToString(),Suffix="" },
    };

    /// <summary>
    /// Returns a text recorder and then a CSV recorder. Each has its own RecordConfig, but both
    /// point RecordKeys at the shared Keys list, so the two outputs list the same channels in the
    /// same order.
    /// </summary>
    private List<AbsRecorder> GetRecorders()
    {
        List<AbsRecorder> recorders = new List<AbsRecorder>();
        recorders.Add(new TextRecorder()
        {
            RecordConfig = new Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig()
            {
                RecordKeys = Keys
            }
        });
        recorders.Add(new CsvRecorder()
        {
            RecordConfig = new Framework.Core.Modular.Sensor.Modular.Recorder.Entity.RecordConfig()
            {
                RecordKeys = Keys
            }
        });
        return recorders;
    }

    /// <summary>
    /// Builds the view list in this order: main view, data view, grid, chart view, 3D model view
    /// and raw-data view. The main view shows only the three angles. The chart view declares ten
    /// lines in DefinKeys and then groups them into four charts of 500 points each: three
    /// acceleration axes, three angular velocity axes, three angles, and HX alone under the speed
    /// label. Temperature, pressure and height appear in the grid but in no chart.
    /// </summary>
    private ViewContainerOption GetViewContainerConfig()
    {
        // DataViewList is filled with a collection initializer, which calls Add on the list the
        // new ViewContainerOption already holds. If that property were null after construction,
        // this would throw a NullReferenceException.
        return new ViewContainerOption
        {
            DataViewList =
            {
                new TitMainView(){TitMainViewOption = new TitMainViewOption(){
                     Protocol =  Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum.ZalneTecProtocol.MelvolinCommProcotol,
                     Title = AppStrings.MainTips.ToString(),
                     Items = new List<CalcOption>(){
                        new CalcOption(){ Key = ZalneTecKey.AngleX , Name=AppStrings.AngleX.ToString(),Suffix="°" },
                        new CalcOption(){ Key =ZalneTecKey.AngleY , Name=AppStrings.AngleY.ToString(),Suffix="°" },
                        new CalcOption(){ Key = ZalneTecKey.AngleZ , Name=AppStrings.AngleZ.ToString(),Suffix="°" },}}},
                new TitDataView(){TitDataViewOption = new TitDataViewOption(){ Title = AppStrings.DataTips.ToString() }},
                new MoreSensorGridView(){Title=AppStrings.DataListTips.ToString(),ColumnsItems = Keys},
                new ConfigurableChartView(){ConfigurableChartViewOption = new ConfigurableChartViewOption(){
                    Title = AppStrings.GraphTips.ToString (),
                    DefinKeys = new List<ConfigurableChartLine> {
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AccX,Name=AppStrings.AccX.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AccY,Name=AppStrings.AccY.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString()},

                        new ConfigurableChartLine(){ Key = ZalneTecKey.AsX,Name=AppStrings.AsX.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AsY,Name=AppStrings.AsY.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString()},

                        new ConfigurableChartLine(){ Key = ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString()},
                        new ConfigurableChartLine(){ Key = ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString()},

                        new ConfigurableChartLine(){ Key = ZalneTecKey.HX,Name=AppStrings.SpeedTips.ToString()},
                    },
                    Items=new List<ConfigurableChartItemViewOption>(){
                        new ConfigurableChartItemViewOption(){ ChartName = AppStrings.AccelerationTips.ToString(), DotCount = 500,VerticalTitle=AppStrings.AccelerationTips.ToString(),HorizontalTitle=AppStrings.TimeTips.ToString(),
                            Lines = new List<ConfigurableChartLine> {
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AccX,Name=AppStrings.AccX.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AccY,Name=AppStrings.AccY.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AccZ,Name=AppStrings.AccZ.ToString()},
                            }
                        },
                        new ConfigurableChartItemViewOption(){ ChartName = AppStrings.AngularVelocityTips.ToString(), DotCount = 500,VerticalTitle=AppStrings.AngularVelocityTips.ToString(),HorizontalTitle=AppStrings.TimeTips.ToString(),
                            Lines = new List<ConfigurableChartLine> {
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AsX,Name=AppStrings.AsX.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AsY,Name=AppStrings.AsY.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AsZ,Name=AppStrings.AsZ.ToString()},
                            }
                        },
                        new ConfigurableChartItemViewOption(){ ChartName = AppStrings.Angle.ToString(), DotCount = 500,VerticalTitle=AppStrings.Angle.ToString(),HorizontalTitle=AppStrings.TimeTips.ToString(),
                            Lines = new List<ConfigurableChartLine> {
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AngleX,Name=AppStrings.AngleX.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AngleY,Name=AppStrings.AngleY.ToString()},
                                new ConfigurableChartLine(){ Key = ZalneTecKey.AngleZ,Name=AppStrings.AngleZ.ToString()},
                            }
                        },
                        new ConfigurableChartItemViewOption(){ ChartName = AppStrings.SpeedTips.ToString(), DotCount = 500,VerticalTitle=AppStrings.SpeedTips.ToString(),HorizontalTitle=AppStrings.TimeTips.ToString(),
                            Lines = new List<ConfigurableChartLine> {
                                new ConfigurableChartLine(){ Key = ZalneTecKey.HX,Name=AppStrings.SpeedTips.ToString()},
                            }
                        },
                    }
                }},
                Unity3DModelView.GetInstance(new Unity3DModelViewOption()),
                new UOriginalDataView(),
            },
        };
    }

    /// <summary>
    /// Every call creates new device, connection, searcher, recorder, view, menu and upgrade
    /// objects, and shares only the field instances among them.
    /// </summary>
    public ZalneTecOption GetSensorOption()
    {
        // The literal ListenerKey here is repeated separately in SearcherOption. Editing one
        // without the other makes the device and searcher options disagree.
        DeviceOption deviceOption = new DeviceOption
        {
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0"
        };

        // Offers every baud in Bauds, with 115200 preselected. DefaultBaud is not checked against
        // SupportBauds here, so a new default that is not in Bauds would be a preselected value
        // missing from the supported list.
        ConnectionOption connectorConfig = new ConnectionOption
        {
            SerialPortOption = new SerialPortOption
            {
                DefaultBaud = 115200,
                SupportBauds = Bauds
            },
        };

        // Created here and stored in the result next to the SearcherOption that gives it its
        // bauds, types and listener key.
        AbsSearcher searcher = new SPMelvolinSearcher();

        // Uses the same Bauds list as the connection, plus the same resolver type, processor type
        // and listener key as DeviceOption.
        SearcherOption searcherOption = new SearcherOption
        {
            Bauds = Bauds,
            ProtocolResolverType = ProtocolResolverType,
            DataProcessorType = DataProcessorType,
            ListenerKey = "51_0",
        };

        // Each call returns a new recorder list, but every recorder in it still refers to the
        // shared Keys list.
        List<AbsRecorder> recorders = GetRecorders();

        // Each call builds new view objects, apart from the 3D view, which comes from
        // Unity3DModelView.GetInstance.
        ViewContainerOption viewContainerConfig = GetViewContainerConfig();

        // IapUpdateVisble is set to false for this model.
        MenuOption menuOption = new MenuOption
        {
            IapUpdateVisble = false
        };

        // Both commands are stored as space-separated hex byte text and passed on unchanged as the
        // upgrade window's unlock and restart commands. This upgrade option is still supplied even
        // though the menu flag above is false.
        SensorUpgradeWindowOption sensorUpgradeWindowOption = new SensorUpgradeWindowOption()
        {
            UnlockCmd = "FF AA 69 88 B5",
            RestartCmd = "FF AA 00 FF 00"
        };

        // Fills every property of the result from the locals above.
        return new ZalneTecOption
        {
            Model = Model,
            DeviceOption = deviceOption,
            ConnectionOption = connectorConfig,
            SearcherOption = searcherOption,
            Searcher = searcher,
            RecorderList = recorders,
            ViewContainerConfig = viewContainerConfig,
            ConfiguratorType = ConfiguratorType,
            MenuOption = menuOption,
            IapUpgradeOption = sensorUpgradeWindowOption
        };
    }
}
}
