/*
 * Turns a loaded SetEditConfig, made of groups of ControlConfig entries, into an interactive
 * device-settings panel and sends protocol commands when the user operates its controls.
 * ReadConfig loads the config and is the only place setEditConfig is assigned, so it has to run
 * before Ready. Ready then points resourceData at the device data cache, binds the view model and
 * has the adapter build the controls. ReadParameterTh sends one read command per entry in ctrlList
 * and copies any reply found in resourceData back onto the controls through the UI dispatcher.
 * User events pass through handlers that do nothing while status is ReadConfig, and
 * GenerationAndSendCommand checks, transforms and sends their values; the edit-mode methods change
 * the group and child lists and then rebuild.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Melvolin.Controls.Modular.Configurator.Controls;
using Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Controls
{
    public partial class USetEditCtrl : WpfConfigurator
    {


        /// <summary>
        /// Each Lang holds a Chinese and an English text, and the code always shows it through
        /// ToString.
        /// </summary>
        private Lang NewGroupTips = new Lang() { ZHCN = "新建组", EN = "Newly build group" };
        private Lang NewControlTips = new Lang() { ZHCN = "新建控件", EN = "newly build Control" };
        private Lang StartReadTips = new Lang() { ZHCN = "开始读取配置......", EN = "Start reading configuration......" };
        private Lang ReadConfigTips = new Lang() { ZHCN = "读取配置完成", EN = "Read configuration completed" };

        private Lang FunctionTips = new Lang() { ZHCN = "功能提示：", EN = "Function prompt:" };
        /// <summary>
        /// The placeholders are filled in GenerationAndSendCommand in this order: command template,
        /// hex flag, newline flag, value.
        /// </summary>
        private Lang SendFailedTips = new Lang() { ZHCN = "发送失败，无法生成命令{0},{1},{2},{3}", EN = "Sending failed, unable to generate commands {0}, {1}, {2}, {3}" };
        private Lang SendOutTips = new Lang() { ZHCN = "发送：", EN = "send out:" };

        /// <summary>
        /// Nothing in these methods changes isCn, so the Chinese check messages are chosen and the
        /// adapter always builds with isCn true.
        /// </summary>
        bool isCn = true;
        /// <summary>
        /// Ready replaces this with the DeviceData dictionary of DeviceModel, so both share one
        /// instance; reads look reply keys up here, and every command builder receives it.
        /// </summary>
        public Dictionary<string, string> resourceData { get; set; } = new Dictionary<string, string>();
        public SetEditMode mode = SetEditMode.Normal;
        /// <summary>
        /// While status is ReadConfig, every user handler and GenerationAndSendCommand returns
        /// without sending anything.
        /// </summary>
        public ConfiguratorState status = ConfiguratorState.Work;
        public USetEditCtrlModel uSetEditCtrlModel = new USetEditCtrlModel();

        /// <summary>
        /// ReadParameterTh walks this list, and its loop condition lets the list be null.
        /// </summary>
        public List<ControlConfig> ctrlList = new List<ControlConfig>();
        private SetEditConfig setEditConfig;

        private string deviceName;
        private USetEditCtrlAdapter adapter = new USetEditCtrlAdapter();

        public override void OnCloseing()
        {

        }
        public override void Ready()
        {
            // 切换为正常模式
            mode = SetEditMode.Normal;
            status = ConfiguratorState.Work;

            // 设备数据缓存赋值
            resourceData = ((DeviceDataSource)DeviceModel).DeviceData;
            deviceName = DeviceModel.DeviceName;

            uSetEditCtrlModel.USetEditCtrlModelDataContext();
            this.DataContext = uSetEditCtrlModel;

            // The edit area starts visible only for developers; SetEditVisibility can change this
            // later.
            uSetEditCtrlModel.EditVisibility = IsDeveloper ? Visibility.Visible : Visibility.Collapsed;

            // 初始化显示上下文
            GlobalEdit.SetDataContext(setEditConfig, this);
            // Builds the controls from setEditConfig after the global editor has been bound to the
            // same config object.
            BuildConfigControl();
        }
        public void SetEditVisibility(Visibility EditVisibility)
        {
            uSetEditCtrlModel.EditVisibility = EditVisibility;
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        /// <param name="configPath"></param>
        public SetEditConfig ReadConfig(string configPath)
        {
            // 读取配置文件
            try
            {
                // Any exception while loading gives a new empty SetEditConfig, so the caller gets
                // a config object instead of an error.
                setEditConfig = Utils.WEConfigUtils.ReadConfig(configPath);
            }
            catch
            {
                setEditConfig = new SetEditConfig();
            }
            return setEditConfig;
        }

        /// <summary>
        /// 读取设备参数
        /// </summary>
        public override void ReadParameterTh()
        {
            // Setting status first matters because the updates below set SelectedIndex, Text and
            // IsChecked, which raise change events; the handlers see ReadConfig and do not send
            // commands back to the device.
            status = ConfiguratorState.ReadConfig;
            // ui提醒和只读模式
            ThreadPool.QueueUserWorkItem((a) => {
                // The pool thread installs a dispatcher context and posts through it, so the
                // delegate runs on the application's UI thread, the only thread that may touch
                // CtrlContainer and MsgLabel.
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    CtrlContainer.IsEnabled = false;
                    MsgLabel.Content = StartReadTips.ToString();
                }, null);
            });

            // 发送读取指令
            for (int i = 0; ctrlList != null && i < ctrlList.Count; i++)
            {

                ControlConfig controlConfig = ctrlList[i];
                // Removing the old reply first means ContainsKey below succeeds only if something
                // stored revKey again during the pause after the command was sent.
                string revKey = controlConfig.revKey;
                if (revKey != null)
                    resourceData.Remove(revKey);
                string value = "";

                // 生成读取指令
                GenerationAndSendReadConfigCommand(controlConfig);
                // These 20 ms are the only wait for a reply; if the key has not come back by then,
                // the control is skipped and keeps what it showed before.
                Thread.Sleep(20);

                string revParseValue = controlConfig.revParseValue;
                // 等待返回的值
                if (revKey != null && resourceData.ContainsKey(revKey))
                {
                    value = resourceData[revKey];
                }
                else
                {
                    continue;
                }
                // controlConfig, value and revParseValue are declared inside the loop, so each
                // queued update captures its own copies.
                ThreadPool.QueueUserWorkItem((a) => {
                    SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                    SynchronizationContext.Current.Post((p1) =>
                    {
                        // 函数解析
                        if (!string.IsNullOrEmpty(revParseValue))
                        {
                            // A failing script does not stop the update: ParseValueRevive returns
                            // the exception message, which is then shown as the value.
                            value = ParseValueRevive(value, revParseValue);
                        }
                        // 将值赋值到控件上
                        switch (controlConfig.controlType)
                        {
                            case ControlType.Button:
                                break;

                            case ControlType.ComboBox:
                                // The reply is mapped to a position in valueList; ComboBox_Hander
                                // ignores a SelectedIndex of -1.
                                int index = WEConfigUtils.findValueIndexOf(value, controlConfig.valueList);
                                controlConfig.carrierComboBox.SelectedIndex = index;
                                break;

                            case ControlType.Input:
                                controlConfig.carrierTextBox.Text = value;
                                break;

                            case ControlType.Label:
                                controlConfig.carrierLabel.Text = value;
                                break;

                            case ControlType.Radio:
                                // String.Equals is an exact ordinal comparison, so any reply other
                                // than checkedValue, including a case difference, unchecks the
                                // box.
                                if (value.Equals(controlConfig.checkedValue))
                                {
                                    controlConfig.carrierRadio.IsChecked = true;
                                }
                                else
                                {
                                    controlConfig.carrierRadio.IsChecked = false;
                                }
                                break;

                            case ControlType.BackContent:
                                break;

                            default:
                                break;
                        }
                    }, null);
                });
            }

            // 提醒
            Thread.Sleep(500);
            // status goes back to Work only inside this posted delegate, so user handlers stay
            // blocked until the UI thread runs it after the 500 ms pause.
            ThreadPool.QueueUserWorkItem((a) => {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    CtrlContainer.IsEnabled = true;
                    MsgLabel.Content = ReadConfigTips.ToString();
                    status = ConfiguratorState.Work;
                }, null);
            });
        }

        /// <summary>
        /// A missing or empty revDataCmd.sendData means nothing is sent, but ReadParameterTh still
        /// waits 20 ms and checks the key afterwards.
        /// </summary>
        private void GenerationAndSendReadConfigCommand(ControlConfig controlConfig)
        {
            // 读取指令数据
            string sendData = controlConfig.revDataCmd.sendData;
            bool sendHex = controlConfig.revDataCmd.sendHex;
            bool sendNewLine = controlConfig.revDataCmd.sendNewLine;
            string statsText = controlConfig.revDataCmd.statsText;

            if (sendData == null || string.Empty.Equals(sendData))
            {
                return;
            }

            // No value is passed (null), so this read command is built from the template and
            // resourceData only.
            byte[] cmd = CommandUtils.GenerationCmd(sendData, sendHex, sendNewLine, resourceData, null, null, null);

            ThreadPool.QueueUserWorkItem((a) => {
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    // statsText is posted to the UI asynchronously, so the label may change after
                    // SendProtocolData has already run.
                    MsgLabel.Content = statsText;
                }, null);
            });
            SendProtocolData(cmd);
        }


        /// <summary>
        /// Every structural edit in this class calls this method, which redraws the whole panel
        /// from the current config, language, mode and status.
        /// </summary>
        public void BuildConfigControl()
        {
            adapter.BuildConfigControl(this, setEditConfig, isCn, mode, status);
        }

        // 追加节点
        internal void appendGroup()
        {
            ControlGroupConfig groupConfig = new ControlGroupConfig();
            // The number is the group count before the add; with three existing groups the new one
            // is named with the prefix and 3.
            groupConfig.name = NewGroupTips.ToString() + setEditConfig.groups.Count;
            groupConfig.sort = 99;

            setEditConfig.groups.Add(groupConfig);

            BuildConfigControl();
            // Opens the new group in the group editor, which is tab index 1.
            ChooseGroup(groupConfig);
        }

        internal void DeleteGroup(ControlGroupConfig groupConfig)
        {
            setEditConfig.groups.Remove(groupConfig);
            // If the deleted group is open in the editor, both editors are cleared; the control
            // editor is cleared without checking which group its control belongs to.
            if (UGroupEdit.DataContext == groupConfig)
            {
                UGroupEdit.DataContext = null;
                UControlEdit.DataContext = null;
            }

            BuildConfigControl();
        }

        internal void DeleteControl(ControlConfig controlConfig)
        {
            if (controlConfig == null)
            {
                return;
            }
            // A control with no groupConfig is not removed and the panel is not rebuilt.
            if (controlConfig.groupConfig != null)
            {
                controlConfig.groupConfig.childrens.Remove(controlConfig);
                BuildConfigControl();
                if (UControlEdit.DataContext == controlConfig)
                {
                    UControlEdit.DataContext = null;
                }
            }
        }

        // 追加控件
        internal void AppendControl(ControlGroupConfig groupConfig)
        {
            if (groupConfig == null)
            {
                return;
            }

            ControlConfig controlConfig = new ControlConfig();
            // childrens must be non-null, because its Count is read for the label before the
            // null-guarded loops run.
            List<ControlConfig> childrens = groupConfig.childrens;

            // 标题带自动编号
            controlConfig.label = NewControlTips.ToString() + childrens.Count;

            // 让控件追加到布局的最下方的空白部分
            int col = 0;
            // An empty group leaves row 0, col 0 and colC null, so the first control goes to the
            // top-left cell.
            int row = 0;
            ControlConfig colC = null;

            // 查找最底下的那行
            for (int i = 0; childrens != null && i < childrens.Count; i++)
            {
                ControlConfig children = childrens[i];
                // Finds the largest row number, starting from 0, so children with negative rows
                // cannot lower the result.
                if (children.row > row)
                {
                    row = children.row;
                }
            }

            // 查找那行里面最后的布局
            for (int i = 0; childrens != null && i < childrens.Count; i++)
            {
                ControlConfig children = childrens[i];
                if (children.row == row)
                {
                    // Using >= means that when several children share the highest column, the one
                    // later in the list becomes colC.
                    if (children.col >= col)
                    {
                        col = children.col;
                        colC = children;
                    }
                }
            }

            // 判断该控件是否大于总的布局数，若大于则追加到最下方一整个空行中。
            if (colC != null)
            {
                // Example with colNumber 4: if the last cell is col 1 with colSpan 2, nCol is 3
                // and 3+1 <= 4, so the control goes to row, col 3. If it is col 2 with colSpan 2,
                // nCol is 4 and 5 > 4, so the control goes to col 0 of the next row.
                int nCol = col + colC.colSpan;
                if (nCol + 1 <= setEditConfig.colNumber)
                {
                    col = nCol;
                    row = colC.row;
                }
                else
                {
                    col = 0;
                    row = colC.row + 1;
                }
            }

            controlConfig.row = row;
            controlConfig.col = col;

            groupConfig.childrens.Add(controlConfig);
            BuildConfigControl();
            // Opens the new control in the control editor after the rebuild, so it already appears
            // in the layout.
            ChooseControl(controlConfig);

        }


        //编辑组
        private void ChooseGroup(ControlGroupConfig groupConfig)
        {
            // Tab index 1 is the group editor and index 2 is the control editor, as ChooseControl
            // uses.
            UGroupEdit.SetDataContext(groupConfig, this);
            EditTabControl.SelectedIndex = 1;
        }

        //编辑控件
        private void ChooseControl(ControlConfig controlConfig)
        {
            UControlEdit.SetDataContext(controlConfig, this);
            EditTabControl.SelectedIndex = 2;
        }


        /// <summary>
        /// valueList is indexed by SelectedIndex, so its order has to match the combo's items; -1
        /// means no selection and sends nothing.
        /// </summary>
        internal void ComboBox_Hander(object sender, SelectionChangedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }

            if (sender is ComboBox)
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox.DataContext is ControlConfig)
                {
                    if (comboBox.SelectedIndex == -1)
                    {
                        return;
                    }
                    ControlConfig controlConfig = comboBox.DataContext as ControlConfig;
                    GenerationAndSendCommand(controlConfig, controlConfig.valueList[comboBox.SelectedIndex].value, controlConfig.valueList[comboBox.SelectedIndex].text);
                }
            }
        }

        /// <summary>
        /// A button sends with value and text both null, so its command comes only from its
        /// template and resourceData.
        /// </summary>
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
                    GenerationAndSendCommand(controlConfig, null, null);
                }

            }
        }

        /// <summary>
        /// Only a Button sender is handled; the value sent is whatever is currently in the
        /// control's carrierTextBox.
        /// </summary>
        internal void Input_Hander(object sender, RoutedEventArgs e)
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
                    GenerationAndSendCommand(controlConfig, controlConfig.carrierTextBox.Text, null);
                }
            }
        }

        /// <summary>
        /// After the status check this handler does nothing further.
        /// </summary>
        internal void BackContent_Handler(object sender, RoutedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }
        }

        /// <summary>
        /// The state is read from carrierRadio, not from the sender; a null IsChecked counts as
        /// unchecked and sends unCheckedValue.
        /// </summary>
        internal void Radio_Handler(object sender, RoutedEventArgs e)
        {
            if (status == ConfiguratorState.ReadConfig)
            {
                return;
            }

            if (sender is CheckBox)
            {
                CheckBox checkBox = sender as CheckBox;
                if (checkBox.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = checkBox.DataContext as ControlConfig;


                    var oValue = controlConfig.carrierRadio.IsChecked;
                    if (oValue == true)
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

        /// <summary>
        /// Clicking a group box opens that group in the group editor, unless a read is in progress.
        /// </summary>
        internal void EditGroup_Handler(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// No status check is made here, so hints still update while a read is running.
        /// </summary>
        internal void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is Grid)
            {
                Grid grid = sender as Grid;
                if (grid.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = grid.DataContext as ControlConfig;
                    HintBox.Text = FunctionTips.ToString() + controlConfig.hint;
                }
            }
        }

        /// <summary>
        /// Opens the clicked control in the control editor; no mode or status is checked.
        /// </summary>
        public void Control_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is Grid)
            {
                Grid grid = sender as Grid;
                if (grid.DataContext is ControlConfig)
                {
                    ControlConfig controlConfig = grid.DataContext as ControlConfig;
                    ChooseControl(controlConfig);
                }
            }
        }

        /// <summary>
        /// Order: status gate, numeric range check, length check, then each CmdBean is transformed,
        /// built, shown, sent, delayed, and optionally followed by its own end command. Example:
        /// with checkValueMin 0 and Max 100, and checkLenMin 1 and Max 3, the value "12" passes
        /// both checks, while "150" fails the range check.
        /// </summary>
        private void GenerationAndSendCommand(ControlConfig controlConfig, string value, string text)
        {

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
            // 可能存在一个操作，需要发送多条指令出去，所以此处采用列表迭代
            List<CmdBean> sendDatas = controlConfig.sendData;
            // Each bean's script starts from the user's original input, not from the previous
            // bean's result, because value is reset to rawValue at the top of every iteration.
            string rawValue = value;
            for (int i = 0; sendDatas != null && i < sendDatas.Count; i++)
            {
                // 遍历列表处理所有配置
                CmdBean cmdBean = sendDatas[i];
                string sendData = cmdBean.sendData;
                int delay = cmdBean.delay;
                bool sendHex = cmdBean.sendHex;
                bool sendNewLine = cmdBean.sendNewLine;
                string sendParseValue = cmdBean.sendParseValue;
                string sendEndCmd = cmdBean.sendEndCmd;
                int valueLength = cmdBean.valueLength;

                /// 函数解析
                value = rawValue;
                if (!string.IsNullOrEmpty(sendParseValue))
                {
                    try
                    {
                        value = ParseValueSend(rawValue, sendParseValue);
                    }
                    catch
                    {
                        // A script failure stops the remaining beans and both end commands; the
                        // message shows the raw input.
                        MsgLabel.Content = string.Format(SendFailedTips.ToString(), sendData, sendHex, sendNewLine, rawValue);
                        return;
                    }
                }

                // 生成指令
                byte[] cmd = new byte[] { };
                try
                {
                    cmd = CommandUtils.GenerationCmd(sendData, sendHex, sendNewLine, resourceData, value, null, null, valueLength);
                }
                catch
                {
                    MsgLabel.Content = string.Format(SendFailedTips.ToString(), sendData, sendHex, sendNewLine, value);
                    return;
                }
                // hexShow changes only how the bytes are shown in MsgLabel; the same bytes are
                // sent either way.
                if (setEditConfig.hexShow)
                {
                    string hexSend = ByteArrayConvert.ByteArrayToHexString(cmd);
                    MsgLabel.Content = SendOutTips.ToString() + hexSend;
                }
                else
                {
                    string sSend = ByteArrayConvert.ByteArrayToString(cmd);
                    MsgLabel.Content = SendOutTips.ToString() + sSend;
                }
                SendProtocolData(cmd);

                // 延时
                if (delay > 0)
                {
                    // Thread.Sleep blocks the calling thread, which for these event handlers is
                    // the UI thread, so the panel does not respond during delays and the 400 ms
                    // gaps.
                    Thread.Sleep(delay);
                }

                // 发送结尾指令
                if (!string.IsNullOrEmpty(sendEndCmd))
                {
                    // 由于两个命令是一起发的，这里有时候会接受不到第二条返回值，所在在这里将两个命令分开400ms。
                    Thread.Sleep(400);
                    PrepareSendCmd(sendEndCmd, value, text);
                }


            }
            // The control-level end command is built with value as left by the last bean's
            // transform.
            string cEndCmd = controlConfig.sendEndCmd;
            // 发送尾部指令
            if (sendDatas != null && 0 < sendDatas.Count)
            {
                if (!string.IsNullOrEmpty(cEndCmd))
                {
                    // 由于两个命令是一起发的，这里有时候会接受不到第二条返回值，所在在这里将两个命令分开400ms。
                    Thread.Sleep(400);
                    PrepareSendCmd(cEndCmd, value, text);
                }
            }
            else
            {
                // With no beans, the status label is cleared and the control-level end command is
                // not sent.
                MsgLabel.Content = "";
            }
        }

        /// <summary>
        /// On failure the exception is passed on to the caller, which stops the send.
        /// </summary>
        private string ParseValueSend(string value, string parseFunction)
        {
            try
            {
                return CsScriptUtils.SimpleEval(value, parseFunction);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// On failure, the exception message is returned as the value, so a bad script shows as
        /// text instead of breaking the read update.
        /// </summary>
        private string ParseValueRevive(string value, string parseFunction)
        {
            try
            {
                return CsScriptUtils.SimpleEval(value, parseFunction);
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// If both bounds are 0, the check is off; otherwise the character count must lie within
        /// both bounds, inclusive. Example: min 1, max 4 rejects "12345". A minimum with max 0
        /// rejects every value, and null always fails.
        /// </summary>
        private bool checkLen(ControlConfig controlConfig, string value)
        {

            double cLenMax = controlConfig.checkLenMax;
            double cLenMin = controlConfig.checkLenMin;
            if (cLenMax == 0 && cLenMin == 0)
            {
                return true; // 不检查的情况为全0
            }

            try
            {
                if (value == null)
                {
                    return false;
                }
                double valueLen = value.Length;
                if (valueLen < cLenMin || valueLen > cLenMax)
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
        /// <summary>
        /// double.Parse uses the current culture, and text that does not parse fails through the
        /// catch. The bounds are inclusive, so with min 0 and max 100, "100" passes and "abc" or
        /// "150" fails.
        /// </summary>
        private bool checkValue(ControlConfig controlConfig, string value)
        {

            double cLenMax = controlConfig.checkValueMax;
            double cLenMin = controlConfig.checkValueMin;
            if (cLenMax == 0 && cLenMin == 0)
            {
                return true; // 不检查的情况为全0
            }

            try
            {
                if (value == null)
                {
                    return false;
                }
                double valueLen = double.Parse(value);
                if (valueLen < cLenMin || valueLen > cLenMax)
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
        // 函数运行以及输出
        private void PrepareSendCmd(string pCmd, string value, string text)
        {
            // This overload builds a text command that also gets deviceName and the display text,
            // then hands it to InvokeOutCmd instead of SendProtocolData.
            pCmd = CommandUtils.GenerationCmd(pCmd, resourceData, value, deviceName, text);
            InvokeOutCmd(pCmd);
        }

        private void ReBuildBtn_Click(object sender, RoutedEventArgs e)
        {
            // Redraws the panel from the current config without changing mode.
            BuildConfigControl();
        }

        private void EditToogleMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The adapter receives mode, so every switch shows or hides EditGrid and rebuilds the
            // controls in the new mode.
            if (mode == SetEditMode.Normal)
            {
                mode = SetEditMode.Eidt;
                EditGrid.Visibility = Visibility.Visible;

                // 重建界面
                BuildConfigControl();
            }
            else
            {
                mode = SetEditMode.Normal;
                EditGrid.Visibility = Visibility.Collapsed;
                BuildConfigControl();
            }

        }

        private void ReadConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Starts a read through the inherited ReadParameter.
            ReadParameter();
        }

        private void SaveConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
