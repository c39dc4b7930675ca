/*
 * Shows one tab per magnetic calibration method and builds each page the first time it is viewed.
 * When a page implements InterfaceConfig it becomes curConfig. Device key updates are converted to
 * a register address and short value, moved to the UI thread and passed to curConfig. The ellipse
 * page has no such interface, so the form collects HX, HY and HZ itself. When the user ends
 * collection it fits them with CMagCali and writes the offsets and ranges back through
 * ReadWriteRegUtils. Changing tabs or closing the form aborts whatever calibration is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.MagCal.EightFaceCalibration.Controls;
using Melvolin.Framework.MagCal.EllipseFittingCalibration.Controls;
using Melvolin.Framework.MagCal.Interface;
using Melvolin.Framework.MagCal.MaxAndMinCalibration.Controls;
using Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls;
using Melvolin.Framework.MagCal.Utils;
using Melvolin.MagCal.RealTimeCalibration.Controls;

namespace Melvolin.Framework.MagCal.Forms
{
    /// <summary>
    /// 磁场校准窗口：每种校准方法一页，页面在第一次选中时创建。设备的寄存器更新（键为两位十六进制地址，
    /// 标准协议数据帧的 51_0-2、52_0-2、54_0-2 按寄存器 34-36、37-39、3A-3C）转给当前页的 UpdateReg；
    /// 切换页面或关闭窗口时中止当前页的校准。
    /// 椭球拟合页由本窗口自己完成：收集 HX/HY/HZ，结束时用 CMagCali 拟合并写入零偏和量程（写入时暂停自动读取）。
    /// </summary>
    public class FrmCalibration : Form
    {
        /// <summary>
        /// Device whose register updates drive the pages and which receives the ellipse results.
        /// </summary>
        private readonly DeviceModel deviceModel;
        private readonly ZalneTecProtocol Protocol;
        private readonly TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// One factory per tab, at the same index as tabControl.TabPages; a page is built by its
        /// factory only the first time it is shown.
        /// </summary>
        private readonly List<Func<System.Windows.Forms.Control>> pageFactories = new List<Func<System.Windows.Forms.Control>>();
        /// <summary>
        /// The shown page when it implements InterfaceConfig; null for the ellipse page, whose
        /// panel does not.
        /// </summary>
        private InterfaceConfig curConfig;

        private Lang TitleTips = new Lang { ZHCN = "磁场校准", EN = "Magnetic field calibration" };
        private Lang EightFaceTips = new Lang { ZHCN = "八面校准", EN = "Eight-face calibration" };
        private Lang OnChipTips = new Lang { ZHCN = "片上校准", EN = "On-chip calibration" };
        private Lang MaxAndMinTips = new Lang { ZHCN = "均值零偏", EN = "Average offset" };
        private Lang EllipseTips = new Lang { ZHCN = "椭球拟合", EN = "Ellipse fitting" };
        private Lang RealTimeTips = new Lang { ZHCN = "实时校准", EN = "Real-time calibration" };
        private Lang StartTips = new Lang { ZHCN = "开始校准", EN = "Start the calibration" };
        private Lang endTips = new Lang { ZHCN = "结束校准", EN = "The end of the calibration" };
        private Lang PleaseAroundTips = new Lang { ZHCN = "请分别绕X、Y、Z轴慢速旋转360度，完成后点击“结束校准”", EN = "Slowly rotate 360 degrees around the X, Y and Z axes, then click “The end of the calibration”" };
        private Lang MagneticSuccessTips = new Lang { ZHCN = "磁场校准成功", EN = "Magnetic field calibration success" };
        private Lang MagneticFailureTips = new Lang { ZHCN = "磁场校准失败，请重试!", EN = "Magnetic field calibration failure, please try again!" };

        // 椭球拟合页
        private readonly Button btnEllipse = new Button { Location = new Point(20, 20), Size = new Size(160, 32) };
        private readonly Label lblEllipse = new Label { Location = new Point(20, 64), Size = new Size(700, 120) };
        /// <summary>
        /// Magnetic field samples for the ellipse fit, one entry per complete HX, HY, HZ triple.
        /// </summary>
        private readonly List<double> hx = new List<double>(), hy = new List<double>(), hz = new List<double>();
        /// <summary>
        /// Latest HX and HY values, held until HZ completes a sample.
        /// </summary>
        private readonly double[] tempXYZ = new double[3];
        /// <summary>
        /// True between the start and end clicks on the ellipse page; also cleared on page change
        /// and form close.
        /// </summary>
        private bool isEllipseCalibrating;

        public FrmCalibration(DeviceModel deviceModel, ZalneTecProtocol Protocol)
        {
            this.deviceModel = deviceModel;
            this.Protocol = Protocol;
            Text = TitleTips.ToString();
            Size = new Size(1100, 760);
            StartPosition = FormStartPosition.CenterScreen;

            // Pages are added in tab order, so each factory's position matches its tab's index.
            AddPage(EightFaceTips, () => new EightFaceCalibrateConfig(deviceModel, Protocol));
            AddPage(OnChipTips, () => new OnChipMaxAndMinCalibrateConfig(deviceModel, Protocol));
            AddPage(MaxAndMinTips, () => new MaxAndMinCalibrateConfig(deviceModel, Protocol));
            // Wires the click handler when the panel is built; this factory runs at most once per
            // form, so the handler is attached only once.
            AddPage(EllipseTips, () =>
            {
                Panel panel = new Panel();
                btnEllipse.Text = StartTips.ToString();
                btnEllipse.Click += btnEllipse_Click;
                panel.Controls.Add(btnEllipse);
                panel.Controls.Add(lblEllipse);
                return panel;
            });
            // 实时校准页的图表是 WPF（ElementHost），选中时才创建
            AddPage(RealTimeTips, () => new RealTimeCalibrationConfig(deviceModel, Protocol));

            Controls.Add(tabControl);
            tabControl.SelectedIndexChanged += (s, e) => ShowPage(tabControl.SelectedIndex);
            // The subscription is removed on close, so a closed form no longer receives updates.
            deviceModel.OnKeyUpdate += DeviceModel_OnKeyUpdate;
            FormClosed += (s, e) =>
            {
                deviceModel.OnKeyUpdate -= DeviceModel_OnKeyUpdate;
                curConfig?.AbortCalibrate();
                isEllipseCalibrating = false;
            };
            // 窗口句柄建好后再读第一页的参数，回复才能转到页面上
            Load += (s, e) => ShowPage(0);
        }

        private void AddPage(Lang title, Func<System.Windows.Forms.Control> factory)
        {
            tabControl.TabPages.Add(new TabPage(title.ToString()));
            pageFactories.Add(factory);
        }

        /// <summary>
        /// 中止上一页的校准，必要时创建所选页，并读取其参数
        /// </summary>
        private void ShowPage(int index)
        {
            // Aborting first means switching pages never leaves the previous page, or the ellipse
            // collection, running.
            curConfig?.AbortCalibrate();
            isEllipseCalibrating = false;
            btnEllipse.Text = StartTips.ToString();
            TabPage page = tabControl.TabPages[index];
            if (page.Controls.Count == 0)
            {
                System.Windows.Forms.Control control = pageFactories[index]();
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
            }
            // Controls[0] is the built page, since it is the only control added to the tab.
            curConfig = page.Controls[0] as InterfaceConfig;
            curConfig?.ReadConfigParms();
        }

        /// <summary>
        /// Runs on whatever thread the device raises updates on; the work is queued to the UI
        /// thread.
        /// </summary>
        private void DeviceModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // 数据帧 0x51/0x52/0x54 的前三个值就是寄存器 34-36、37-39、3A-3C（加速度、角速度、磁场）
            int frame = key.Length == 4 && key[3] >= '0' && key[3] <= '2' ? Array.IndexOf(new[] { "51_", "52_", "54_" }, key.Substring(0, 3)) : -1;
            // Maps a data-frame key to its register: "52_1" gives frame 1, so 0x34 + 3 + 1 = 0x38
            // and the key becomes "38". Keys that are already two hex digits pass through
            // unchanged.
            if (frame >= 0) key = (0x34 + 3 * frame + key[3] - '0').ToString("X2");
            // Values that do not parse as a short, and keys that are not two hex digits, are
            // ignored. The handle check is needed because BeginInvoke requires a created window
            // handle.
            if (short.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out short data)
                && key.Length == 2 && byte.TryParse(key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte reg)
                && IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(() => UpdateReg(reg, data)));
            }
        }

        private void UpdateReg(byte Addr, short sData)
        {
            // Every update reaches the current page first; the ellipse collection below only adds
            // to that.
            curConfig?.UpdateReg(Addr, sData);
            if (!isEllipseCalibrating) return;
            switch ((Reg)Addr)
            {
                case Reg.HX: tempXYZ[0] = sData; break;
                case Reg.HY: tempXYZ[1] = sData; break;
                // A sample is recorded on each HZ update using the most recent HX and HY, so the
                // sample count follows the HZ update rate.
                case Reg.HZ:
                    tempXYZ[2] = sData;
                    hx.Add(tempXYZ[0]);
                    hy.Add(tempXYZ[1]);
                    hz.Add(tempXYZ[2]);
                    lblEllipse.Text = PleaseAroundTips.ToString() + "\r\n" + hx.Count;
                    break;
            }
        }

        /// <summary>
        /// 开始：零偏清零、量程设为 500 后收集样本；结束：拟合并写入零偏（11-13）和量程（28-30）
        /// </summary>
        private void btnEllipse_Click(object sender, EventArgs e)
        {
            // Start branch: clears earlier samples and writes zero offsets and 500 ranges to the
            // device before collection begins.
            if (!isEllipseCalibrating)
            {
                hx.Clear();
                hy.Clear();
                hz.Clear();
                // Automatic reading is paused for the register writes and resumed right after
                // them.
                DataProcessorContext.AutoReadPause = true;
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HXOFFSET, 0, false, "X磁场偏移", true);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HYOFFSET, 0, false, "Y磁场偏移", false);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HZOFFSET, 0, false, "Z磁场偏移", false);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.XMAX, 500, false, "X磁场范围", false);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.YMAX, 500, false, "Y磁场范围", false);
                ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.ZMAX, 500, false, "Z磁场范围", false);
                DataProcessorContext.AutoReadPause = false;
                isEllipseCalibrating = true;
                btnEllipse.Text = endTips.ToString();
                lblEllipse.Text = PleaseAroundTips.ToString();
                return;
            }
            isEllipseCalibrating = false;
            btnEllipse.Text = StartTips.ToString();
            // Ending with no samples reports failure without fitting or writing anything.
            if (hx.Count == 0)
            {
                lblEllipse.Text = MagneticFailureTips.ToString();
                return;
            }
            CMagCali magCali = new CMagCali();
            // Fits the collected arrays; the results used below are hOffset and hRange, three
            // values each in X, Y, Z order.
            magCali.Calculate(hx.ToArray(), hy.ToArray(), hz.ToArray(), 1000);
            DataProcessorContext.AutoReadPause = true;
            // The non-short-circuit & runs all six writes even if one fails, and written is true
            // only if each write succeeded. The (short) casts truncate fractions toward zero.
            bool written = ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HXOFFSET, (short)magCali.hOffset[0], false, "X磁场偏移", true)
                & ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HYOFFSET, (short)magCali.hOffset[1], false, "Y磁场偏移", false)
                & ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.HZOFFSET, (short)magCali.hOffset[2], false, "Z磁场偏移", false)
                & ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.XMAX, (short)magCali.hRange[0], false, "X磁场范围", false)
                & ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.YMAX, (short)magCali.hRange[1], false, "Y磁场范围", false)
                & ReadWriteRegUtils.WriteReg(deviceModel, Protocol, (byte)Reg.ZMAX, (short)magCali.hRange[2], true, "Z磁场范围", false);
            DataProcessorContext.AutoReadPause = false;
            // On failure the label shows the failure text, and the fitted values are not
            // displayed.
            if (!written)
            {
                lblEllipse.Text = MagneticFailureTips.ToString();
                return;
            }
            // Shows the fitted values rounded to whole numbers with f0.
            lblEllipse.Text = MagneticSuccessTips.ToString() + string.Format("\r\nOffset: {0:f0}, {1:f0}, {2:f0}  Range: {3:f0}, {4:f0}, {5:f0}",
                magCali.hOffset[0], magCali.hOffset[1], magCali.hOffset[2], magCali.hRange[0], magCali.hRange[1], magCali.hRange[2]);
        }
    }
}
