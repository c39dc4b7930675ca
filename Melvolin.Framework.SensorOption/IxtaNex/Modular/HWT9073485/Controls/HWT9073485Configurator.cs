/*
 * Runs the settings panel for one sensor: control events become register writes, and register
 * replies become control values. Each handler writes through WriteReg, which sends a fixed write
 * to register 0x69, then the value, and optionally a 0 to register 0x00, all addressed with the
 * device's "ADDR" value. ReadReg asks for a block of registers starting at a given register.
 * Replies arrive as DeviceModel key updates, which DeviceModel_OnKeyUpdate parses and marshals to
 * the UI thread for UpdateReg. UpdateReg fills the controls, the child windows and the GyroParms
 * arrays. ReadParameterTh sets bStatu to 1, which makes WriteReg refuse, so control events raised
 * while replies fill the form do not write back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melvolin.Framework.MagCal.Forms;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Control.Modular.FunctionHint.Controls;
using Melvolin.Framework.Control.Modular.TempCal.Entity;
using Melvolin.Framework.Control.Modular.TempCal.Forms;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Controls;
using Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.HWT9073485.Controls
{
    /// <summary>
    /// HWT9073485通讯协议配置器控件
    /// </summary>
    public partial class HWT9073485Configurator : WinformConfigurator
    {
        #region 融合配置
        /// <summary>
        /// 准备
        /// </summary>
        public override void Ready()
        {
            // Removing the handler before adding it means a second call to Ready still leaves one
            // subscription, so each key update reaches UpdateReg once.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
            DeviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;

            //版本号
            versionNumberLabel.Text = $"{VersionTips}" + DeviceModel.GetDeviceData(ZalneTecKey.VersionNumber);

            // The temperature calibration menu item is shown only when IsDeveloper is true and
            // hidden otherwise, so it is set on every call to Ready.
            if (IsDeveloper)
            {
                tempCaliMenuItem.Visible = true;
            }
            else
            {
                tempCaliMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// 关闭中
        /// </summary>
        public override void OnCloseing()
        {
            // Once this handler is removed, replies no longer reach UpdateReg, so controls stay as
            // they were when the panel closed.
            DeviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
        }

        /// <summary>
        /// Reads the whole configuration by sending one block read per merged start register. It
        /// uses Invoke for all UI work, so it can run off the UI thread. While bStatu is 1,
        /// WriteReg refuses writes, so SelectedIndexChanged and ValueChanged handlers raised by
        /// UpdateReg do nothing.
        /// </summary>
        public override void ReadParameterTh()
        {
            // bStatu 1 blocks WriteReg. UpdateReg moves it to 2 when the 0x6B reply arrives, and
            // the end of this method resets it to 0.
            bStatu = 1;

            // Both calibration-factor flags are cleared so that they show only replies from this
            // read. UpdateReg sets the first flag when register 80 (decimal) arrives.
            bolCFactors[0] = false;
            bolCFactors[1] = false;

            // AutoReadPause is held true until half a second after the last request, and is then
            // released on the last lines.
            DataProcessorContext.AutoReadPause = true;
            // The int argument 1 is only there to match Action<int>; the lambda ignores it. The
            // panel is disabled and shown offline until a 0x02 or 0x04 reply turns the indicator
            // back to online.
            this.Invoke(new Action<int>((input) =>
            {
                btnGyroAutoCal.Visible = false;
                ChangeStatu($"Read configuration......");

                lbConnectStatus.Text = $"{OfflineTips}";
                pictureBox1.BackColor = Color.Red;
                Enabled = false;
            }), 1);

            // The list may contain the same register more than once and need not be in order;
            // sorting and merging below turn it into block start addresses.
            List<byte> readRegList = new List<byte> { 0x02, 0x03, 0x04, 0x1A, 0x1F, 0x21, 0x23, 0x24, 0x63, 0x0E, 0x0F, 0x10, 0x11, 0x6B, 0x01, 0x12, 0x16, 0x2D, 0x69, 0x61, 0x6E, 0x6F, 0x61, 0x6E, 0x63, 0x84, 0x8F, 0x90, 0x91, 0x61, 0x6E, 0x75, 0x7F, 0x83, 0x6F,
                                   0x01, 0x1A, 0x1F, 0x23, 0x0E, 0x12, 0x16, 0x2D, 0x69, 0x6C, 0x63, 0x61, 0x6E,
                                   0x07, 0x18, 0x16, 0x18, 0x10, 0x12, 0x14,
                                   0x70 };
            // Sorting puts duplicates next to each other, so the merge only has to compare each
            // entry with the last kept start.
            readRegList.Sort();
            List<ushort> regAddrList = new List<ushort>();
            // A register becomes a new start only when it lies more than three above the last kept
            // start, matching the count 0x04 passed to GetRead. Example: the sorted list begins
            // 0x01, 0x01, 0x02, 0x03, 0x04, 0x07, 0x0E. The first 0x01 is kept, the next four
            // entries fall within 0x01+3 and are dropped, 0x07 is kept, then 0x0E is kept.
            for (int i = 0; i < readRegList.Count; ++i)
            {
                if (i == 0)
                {
                    regAddrList.Add(readRegList[i]);
                }
                else
                {
                    // The merge is strict: 0x7F then 0x83 gives two starts because 0x7F+3 = 0x82 <
                    // 0x83, while 0x84 after 0x83 is dropped.
                    if ((regAddrList[regAddrList.Count - 1] + 3) < readRegList[i])
                        regAddrList.Add(readRegList[i]);
                }
            }
            for (int i = 0; i < regAddrList.Count; i++)
            {
                // The key uses the same two-digit hex form that DeviceModel_OnKeyUpdate parses
                // back, so the old value for that start register is cleared before the new read.
                DeviceModel.RemoveKey(regAddrList[i].ToString("X2"));

                // "Read configuration" has 18 characters, so the pad width is 18 plus 6 % (i+1).
                // Example: i = 3 gives 6 % 4 = 2, for a width of 20 and two dots. From i = 6 on,
                // the result is 6 dots.
                ReadReg(regAddrList[i], $"Read configuration".PadRight(18 + 6 % (i + 1), '.'));
            }

            // The panel is enabled again here, but writes stay blocked until bStatu is reset below
            // unless the 0x6B reply has already moved it to 2.
            this.Invoke(new Action<int>((input) =>
            {
                ChangeStatu($"Read Configuration Completed");
                Enabled = true;
            }), 1);

            // The pause gives late replies time to arrive while automatic reading is still paused
            // and before bStatu returns to 0.
            Thread.Sleep(500);
            DataProcessorContext.AutoReadPause = false;
            bStatu = 0;
        }

        /// <summary>
        /// 更新状态栏
        /// </summary>
        /// <param name="msg"></param>
        public void ChangeStatu(string msg)
        {
            // Invoke blocks until the label is set, so this can be called from a worker thread.
            // Called on the UI thread, it runs right away.
            Invoke(new Action(() =>
            {
                statusLabel.Text = msg;
            }));
        }

        #endregion

        /// <summary>
        /// 版本号
        /// </summary>
        Lang VersionTips = new Lang { ZHCN = "版本号：", EN = "Version：" };
        /// <summary>
        /// 离线
        /// </summary>
        Lang OfflineTips = new Lang() { ZHCN = "离线", EN = "offline" };
        /// <summary>
        /// 在线
        /// </summary>
        Lang OnlineTips = new Lang() { ZHCN = "在线", EN = "online" };
        /// <summary>
        /// 保存
        /// </summary>
        Lang SaveTips = new Lang() { ZHCN = "保存", EN = "save" };
        /// <summary>
        /// 设置成功！
        /// </summary>
        Lang SetSuccessTips = new Lang() { ZHCN = "设置成功！", EN = "Setting succeeded!" };
        /// <summary>
        /// 设置失败！
        /// </summary>
        Lang SetFailedTips = new Lang() { ZHCN = "设置失败！", EN = "Setting failed!" };
        /// <summary>
        /// 正在设置
        /// </summary>
        Lang SettingTips = new Lang() { ZHCN = "正在设置......", EN = "Setting......" };
        /// <summary>
        /// 恢复设置
        /// </summary>
        Lang RestoreSettingTips = new Lang() { ZHCN = "恢复设置", EN = "Restore setting" };
        /// <summary>
        /// 恢复设置成功！
        /// </summary>
        Lang RestoreSetSuccessTips = new Lang() { ZHCN = "恢复设置成功！", EN = "Restore settings successfully!" };
        /// <summary>
        /// 恢复设置失败！
        /// </summary>
        Lang RestoreSetFailedTips = new Lang() { ZHCN = "恢复设置失败！", EN = "Restore settings failed!" };
        /// <summary>
        /// 设置睡眠
        /// </summary>
        Lang SetSleepTips = new Lang() { ZHCN = "设置睡眠", EN = "Set Sleep" };
        /// <summary>
        /// 设置睡眠成功！
        /// </summary>
        Lang SetSleepSuccessTips = new Lang() { ZHCN = "设置睡眠成功！", EN = "Successfully set sleep!" };
        /// <summary>
        /// 设置睡眠失败！
        /// </summary>
        Lang SetSleepFailedTips = new Lang() { ZHCN = "设置睡眠失败！", EN = "Failed set sleep!" };
        /// <summary>
        /// 设置算法
        /// </summary>
        Lang SetAlgorithmTips = new Lang() { ZHCN = "设置算法", EN = "Set Algorithm" };
        /// <summary>
        /// 设置算法成功！
        /// </summary>
        Lang SetAlgorithmSuccessTips = new Lang() { ZHCN = "设置算法成功！", EN = "Setting algorithm succeeded!" };
        /// <summary>
        /// 设置算法失败！
        /// </summary>
        Lang SetAlgorithmFailedTips = new Lang() { ZHCN = "设置算法失败！", EN = "Setting algorithm failed!" };
        /// <summary>
        /// 设置安装方向
        /// </summary>
        Lang SetDirectionTips = new Lang() { ZHCN = "设置安装方向", EN = "Setting the installation direction" };
        /// <summary>
        /// 设置安装方向成功！
        /// </summary>
        Lang SetDirectionSuccessTips = new Lang() { ZHCN = "设置安装方向成功！", EN = "Setting installation direction succeeded!" };
        /// <summary>
        /// 设置安装方向失败！
        /// </summary>
        Lang SetDirectionFailedTips = new Lang() { ZHCN = "设置安装方向失败！", EN = "Setting installation direction failed!" };
        /// <summary>
        /// 输出内容不可为空！
        /// </summary>
        Lang OutputNotNullTips = new Lang() { ZHCN = "输出内容不可为空！", EN = "The output content cannot be empty!" };
        /// <summary>
        /// 设置回传内容
        /// </summary>
        Lang SetReturnContentTips = new Lang() { ZHCN = "设置回传内容", EN = "Set the returned content" };
        /// <summary>
        /// 设置输出轴标志
        /// </summary>
        Lang SetOutputShaftTips = new Lang() { ZHCN = "设置输出轴标志", EN = "Set Output Shaft Flagt" };
        /// <summary>
        /// 校准高度
        /// </summary>
        Lang CalibrationHeightTips = new Lang() { ZHCN = "校准高度", EN = "Calibration height" };
        /// <summary>
        /// 校准高度成功！
        /// </summary>
        Lang CalibrationHeightSuccessTips = new Lang() { ZHCN = "校准高度成功！", EN = "Height calibration succeeded!" };
        /// <summary>
        /// 校准高度失败！
        /// </summary>
        Lang CalibrationHeightFailedTips = new Lang() { ZHCN = "校准高度失败！", EN = "Height calibration failed!" };
        /// <summary>
        /// 设置Z轴角度置零
        /// </summary>
        Lang SetZaxisTips = new Lang() { ZHCN = "设置Z轴角度置零", EN = "Set Z-axis angle to zero" };
        /// <summary>
        /// 设置Z轴角度置零成功
        /// </summary>
        Lang SetZaxisSuccessTips = new Lang() { ZHCN = "设置Z轴角度置零成功!", EN = "Successfully set Z-axis angle to zero" };
        /// <summary>
        /// 设置Z轴角度置零失败
        /// </summary>
        Lang SetZaxisFailedTips = new Lang() { ZHCN = "设置Z轴角度置零失败!", EN = "Failed to set Z-axis angle to zero" };
        /// <summary>
        /// 设置角度参考
        /// </summary>
        Lang SetAngleTips = new Lang() { ZHCN = "设置角度参考", EN = "Set Angle Reference" };
        /// <summary>
        /// 设置角度参考成功
        /// </summary>
        Lang SetAngleSuccessTips = new Lang() { ZHCN = "设置角度参考成功！", EN = "Angle reference set successfully" };
        /// <summary>
        /// 设置角度参考失败
        /// </summary>
        Lang SetAngleFailedTips = new Lang() { ZHCN = "设置角度参考失败！", EN = "Failed to set angle reference" };
        /// <summary>
        /// 设置带宽
        /// </summary>
        Lang SetBandwidthTips = new Lang() { ZHCN = "设置带宽", EN = "Set bandwidth" };
        /// <summary>
        /// 设置带宽成功！
        /// </summary>
        Lang SetBandwidthSuccessTips = new Lang() { ZHCN = "设置带宽成功！", EN = "Successfully set bandwidth!" };
        /// <summary>
        /// 设置带宽失败！
        /// </summary>
        Lang SetBandwidthFailedTips = new Lang() { ZHCN = "设置带宽失败！", EN = "Failed set bandwidth!" };
        /// <summary>
        /// 设置GPS时区
        /// </summary>
        Lang SetGPSTimeTips = new Lang() { ZHCN = "设置GPS时区", EN = "Set GPS time zone" };
        /// <summary>
        /// 设置GPS时区成功
        /// </summary>
        Lang SetGPSTimeSuccessTips = new Lang() { ZHCN = "设置GPS时区成功！", EN = "Successfully set GPS time zone!" };
        /// <summary>
        /// 设置GPS时区失败
        /// </summary>
        Lang SetGPSTimeFailedTips = new Lang() { ZHCN = "设置GPS时区失败！", EN = "Failed set GPS time zone!" };
        /// <summary>
        /// 设置通讯速率
        /// </summary>
        Lang SetCommunicationTips = new Lang() { ZHCN = "设置通讯速率", EN = "Set communication rate" };
        /// <summary>
        /// 回传速率
        /// </summary>
        Lang RetrievalRateTips = new Lang() { ZHCN = "回传速率", EN = "Retrieval rate" };
        /// <summary>
        /// 不可为空！
        /// </summary>
        Lang IsNotNullTips = new Lang() { ZHCN = "不可为空！", EN = "Cannot be blank!" };
        /// <summary>
        /// 取值范围：0~7F
        /// </summary>
        Lang ValueRangeTips = new Lang() { ZHCN = "取值范围：0~7F", EN = "Value range: 0~7F" };
        /// <summary>
        /// 设备地址
        /// </summary>
        Lang DeviceAddressTips = new Lang() { ZHCN = "设备地址", EN = "Device address" };
        /// <summary>
        /// 更改设备地址成功！
        /// </summary>
        Lang DeviceAddressSuccessTips = new Lang() { ZHCN = "更改设备地址成功！", EN = "Successfully changed the device address!" };
        /// <summary>
        /// 更改设备地址失败
        /// </summary>
        Lang DeviceAddressFailedTips = new Lang() { ZHCN = "更改设备地址失败！", EN = "Failed changed the device address!" };
        /// <summary>
        /// D0模式
        /// </summary>
        Lang D0ModeTips = new Lang() { ZHCN = "D0 模式", EN = "D0 mode" };
        /// <summary>
        /// D1 模式
        /// </summary>
        Lang D1ModeTips = new Lang() { ZHCN = "D1 模式", EN = "D1 mode" };
        /// <summary>
        /// D2 模式
        /// </summary>
        Lang D2ModeTips = new Lang() { ZHCN = "D2 模式", EN = "D2 mode" };
        /// <summary>
        /// D3 模式
        /// </summary>
        Lang D3ModeTips = new Lang() { ZHCN = "D3 模式", EN = "D3 mode" };
        /// <summary>
        /// 陀螺仪自动校准
        /// </summary>
        Lang AutomaticCalibrationTips = new Lang() { ZHCN = "陀螺仪自动校准", EN = "Automatic calibration of gyroscope" };
        /// <summary>
        /// 设置陀螺仪自动校准成功
        /// </summary>
        Lang SetAutomaticSuccessTips = new Lang() { ZHCN = "设置陀螺仪自动校准成功！", EN = "Automatic calibration of gyroscope" };
        /// <summary>
        /// 设置陀螺仪自动校准失败
        /// </summary>
        Lang SetAutomaticFailedTips = new Lang() { ZHCN = "设置陀螺仪自动校准失败！", EN = "Setting automatic calibration of gyroscope failed!" };
        /// <summary>
        /// 取消陀螺仪自动校准
        /// </summary>
        Lang CancelAutomaticTips = new Lang() { ZHCN = "取消陀螺仪自动校准", EN = "Cancel automatic calibration of gyroscope" };
        /// <summary>
        /// 取消陀螺仪自动校准成功
        /// </summary>
        Lang CancelAutomaticSuccessTips = new Lang() { ZHCN = "取消陀螺仪自动校准成功！", EN = "Cancel automatic calibration of gyroscope" };
        /// <summary>
        /// 取消陀螺仪自动校准失败
        /// </summary>
        Lang CancelAutomaticFailedTips = new Lang() { ZHCN = "取消陀螺仪自动校准失败！", EN = "Cancel automatic calibration of gyroscope" };
        /// <summary>
        /// 校准时间
        /// </summary>
        Lang CalibrationTimeTips = new Lang() { ZHCN = "校准时间", EN = "Calibration time" };
        /// <summary>
        /// 校准时间成功
        /// </summary>
        Lang CalibrationTimeSuccessTips = new Lang() { ZHCN = "校准时间成功！", EN = "Calibration time succeeded!" };
        /// <summary>
        /// 校准时间失败
        /// </summary>
        Lang CalibrationTimeFailedTips = new Lang() { ZHCN = "校准时间失败！", EN = "Calibration time Failed!" };
        /// <summary>
        /// 脉宽0
        /// </summary>
        Lang Width0Tips = new Lang() { ZHCN = "脉宽 0", EN = "Pulse width 0" };
        /// <summary>
        /// 脉宽1
        /// </summary>
        Lang Width1Tips = new Lang() { ZHCN = "脉宽 1", EN = "Pulse width 1" };
        /// <summary>
        /// 脉宽2
        /// </summary>
        Lang Width2Tips = new Lang() { ZHCN = "脉宽 2", EN = "Pulse width 2" };
        /// <summary>
        /// 脉宽3
        /// </summary>
        Lang Width3Tips = new Lang() { ZHCN = "脉宽 3", EN = "Pulse width 3" };
        /// <summary>
        /// 周期 0
        /// </summary>
        Lang Cycle0Tips = new Lang() { ZHCN = "周期 0", EN = "Cycle 0" };
        /// <summary>
        /// 周期 1
        /// </summary>
        Lang Cycle1Tips = new Lang() { ZHCN = "周期 1", EN = "Cycle 1" };
        /// <summary>
        /// 周期 2
        /// </summary>
        Lang Cycle2Tips = new Lang() { ZHCN = "周期 2", EN = "Cycle 2" };
        /// <summary>
        /// 周期 3
        /// </summary>
        Lang Cycle3Tips = new Lang() { ZHCN = "周期 3", EN = "Cycle 3" };

        /// <summary>
        /// 设置量程
        /// </summary>
        Lang SetRangeTips = new Lang() { ZHCN = "设置量程", EN = "Set range" };
        /// <summary>
        /// 设置量程成功
        /// </summary>
        Lang SetRangeSuccessTips = new Lang() { ZHCN = "设置量程成功！", EN = "Set the range successfully!" };
        /// <summary>
        /// 设置量程失败
        /// </summary>
        Lang SetRangeFailedTips = new Lang() { ZHCN = "设置量程失败！", EN = "Set the range failed!" };
        /// <summary>
        /// 出厂已用仪器标定，手动标定将会丢失已有标定的参数！
        /// </summary>
        Lang LostWarningTips = new Lang() { ZHCN = "出厂已用仪器标定，手动标定将会丢失已有标定的参数！", EN = "The factory has to use instrument calibration, the parameters of the manual will be lost for calibration!" };
        /// <summary>
        /// 提示
        /// </summary>
        Lang promptTips = new Lang() { ZHCN = "提示", EN = "prompt" };

        /// <summary>
        /// 确定
        /// </summary>
        Lang DetermineTips = new Lang() { ZHCN = "确定", EN = "Determine" };
        /// <summary>
        /// 取消
        /// </summary>
        Lang CancelTips = new Lang() { ZHCN = "取消", EN = "Cancel" };
        /// <summary>
        /// 请靠墙体转动“标定量程”，然后回到原位。
        /// </summary>
        Lang CalibrationRange1Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程”，然后回到原位。", EN = "Please turn the “calibration range” against the wall and return to the original position." };
        /// <summary>
        /// 标定量程
        /// </summary>
        Lang CalibrationRangeTips = new Lang() { ZHCN = "标定量程", EN = "Calibration range" };
        /// <summary>
        /// 标定
        /// </summary>
        Lang CalibrationTips = new Lang() { ZHCN = "标定", EN = "Calibration" };
        /// <summary>
        /// 请靠墙体转动“标定量程(
        /// </summary>
        Lang CalibrationRange2Tips = new Lang() { ZHCN = "请靠墙体转动“标定量程(", EN = "Please turn the “calibration range” against the wall（" };
        /// <summary>
        /// )”，然后回到原位。
        /// </summary>
        Lang CalibrationRange3Tips = new Lang() { ZHCN = ")”，然后回到原位。", EN = "）”And then return to the original position." };
        /// <summary>
        /// 标定结束
        /// </summary>
        Lang CalibrationEndTips = new Lang() { ZHCN = "标定结束", EN = "Calibration end" };
        /// <summary>
        /// 范围最大2
        /// </summary>
        Lang FactorRangeTips = new Lang() { ZHCN = "范围最大2！", EN = "Range Up to 2" };
        /// <summary>
        /// 系统提示
        /// </summary>
        Lang SystemPromptTips = new Lang() { ZHCN = "系统提示", EN = "System prompt" };

        /// <summary>
        /// 标定因素
        /// </summary>
        Lang CalibrationFactorsTips = new Lang() { ZHCN = "标定因素", EN = "Calibration factors" };
        /// <summary>
        /// 设置标定因素成功
        /// </summary>
        Lang SetFactorSuccessTips = new Lang() { ZHCN = "设置标定因素成功！", EN = "Successfully set calibration factor！" };
        /// <summary>
        /// 设置标定因素失败
        /// </summary>
        Lang SetFactorFaildTips = new Lang() { ZHCN = "设置标定因素失败！", EN = "Failed set calibration factor！" };

        /// <summary>
        /// 零偏获取中
        /// </summary>
        Lang ZeroOffsetTips = new Lang() { ZHCN = "零偏获取中......", EN = "Zero offset acquisition in progress......" };

        /// <summary>
        /// 获取零偏
        /// </summary>
        Lang ObtainZeroTips = new Lang() { ZHCN = "获取零偏", EN = "Obtain zero bias" };
        /// <summary>
        /// 等待时间
        /// </summary>
        Lang WaitingTimeTips = new Lang() { ZHCN = "等待时间", EN = "Waiting time" };

        /// <summary>
        /// 无法获取等待时间！
        /// </summary>
        Lang UnableWaitingTimeTips = new Lang() { ZHCN = "无法获取等待时间！", EN = "Unable to get the waiting time!" };

        /// <summary>
        /// 零偏获取中请勿移动预计需要
        /// </summary>
        Lang ExpectedThatTips = new Lang() { ZHCN = "零偏获取中，请勿移动，预计需要", EN = "Zero offset acquisition in progress, please do not move, it is expected that" };

        /// <summary>
        /// 秒！
        /// </summary>
        Lang SecondsTips = new Lang() { ZHCN = "秒！", EN = "Seconds!" };

        /// <summary>
        /// 零偏获取中，请继续等待......
        /// </summary>
        Lang KeepWaitingTips = new Lang() { ZHCN = "零偏获取中,请继续等待......", EN = "Zero offset acquisition in progress, please continue to wait......" };

        /// <summary>
        /// 零偏获取成功！
        /// </summary>
        Lang ZeroSuccessTips = new Lang() { ZHCN = "零偏获取成功！", EN = "Zero offset obtained successfully!" };

        /// <summary>
        /// 零偏获取失败！
        /// </summary>
        Lang ZeroFailedTips = new Lang() { ZHCN = "零偏获取失败！", EN = "Zero offset obtained faileld!" };

        /// <summary>
        /// 零偏状态
        /// </summary>
        Lang ZeroBiasStateTips = new Lang() { ZHCN = "零偏状态", EN = "Zero bias state" };
        /// <summary>
        /// The only constructor builds the controls laid out in the designer part. Ready must still
        /// be called before replies update the panel.
        /// </summary>
        public HWT9073485Configurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kept so that btnAlarm_Click reuses an open alarm window and UpdateReg can forward
        /// register values to it.
        /// </summary>
        private Alarm formAlarm;
        private int[] ModeDCount { get; set; } = new int[4];
        /// <summary>
        /// Reused across clicks until the magnetic calibration window is disposed, then recreated.
        /// </summary>
        private FrmCalibration frmCalibration;


        /// <summary>
        /// Read state: 0 idle, 1 while ReadParameterTh is reading and no 0x6B reply has arrived
        /// yet, 2 after that reply. Only the value 1 blocks WriteReg.
        /// </summary>
        private byte bStatu = 0;

        /// <summary>
        /// Index 0 is set by UpdateReg on register 80 (decimal) and cleared at the start of each
        /// read. Index 1 is only cleared there.
        /// </summary>
        bool[] bolCFactors = new bool[2];
        /// <summary>
        /// Eight display strings filled by the second switch in UpdateReg from registers 0x10 to
        /// 0x15, and passed to the advanced window by button3_Click.
        /// </summary>
        string[] GyroParms = new string[] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Eight display strings filled from registers 0x6F, 0x61, 0x6E and 0x63, and passed to the
        /// gyro auto-calibration window.
        /// </summary>
        string[] GyroParms2 = new string[] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Last value read from register 0x0E. btnAutoZero_Click sets it to -1 first, and a reply
        /// of 0 counts as success for the zero-offset run.
        /// </summary>
        int readStatu = -1;
        /// <summary>
        /// Registers 0x11 and 0x13 as read. btnAutoZero_Click adds the two to get the wait in
        /// seconds.
        /// </summary>
        int[] ErrDelayTimes = new int[2];
        const string ModularName = "Modbus";

        #region 基础功能

        /// <summary>
        /// 写入寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe"></param>
        /// <returns></returns>
        public bool WriteReg(byte reg, Int16 value, bool isSave, string strDescribe)
        {
            // Returns false without sending anything while a configuration read is at bStatu 1.
            // Every caller treats false as "stop here".
            if (bStatu == 1)
                return false;

            byte Addr;
            // The device address comes from the "ADDR" key. If that key cannot be read as a byte,
            // nothing is sent and false is returned.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out Addr))
            {
                List<byte[]> sendData = new List<byte[]>();

                // This write of 0xB588 to register 0x69 goes out before every value write and is
                // sent first, in the same list.
                sendData.Add(Modbus16Utils.GetWrite(Addr, 0x69, 0xB588));

                sendData.Add(Modbus16Utils.GetWrite(Addr, reg, value));

                // With isSave the sequence gets a third frame writing 0 to register 0x00. Example:
                // WriteReg(0x24, 1, true, ...) sends three frames in the order 0x69, 0x24, 0x00.
                if (isSave)
                {
                    sendData.Add(Modbus16Utils.GetWrite(Addr, 0, 0));
                }

                // Frames are sent in list order. The -1 argument is passed as is for each frame.
                for (int i = 0; i < sendData.Count; i++)
                {
                    DeviceModel.SendProtocolData(sendData[i], -1);
                }
            }
            else
                return false;

            // True only means the frames were handed to SendProtocolData. No reply is checked
            // here, so the success messages callers show do not confirm the device applied the
            // value.
            return true;
        }

        FrmMsg frmMsg;
        /// <summary>
        /// Returns 1 when the read request was sent, and 0 when "ADDR" is missing or building or
        /// sending the frame throws. The reply itself arrives later through
        /// DeviceModel_OnKeyUpdate.
        /// </summary>
        public int ReadReg(ushort reg, string strDescribe)
        {
            byte[] sendData;

            byte Addr;
            if (DeviceModel.GetDeviceDataToByte("ADDR", out Addr))
            {
                try
                {
                    // Every read passes 0x04 as the last argument, the same block size that the
                    // merge in ReadParameterTh assumes.
                    sendData = Modbus16Utils.GetRead(Addr, reg, 0x04);
                    DeviceModel.SendProtocolData(sendData, -1);
                }
                catch (Exception)
                {
                    // Any exception from building or sending the frame is swallowed and reported
                    // only through the 0 return value.
                    return 0;
                }
            }
            else
                return 0;

            return 1;
        }


        #endregion

        #region 基础设置

        /// <summary>
        /// Writes 1 to register 0x00 with a save. The host side is then switched to the values the
        /// device takes after reset, and the configuration is read again.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            Enabled = false;
            btnDefault.Enabled = false;
            ChangeStatu($"{SettingTips}");
            // The whole panel stays disabled during the write so that no other handler can send
            // frames in between.
            bool bRes = WriteReg(0x00, 1, true, $"{RestoreSettingTips}");
            btnDefault.Enabled = true;
            if (!bRes)
            {
                Enabled = true;
                return;
            }

            if (bRes)
            {
                ChangeStatu($"{RestoreSetSuccessTips}");

                // The device name, address and serial baud are all set on the host side. Without
                // this, later frames would use the address and speed from before the reset.
                DeviceModel.DeviceName = DeviceModel.CoreConnect.Config.SerialPortConfig.PortName + ",9600,50";

                DeviceModel.SetAddr("80");

                DeviceModel.SetSerialPortBaud(9600);
            }
            else
                ChangeStatu($"{RestoreSetFailedTips}");

            Enabled = true;
            // Reads the configuration again so the controls show the values after the reset.
            // Nothing is read when WriteReg returned false, because the method returned earlier.
            ReadParameter();
        }

        private void btnSleep_Click(object sender, EventArgs e)
        {
            btnSleep.Enabled = false;
            // Writes 1 to register 0x22 without a save. The button is disabled only for the time
            // of the send.
            bool bRes = WriteReg(0x22, 1, false, $"{SetSleepTips}");
            btnSleep.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{SetSleepSuccessTips}");
            }
            else
                ChangeStatu($"{SetSleepFailedTips}");
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            // An open alarm window is brought to the front by setting TopMost on and off, instead
            // of opening a second one.
            if (formAlarm != null && !formAlarm.IsDisposed)
            {
                formAlarm.TopMost = true;
                formAlarm.TopMost = false;
                return;
            }
            // The alarm window gets the same DeviceModel and the Modbus protocol, so it talks to
            // the same device as this panel.
            AlarmOption alarmOption = new AlarmOption
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            };
            formAlarm = new Alarm(alarmOption);
            formAlarm.Show();
        }

        /// <summary>
        /// Writes the selected index to register 0x24. UpdateReg sets this index from replies,
        /// which raises this handler again, so it writes back unless bStatu is 1.
        /// </summary>
        private void cmbAlgrithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbAlgrithm.Enabled = false;
            bool bRes = WriteReg(0x24, (short)cmbAlgrithm.SelectedIndex, true, $"{SetAlgorithmTips}");
            cmbAlgrithm.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu($"{SetAlgorithmSuccessTips}");
            else
                ChangeStatu($"{SetAlgorithmFailedTips}");

            // Index 0 disables Z-axis zeroing, and any other index enables it. UpdateReg repeats
            // the same rule when register 0x24 is read.
            if (cmbAlgrithm.SelectedIndex == 0)
            {
                btnZero_Z_Angle.Enabled = false;
            }
            else
            {
                btnZero_Z_Angle.Enabled = true;
            }
        }

        private void cmbOrient_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOrient.Enabled = false;
            // The selected index is written to register 0x23 with a save. UpdateReg maps a read of
            // 0x23 straight back to the index.
            bool bRes = WriteReg(0x23, (short)cmbOrient.SelectedIndex, true, $"{SetDirectionTips}");
            cmbOrient.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{SetDirectionSuccessTips}");
            }
            else
                ChangeStatu($"{SetDirectionFailedTips}");
        }

        #endregion

        #region 系统校准

        private void btnAcceleration_Click(object sender, EventArgs e)
        {
            btnAcceleration.Enabled = false;
            AccCalOption accCalOption = new AccCalOption
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            };
            FrmAccCal frmAccCal = new FrmAccCal(accCalOption);
            // ShowDialog is modal, so the button stays disabled until the acceleration calibration
            // window closes.
            frmAccCal.ShowDialog();
            btnAcceleration.Enabled = true;
        }

        private void btnMagnitude_Click(object sender, EventArgs e)
        {
            // A single magnetic calibration window is kept. It is rebuilt only after it has been
            // disposed.
            if (frmCalibration == null || frmCalibration.IsDisposed)
            {
                frmCalibration = new FrmCalibration(DeviceModel, ZalneTecProtocol.Modbus);
            }
            frmCalibration.Show();
            // Setting TopMost on and off brings the window to the front without leaving it always
            // on top.
            frmCalibration.TopMost = true;
            frmCalibration.TopMost = false;
        }

        private void btnHeight_Click(object sender, EventArgs e)
        {

            btnHeight.Enabled = false;
            // Height calibration writes 3 to register 0x01. Z-axis zero and angle reference use
            // the same register with 4 and 8.
            bool bRes = WriteReg(0x01, 3, true, $"{CalibrationHeightTips}");

            btnHeight.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{CalibrationHeightSuccessTips}");
            }
            else
                ChangeStatu($"{CalibrationHeightFailedTips}");
        }

        private void btnZero_Z_Angle_Click(object sender, EventArgs e)
        {

            btnZero_Z_Angle.Enabled = false;
            // The button is only enabled when the algorithm index is not 0, so this write of 4 to
            // register 0x01 can only be triggered in that state.
            bool bRes = WriteReg(0x01, 4, true, $"{SetZaxisTips}");

            btnZero_Z_Angle.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{SetZaxisSuccessTips}");
            }
            else
                ChangeStatu($"{SetZaxisFailedTips}");
        }

        private void btnSet_Angle_Ref_Click(object sender, EventArgs e)
        {
            btnSet_Angle_Ref.Enabled = false;
            // Writes 8 to register 0x01 with a save, sharing the register with the height and
            // Z-axis commands.
            bool bRes = WriteReg(0x01, 8, true, $"{SetAngleTips}");
            btnSet_Angle_Ref.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{SetAngleSuccessTips}");
            }
            else
                ChangeStatu($"{SetAngleFailedTips}");
        }

        /// <summary>
        /// Uses Click, not CheckedChanged, so UpdateReg setting Checked from a reply does not send
        /// a write. Only a user click does.
        /// </summary>
        private void ckbGyroAutoCal_Click(object sender, EventArgs e)
        {
            ckbGyroAutoCal.Enabled = false;

            bool bRes;
            // The mapping is inverted: checked writes 0 to register 0x63 and unchecked writes 1.
            // UpdateReg sets Checked when the read value is 0.
            if (ckbGyroAutoCal.Checked)
            {
                bRes = WriteReg(0x63, 0, true, $"{AutomaticCalibrationTips}");

                ckbGyroAutoCal.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu($"{SetAutomaticSuccessTips}");
                else
                    ChangeStatu($"{SetAutomaticFailedTips}");
            }
            else
            {
                bRes = WriteReg(0x63, 1, true, $"{CancelAutomaticTips}");

                ckbGyroAutoCal.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu($"{CancelAutomaticSuccessTips}");
                else
                    ChangeStatu($"{CancelAutomaticFailedTips}");
            }


        }

        /// <summary>
        /// The bandwidth index goes to register 0x1F with a save. UpdateReg accepts only read
        /// values from 0 to one less than the item count.
        /// </summary>
        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbBandWidth.Enabled = false;
            bool bRes = WriteReg(0x1F, (short)cmbBandWidth.SelectedIndex, true, $"{SetBandwidthTips}");
            cmbBandWidth.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu($"{SetBandwidthSuccessTips}");
            else
                ChangeStatu($"{SetBandwidthFailedTips}");
        }

        /// <summary>
        /// The index is cast to byte before being passed as Int16, so indexes 0 to 24 go to
        /// register 0x6B unchanged.
        /// </summary>
        private void cmbGps_Time_Zone_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbGps_Time_Zone.Enabled = false;
            bool bRes = WriteReg(0x6B, (byte)cmbGps_Time_Zone.SelectedIndex, true, $"{SetGPSTimeTips}");
            cmbGps_Time_Zone.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu($"{SetGPSTimeSuccessTips}");
            else
                ChangeStatu($"{SetGPSTimeFailedTips}");
        }

        private void cmbBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty combo text is skipped, because int.Parse of the text below would throw.
            if (cmbBaud.Text.Trim() == string.Empty)
                return;
            cmbBaud.Enabled = false;
            // The register holds index plus one. Example: index 0 is written as 1, and UpdateReg
            // turns a read of 1 back into index 0.
            bool bRes = WriteReg(0x04, (byte)(cmbBaud.SelectedIndex + 1), true, $"{SetCommunicationTips}");
            cmbBaud.Enabled = true;
            if (bRes)
            {
                // After the short pause the host port switches to the new speed. Both follow-up
                // frames, the save write and the broadcast, go out at the new rate.
                Thread.Sleep(100);
                DeviceModel.SetSerialPortBaud(int.Parse(cmbBaud.Text));
                // A second save write is sent after the baud change, because the first save frame
                // went out before the host switched speed.
                WriteReg(0x00, 0, true, $"{SaveTips}");

                ChangeStatu($"{SetSuccessTips}");

                // The device name is broadcast after the port settings change.
                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
                ChangeStatu($"{SetFailedTips}");
        }


        private void btnChange_Click(object sender, EventArgs e)
        {
            // tbAddr_KeyPress lets only hex digits through, so this Convert.ToInt32 call parses
            // base 16. Text that does not parse gets the range message, and the range check keeps
            // the address at 0x7F or below.
            if (tbAddr.Text == string.Empty)
            {
                System.Windows.MessageBox.Show($"{IsNotNullTips}");
                return;
            }
            int iAddr;
            try
            {
                iAddr = Convert.ToInt32(tbAddr.Text, 16);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show($"{ValueRangeTips}");
                return;
            }
            if (iAddr > 0x7F)
            {
                System.Windows.MessageBox.Show($"{ValueRangeTips}");
                return;
            }
            byte newAddr = 0;
            // The range check above has already passed for this text. Convert.ToByte with base 16
            // also accepts the "0x" prefix that UpdateReg puts in the box. Example: "0x1F" gives
            // 31.
            newAddr = Convert.ToByte(tbAddr.Text, 16);
            // The new address is written to register 0x1A. Only when WriteReg returns true does
            // the host switch its own address.
            if (WriteReg(0x1A, newAddr, true, $"{DeviceAddressTips}"))
            {
                Thread.Sleep(100);
                // SetAddr gets the decimal string of the byte. Example: 0x1F is passed as "31".
                DeviceModel.SetAddr(newAddr.ToString());
                // This save write is sent with the new address, because SetAddr has already
                // changed "ADDR".
                WriteReg(0x00, 0, false, $"{SaveTips}");

                ChangeStatu($"{DeviceAddressSuccessTips}");

                SendAutomaticNamingDeviceBroadcast(DeviceModel.DeviceName);
            }
            else
                ChangeStatu($"{DeviceAddressFailedTips}");
        }

        #endregion

        #region PWM输出
        /// <summary>
        /// The four mode boxes write their index to registers 0x0E to 0x11 in order, and UpdateReg
        /// maps those registers back.
        /// </summary>
        private void cbModeD0_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD0.Enabled = false;
            bool bRes = WriteReg(0x0E, (short)cbModeD0.SelectedIndex, true, $"{D0ModeTips}");
            cbModeD0.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu("D0 Mode Set OK!");
            else
                ChangeStatu("D0 Mode Set Error!");
        }

        private void cbModeD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD1.Enabled = false;
            bool bRes = WriteReg(0x0F, (short)cbModeD1.SelectedIndex, true, $"{D1ModeTips}");
            cbModeD1.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu("D1 Mode Set OK!");
            else
                ChangeStatu("D1 Mode Set Error!");
        }

        private void cbModeD2_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD2.Enabled = false;
            bool bRes = WriteReg(0x10, (short)cbModeD2.SelectedIndex, true, $"{D2ModeTips}");
            cbModeD2.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu("D2 Mode Set OK!");
            else
                ChangeStatu("D2 Mode Set Error!");
        }

        private void cbModeD3_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModeD3.Enabled = false;
            bool bRes = WriteReg(0x11, (short)cbModeD3.SelectedIndex, true, $"{D3ModeTips}");
            cbModeD3.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
                ChangeStatu("D3 Mode Set OK!");
            else
                ChangeStatu("D3 Mode Set Error!");
        }

        /// <summary>
        /// The value box and track bar drive each other: a track bar scroll sets Value, which
        /// raises this handler and writes the register. Any exception is swallowed: the track bar
        /// rejects values above its Maximum, the Int16 conversion fails above 32767, and in both cases no
        /// write is sent.
        /// </summary>
        private void numPWMH0_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMH0.Enabled = false;
                // Setting the track bar first means a value above trackBar1.Maximum throws here,
                // and the register write is skipped.
                trackBar1.Value = (int)numPWMH0.Value;
                bool bRes = WriteReg(0x12, (Int16)((NumericUpDown)sender).Value, true, $"{Width0Tips}");
                numPWMH0.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D0 Pulse Wide Set OK!");
                else
                    ChangeStatu("D0 Pulse Wide Set Error!");
            }
            catch (Exception)
            {
                numPWMH0.Enabled = true;
            }
        }

        private void numPWMH1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMH1.Enabled = false;
                trackBar2.Value = (int)numPWMH1.Value;
                bool bRes = WriteReg(0x13, (Int16)((NumericUpDown)sender).Value, true, $"{Width1Tips}");
                numPWMH1.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D1 Pulse Wide Set OK!");
                else
                    ChangeStatu("D1 Pulse Wide Set Error!");
            }
            catch (Exception)
            {
                numPWMH1.Enabled = true;
            }
        }

        private void numPWMH2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMH2.Enabled = false;
                trackBar3.Value = (int)numPWMH2.Value;
                bool bRes = WriteReg(0x14, (Int16)((NumericUpDown)sender).Value, true, $"{Width2Tips}");
                numPWMH2.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D2 Pulse Wide Set OK!");
                else
                    ChangeStatu("D2 Pulse Wide Set Error!");
            }
            catch (Exception)
            {
                numPWMH2.Enabled = true;
            }
        }

        private void numPWMH3_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMH3.Enabled = false;
                trackBar4.Value = (int)numPWMH3.Value;
                bool bRes = WriteReg(0x15, (Int16)((NumericUpDown)sender).Value, true, $"{Width3Tips}");
                numPWMH3.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D3 Pulse Wide Set OK!");
                else
                    ChangeStatu("D3 Pulse Wide Set Error!");
            }
            catch (Exception)
            {
                numPWMH3.Enabled = true;
            }
        }

        private void numPWMT0_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMT0.Enabled = false;
                // The period becomes the track bar's Maximum, so pulse widths are limited to the
                // period. Example: a period of 1000 lets trackBar1 reach 1000, and a width of 1200
                // then throws in numPWMH0_ValueChanged.
                trackBar1.Maximum = (int)numPWMT0.Value;
                bool bRes = WriteReg(0x16, (Int16)((NumericUpDown)sender).Value, true, $"{Cycle0Tips}");
                numPWMT0.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D0 Period Set OK!");
                else
                    ChangeStatu("D0 Period Set Error!");
            }
            catch (Exception)
            {

            }
        }

        private void numPWMT1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMT1.Enabled = false;
                trackBar2.Maximum = (int)numPWMT1.Value;
                bool bRes = WriteReg(0x17, (Int16)((NumericUpDown)sender).Value, true, $"{Cycle1Tips}");
                numPWMT1.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D1 Period Set OK!");
                else
                    ChangeStatu("D1 Period Set Error!");
            }
            catch (Exception)
            {

            }
        }

        private void numPWMT2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMT2.Enabled = false;
                trackBar3.Maximum = (int)numPWMT2.Value;
                bool bRes = WriteReg(0x18, (Int16)((NumericUpDown)sender).Value, true, $"{Cycle2Tips}");
                numPWMT2.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D2  Period Set OK!");
                else
                    ChangeStatu("D2  Period Set Error!");
            }
            catch (Exception)
            {

            }
        }

        private void numPWMT3_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numPWMT3.Enabled = false;
                trackBar4.Maximum = (int)numPWMT3.Value;
                bool bRes = WriteReg(0x19, (Int16)((NumericUpDown)sender).Value, true, $"{Cycle3Tips}");
                numPWMT3.Enabled = true;
                if (!bRes)
                    return;
                if (bRes)
                    ChangeStatu("D3  Period Set OK!");
                else
                    ChangeStatu("D3  Period Set Error!");
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Setting Value raises numPWMH0_ValueChanged, which writes register 0x12, so dragging the
        /// bar sends a write for each step the event reports.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            numPWMH0.Value = trackBar1.Value;
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            numPWMH1.Value = trackBar2.Value;
        }

        private void trackBar3_Scroll(object sender, EventArgs e)
        {
            numPWMH2.Value = trackBar3.Value;
        }

        private void trackBar4_Scroll(object sender, EventArgs e)
        {
            numPWMH3.Value = trackBar4.Value;
        }
        #endregion

        #region 接口函数
        public int get_UserControlHeghit()
        {
            return Height;
        }

        /// <summary>
        /// Applies one register value read from the device to the panel. Values arrive as signed
        /// Int16, so registers above 32767 come in as negative numbers.
        /// </summary>
        public void UpdateReg(byte Addr, Int16 sData)
        {
            // The alarm and gyro auto-calibration windows get every register first, whether or not
            // this panel uses it.
            if (formAlarm != null)
                formAlarm.UpdateReg(Addr, sData);

            if (frmGyroAutoCalPerms != null && !frmGyroAutoCalPerms.IsDisposed)
                frmGyroAutoCalPerms.UpdateReg(Addr, sData);

            // An exception in the first switch, for example a negative value set on a
            // NumericUpDown with a minimum of 0, jumps to the catch and skips the second switch
            // for that register.
            try
            {
                switch (Addr)
                {
                    // A reply from register 0x02 or 0x04 switches the indicator to online.
                    // ReadParameterTh sets it to offline when it starts.
                    case 0x02:
                        lbConnectStatus.Text = $"{OnlineTips}";
                        pictureBox1.BackColor = Color.Lime;
                        break;
                    case 0x04://波特率
                        lbConnectStatus.Text = $"{OnlineTips}";
                        pictureBox1.BackColor = Color.Lime;

                        // The bounds check keeps an out-of-range reply from throwing. Example:
                        // with seven baud items, values 1 to 7 select items 0 to 6.
                        if (sData >= 1 && sData <= cmbBaud.Items.Count)
                            cmbBaud.SelectedIndex = sData - 1;
                        Console.WriteLine("回传：" + sData);
                        break;
                    case 0x1A://设备地址
                        // The address is shown as "0x" plus two hex digits. Example: 80 becomes
                        // "0x50", which btnChange_Click can parse again.
                        tbAddr.Text = "0x" + sData.ToString("X2");
                        break;
                    case 0x1F://带宽
                        if (sData >= 0 && sData < cmbBandWidth.Items.Count)
                            cmbBandWidth.SelectedIndex = sData;
                        break;
                    case 0x23://安装方向
                        if (sData >= 0 && sData < cmbOrient.Items.Count)
                            cmbOrient.SelectedIndex = sData;
                        break;
                    case 0x24://算法
                        if (sData >= 0 && sData < cmbAlgrithm.Items.Count)
                        {
                            cmbAlgrithm.SelectedIndex = sData;
                            // The same rule as in cmbAlgrithm_SelectedIndexChanged, run here
                            // because that handler does not reach this rule while bStatu is 1.
                            if (cmbAlgrithm.SelectedIndex == 0)
                            {
                                btnZero_Z_Angle.Enabled = false;
                            }
                            else
                            {
                                btnZero_Z_Angle.Enabled = true;
                            }
                        }
                        break;
                    case 0x63://陀螺仪自动校准
                        // Register 0x63 reading 0 means checked, the reverse of the value written
                        // when checked.
                        ckbGyroAutoCal.Checked = sData == 0;
                        break;
                    case 0x0E:
                        if (sData >= 0 && sData < cbModeD0.Items.Count)
                            cbModeD0.SelectedIndex = sData;
                        break;
                    case 0x0F:
                        if (sData >= 0 && sData < cbModeD1.Items.Count)
                            cbModeD1.SelectedIndex = sData;
                        break;
                    case 0x10:
                        if (sData >= 0 && sData < cbModeD2.Items.Count)
                            cbModeD2.SelectedIndex = sData;
                        break;
                    case 0x11:
                        if (sData >= 0 && sData < cbModeD3.Items.Count)
                            cbModeD3.SelectedIndex = sData;
                        break;
                    // Setting Value raises the matching ValueChanged handler, which updates the
                    // track bar and writes back unless bStatu is 1.
                    case 0x12:
                        numPWMH0.Value = sData;
                        break;
                    case 0x13:
                        numPWMH1.Value = sData;
                        break;
                    case 0x14:
                        numPWMH2.Value = sData;
                        break;
                    case 0x15:
                        numPWMH3.Value = sData;
                        break;
                    case 0x16:
                        numPWMT0.Value = sData;
                        break;
                    case 0x17:
                        numPWMT1.Value = sData;
                        break;
                    case 0x18:
                        numPWMT2.Value = sData;
                        break;
                    case 0x19:
                        numPWMT3.Value = sData;
                        break;
                    case 0x6B://GPS时区
                        if (sData >= 0 && sData < cmbGps_Time_Zone.Items.Count)
                            cmbGps_Time_Zone.SelectedIndex = sData;
                        // The 0x6B reply moves bStatu from 1 to 2, which lets WriteReg send again
                        // before ReadParameterTh ends.
                        if (bStatu == 1)
                            bStatu = 2;
                        break;
                }


                // This second switch runs for every register after the first, so a register such
                // as 0x12 updates both a control and a GyroParms slot.
                switch (Addr)
                {
                    case 0x6f:
                        // Scaled by 1000 to three decimals. Example: 1500 becomes "1.500".
                        GyroParms2[0] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x61:
                        GyroParms2[1] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x6e:
                        GyroParms2[2] = (sData).ToString();
                        break;
                    case 0x63: //陀螺仪自动校准
                        GyroParms2[3] = (sData).ToString();
                        // The gyro auto-calibration button is shown only when register 0x63 reads
                        // above 4.
                        btnGyroAutoCal.Visible = sData <= 4 ? false : true;
                        break;
                    // This case label is decimal 80, not hex.
                    case 80://校准参数
                        if (!bolCFactors[0])
                        {
                            bolCFactors[0] = true;
                        }
                        break;
                    // Decimal 24 is register 0x18. The four known range values select items 0 to
                    // 3, and any other value leaves the selection unchanged.
                    case 24:
                        {
                            switch (sData)
                            {
                                case 360:
                                    cmbRange.SelectedIndex = 0;
                                    break;
                                case 720:
                                    cmbRange.SelectedIndex = 1;
                                    break;
                                case 1080:
                                    cmbRange.SelectedIndex = 2;
                                    break;
                                case 2160:
                                    cmbRange.SelectedIndex = 3;
                                    break;
                            }
                        }
                        break;
                    // Register 0x16 is shown scaled by 10000 to five decimals. Example: 15000
                    // becomes "1.50000", the reverse of the scaling in button1_Click.
                    case 0x16:
                        {
                            txtCFactors.Text = (sData / 10000.0).ToString("f5");
                        }
                        break;
                    // btnAutoZero_Click and CountProcess poll this value. A read of 0 counts as
                    // zero-offset success.
                    case 0x0E:
                        {
                            readStatu = sData;
                        }
                        break;
                    // Registers 0x10 to 0x15 fill GyroParms. Even registers are scaled by 1000,
                    // and odd ones are kept whole.
                    case 0x14:
                        GyroParms[0] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x15:
                        GyroParms[1] = (sData).ToString();
                        break;
                    case 0x10:
                        GyroParms[2] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x11:
                        GyroParms[3] = (sData).ToString();
                        // Register 0x11 and register 0x13 below also go into ErrDelayTimes, which
                        // btnAutoZero_Click adds up as the wait in seconds.
                        ErrDelayTimes[0] = sData;
                        break;
                    case 0x12:
                        GyroParms[4] = (sData / 1000.0).ToString("f3");
                        break;
                    case 0x13:
                        GyroParms[5] = (sData).ToString();
                        ErrDelayTimes[1] = sData;
                        break;
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console, so a reply that cannot be applied is
                // dropped silently in the UI.
                Console.WriteLine($"err:{e.Message}");
            }
        }

        #endregion

        #region 关联函数
        /// <summary>
        /// 数据处理程序键更新
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            byte register;
            Int16 data;

            // The key must be hex and fit in a byte, and the value must parse as a decimal Int16,
            // both with invariant culture. Example: key "1A" with value "80" becomes register 0x1A
            // and data 80. A key such as "ADDR" fails the hex parse and is ignored.
            if (
               Int16.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out data) 
               && 
               byte.TryParse(key, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out register)
              )
                Invoke(new Action<int>((input) =>
                {
                    // UpdateReg runs on the UI thread through Invoke, so it may touch controls no
                    // matter which thread raised the key update.
                    UpdateReg(register, data);
                }), 1);

        }
        #endregion

        private void chkPortView_CheckedChanged(object sender, EventArgs e)
        {
            // The PWM group is shown only while the port view box is checked.
            gb6.Visible = chkPortView.Checked;
        }

        private void tbAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is Backspace. It is always let through so that digits can be deleted.
            if (e.KeyChar == 8)
                return;
            // Lowercase letters pass because the character is upper-cased before the check. Any
            // other character, including "x", is marked handled and not typed.
            if (!"0123456789ABCDEF".Contains(e.KeyChar.ToString().ToUpper()))
                e.Handled = true;
        }

        private FrmGyroAutoCalPerms frmGyroAutoCalPerms;
        /// <summary>
        /// Opens or brings to the front one gyro auto-calibration window, built with the GyroParms2
        /// array that UpdateReg fills.
        /// </summary>
        private void btnGyroAutoCal_Click(object sender, EventArgs e)
        {
            if (frmGyroAutoCalPerms == null || frmGyroAutoCalPerms.IsDisposed)
            {
                FrmGyroAutoCalPermsOption frmGyroAutoCalPermsOption = new FrmGyroAutoCalPermsOption
                {
                    DeviceModel = DeviceModel,
                    Protocol = ZalneTecProtocol.Modbus
                };


                frmGyroAutoCalPerms = new FrmGyroAutoCalPerms(GyroParms2, frmGyroAutoCalPermsOption);
            }
            frmGyroAutoCalPerms.Show();

            // The 50 ms pause between TopMost on and off runs on the UI thread and blocks it for
            // that time.
            frmGyroAutoCalPerms.TopMost = true;
            Thread.Sleep(50);
            frmGyroAutoCalPerms.TopMost = false;
        }

        /// <summary>
        /// Requests the blocks starting at 0x10 and 0x14, which UpdateReg turns into GyroParms,
        /// then opens the advanced window with that array.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            btnGyroAutoCal.Enabled = false;

            ChangeStatu($"......");

            // Thread.Sleep here blocks the UI thread, so replies marshalled with Invoke are
            // applied only after this handler finishes.
            ReadReg(0x10, "");
            Thread.Sleep(100);
            ReadReg(0x14, "");
            Thread.Sleep(100);

            if (frmAdvanced == null || frmAdvanced.IsDisposed)
            {
                // The advanced window is built once, with the GyroParms array and DeviceModel, and
                // reused until it is disposed.
                frmAdvanced = new FrmHWT9073485Advanced(GyroParms, "", DeviceModel);
            }
            frmAdvanced.Show();
            frmAdvanced.TopMost = true;
            Thread.Sleep(50);
            frmAdvanced.TopMost = false;
            ChangeStatu($"......");

            btnGyroAutoCal.Enabled = true;
        }
        FrmHWT9073485Advanced frmAdvanced;
        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbRange.Enabled = false;

            short value = 0;
            // Maps indexes 0 to 3 to 360, 720, 1080 and 2160, the same values UpdateReg maps back
            // from register 0x18. An index outside 0 to 3 leaves the value at 0.
            switch (cmbRange.SelectedIndex)
            {
                case 0:
                    value = 360;
                    break;
                case 1:
                    value = 720;
                    break;
                case 2:
                    value = 1080;
                    break;
                case 3:
                    value = 2160;
                    break;
            }

            // Register 0x18 is also the D2 period register written by numPWMT2_ValueChanged.
            bool bRes = WriteReg(0x18, value, true, $"{SetRangeTips}");

            cmbRange.Enabled = true;
            if (!bRes)
                return;

            if (bRes)
            {
                ChangeStatu($"{SetRangeSuccessTips}");
            }
            else
                ChangeStatu($"{SetRangeFailedTips}");
        }
        private void btnManual_Click(object sender, EventArgs e)
        {
            btnManual.Enabled = false;
            // Manual calibration goes ahead only after OK in the warning box. Cancel enables the
            // button again and sends nothing.
            if (System.Windows.MessageBox.Show($"{LostWarningTips}", $"{promptTips}", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.OK)
            {
                btnManual.Enabled = true;
                return;
            }

            ChangeStatu($"{CalibrationRange1Tips}");
            // Writes 0 to register 0x19, waits 300 ms, then writes 3 to 0x0E, both without saving,
            // in that order.
            WriteReg(0x19, 0, false, $"{CalibrationRangeTips}");
            Thread.Sleep(300);
            WriteReg(0x0E, 3, false, $"{CalibrationTips}");

            // The prompt puts the range text from cmbRange between the two message halves.
            string msg = $"{CalibrationRange2Tips}" + cmbRange.Text + $"{CalibrationRange3Tips}";

            // The modal message window stays open for the whole manual step. The write after it
            // ends calibration and saves.
            frmMsg = new FrmMsg(msg, Color.Black, $"{CalibrationEndTips}", 0);
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;

            // Writing 0 to register 0x0E with a save closes the sequence that began with 3.
            WriteReg(0x0E, 0, true, $"{CalibrationEndTips}");
            ChangeStatu($"{CalibrationEndTips}");

            btnManual.Enabled = true;
        }

        /// <summary>
        /// 判断小数点是不是法国
        /// </summary>
        private static bool _isFrance;

        /// <summary>
        /// 将数值字符串转成 double 型
        /// </summary>
        /// <param name="strVal"></param>
        /// <returns></returns>
        public static double GetStringToDouble(string strVal)
        {
            // Returns 0 for empty text, for any character other than digits, "." and "-", and for
            // text that still does not parse. A comma is not an accepted character.
            double num = 0;
            string val = strVal.Trim();
            bool isNum = true;
            if (val.Length > 0)
            {
                //判断文本中是否存在非数字字符
                for (int i = 0; i < val.Length; i++)
                {
                    if (!"0123456789.-".Contains(val.Substring(i, 1)))
                    {
                        isNum = false;
                        break;
                    }
                }
            }
            else
            {
                isNum = false;
            }
            if (isNum)
            {
                /*
                 *不同的语言环境中小数点有不同的值，这里先判断是哪种语言环境，
                 *如果是 _isFrance=true 表示这种语言环境中小数点是 ","，这种语言环境是法国的
                 *然后进行替换。
                 *
                 * 之前为什么不直接用字符串和值格式化呢？
                 * 因为这样用 string.format 或 tostring 来进行值的格式化并不能屏蔽小数点的问题
                 * 例如法国值的格式化后小数点还是"."
                 *
                 */
                if (_isFrance)
                {
                    // Once a comma has been needed, later calls swap "." for "," before the first
                    // parse.
                    val = val.Replace(".", ",");
                }
                // At most two tries. If the first parse fails, "." becomes "," and the second try
                // runs. Success on the second try sets _isFrance for every later call, since the
                // field is static.
                for (int i = 0; i < 2; i++)
                {
                    if (double.TryParse(val, out num))
                    {
                        if (i == 1)
                        {
                            _isFrance = true;
                        }
                        break;
                    }
                    // Example: "1.5" under a culture that rejects the dot fails once, becomes
                    // "1,5", and parses as 1.5 on the second try.
                    val = val.Replace(".", ",");
                }
            }

            return num;
        }
        /// <summary>
        /// Writes the calibration factor from the text box to register 0x16 as the factor times
        /// 10000, after a range check and a confirmation box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtCFactors.Text == string.Empty)
                return;

            double factor;
            // Text is rejected when either parse gives more than 2, when the current-culture parse
            // fails, or when the scaled value falls below short.MinValue. Example: "2.5" shows the
            // range message and nothing is written.
            if (GetStringToDouble(txtCFactors.Text) > 2 || !double.TryParse(txtCFactors.Text, out factor) || factor > 2 || factor * 10000 < short.MinValue)
            {
                System.Windows.MessageBox.Show($"{FactorRangeTips}");
                return;
            }

            // The scaling matches UpdateReg's division by 10000. Example: 1.5 becomes 15000, and
            // the largest accepted value, 2, becomes 20000, which fits in a short.
            short v = (short)(factor * 10000);

            // Cancel in the warning box returns before any frame is sent.
            if (MessageBox.Show($"{LostWarningTips}", $"{SystemPromptTips}", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            button1.Enabled = false;
            bool bRes = WriteReg(0x16, v, true, $"{CalibrationFactorsTips}");
            button1.Enabled = true;
            if (!bRes)
                return;
            if (bRes)
            {
                ChangeStatu($"{SetFactorSuccessTips}");
            }
            else
                ChangeStatu($"{SetFactorFaildTips}");
        }

        /// <summary>
        /// Waits without freezing the window by pumping messages every 10 ms until the time is up.
        /// Other handlers can run during the wait.
        /// </summary>
        private void SleepWithEvents(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // DoEvents lets work queued with Invoke, such as UpdateReg from
                // DeviceModel_OnKeyUpdate, run during the wait. This is how ErrDelayTimes can be
                // filled before it is checked.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts the zero-offset run by writing 1 to register 0x0E, reads the two wait times, and
        /// shows a message window while CountProcess polls 0x0E for the result.
        /// </summary>
        private void btnAutoZero_Click(object sender, EventArgs e)
        {
            btnAutoZero.Enabled = false;
            ChangeStatu($"{ZeroOffsetTips}");
            // readStatu is cleared to -1 so that only a 0 read after this point counts as success.
            readStatu = -1;
            WriteReg(0x0E, 1, false, $"{ObtainZeroTips}");

            // Each read is followed by a 100 ms wait with message pumping, so the replies can
            // reach ErrDelayTimes before the sum is checked.
            ReadReg(0x11, $"{WaitingTimeTips}");
            SleepWithEvents(100);
            ReadReg(0x13, $"{WaitingTimeTips}");
            SleepWithEvents(100);

            // A sum of 0 means no usable wait time, so the run stops before the polling thread is
            // started.
            if (ErrDelayTimes[0] + ErrDelayTimes[1] == 0)
            {
                ChangeStatu($"{UnableWaitingTimeTips}");
                btnAutoZero.Enabled = true;
                return;
            }
            // The flag must be set before the work item is queued, or CountProcess would find it
            // false and leave at once.
            bolReadThread = true;
            ThreadPool.QueueUserWorkItem(CountProcess);


            Console.WriteLine(ErrDelayTimes);

            string msg = $"{ExpectedThatTips}" + (ErrDelayTimes[0] + ErrDelayTimes[1]).ToString("f0") + $"{SecondsTips}";
            msg += $"|" + $"{KeepWaitingTips}";

            // The text shows the sum in seconds, and the last argument passes the sum plus 3
            // seconds in milliseconds. Example: 5 and 3 show 8 seconds and pass 11000.
            frmMsg = new FrmMsg(msg, Color.Black, "", (ErrDelayTimes[0] + ErrDelayTimes[1] + 3) * 1000);
            frmMsg.ShowDialog(this);
            frmMsg.Dispose();
            frmMsg = null;

            // Clearing the flag ends the CountProcess loop at its next check, at most about one
            // second later.
            bolReadThread = false;
            // Success is judged only by whether the last read of 0x0E gave 0.
            ChangeStatu(readStatu == 0 ? $"{ZeroSuccessTips}" : $"{ZeroFailedTips}");

            btnAutoZero.Enabled = true;
        }

        bool bolReadThread = false;

        /// <summary>
        /// Runs on a thread-pool thread. While bolReadThread is true, it reads register 0x0E once a
        /// second until UpdateReg sets readStatu to 0.
        /// </summary>
        void CountProcess(object state)
        {
            while (bolReadThread)
            {
                // On success the message window is updated through Invoke on the UI thread, and
                // the loop ends without reading again.
                if (readStatu == 0)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        frmMsg.changeStatu($"{ZeroSuccessTips}", 3000);
                    }));
                    return;
                }
                // Each request's reply goes through DeviceModel_OnKeyUpdate and UpdateReg, which
                // updates readStatu for the next pass.
                ReadReg(0x0e, $"{ZeroBiasStateTips}");
                Thread.Sleep(1000);
            }
        }
        private void readMenuItem_Click(object sender, EventArgs e)
        {
            ReadParameter();
        }

        /// <summary>
        /// Writes the current local time to registers 0x30 to 0x33 as four packed pairs, then sends
        /// a save write.
        /// </summary>
        private void calTimeMenuItem_Click(object sender, EventArgs e)
        {
            bool bRes = false;

            List<string> timeArr = new List<string>();
         
            // 440 ms are added to the current time before packing.
            DateTime dateTime = DateTime.Now.AddMilliseconds(440);
            // Each pair is two two-digit hex fields. Example: hour 13 and day 5 give "0D05",
            // written to register 0x31 as 0x0D05. Month, hour and second are always below 0x80, so
            // Convert.ToInt16 never gets a negative value.
            timeArr.Add(dateTime.Month.ToString("X2") + (dateTime.Year - 2000).ToString("X2"));
            timeArr.Add(dateTime.Hour.ToString("X2") + dateTime.Day.ToString("X2"));
            timeArr.Add(dateTime.Second.ToString("X2") + dateTime.Minute.ToString("X2"));
            timeArr.Add(dateTime.Millisecond.ToString("X4"));

            // Register numbers run from 0x30 upward with the list index. The loop stops at the
            // first write that returns false.
            for (byte i = 0; i < timeArr.Count; i++)
            {
                bRes = WriteReg((byte)(0x30 + i), Convert.ToInt16(timeArr[i], 16), true, $"{CalibrationTimeTips}");
                if (!bRes)
                    break;
            }
            // The save write is sent even after a failed write in the loop, but the status line
            // reports failure in that case.
            WriteReg(0x00, 0, false, $"{SaveTips}");

            if (bRes)
            {
                ChangeStatu($"{CalibrationTimeSuccessTips}");
            }
            else
            {
                ChangeStatu($"{CalibrationTimeFailedTips}");
            }   
        }

        /// <summary>
        /// Opens a new temperature calibration window on every click, without keeping a reference,
        /// with the same DeviceModel and the Modbus protocol.
        /// </summary>
        private void tempCaliMenuItem_Click(object sender, EventArgs e)
        {
            FrmTempCalOption frmTempCalOption = new FrmTempCalOption
            {
                DeviceModel = DeviceModel,
                Protocol = ZalneTecProtocol.Modbus
            };
            FrmTempCal frmTempCal = new FrmTempCal(frmTempCalOption);
            frmTempCal.Show();
        }
    }
}
