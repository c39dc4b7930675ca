/*
 * Describes the WTRTK-M sensor to the framework as one option object that GetSensorOption builds
 * afresh on each call. The object joins the resolver and processor types, serial baud settings, a
 * searcher, recorders, data views, a configurator, menu settings and upgrade commands. One shared
 * Keys list drives the grid view, the multi-sensor grid and both recorders, so adding or
 * reordering a key there changes all of them together. Device and searcher options name the same
 * resolver, processor, bauds and listener key, so a device found by searching is read the same way
 * as one opened directly.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Melvolin.Framework.Configurator.Modular.RTK_Configurator.Controls;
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
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
namespace Melvolin.IxtaNex.Modular.RTK
{
    public class WTRTK_M : ISensor
    {
        /// <summary>
        /// The model name is passed through unchanged as the Model of the returned option.
        /// </summary>
        public string Model = "WTRTK-M";
        /// <summary>
        /// The same list instance serves both as the port's supported bauds and as the bauds the
        /// searcher tries. It includes the default of 115200 set below.
        /// </summary>
        List<int> Bauds = new List<int>() { 9600, 38400, 115200, 230400, 460800 };
        /// <summary>
        /// Both DeviceOption and SearcherOption take these three types rather than instances, so
        /// the framework creates the resolver and processor itself.
        /// </summary>
        Type ProtocolResolverType = typeof(GPS_RTK_M_ProtocolResolver);
        Type DataProcessorType = typeof(RTK_MDataProcessor);
        Type ConfiguratorType = typeof(RTKConfigConfigurator);
        /// <summary>
        /// Each entry pairs a key with its display name and optional unit suffix, and the list
        /// order is the order of columns and records. PCTime, GPSTime, STATUS_TEXT, GPSV and the
        /// three Diff keys are written by RTK_MDataProcessor. The others are written by
        /// GPS_RTK_M_ProtocolResolver. GPSV carries the value already scaled by 1.852.
        /// </summary>
        List<CalcOption> Keys = new List<CalcOption>() {
                            new CalcOption() { Key = RTKSensorKey.PCTime, Name=AppStrings.PCTime.ToString()},
                            new CalcOption() { Key = RTKSensorKey.GPSHeight, Name=AppStrings.GPSHeight.ToString(),Suffix="m"},
                            new CalcOption() { Key = RTKSensorKey.PDOP, Name=AppStrings.PDOP.ToString() },
                            new CalcOption() { Key = RTKSensorKey.SN, Name=AppStrings.SN.ToString()},
                            new CalcOption() { Key = RTKSensorKey.GPSTime, Name=AppStrings.GPSTime.ToString() },
                            new CalcOption() { Key = RTKSensorKey.LongitudeDeg, Name=AppStrings.LongitudeDeg.ToString(),Suffix="°"},
                            new CalcOption() { Key = RTKSensorKey.LatitudeDeg, Name=AppStrings.LatitudeDeg.ToString(),Suffix="°" },
                            new CalcOption() { Key = RTKSensorKey.GPSYaw, Name=AppStrings.GPSYaw.ToString() ,Suffix="°"},
                            new CalcOption() { Key = RTKSensorKey.GPSV, Name=AppStrings.GPSV.ToString(),Suffix="km"},
                            new CalcOption() { Key = RTKSensorKey.STATUS_TEXT, Name=AppStrings.STATUS_TEXT.ToString() },
                            new CalcOption() { Key = RTKSensorKey.DiffYaw, Name=AppStrings.DiffYaw.ToString() ,Suffix="°"},
                            new CalcOption() { Key = RTKSensorKey.DiffHeight, Name=AppStrings.DiffHeight.ToString(),Suffix="m" },
                            new CalcOption() { Key = RTKSensorKey.DiffDistance, Name=AppStrings.DiffDistance.ToString() ,Suffix="m"},
                                                        };







        /// <summary>
        /// Both recorders get their own RecordConfig, but they share the one Keys list, so they
        /// write the same fields in the same order.
        /// </summary>
        private List<AbsRecorder> GetRecorders()
        {


            List<AbsRecorder> recorders = new List<AbsRecorder>();
            recorders.Add(new TextRecorder()
            {
                RecordConfig = new RecordConfig() { RecordKeys = Keys },
            });
            recorders.Add(new CsvRecorder()
            {
                RecordConfig = new RecordConfig() { RecordKeys = Keys },
            });

            return recorders;
        }


        /// <summary>
        /// In the grid view, 13 keys in 5 columns fill three rows of 5, 5 and 3. The position map,
        /// map and original-data views get only a title or no settings. The chart plots a single
        /// line for an SN key taken from a different constant class than the one used in Keys, with
        /// a DotCount of 500. Views appear in the order they are listed here.
        /// </summary>
        private ViewContainerOption GetViewContainerConfig()
        {

            return new ViewContainerOption()
            {
                DataViewList =
                {
             new DataGridView()
                    {
                        DataGridViewOption = new DataGridViewOption()
                         {
                             Title=AppStrings.MainTips.ToString(),
                             Cols=5,
                             Items=Keys
                         }
                    }  ,



          new URTKPositionMapView(){    URTKPositionMapViewOption=new Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView.Controls.URTKPositionMapViewOption()
                {
                    Title=AppStrings.PositioningTips.ToString(),

                }},



                                    //more sesnor

                                                        new MoreSensorGridView() {
                                                           Title=AppStrings.DataListTips.ToString(),
                                                            ColumnsItems=Keys,
                                                            },

                    new ConfigurableChartView()
                    {
                        ConfigurableChartViewOption=new ConfigurableChartViewOption()
                        {
                            Title=AppStrings.GraphTips.ToString(),
                            DefinKeys=new List<ConfigurableChartLine>()
                            {
                                new ConfigurableChartLine(){Key=ZalneTecKey.SN,Name=AppStrings.SN.ToString() }
                            },
                            Items=new List<ConfigurableChartItemViewOption>()
                            {
                                new ConfigurableChartItemViewOption(){ ChartName=AppStrings.SN.ToString(),DotCount=500,VerticalTitle=AppStrings.SN.ToString(),HorizontalTitle=AppStrings.TimeTips.ToString(),Lines=new List<ConfigurableChartLine>()
                                {
                                 new ConfigurableChartLine(){Key=ZalneTecKey.SN,Name=AppStrings.SN.ToString() }
                                }
                }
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


                    new UOriginalDataView()
                }


            };
        }




        /// <summary>
        /// Builds every part of the sensor description, then puts them into one option object. Each
        /// call creates new recorders, views and options.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {

            // The listener key "GPS_Hour" is only written when a GGA sentence parses, so it must
            // name a key the resolver actually sets.
            DeviceOption deviceOption = new DeviceOption()
            {
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "GPS_Hour",
            };


            // The default baud of 115200 is one of the values in Bauds.
            ConnectionOption connectionOption = new ConnectionOption()
            {
                SerialPortOption = new SerialPortOption()
                {
                    DefaultBaud = 115200,
                    SupportBauds = Bauds
                }
            };

            // A GPS 0183 searcher is used, which fits the comma-separated, dollar-tagged sentences
            // the resolver parses.
            AbsSearcher Searcher = new SPGps0183Searcher();

            // These settings repeat the device option's types, listener key and baud list, so
            // detection and normal reading use the same parsing.
            SearcherOption searcherOption = new SearcherOption()
            {
                Bauds = Bauds,
                ProtocolResolverType = ProtocolResolverType,
                DataProcessorType = DataProcessorType,
                ListenerKey = "GPS_Hour",
            };





            List<AbsRecorder> recorderList = GetRecorders();



            ViewContainerOption viewContainerConfig = GetViewContainerConfig();

            // IapUpdateVisble is turned off in the menu, even though an upgrade option is still
            // supplied below.
            MenuOption menuOption = new MenuOption() { IapUpdateVisble = false };


            // Both commands are given as strings of space-separated hex byte pairs.
            SensorUpgradeWindowOption IapUpgradeOption = new SensorUpgradeWindowOption()
            {
                UnlockCmd = "FF AA 69 88 B5",
                RestartCmd = "FF AA 00 FF 00",
            };
            // The configurator type is passed as a Type, like the resolver and processor, and is
            // not created here.
            return new ZalneTecOption()
            {
                Model = Model,
                DeviceOption = deviceOption,
                ConnectionOption = connectionOption,
                SearcherOption = searcherOption,
                Searcher = Searcher,
                RecorderList = recorderList,
                ViewContainerConfig = viewContainerConfig,
                ConfiguratorType = ConfiguratorType,
                MenuOption = menuOption,

                IapUpgradeOption = IapUpgradeOption,
            };


        }



    }




}
