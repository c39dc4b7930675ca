/*
 * Shows a WPF panel of device settings built from a SetEditConfig, sends commands when the user
 * changes a setting, and reads current values back from the device. Ready binds the view model,
 * takes the device's data dictionary and asks the adapter to lay out the groups and controls from
 * setEditConfig, which ReadConfig loads. User handlers all lead to GenerationAndSendCommand, which
 * validates the value, runs any parse script, builds bytes with CommandUtils and sends them, with
 * optional end commands through PrepareSendCmd. ReadParameterTh sets status to ReadConfig so the
 * handlers ignore the control changes it makes while writing read-back values into the controls.
 * The edit methods change setEditConfig.groups or a group's childrens and then rebuild the whole
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Model;
using Melvolin.Framework.Control.Modular.Configurator.Controls;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Adapter;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Utils;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Controls
{
    /// <summary>
    /// USetEditCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class USetEditCtrl: WpfConfigurator
    {
        // ====================================语言提示相关=========================================
        private Lang NewGroupTips = new Lang() { ZHCN = "新建组", EN = "Newly build group" };
        /// <summary>
        /// These prompts are shown through ToString or by joining them to strings, so the visible
        /// text is whatever Lang.ToString returns.
        /// </summary>
        private Lang NewControlTips = new Lang() { ZHCN = "新建控件", EN = "newly build Control" };
        private Lang StartReadTips = new Lang() { ZHCN = "开始读取配置......", EN = "Start reading configuration......" };
        private Lang ReadConfigTips = new Lang() { ZHCN = "读取配置完成", EN = "Read configuration completed" };
        private Lang FunctionTips = new Lang() { ZHCN = "功能提示：", EN = "Function prompt:" };
        /// <summary>
        /// The four placeholders are filled with the command template, the hex flag, the newline
        /// flag and the value when building a command fails in GenerationAndSendCommand.
        /// </summary>
        private Lang SendFailedTips = new Lang() { ZHCN = "发送失败，无法生成命令{0},{1},{2},{3}", EN = "Sending failed, unable to generate commands {0}, {1}, {2}, {3}" };
        private Lang SendOutTips = new Lang() { ZHCN = "发送：", EN = "send out:" };

        // ====================================语言相关=========================================
        private bool isCn = true;

        // ====================================公共变量=========================================
        public Dictionary<string, string> resourceData { get; set; } = new Dictionary<string, string>();   // 设备数据，配置的时候需要
        // 视图模型
        public USetEditCtrlModel uSetEditCtrlModel = new USetEditCtrlModel();
        /// <summary>
        /// ReadParameterTh walks this list in order and writes each read-back value into the
        /// entry's carrier control for its controlType, so that control must be set for any entry
        /// whose key gets a reply.
        /// </summary>
        public List<ControlConfig> ctrlList = new List<ControlConfig>();

        // 编辑器的模式
        public SetEditMode mode = SetEditMode.Normal;
        // 控制器的状态
        public ConfiguratorState status = ConfiguratorState.Work;

        // ====================================私有变量=========================================
        private SetEditConfig setEditConfig = null;
        /// <summary>
        /// Every structural change and mode switch goes through BuildConfigControl, which hands the
        /// whole setEditConfig to this adapter to rebuild the layout.
        /// </summary>
        private USetEditCtrlAdapter adapter = new USetEditCtrlAdapter();
        /// <summary>
        /// Taken from the device model in Ready and passed into PrepareSendCmd so that end commands
        /// can include the device name.
        /// </summary>
        private string deviceName = null;

        public override void OnCloseing()
        {
           
        }

        /// <summary>
        /// Resets mode and status before building, so a panel readied again starts out of edit mode
        /// and not in read-back. The as-cast gives null for any model other than DeviceDataSource,
        /// and reading DeviceData would then throw, so Ready needs that model type.
        /// </summary>
        public override void Ready()
        {
            mode = SetEditMode.Normal;
            status = ConfiguratorState.Work;
            // resourceData becomes whatever DeviceData returns; building commands and matching
            // read-back values by revKey both look values up in it.
            resourceData = (DeviceModel as DeviceDataSource).DeviceData;
            deviceName = DeviceModel.DeviceName;
            // 创建视图
            this.uSetEditCtrlModel.USetEditCtrlModelDataContext();
            this.DataContext = uSetEditCtrlModel;
            // Only developers see the edit area at start; SetEditVisibility can change this later.
            uSetEditCtrlModel.EditVisibility = IsDeveloper ? Visibility.Visible : Visibility.Collapsed;
            // 初始化全局控件编辑器
            GlobalEdit.SetDataContext(setEditConfig, this);
            // The layout is built only after the data context and the global editor are set, so
            // the new controls can bind to them.
            BuildConfigControl();
        }

        public void SetEditVisibility(Visibility EditVisibility)
        {
            uSetEditCtrlModel.EditVisibility = EditVisibility;
        }

        // 读取配置
        public SetEditConfig ReadConfig(string configPath)
        {
            // Any exception while reading, such as a missing or malformed file, is swallowed and
            // replaced by a new SetEditConfig, so the caller always gets a config object back.
            try
            {
                setEditConfig = WEConfigUtils.ReadConfig(configPath);
            }catch(Exception)
            {
                setEditConfig = new SetEditConfig();
            }
            return setEditConfig;
        }


        /// <summary>
        /// The status is set before any command goes out. Writing SelectedIndex, Text or IsChecked
        /// below raises the control handlers, and they return early while the status is ReadConfig,
        /// so the read-back does not echo values back to the device.
        /// </summary>
        public override void ReadParameterTh()
        {
            status = ConfiguratorState.ReadConfig;
            // UI work is handed to a pool thread that installs a DispatcherSynchronizationContext
            // for the application dispatcher and posts to it, so the controls are touched on the
            // UI thread whatever thread calls this method.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    CtrlContainer.IsEnabled = false;
                    MsgLabel.Content = StartReadTips.ToString();
                }, null);
            });
            if (ctrlList != null)
            {
                for (int i = 0; i < ctrlList.Count; i++)
                {
                    ControlConfig controlConfig = ctrlList[i];
                    string targetKey = controlConfig.revKey;
                    // The old value is removed first, so a value still left from an earlier read
                    // is not taken for this read's reply.
                    if (targetKey != null)
                    {
                        // 删除原有的信息
                        resourceData.Remove(targetKey);
                    }
                    string targetValue = "";
                    string parseFunction = controlConfig.revParseValue;

                    // After the read command the method waits 20 ms; if no value for revKey is in
                    // resourceData by then, the control keeps its current content.
                    GenerationAndSendReadConfigCommand(controlConfig);
                    Thread.Sleep(20);
                    if (targetKey != null && resourceData.ContainsKey(targetKey))
                    {
                        targetValue = resourceData[targetKey];
                        // targetValue, parseFunction and controlConfig are declared inside the
                        // loop, so each posted callback works on its own entry's values and not on
                        // the last ones.
                        ThreadPool.QueueUserWorkItem((a) =>
                        {
                            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher));
                            SynchronizationContext.Current.Post((p1) =>
                            {
                                if (!string.IsNullOrEmpty(parseFunction))
                                {
                                    // ParseValueRevive returns the exception message when the
                                    // script fails, so the control then shows that error text in
                                    // place of a value.
                                    targetValue = ParseValueRevive(targetValue, parseFunction);

                                }
                                switch (controlConfig.controlType)
                                {
                                    case ControlType.ComboBox:
                                        // The read value is matched against the entry's valueList,
                                        // and the index found is written straight into
                                        // SelectedIndex.
                                        int valueIndex = WEConfigUtils.findValueIndexOf(targetValue, controlConfig.valueList);
                                        // comboBox选中的下标
                                        controlConfig.carrierComboBox.SelectedIndex = valueIndex;
                                        break;
                                    case ControlType.Input:
                                        controlConfig.carrierTextBox.Text = targetValue;
                                        break;
                                    case ControlType.Label:
                                        controlConfig.carrierLabel.Text = targetValue;
                                        break;
                                    case ControlType.Radio:
                                        // Only an exact match with checkedValue ticks the box; any
                                        // other reply, including one equal to unCheckedValue,
                                        // clears it.
                                        if (targetValue.Equals(controlConfig.checkedValue))
                                        {
                                            controlConfig.carrierRadio.IsChecked = true;
                                        }
                                        else
                                        {
                                            controlConfig.carrierRadio.IsChecked = false;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }, null);
                        });

                    }

                }
            }
            // After a fixed 500 ms pause the container is enabled again and the status goes back
            // to Work inside the posted callback.
            Thread.Sleep(500);
            ThreadPool.QueueUserWorkItem((a) =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    CtrlContainer.IsEnabled = true;
                    MsgLabel.Content = ReadConfigTips.ToString();
                    status = ConfiguratorState.Work;
                }, null);
            });

        }
        #region 在读取配置，时生成并发送命令给设备
        // 在读取配置，时生成并发送命令给设备
        private void GenerationAndSendReadConfigCommand(ControlConfig controlConfig)
        {
            // The read command comes from revDataCmd. If its sendData is null or empty nothing is
            // sent, and the caller's later lookup then finds no value, because the key was removed
            // just before.
            string origin = controlConfig.revDataCmd.sendData;
            bool typeCmd = controlConfig.revDataCmd.sendHex;
            bool crlfCmd = controlConfig.revDataCmd.sendNewLine;
            string statsText = controlConfig.revDataCmd.statsText;

            // 本项变量为空则无需设置到设备
            if (origin == null || string.Empty.Equals(origin))
            {
                return;
            }
            // 生成命令
            byte[] cmd = CommandUtils.GenerationCmd(origin, typeCmd, crlfCmd, resourceData);

            // The entry's statsText is shown through the dispatcher, so the label shows which
            // setting is being read.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    MsgLabel.Content = statsText;
                }, null);
            });
            // 发送出去
            SendProtocolData(cmd);
        }
        #endregion

        public void BuildConfigControl()
        {
            // The language flag, mode and status are passed as well, so the adapter can build the
            // layout differently in edit mode or during read-back.
            adapter.BuildConfigControl(this, setEditConfig, isCn, mode, status);
        }

        #region 添加分组事件
        // 添加分组
        internal void appendGroup()
        {
            // The name is the prompt text followed by the group count before adding; with two
            // groups the new one ends in "2". It is rebuilt into the layout and then opened in the
            // group editor.
            ControlGroupConfig newGroup = new ControlGroupConfig();
            newGroup.name = NewGroupTips + setEditConfig.groups.Count.ToString();
            newGroup.sort = 99;
            setEditConfig.groups.Add(newGroup);
            BuildConfigControl();
            ChooseGroup(newGroup);
        }
        #endregion
        #region 删除分组事件
        // 删除分组
        internal void DeleteGroup(ControlGroupConfig groupConfig)
        {
            // If the group editor shows the removed group, both editors are cleared, so neither
            // keeps editing a group that is no longer in the config.
            setEditConfig.groups.Remove(groupConfig);
            if (UGroupEdit.DataContext == groupConfig)
            {
                UGroupEdit.DataContext = null;
                UControlEdit.DataContext = null;
            }
            BuildConfigControl();
        }
        #endregion
        #region 删除控件事件
        // 删除控件
        internal void DeleteControl(ControlConfig controlConfig)
        {
            // A control is removed through its groupConfig back-reference, so a null control or
            // one with no owner group is ignored.
            if (controlConfig != null && controlConfig.groupConfig != null)
            {
                controlConfig.groupConfig.childrens.Remove(controlConfig);
                BuildConfigControl();
                if (UControlEdit.DataContext == controlConfig)
                {
                    UControlEdit.DataContext = null;
                }
            }
        }
        #endregion
        #region 添加控件事件
        // 添加控件
        internal void AppendControl(ControlGroupConfig groupConfig)
        {
            // The new control goes to the right of the rightmost control on the lowest row, or to
            // column 0 of the next row if it does not fit. With colNumber 4 and the last row
            // holding a control at col 0 with colSpan 2: 0+2+1 <= 4 gives col 2 on the same row.
            // With that control at col 2 instead: 2+2+1 = 5 > 4 gives col 0 on the next row. An
            // empty group gives row 0, col 0. The label uses childrens.Count before the add.
            if (groupConfig != null)
            {
                ControlConfig controlConfig = new ControlConfig();
                List<ControlConfig> childrens = groupConfig.childrens;
                controlConfig.label = NewControlTips + childrens.Count.ToString();
                int col = 0;    //创建在右边
                int row = 0;    //最下边
                ControlConfig rightmostConfig = null;
                for (int i = 0; childrens != null && i < childrens.Count; i++)
                {
                    ControlConfig config = childrens[i];
                    if (config.row > row)
                    {
                        row = config.row;
                    }
                }
                for (int i = 0; childrens != null && i < childrens.Count; i++)
                {
                    ControlConfig config = childrens[i];
                    // The >= comparison means that when two controls share the highest column, the
                    // later one in the list is taken as the rightmost.
                    if (config.row == row && config.col >= col)
                    {
                        col = config.col;
                        rightmostConfig = config;
                    }
                }
                if (rightmostConfig != null)
                {
                    // The check needs one free column after the rightmost control's span, which is
                    // room for a new control one column wide.
                    if (col + rightmostConfig.colSpan + 1 <= setEditConfig.colNumber)
                    {
                        col = col + rightmostConfig.colSpan;
                        row = rightmostConfig.row;
                    }
                    else
                    {
                        col = 0;
                        row = rightmostConfig.row + 1;
                    }
                }
                controlConfig.row = row;
                controlConfig.col = col;
                groupConfig.childrens.Add(controlConfig);
                BuildConfigControl();
                ChooseControl(controlConfig);
            }

        }
        #endregion

        //选择组
        private void ChooseGroup(ControlGroupConfig groupConfig)
        {
            // Tab index 1 is used as the group editor; ChooseControl uses index 2 for the control
            // editor.
            UGroupEdit.SetDataContext(groupConfig, this);
            EditTabControl.SelectedIndex = 1;
        }

        //选择控件
        private void ChooseControl(ControlConfig controlConfig)
        {
            UControlEdit.SetDataContext(controlConfig, this);
            EditTabControl.SelectedIndex = 2;
        }

        #region 组合框事件
        // 组合框事件
        internal void ComboBox_Hander(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex -1, meaning nothing is selected, sends nothing; otherwise the value
            // and text of the matching valueList entry are sent.
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            if (sender is ComboBox)
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox.DataContext is ControlConfig && comboBox.SelectedIndex != -1)
                {
                    ControlConfig controlConfig = comboBox.DataContext as ControlConfig;
                    GenerationAndSendCommand(controlConfig, controlConfig.valueList[comboBox.SelectedIndex].value, controlConfig.valueList[comboBox.SelectedIndex].text);
                }
            }
        }
        #endregion

        #region 按钮事件
        // 按钮事件
        internal void Button_Hander(object sender, RoutedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            if (sender is Button)
            {
                Button button = sender as Button;
                if (button.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = button.DataContext as ControlConfig;
                    // A plain button sends with a null value, so if the control has a non-zero
                    // value or length range, the check fails and a message box is shown in place
                    // of the send.
                    GenerationAndSendCommand(controlConfig, null, null);
                }
            }
        }

        #endregion

        #region 输入框事件
        // 输入框事件
        internal void Input_Hander(object sender, RoutedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            // The input's send is raised by a Button whose DataContext is the ControlConfig; the
            // value comes from the carrier text box, not from the sender.
            if (sender is Button)
            {
                Button button = sender as Button;
                if (button.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = button.DataContext as ControlConfig;
                    GenerationAndSendCommand(controlConfig, controlConfig.carrierTextBox.Text, null);
                }
            }
        }
        #endregion

        #region BackContent控件事件，无需理会
        // BackContent控件事件，无需理会
        internal void BackContent_Handler(object sender, RoutedEventArgs e)
        {
            switch (status)
            {
                case ConfiguratorState.Host:
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Radio控件事件
        // Radio控件事件
        internal void Radio_Handler(object sender, RoutedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            // The radio is handled as a CheckBox. The value sent depends on the carrier control's
            // IsChecked: checkedValue when it is true, unCheckedValue when it is false or null.
            if (sender is CheckBox)
            {
                CheckBox radio = sender as CheckBox;
                if (radio.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = radio.DataContext as ControlConfig;
                    if (controlConfig.carrierRadio.IsChecked == true)
                    {
                        GenerationAndSendCommand(controlConfig, controlConfig.checkedValue, null);
                    }
                    else
                    {
                        GenerationAndSendCommand(controlConfig, controlConfig.unCheckedValue, null);
                    }
                }
            }
        }
        #endregion

        #region 编辑组事件
        // 编辑组事件
        internal void EditGroup_Handler(object sender, RoutedEventArgs e)
        {
            // Clicking a group box only opens it in the group editor and sends nothing; it is
            // ignored during read-back.
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            if (sender is GroupBox)
            {
                GroupBox groupBox = sender as GroupBox;
                if (groupBox.DataContext is ControlGroupConfig)
                {
                    ControlGroupConfig groupConfig = groupBox.DataContext as ControlGroupConfig;
                    ChooseGroup(groupConfig);
                }
            }
        }
        #endregion

        #region 控件的鼠标进入事件
        // 控件的鼠标进入事件
        internal void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hint is shown when the mouse enters a control, whatever the mode or status.
            if (sender is Grid)
            {
                Grid ctrlGrid = sender as Grid;
                if (ctrlGrid.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = ctrlGrid.DataContext as ControlConfig;
                    HintBox.Text = FunctionTips + controlConfig.hint;
                }
            }
        }
        #endregion

        #region 控件的鼠标按下事件
        // 控件的鼠标按下事件
        public void Control_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the value handlers, this does not check the status, so a control can be
            // opened in the editor even during read-back.
            if (sender is Grid)
            {
                Grid ctrlGrid = sender as Grid;
                if (ctrlGrid.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = ctrlGrid.DataContext as ControlConfig;
                    // 选中控件进行编辑
                    ChooseControl(controlConfig);
                }
            }
        }
        #endregion

        // 按照控件类型判断是什么控件，取得value和text，生成对应命令后，发送出去
        private void GenerationAndSendCommand(ControlConfig controlConfig, string value, string text)
        {
            // The value range is checked before the length, and either failure shows a message box
            // and sends nothing. With checkValueMin 0 and checkValueMax 100, "12" passes and "abc"
            // fails because it cannot be parsed.
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
            if (!checkValue(controlConfig, value))
            {

                MessageBox.Show(isCn ? controlConfig.checkValueMsg : controlConfig.checkValueEnMsg);
                return;
            }
            if (!checkLen(controlConfig, value))
            {
                MessageBox.Show(isCn ? controlConfig.checkLenMsg : controlConfig.checkValueEnMsg);
                return;
            }

            List<CmdBean> sendCmds = controlConfig.sendData;
            string rawValue = value;
            // Each CmdBean is handled in list order: parse the value, build the bytes, show them,
            // send them, wait its delay, then send its own end command if it has one.
            for (int i = 0; sendCmds != null && i < sendCmds.Count; i++)
            {
                CmdBean bean = sendCmds[i];
                string origin = bean.sendData;
                int delay = bean.delay;
                bool typeCmd = bean.sendHex;
                bool crlfCmd = bean.sendNewLine;
                string parseFunction = bean.sendParseValue;
                string endCmd = bean.sendEndCmd;
                int sendValueLength = bean.valueLength;
                // Each command's parse function gets the value as entered, not the result of the
                // command before it.
                value = rawValue;
                byte[] cmd = new byte[0];
                try
                {
                    if (!string.IsNullOrEmpty(parseFunction))
                    {
                        value = ParseValueSend(value, parseFunction);
                    }
                    // 生成命令
                    cmd = CommandUtils.GenerationCmd(origin, typeCmd, crlfCmd, resourceData, value, null, null, sendValueLength);
                }
                catch
                {
                    // A parse or build failure stops the whole sequence; commands earlier in the
                    // list have already been sent.
                    MsgLabel.Content = string.Format(SendFailedTips.ToString(), origin, typeCmd, crlfCmd, value);
                    return;
                }
                // The label shows each command as it is sent, so after the loop it shows the last
                // one, in hex or as text according to hexShow.
                if (setEditConfig.hexShow)
                {
                    string cmdHex = ByteArrayConvert.ByteArrayToHexString(cmd);
                    MsgLabel.Content = SendOutTips + cmdHex;
                }
                else
                {
                    string cmdStr = ByteArrayConvert.ByteArrayToString(cmd);
                    MsgLabel.Content = SendOutTips + cmdStr;
                }

                // 发送出去
                SendProtocolData(cmd);

                // These sleeps block the thread running the handler, which for these WPF events is
                // the UI thread, so the window does not respond for the delay and for each 400 ms
                // pause before an end command.
                if (delay > 0)
                {
                    Thread.Sleep(delay);
                }

                if (!string.IsNullOrEmpty(endCmd))
                {
                    Thread.Sleep(400);
                    PrepareSendCmd(endCmd, value, text);
                }
            }
            // The control's end command is sent only if at least one command was sent, and it gets
            // the value as the last CmdBean's parse script left it, not the raw input.
            string controlEndCmd = controlConfig.sendEndCmd;
            if (sendCmds != null && 0 < sendCmds.Count)
            {
                if (!string.IsNullOrEmpty(controlEndCmd))
                {
                    Thread.Sleep(400);
                    PrepareSendCmd(controlEndCmd, value, text);
                }
            }
            else
            {
                // With no commands the label is cleared, so it does not show an older send.
                MsgLabel.Content = "";
            }
        }
        // 解析函数执行
        private string ParseValueSend(string value, string parseFunction)
        {
            // A failing script passes its exception on to the caller, which then stops the send.
            return CsScriptUtils.SimpleEval(value, parseFunction);
        }
        // 解析函数执行
        private string ParseValueRevive(string value, string parseFunction)
        {
            // Unlike ParseValueSend, a failing script does not stop the read-back; its message is
            // returned as the value.
            try
            {
                return CsScriptUtils.SimpleEval(value, parseFunction);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #region 检查字符串长度合法性
        // 检查字符串长度合法性
        private bool checkLen(ControlConfig controlConfig, string value)
        {
            // Both limits at 0 turn the check off; otherwise the length must lie in [min, max]
            // inclusive. Setting only min, for example min 3 with max 0, fails every value, since
            // any length of at least 3 is greater than 0.
            double max = controlConfig.checkLenMax;
            double min = controlConfig.checkLenMin;
            if (max == 0 && min == 0)
            {
                return true;
            }
            try
            {
                if (value == null)
                {
                    return false;
                }
                double tmpVl = (double)value.Length;
                if (tmpVl < min || tmpVl > max)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 检查数值合法性
        // 检查数值合法性
        private bool checkValue(ControlConfig controlConfig, string value)
        {
            // The same rules apply to the number: both 0 turns the check off, and the bounds are
            // inclusive. double.Parse uses the current culture, so the decimal separator it
            // accepts depends on the system settings; any parse failure counts as out of range.
            double max = controlConfig.checkValueMax;
            double min = controlConfig.checkValueMin;
            if (max == 0 && min == 0)
            {
                return true;
            }
            try
            {
                if (value == null)
                {
                    return false;
                }
                double tmpVl = double.Parse(value);
                if (tmpVl < min || tmpVl > max)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
        // 准备发送cmd
        private void PrepareSendCmd(string pCmd, string value, string text)
        {
            // End commands are built as text from the device data, value, device name and text,
            // and are passed to InvokeOutCmd rather than sent as protocol bytes.
            pCmd = CommandUtils.GenerationCmd(pCmd, resourceData, value, deviceName, text, 0);
            InvokeOutCmd(pCmd);
        }


        // 重绘按键
        private void ReBuildBtn_Click(object sender, RoutedEventArgs e)
        {
            BuildConfigControl();
        }

        // 编辑切换菜单
        private void EditToogleMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Any mode other than Normal switches back to Normal; each switch shows or hides the
            // edit grid and rebuilds the layout so that the controls match the new mode.
            switch (mode)
            {
                case SetEditMode.Normal:
                    mode = SetEditMode.Eidt;
                    EditGrid.Visibility = Visibility.Visible;
                    BuildConfigControl();
                    break;
                case SetEditMode.Eidt:
                default:
                    mode = SetEditMode.Normal;
                    EditGrid.Visibility = Visibility.Collapsed;
                    BuildConfigControl();
                    break;
            }
        }

        // 读取配置菜单
        private void ReadConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ReadParameter();
        }

        // 保存配置菜单
        private void SaveConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }
    }


}
