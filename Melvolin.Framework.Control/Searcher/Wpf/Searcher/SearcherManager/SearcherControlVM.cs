/*
 * View model behind the device-search control. LoadData must run first: it stores the control and
 * option that every later method uses, fills the port and baud lists, restores saved values,
 * builds the product combo box and registers a broadcast receiver that Dispose later unregisters.
 * SearchDevice clears the shared DeviceManager, runs a modal search window using options from
 * GetSearcherOption, then appends and opens every result. AppendDevice validates manual input for
 * single-port, multi-device CAN or other multi-device connections, reuses an SPConnector already
 * bound to the port, and hands the model to ToggleDevice. RenderDeviceListBox rebinds the list
 * after each change.
 */
using HandyControl.Controls;
using HandyControl.Data;
using System;
using System.Globalization;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melvolin.GenSoftware.Modular.SearchDevice.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Broadcast.Context;
using Melvolin.Searcher.Wpf.Searcher.Search.Entity;
using Melvolin.Searcher.Wpf.Searcher.Search.Config;
using Melvolin.Searcher.Searcher.SearcherManager;

namespace Melvolin.Searcher.Wpf.Searcher.SearcherManager
{
    /// <summary>
    /// 搜索器视图模型
    /// </summary>
    public class SearcherControlVM : SearcherViewModel
    {
        /// <summary>
        /// The localized text is concatenated in front of the exception message in ShowOpenError.
        /// </summary>
        private Lang OpenErrorTips = new Lang()
        {
            ZHCN = "打开设备发生错误,请重新连接设备再试：",
            EN = "Open the device error, please try again reconnect the device:"
        };
        /// <summary>
        /// Used as the caption of every message box this view model shows.
        /// </summary>
        private Lang promptTips = new Lang()
        {
            ZHCN = "提示",
            EN = "prompt"
        };
        /// <summary>
        /// The port, baud, CAN baud and ModbusId tips below are shown by AppendDevice when the
        /// matching input is missing.
        /// </summary>
        private Lang PleaseSelectPortTips = new Lang()
        {
            ZHCN = "请选择串口",
            EN = "Please select a serial port"
        };

        private Lang PleaseSelectBaudTips = new Lang()
        {
            ZHCN = "请选择波特率",
            EN = "Please select the baud rate"
        };

        private Lang PleaseSelectCanBaudTips = new Lang()
        {
            ZHCN = "请选择can波特率",
            EN = "Please select the can baud rate"
        };
        /// <summary>
        /// Shown in single-port mode when a managed device already uses the chosen port.
        /// </summary>
        private Lang deviceOpenedTips = new Lang()
        {
            ZHCN = "这个设备已经打开",
            EN = "This device has been opened"
        };
        private Lang PleaseEnterTips = new Lang()
        {
            ZHCN = "请输入ModbusId",
            EN = "Please enter the ModbusId"
        };
        private Lang PleaseValidTips = new Lang()
        {
            ZHCN = "请输入有效的ModbusId",
            EN = "Please enter a valid ModbusId"
        };
        /// <summary>
        /// Shown in the multi-device branches when the same port and ModbusId pair is already
        /// managed.
        /// </summary>
        private Lang openedEquipmentTips = new Lang()
        {
            ZHCN = "已经打开了这个设备",
            EN = "Has opened up the equipment"
        };

        /// <summary>
        /// Singleton device list shared with every other caller of GetInstance; SearchDevice clears
        /// it and the GetExist helpers scan it.
        /// </summary>
        private DeviceManager DeviceManager = DeviceManager.GetInstance();

        /// <summary>
        /// 自动填发回调 接收器
        /// </summary>
        private AutomaticNamingDeviceReceiver AutomaticNamingDeviceReceiver;
        /// <summary>
        /// 搜索器控制器
        /// </summary>
        public SearcherControl SearcherControl { get; set; }

        /// <summary>
        /// 传感器连接设置对象
        /// </summary>
        public SearcherControlOption Option;

        /// <summary>
        /// Starts empty so the bound list is not null before LoadData fills it.
        /// </summary>
        private string[] _LSPPort = new string[] { };
        /// <summary>
        /// 列表端口号
        /// </summary>
        public string[] LSPPort 
        {
            get
            {
                return _LSPPort;
            }
            set
            {
                _LSPPort = value;
                // Unlike the scalar properties below, the list setters notify on every assignment,
                // even with the same array.
                NotifyPropertyChange("LSPPort");
            }
        }
        /// <summary>
        /// Only a starting value; LoadData replaces it with the option's SupportBauds.
        /// </summary>
        public int[] _LSPBaudRate = new int[] { 9600,115200 };
        /// <summary>
        /// 列表 波特率列表
        /// </summary>
        public int[] LSPBaudRate
        {
            get
            {
                return _LSPBaudRate;
            }
            set
            {
                _LSPBaudRate = value;
                NotifyPropertyChange("LSPBaudRate");
            }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public string _SPPort;
        public string SPPort
        {
            get
            {
                return _SPPort;
            }
            set
            {
                // The equality check skips notification when nothing changed; this setter does not
                // persist the port.
                if (_SPPort != value)
                {
                    _SPPort = value;
                    NotifyPropertyChange("SPPort");
                }
            }
        }
        /// <summary>
        /// 选中的波特率
        /// </summary>
        public int _SPBaudRate;
        public int SPBaudRate
        {
            get
            {
                return _SPBaudRate;
            }
            set
            {
                if (_SPBaudRate != value)
                {
                    _SPBaudRate = value;
                    // Every change is saved at once. For example, with nothing saved (0) and a
                    // DefaultBaud of 9600, LoadData sets 9600 here, so 9600 is written and becomes
                    // the saved value for the next load.
                    SearcherConfig.SPBaudRate = value;
                    NotifyPropertyChange("SPBaudRate");
                }
            }
        }
        /// <summary>
        ///能传感器支持的波特率列表
        /// </summary>
        public int[] _SuportCanBaudRate = new int[] { };
        public int[] SuportCanBaudRate
        {
            get
            {
                return _SuportCanBaudRate;
            }
            set
            {
                _SuportCanBaudRate = value;
                NotifyPropertyChange("SuportCanBaudRate");
            }
        }
        /// <summary>
        /// can收选中的波特率
        /// </summary>
        public int _SPCanBaudRate;
        public int SPCanBaudRate
        {
            get
            {
                return _SPCanBaudRate;
            }
            set
            {
                if (_SPCanBaudRate != value)
                {
                    _SPCanBaudRate = value;
                    NotifyPropertyChange("SPCanBaudRate");
                }
            }
        }

        /// <summary>
        /// modbusID
        /// </summary>
        public string _SPModbusId = "0x";
        /// <summary>
        /// Starts as "0x"; AppendDevice strips that prefix before parsing, so the untouched default
        /// parses as empty and is rejected as invalid.
        /// </summary>
        public string SPModbusId
        {
            get
            {
                return _SPModbusId;
            }
            set
            {
                if (_SPModbusId != value)
                {
                    _SPModbusId = value;
                    NotifyPropertyChange("SPModbusId");
                }
            }
        }
        /// <summary>
        /// Set to GreenYellow in LoadData; no other code shown changes it.
        /// </summary>
        public Brush _SPBrush;
        /// <summary>
        /// 搜索器按钮颜色
        /// </summary>
        public Brush SPBrush
        {
            get
            {
                return _SPBrush;
            }
            set
            {
                if (_SPBrush != value)
                {
                    _SPBrush = value;
                    NotifyPropertyChange("SPBrush");
                }
            }
        }

        /// <summary>
        /// 设置端口号所见属性
        /// </summary>
        private Visibility _ComPortVisibility = Visibility.Collapsed;
        public Visibility ComPortVisibility
        {
            set
            {
                if (_ComPortVisibility != value)
                {
                    _ComPortVisibility = value;
                    NotifyPropertyChange("ComPortVisibility");
                }
            }
            get
            {
                return _ComPortVisibility;
            }
        }
        /// <summary>
        /// 设置波特率所见属性
        /// </summary>
        private Visibility _ComBaudVisibility = Visibility.Collapsed;
        public Visibility ComBaudVisibility
        {
            set
            {
                if (_ComBaudVisibility != value)
                {
                    _ComBaudVisibility = value;
                    NotifyPropertyChange("ComBaudVisibility");
                }
            }
            get
            {
                return _ComBaudVisibility;
            }
        }

        /// <summary>
        /// 设置有无modbusID属性
        /// </summary>
        private Visibility _ModbusIdVisibility = Visibility.Collapsed;
        public Visibility ModbusIdVisibility
        {
            set
            {
                if (_ModbusIdVisibility != value)
                {
                    _ModbusIdVisibility = value;
                    NotifyPropertyChange("ModbusIdVisibility");
                }
            }
            get
            {
                return _ModbusIdVisibility;
            }
        }
        /// <summary>
        /// 设置有无can属性
        /// </summary>
        private Visibility _CanBaudVisibility = Visibility.Collapsed;
        public Visibility CanBaudVisibility
        {
            set
            {
                if (_CanBaudVisibility != value)
                {
                    _CanBaudVisibility = value;
                    NotifyPropertyChange("CanBaudVisibility");
                }
            }
            get
            {
                return _CanBaudVisibility;
            }
        }
        /// <summary>
        /// 根据输入类型，设置不同获取输入框显示
        /// </summary>
        /// <param name="sensorMode"></param>
        private void ChangeInputVisibility(SearcherControlOption sensorMode)
        {
            // Everything is collapsed first, then shown again by rule, so the result depends only
            // on the current option.
            ComPortVisibility = Visibility.Collapsed;
            ComBaudVisibility = Visibility.Collapsed;
            ModbusIdVisibility = Visibility.Collapsed;
            CanBaudVisibility = Visibility.Collapsed;
            // Example: IsMulti true and IsCan false leaves port, baud and ModbusId visible and CAN
            // baud collapsed.
            if (sensorMode.ConnectionOption.IsMulti)
            {
                ModbusIdVisibility = Visibility.Visible;
            }
            if (sensorMode.ConnectionOption.canOption.IsCan)
            {
                CanBaudVisibility = Visibility.Visible;
            }

            // Port and baud inputs end up visible for every connection type.
            ComPortVisibility = Visibility.Visible;
            ComBaudVisibility = Visibility.Visible;
        }

        #region 加载数据，刷新盘点
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData(SearcherControl searcherControl, SearcherControlOption option)
        {
            // Stored first because LoadModeComboBox and every later method dereference
            // SearcherControl and Option.
            SearcherControl = searcherControl;
            Option = option;

            // 填充列表端口列表
            LSPPort = SerialPort.GetPortNames();
            // 填充列表波特率列表
            LSPBaudRate = Option.ConnectionOption.SerialPortOption.SupportBauds.ToArray();
            // 填充默认ModbusID
            SPModbusId = Option.ConnectionOption.DefaultId;

            // 载入默认端口
            SPPort = SearcherConfig.SPPort;
            // A saved 0 means no baud was stored, so the option's default is used instead.
            SPBaudRate = SearcherConfig.SPBaudRate == 0 ? Option.ConnectionOption.SerialPortOption.DefaultBaud : SearcherConfig.SPBaudRate;


            // 载入CAN波特率
            SuportCanBaudRate = Option.ConnectionOption.canOption.SupportCanBauds.ToArray(); 
            SPCanBaudRate = SearcherConfig.SPBaudRate;

            // 设置默认颜色
            SPBrush = Brushes.GreenYellow;

            // 载入输入类型
            ChangeInputVisibility(Option);

            // 载入产品类型
            LoadModeComboBox();

            // 注册自动命名设备接收器
            AutomaticNamingDeviceReceiver = new AutomaticNamingDeviceReceiver(this);
            // Kept in a field so Dispose can unregister this same instance.
            AppBroadcastContext.RegisterReceiver("AutomaticNamingDevice", AutomaticNamingDeviceReceiver);
        }
        /// <summary>
        /// 加载ComboBox
        /// </summary>
        private void LoadModeComboBox()
        {
            // SelectedIndex = i assumes the combo box starts empty, since i counts only items
            // added here; if a name appears twice, the last match stays selected.
            for (int i = 0; i < Option.ProductList.Count; i++)
            {
                string productName = Option.ProductList[i];
                ComboBoxItem comboBoxItem = new ComboBoxItem();
                comboBoxItem.Content = productName;
                SearcherControl.ModeComboBox.Items.Add(comboBoxItem);
                // Selection is handled on mouse down on each item, so setting SelectedIndex in
                // code does not call ChangeMode, and clicking the already selected item switches
                // again.
                comboBoxItem.PreviewMouseDown += ComboBoxItem_PreviewMouseDown;
                if (productName == Option.SelectedProduct)
                {
                    SearcherControl.ModeComboBox.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// 产品模式下拉框点击响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxItem_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var com = sender as ComboBoxItem;
            // Content holds the product name string set in LoadModeComboBox.
            ChangeMode(com.Content.ToString());
        }

        /// <summary>
        /// 切换产品
        /// </summary>
        /// <param name="productName"></param>
        private void ChangeMode(string productName)
        {
            // The product switch itself is done by the control.
            SearcherControl.ChangeProduct(productName);
            return;
        }
        #endregion


        /// <summary>
        /// 点击搜索端口
        /// </summary>
        public void SearchProtName()
        {
            // 搜索端口
            LSPPort = SerialPortUtils.GetPortNames();
        }

        #region 点击盘点动作
        /// <summary>
        /// 点击开始搜索按钮
        /// </summary>
        public void SearchDevice()
        {
            // 清理内容
            DeviceManager.ClearDevice();
            // 渲染界面
            RenderDeviceListBox();
            // The window gets the reordered options from GetSearcherOption and the developer flag
            // from Option.
            SearchDeviceWindow searchDeviceWindow = new SearchDeviceWindow(GetSearcherOption(),Option.BolDeveloper);
            searchDeviceWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the window closes, so SearchResult is read only after the
            // search ends.
            searchDeviceWindow.ShowDialog();

            // 添加搜索结果
            DeviceManager.AppendDevice(searchDeviceWindow.ViewModel.SearchResult);

            // 尝试打开全部搜索到的设备
            for (int i = 0; i < DeviceManager.DeviceModels.Count; i++)
            {
                // Each device is opened separately, so one failure does not stop the loop.
                var deviceModel = DeviceManager.DeviceModels[i];
                try
                {
                    DeviceManager.OpenDevice(deviceModel);
                }
                catch (Exception ex)
                {
                    // A device that fails to open stays listed, closed, and the rest are still opened.
                    ShowOpenError(ex);
                }
            }

            // Renders again so the list shows each device's open state after the attempts.
            RenderDeviceListBox();
        }

        /// <summary>
        /// 获取搜索器的配置项
        /// </summary>
        /// <returns></returns>
        public SearcherOption GetSearcherOption()
        {
            // Option.SearcherOption is returned after being changed in place, so the reordered
            // Bauds list stays that way for later calls.
            SearcherControlOption option = Option;
            SearcherOption searcherOption = option.SearcherOption;
            // 排序和归类
            //将 传感器连接参数列表进行审查，将最可能的几个参数归类放到默认值；
            // 减少搜索时间
            // 排序  列表中存在时 会先移除，再插入；
            int DefaultBaud = option.ConnectionOption.SerialPortOption.DefaultBaud;
            // Example: Bauds [9600, 19200, 115200], default 115200, saved 9600. This step gives
            // [115200, 9600, 19200]; the next gives [9600, 115200, 19200]. The saved baud ends
            // first and the default second, so the likeliest rates are tried earliest.
            if (searcherOption.Bauds.Contains(DefaultBaud))
            {
                searcherOption.Bauds.Remove(DefaultBaud);
                searcherOption.Bauds.Insert(0, DefaultBaud);
            }
            // 将用户输入的放到最前面
            int lastBaud = SearcherConfig.SPBaudRate;
            // A saved 0 that is not in the list leaves the order unchanged.
            if (searcherOption.Bauds.Contains(lastBaud))
            {
                searcherOption.Bauds.Remove(lastBaud);
                searcherOption.Bauds.Insert(0, lastBaud);
            }
            // 搜索默认地址
            // ID 归纳
            searcherOption.DefaultId = option.ConnectionOption.DefaultId;

            // 只搜索未被占用的串口
            searcherOption.PortNames = SerialPortUtils.GetUnoccupiedPortNames();

            // PortNames now holds only unoccupied ports, so ports held by managed devices are not
            // searched.
            return searcherOption;
        }

        /// <summary>
        /// 开关设备
        /// </summary>
        public void ToggleDevice(DeviceModel deviceModel)
        {
            // 如果没存在；就添加
            if (!DeviceManager.ContainsDevice(deviceModel))
            {
                // An unknown device is added first so that open and close act on a managed device.
                DeviceManager.AppendDevice(deviceModel);
            }
            // 打开设备
            try
            {
                // The current IsOpen state decides the direction, so the same call opens a closed
                // device and closes an open one.
                if (!deviceModel.IsOpen)
                {
                    DeviceManager.OpenDevice(deviceModel);
                }
                else
                {
                    DeviceManager.CloseDevice(deviceModel);
                }
            }
            catch (Exception ex)
            {
                // The error is shown and the method returns before rendering, so the list is not
                // refreshed after a failure.
                ShowOpenError(ex);
                return;
            }

            RenderDeviceListBox();
        }

        /// <summary>
        /// Shows why a device failed to open or close.
        /// </summary>
        private void ShowOpenError(Exception ex)
        {
            // The message is the localized prefix followed by the exception's own message.
            HandyControl.Controls.
                    MessageBox.Show(new MessageBoxInfo()
                    {
                        Message = string.Format(OpenErrorTips + ex.Message),
                        Caption = promptTips.ToString(),
                        Button = MessageBoxButton.OK,
                        IconBrushKey = "AccentBrush",
                        IconKey = "AskGeometry"
                    });
        }

        /// <summary>
        /// 渲染设备展示列表
        /// </summary>
        public void RenderDeviceListBox()
        {
            // Does nothing before LoadData has set the control or if the control has no
            // dispatcher.
            if (SearcherControl != null && SearcherControl.Dispatcher != null)
            {
                // Invoke runs the rebind synchronously on the UI thread, so this can be called
                // from other threads.
                SearcherControl.Dispatcher.Invoke(() =>
                {
                    // Clearing first forces a rebind; assigning the same collection again would
                    // not change the property, so the ListBox would not re-read it.
                    SearcherControl.DeviceListBox.ItemsSource = null;
                    SearcherControl.DeviceListBox.ItemsSource = DeviceManager.DeviceModels;
                });
            }
        }

        #endregion
        /// <summary>
        /// 添加设备
        /// </summary>
        public void AppendDevice(string inPortName, int inBaud, string inModbusid)
        {
            // This overload takes the CAN baud from the currently selected SPCanBaudRate.
            AppendDevice(inPortName, inBaud, inModbusid, SPCanBaudRate);
        }
        public void AppendDevice(string inPortName, int inBaud, string inModbusid, int inCanBaud)
        {
            // 赋值
            SPPort = inPortName;
            // Inputs are copied to the bound properties before validation, so the form keeps them
            // even when rejected, and the baud is saved through the SPBaudRate setter either way.
            SPBaudRate = inBaud;
            SPModbusId = inModbusid;
            SPCanBaudRate = inCanBaud;
            SearcherControlOption option = Option;

            // 根据界面信息，构造可以填充到 deviceManager中的对象
            if (!option.ConnectionOption.IsMulti)
            {
                // Single-port mode checks port, then baud; the first failure shows its tip and
                // nothing is added.
                if (string.IsNullOrEmpty(inPortName))
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectPortTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (inBaud == 0)
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectBaudTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else
                {
                    // 检查打开设备列表是否已经存在这个串口，存在就直接使用
                    SPConnector spSensorCoreConnect = GetExistCoreConnect(inPortName);

                    // 如果不存在，就构造一个
                    if (spSensorCoreConnect == null)
                    {
                        // 构造串口配置
                        SerialPortConfig serialPortConfig = new SerialPortConfig();
                        serialPortConfig.PortName = inPortName;
                        serialPortConfig.BaudRate = inBaud;
                        serialPortConfig.DTREnable = option.ConnectionOption.SerialPortOption.DTREnable;
                        // Only this branch copies DTREnable into the new serial config.
                        spSensorCoreConnect = new SPConnector(serialPortConfig);
                    }
                    else
                    {
                        HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = deviceOpenedTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                        // In single-port mode a port already held by a managed device is refused
                        // rather than shared.
                        return;
                    }

                    // 用单个串口构造设备管理只需要一个核心连接器
                    DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(inPortName, inPortName, option.DeviceOption);
                    // The device is named and keyed by its port name in this mode.
                    deviceModel.Connector = spSensorCoreConnect;
                    // 改为端口名
                    deviceModel.DeviceName = inPortName;
                    // The new model is not managed yet, so ToggleDevice appends it and then opens
                    // it.
                    ToggleDevice(deviceModel);
                }
            }
            else if (option.ConnectionOption.IsMulti && option.ConnectionOption.canOption.IsCan)
            {
                // The CAN branch checks port, baud, CAN baud and ModbusId in that order.
                if (string.IsNullOrEmpty(inPortName))
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectPortTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (inBaud == 0)
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectBaudTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (inCanBaud == 0)
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectCanBaudTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (string.IsNullOrEmpty(inModbusid))
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseEnterTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else
                {
                    short ModbusId;
                    // Example: " 0x1a " becomes "0x1a", then "0X1A", then "1A", which parses as
                    // 26. The prefix must go because HexNumber does not accept "0x". More than
                    // four hex digits overflow and land in the catch; four-digit values from 8000
                    // to FFFF parse as negative shorts.
                    inModbusid = inModbusid.Trim(' ');
                    inModbusid = inModbusid.ToUpperInvariant();
                    inModbusid = inModbusid.Replace("0X", "");
                    try
                    {
                        ModbusId = short.Parse(inModbusid, NumberStyles.HexNumber);
                    }
                    catch
                    {
                        HandyControl.Controls.
                            MessageBox.Show(new MessageBoxInfo()
                            {
                                Message = PleaseValidTips.ToString(),
                                Caption = promptTips.ToString(),
                                Button = MessageBoxButton.OK,
                                IconBrushKey = "AccentBrush",
                                IconKey = "AskGeometry"
                            });
                        // Any parse failure stops here with the invalid-ID tip.
                        return;
                    }

                    // 检查打开设备列表是否已经存在这个串口，存在就直接使用
                    var spConnector = GetExistCoreConnect(inPortName);

                    // 如果不存在，就构造一个
                    if (spConnector == null)
                    {
                        // Only built when no managed device uses the port; a reused connector
                        // keeps its own baud, so inBaud is ignored in that case.
                        SerialPortConfig serialPortConfig = new SerialPortConfig();
                        serialPortConfig.PortName = inPortName;
                        serialPortConfig.BaudRate = inBaud;
                        spConnector = new SPConnector(serialPortConfig);
                    }

                    // 检查是否已经存在
                    if (GetExistModbusId(inPortName, ModbusId))
                    {
                        // Duplicates are judged by port plus the decimal ADDR entry, through
                        // GetExistModbusId.
                        HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = openedEquipmentTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                    }
                    else
                    {
                        // 用单个串口构造设备管理只需要一个核心连接器
                        DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(inPortName + "," + inBaud + "," + ModbusId.ToString("x"), ModbusId.ToString("x"), option.DeviceOption);
                        // Devices on the same port share one connector.
                        deviceModel.Connector = spConnector;
                        // ADDR is stored in decimal, the form GetExistModbusId compares, while the
                        // key and name use lowercase hex, for example "1a" for 26.
                        deviceModel.SetDeviceData("ADDR", ModbusId.ToString());
                        // The CAN baud travels with the device as a string entry under "_canBaud".
                        deviceModel.SetDeviceData("_canBaud",inCanBaud.ToString());
                        ToggleDevice(deviceModel);
                    }
                }
            }
            else
            {
                // The remaining multi-device case applies the CAN branch's checks, without the CAN
                // baud check.
                if (string.IsNullOrEmpty(inPortName))
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectPortTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (inBaud == 0)
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseSelectBaudTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else if (string.IsNullOrEmpty(inModbusid))
                {
                    HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = PleaseEnterTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                }
                else
                {
                    short ModbusId;
                    inModbusid = inModbusid.Trim(' ');
                    inModbusid = inModbusid.ToUpperInvariant();
                    inModbusid = inModbusid.Replace("0X", "");
                    try
                    {
                        // Same normalization and parsing rules as the CAN branch above.
                        ModbusId = short.Parse(inModbusid, NumberStyles.HexNumber);
                    }
                    catch
                    {
                        HandyControl.Controls.
                            MessageBox.Show(new MessageBoxInfo()
                            {
                                Message = PleaseValidTips.ToString(),
                                Caption = promptTips.ToString(),
                                Button = MessageBoxButton.OK,
                                IconBrushKey = "AccentBrush",
                                IconKey = "AskGeometry"
                            });
                        return;
                    }

                    // 检查打开设备列表是否已经存在这个串口，存在就直接使用
                    var spConnector = GetExistCoreConnect(inPortName);

                    // 如果不存在，就构造一个
                    if (spConnector == null)
                    {
                        SerialPortConfig serialPortConfig = new SerialPortConfig();
                        serialPortConfig.PortName = inPortName;
                        serialPortConfig.BaudRate = inBaud;
                        // A new connector here also gets no DTREnable, unlike the single-port
                        // branch.
                        spConnector = new SPConnector(serialPortConfig);
                    }

                    // 检查是否已经存在
                    if (GetExistModbusId(inPortName, ModbusId))
                    {
                        HandyControl.Controls.
                        MessageBox.Show(new MessageBoxInfo()
                        {
                            Message = openedEquipmentTips.ToString(),
                            Caption = promptTips.ToString(),
                            Button = MessageBoxButton.OK,
                            IconBrushKey = "AccentBrush",
                            IconKey = "AskGeometry"
                        });
                    }
                    else
                    {
                        // 用单个串口构造设备管理只需要一个核心连接器
                       DeviceModel deviceModel = DeviceModelFactory.CreateDeviceModel(inPortName + "," + inBaud + "," + ModbusId.ToString("x"), ModbusId.ToString("x"), option.DeviceOption);
                        deviceModel.Connector = spConnector;
                        // Here the address goes through SetAddr, while the CAN branch writes the
                        // "ADDR" entry directly; GetExistModbusId reads the "ADDR" entry.
                        deviceModel.SetAddr(ModbusId.ToString());
                        // The CAN baud is stored here too, taken from the caller or, through the
                        // short overload, from SPCanBaudRate.
                        deviceModel.SetDeviceData("_canBaud",inCanBaud.ToString());
                        ToggleDevice(deviceModel);
                    }
                }
            }
        }

        #region 私有函数 - GetExistModbusId 获取有没有这个port 和 modbusid的设备
        /// <summary>
        /// 获取有没有这个port 和 modbusid的设备
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="mudbusid"></param>
        /// <returns></returns>
        private bool GetExistModbusId(string portName, short mudbusid)
        {
            bool exist = false;
            // A null device list counts as no match, and only devices whose connector is an
            // SPConnector are compared.
            for (int i = 0; DeviceManager.DeviceModels != null && i < DeviceManager.DeviceModels.Count; i++)
            {
                if (DeviceManager.DeviceModels[i].Connector is SPConnector)
                {
                    SPConnector spSensorCore = (DeviceManager.DeviceModels[i].Connector as SPConnector);
                    // A match needs both the same port name and an ADDR text equal to the ID
                    // written in decimal, as the open buttons store it. For example, ID 26 must have ADDR "26" to match.
                    if (portName.Equals(spSensorCore.SerialPortConfig.PortName) && mudbusid.ToString().Equals(DeviceManager.DeviceModels[i].GetDeviceData("ADDR")))
                    {
                        exist = true;
                        break;
                    }
                }
            }

            return exist;
        }
        #endregion

        #region 私有函数 - GetExistCoreConnect 获取已经存在的核心连接器
        /// <summary>
        /// 获取已经存在的核心连接器
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        private SPConnector GetExistCoreConnect(string portName)
        {
            SPConnector spSensorCore = null;
            // Returns the first SPConnector whose port name matches exactly (case-sensitive), or
            // null; portName must not be null, which callers ensure with IsNullOrEmpty.
            for (int i = 0; DeviceManager.DeviceModels != null && i < DeviceManager.DeviceModels.Count; i++)
            {
                if (DeviceManager.DeviceModels[i].Connector is SPConnector)
                {
                    SPConnector connector = (DeviceManager.DeviceModels[i].Connector as SPConnector);
                    if (portName.Equals(connector.SerialPortConfig.PortName))
                    {
                        spSensorCore = connector;
                        break;
                    }
                }
            }

            return spSensorCore;
        }
        #endregion

        /// <summary>
        /// Only unregisters the broadcast receiver, and only if LoadData created one; managed
        /// devices are not closed here.
        /// </summary>
        internal void Dispose()
        {
            if (AutomaticNamingDeviceReceiver != null) {
                AppBroadcastContext.UnregisterReceiver(AutomaticNamingDeviceReceiver);
            }
        }
    }
}
