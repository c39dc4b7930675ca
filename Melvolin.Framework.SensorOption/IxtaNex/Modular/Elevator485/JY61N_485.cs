/*
 * Assembles the full configuration for one sensor model: device and protocol types, a multi-device
 * serial connection, a bus searcher, text and CSV recorders, a set of data views, firmware-upgrade
 * commands and one polling read command. GetSensorOption is the entry point. It calls GetRecorders
 * and GetViewContainerConfig and packs their results, with the class fields, into one
 * ZalneTecOption. Bauds, Keys, ProtocolResolverType, DataProcessorType and ListenerKey feed
 * several sub-options at once, so editing one field changes the device, searcher, recorder or grid
 * settings together. The fields are set by initializers, so they are ready before any method runs.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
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
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.Elevator485.Controls;

namespace Melvolin.IxtaNex.Modular.Elevator485
{
	/// <summary>
	/// Sensor description implementing ISensor; it keeps no runtime state beyond its initialized
	/// fields, and each GetSensorOption call builds new option objects from them.
	/// </summary>
	public class JY61N_485 : ISensor
	{
		/// <summary>
		/// Builds and returns a new option tree on every call, including a new searcher, recorders
		/// and views, so callers do not share these objects between calls.
		/// </summary>
		public ZalneTecOption GetSensorOption()
		{
			// The device and the searcher get the same resolver type, processor type and listener
			// key, so a device found by the search decodes data the same way as one connected by
			// hand; DefaultData starts empty.
			DeviceOption deviceOption = new DeviceOption()
			{
				ProtocolResolverType = this.ProtocolResolverType,
				DataProcessorType = this.DataProcessorType,
				ListenerKey = this.ListenerKey,
				DefaultData = new Dictionary<string, string>()
			};

			// IsMulti allows several devices on one line, and DefaultId is a string rather than a
			// number; DefaultBaud 115200 is one of the seven entries in Bauds, so the default is
			// also a listed choice.
			ConnectionOption connectionOption = new ConnectionOption()
			{
				IsMulti = true,
				DefaultId = "0x50",
				SerialPortOption = new SerialPortOption
				{
					DefaultBaud = 115200,
					SupportBauds = this.Bauds
				}
			};

			// Searcher matching the Modbus16 resolver below; the searcher option is given the same
			// Bauds list as the connection, so search tries the same rates the user can pick.
			AbsSearcher searcher = new SPModbus16Searcher();
			SearcherOption searcherOption = new SearcherOption()
			{
				Bauds = this.Bauds,
				ProtocolResolverType = this.ProtocolResolverType,
				DataProcessorType = this.DataProcessorType,
				ListenerKey = this.ListenerKey
			};

			List<AbsRecorder> recorders = this.GetRecorders();
			ViewContainerOption viewContainerConfig = this.GetViewContainerConfig();

			// Both commands are Modbus function 06 (write single register) templates whose ${ADDR}
			// and ${CRC16} tokens are kept as text here: unlock writes B588 to register 0x0069,
			// restart writes 00FF to register 0x0000.
			SensorUpgradeWindowOption iap = new SensorUpgradeWindowOption()
			{
				UnlockCmd = "${ADDR} 06 00 69 B5 88 ${CRC16}",
				RestartCmd = "${ADDR} 06 00 00 00 FF ${CRC16}",
			};

			// Model, ConfiguratorType and the sub-options assembled above are combined here; the
			// read list holds a single command, so each poll cycle has one request.
			return new ZalneTecOption()
			{
				Model = this.Model,
				DeviceOption = deviceOption,
				ConnectionOption = connectionOption,
				SearcherOption = searcherOption,
				Searcher = searcher,
				RecorderList = recorders,
				ViewContainerConfig = viewContainerConfig,
				ConfiguratorType = this.ConfiguratorType,
				IapUpgradeOption = iap,
				ReadCmdList = new List<CmdBean>()
				{
					new CmdBean()
					{
						// Modbus function 03 (read holding registers) from start register 0x002D
						// for 0x001C registers, i.e. 28 registers or 56 data bytes per reply;
						// sendHex marks the template as hex bytes.
						sendData = "${ADDR} 03 00 2D 00 1C ${CRC16}",
						sendHex = true
					},
				}
			};
		}


		/// <summary>
		/// Returns two recorders, text then CSV, each with its own RecordConfig but both given the
		/// same Keys field, so their recorded fields stay the same when Keys is edited.
		/// </summary>
		private List<AbsRecorder> GetRecorders()
		{
			List<AbsRecorder> recorders = new List<AbsRecorder>();

			recorders.Add(new TextRecorder()
			{
				RecordConfig = new RecordConfig()
				{
					RecordKeys = this.Keys
				}
			});

			recorders.Add(new CsvRecorder()
			{
				RecordConfig = new RecordConfig()
				{
					RecordKeys = this.Keys
				}
			});
			return recorders;
		}

		/// <summary>
		/// Returns one container holding six views in order: main angle view, data view,
		/// multi-sensor grid, configurable chart, 3D model view and raw data view; the grid's
		/// columns come from the shared Keys field.
		/// </summary>
		private ViewContainerOption GetViewContainerConfig()
		{
			return new ViewContainerOption()
			{
				DataViewList =
				{
					new TitMainView()
					{
						// The main view shows only the three angle keys, each with a degree
						// suffix, and is tied to the Modbus16 protocol like the resolver type.
						TitMainViewOption = new TitMainViewOption()
						{
							Protocol = ZalneTecProtocol.Modbus16,
							Title = AppStrings.MainTips.ToString(),
							Items = new List<CalcOption>()
							{
								new CalcOption()
								{
									Key = ZalneTecKey.AngleX,
									Name = AppStrings.AngleX.ToString(),
									Suffix = "°"
								},
								new CalcOption()
								{
									Key = ZalneTecKey.AngleY,
									Name = AppStrings.AngleY.ToString(),
									Suffix = "°"
								},
								new CalcOption()
								{
									Key = ZalneTecKey.AngleZ,
									Name = AppStrings.AngleZ.ToString(),
									Suffix = "°"
								}
							}
						}
					},
					new TitDataView()
					{
						TitDataViewOption = new TitDataViewOption()
						{
							Title = AppStrings.DataTips.ToString()
						}
					},
					new MoreSensorGridView()
					{
						Title = AppStrings.DataListTips.ToString(),
						ColumnsItems = this.Keys
					},
					new ConfigurableChartView()
					{
						ConfigurableChartViewOption = new ConfigurableChartViewOption()
						{
							Title = AppStrings.GraphTips.ToString(),
							DefinKeys = new List<ConfigurableChartLine>()
							{
								new ConfigurableChartLine()
								{
									// DefinKeys lists the ten lines available to the chart: three
									// acceleration, three angular-velocity and three angle axes
									// plus HX, which is labelled as speed.
									Key = ZalneTecKey.AccX,
									Name = AppStrings.AccX.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AccY,
									Name = AppStrings.AccY.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AccZ,
									Name = AppStrings.AccZ.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AsX,
									Name = AppStrings.AsX.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AsY,
									Name = AppStrings.AsY.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AsZ,
									Name = AppStrings.AsZ.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AngleX,
									Name = AppStrings.AngleX.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AngleY,
									Name = AppStrings.AngleY.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.AngleZ,
									Name = AppStrings.AngleZ.ToString()
								},
								new ConfigurableChartLine()
								{
									Key = ZalneTecKey.HX,
									Name = AppStrings.SpeedTips.ToString()
								}
							},
							Items = new List<ConfigurableChartItemViewOption>()
							{
								new ConfigurableChartItemViewOption()
								{
									// Four preset charts follow (acceleration, angular velocity,
									// angle and speed), each holding 500 points against time;
									// every line they use also appears in DefinKeys above.
									ChartName = AppStrings.AccelerationTips.ToString(),
									DotCount = 500,
									VerticalTitle = AppStrings.AccelerationTips.ToString(),
									HorizontalTitle = AppStrings.TimeTips.ToString(),
									Lines = new List<ConfigurableChartLine>()
									{
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AccX,
											Name = AppStrings.AccX.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AccY,
											Name = AppStrings.AccY.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AccZ,
											Name = AppStrings.AccZ.ToString()
										},
									}
								},
								new ConfigurableChartItemViewOption()
								{
									ChartName = AppStrings.AngularVelocityTips.ToString(),
									DotCount = 500,
									VerticalTitle = AppStrings.AngularVelocityTips.ToString(),
									HorizontalTitle = AppStrings.TimeTips.ToString(),
									Lines = new List<ConfigurableChartLine>()
									{
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AsX,
											Name = AppStrings.AsX.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AsY,
											Name = AppStrings.AsY.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AsZ,
											Name = AppStrings.AsZ.ToString()
										},
									}
								},
								new ConfigurableChartItemViewOption()
								{
									ChartName = AppStrings.Angle.ToString(),
									DotCount = 500,
									VerticalTitle = AppStrings.Angle.ToString(),
									HorizontalTitle = AppStrings.TimeTips.ToString(),
									Lines = new List<ConfigurableChartLine>()
									{
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AngleX,
											Name = AppStrings.AngleX.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AngleY,
											Name = AppStrings.AngleY.ToString()
										},
										new ConfigurableChartLine()
										{
											Key = ZalneTecKey.AngleZ,
											Name = AppStrings.AngleZ.ToString()
										},
									}
								},
								new ConfigurableChartItemViewOption()
								{
									ChartName = AppStrings.SpeedTips.ToString(),
									DotCount = 500,
									VerticalTitle = AppStrings.SpeedTips.ToString(),
									HorizontalTitle = AppStrings.TimeTips.ToString(),
									Lines = new List<ConfigurableChartLine>()
									{
										new ConfigurableChartLine()
										{
											// The speed chart plots only HX, matching the speed
											// label HX carries in DefinKeys and in Keys.
											Key = ZalneTecKey.HX,
											Name = AppStrings.SpeedTips.ToString()
										}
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

		/// <summary>
		/// Model name passed straight into ZalneTecOption.Model.
		/// </summary>
		public string Model = "JY61N-485";
		/// <summary>
		/// Seven baud rates from 4800 to 230400, shared by the connection option and the searcher.
		/// </summary>
		private List<int> Bauds = new List<int>() { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };
		/// <summary>
		/// Listener key kept as a string and given to both the device option and the searcher
		/// option.
		/// </summary>
		public string ListenerKey = "34";
		/// <summary>
		/// Modbus16 resolver type, matching the Modbus16 searcher and the main view's protocol.
		/// </summary>
		private Type ProtocolResolverType = typeof(Modbus16ProtocolResolver);
		private Type DataProcessorType = typeof(Elevator485DataProcessor);
		private Type ConfiguratorType = typeof(Elevator485Configurator);
		/// <summary>
		/// Fifteen recorded and displayed fields: chip time, acceleration in g, angular velocity in
		/// °/s, angles in degrees, temperature, pressure, height, HX labelled as speed in m/s and
		/// HY labelled as status with an empty suffix; names are read from AppStrings when the
		/// instance is created.
		/// </summary>
		private List<CalcOption> Keys = new List<CalcOption>()
		{
			new CalcOption()
			{
				Key = ZalneTecKey.ChipTime,
				Name = AppStrings.ChipTime.ToString()
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AccX,
				Name = AppStrings.AccX.ToString(),
				Suffix = "g"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AccY,
				Name = AppStrings.AccY.ToString(),
				Suffix = "g"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AccZ,
				Name = AppStrings.AccZ.ToString(),
				Suffix = "g"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AsX,
				Name = AppStrings.AsX.ToString(),
				Suffix = "°/s"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AsY,
				Name = AppStrings.AsY.ToString(),
				Suffix = "°/s"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AsZ,
				Name = AppStrings.AsZ.ToString(),
				Suffix = "°/s"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AngleX,
				Name = AppStrings.AngleX.ToString(),
				Suffix = "°"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AngleY,
				Name = AppStrings.AngleY.ToString(),
				Suffix = "°"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.AngleZ,
				Name = AppStrings.AngleZ.ToString(),
				Suffix = "°"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.T,
				Name = AppStrings.T.ToString(),
				Suffix = "℃"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.P,
				Name = AppStrings.P.ToString(),
				Suffix = "Pa"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.H,
				Name = AppStrings.H.ToString(),
				Suffix = "m"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.HX,
				Name = AppStrings.SpeedTips.ToString(),
				Suffix = "m/s"
			},
			new CalcOption()
			{
				Key = ZalneTecKey.HY,
				Name = AppStrings.Status.ToString(),
				Suffix = ""
			},
		};
	}
}
