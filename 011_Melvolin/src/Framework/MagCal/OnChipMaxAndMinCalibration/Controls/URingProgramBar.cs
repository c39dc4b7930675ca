/*
 * Shows the progress of a rotation calibration as a ring, a percentage title and a status line,
 * driven by notices from an InterfaceCalibration object. Samples enter through UpdateAcc and go to
 * the calibration object, which raises NoticeMessage; the handler moves onto the UI thread,
 * updates the tips, enables the start button when the sensor is in a recognised posture, and feeds
 * rotation values into AddValue. AddValue accumulates the turned angle and, at 400, ends
 * calibration and raises a completion event. IsAllowUpdate gates both input and notices; the
 * button and completion clear it briefly and a background thread restores it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.MagCal.Entiy;
using Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface;
using Melvolin.MagCal.Utils;

namespace Melvolin.Framework.MagCal.OnChipMaxAndMinCalibration.Controls
{
    public partial class URingProgramBar : UserControl
    {
        /// <summary>
        /// Set only by SetInterfaceCalibration; UpdateAcc, the button and completion dereference
        /// it, so that call must come first or they throw NullReferenceException.
        /// </summary>
        private InterfaceCalibration interfaceCalibration;

        public System.EventHandler BtnClick;

        /// <summary>
        /// Divisor for every value passed to AddValue; at the default 10, a value of 50 moves the
        /// accumulated angle by 5.
        /// </summary>
        public double OutputRate { get; set; } = 10;
        /// <summary>
        /// Time of the last warning; later notices only clear the status line once 1000 or 1500 ms
        /// have passed since it, so a red warning stays visible at least that long.
        /// </summary>
        private DateTime tempStartTime = System.DateTime.Now;
        /// <summary>
        /// 是否正在校准
        /// </summary>
        public bool IsCalibrate { get; private set; } = false;

        /// <summary>
        /// 是否允许更新
        /// </summary>
        public bool IsAllowUpdate { get; set; } = true;

        private bool IsCalibrateFinish = false;
        /// <summary>
        /// 当前累计圈数
        /// </summary>
        private double CurTurnAnlge { get; set; } = 0;

        /// <summary>
        /// Paired texts for the status label and button, read through ToString.
        /// </summary>
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang StartCalibrateTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "开始校准", EN = "Start Calibrate" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang SpeedTooFastPleaseSlowDownTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "转速过快，请降慢速度！", EN = "Speed too fast, please slow down!" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang SetUpTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "设置", EN = "Config" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang OperationTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "操作完成", EN = "Operation is completed" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang sensorTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "请将传感器垂直放置", EN = "Please put the sensor vertically" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang HorizontalTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "传感器水平位置", EN = "Horizontal position sensor" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang VerticalTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "传感器垂直位置", EN = "Vertical position sensor" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang StartTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "开始校准", EN = "Start Calibrate" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang endTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "结束校准", EN = "Finish Calibrate" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang PleaseKeepTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "请保持传感器当前的放置方式，慢速旋转一圈", EN = "Please keep current sensor placement, slow rotation" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang PleaseSensorTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "请将传感器水平放置", EN = "Please place the sensor level" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang cannotExceedTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "传感器倾斜度不可超过", EN = "Tilt sensor cannot exceed" };
        private Melvolin.Framework.Core.Modular.Language.Entity.Lang PositionedTips = new Framework.Core.Modular.Language.Entity.Lang() { ZHCN = "°,请摆正位置！", EN = "Positioned °, please!" };

        /// <summary>
        /// 校准状态改变事件
        /// </summary>
        public event ChangeEventMessageHanddler ChangeEventMessage;
        /// <summary>
        /// 改变事件处理程序
        /// </summary>
        public delegate void ChangeEventMessageHanddler(NoticeMesaageInfo noticeMesaageInfo);
        public URingProgramBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Re-enables updates first, since a finished calibration may have left them off.
            IsAllowUpdate = true;
            ClearData();
            btnStart.Text = StartCalibrateTips.ToString();
            this.BackColor = panel1.BackColor;
            // The button stays disabled until a notice reports the sensor in a horizontal or
            // vertical position.
            this.btnStart.Enabled = false;
            btnStart.Text = StartTips.ToString();
            // Re-centres the title over the ring after the reset.
            URingProgramBar_Resize(null, null);
        }

        public void setTitle(string sText, int index)
        {
            this.uPercentTitle1.sTitle = sText;
            // The index is kept as text in the button's Tag.
            this.btnStart.Tag = index.ToString();
            URingProgramBar_Resize(null, null);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearData()
        {
            IsCalibrate = false;
            IsCalibrateFinish = false;
            // Zeroing the angle restarts AddValue's count from 0%.
            CurTurnAnlge = 0;


            uPercentTitle1.sPercent = "";
            ShowStatuMsg("", 0);
            ringProgramBar1.Progress = 0;
        }

        /// <summary>
        ///  设置校准模式接口
        /// </summary>
        public void SetInterfaceCalibration(Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls.CalibrateMode.Interface.InterfaceCalibration interfaceCalibration)
        {
            this.interfaceCalibration = interfaceCalibration;
            // Each call adds this control's handler to the given object's NoticeMessage.
            this.interfaceCalibration.NoticeMessage += InterfaceCalibration_NoticeMessage;
        }

        #region 接受陀螺仪输入


        /// <summary>
        /// 更新接口
        /// </summary>
        /// <param name="Acc">加速度（单位：G）</param>
        /// <param name="Angular">角速度（单位：°/s）</param>
        public void UpdateAcc(double[] Acc, double[] Angular)
        {
            // While this is false, samples are dropped instead of reaching the calibration object.
            if (IsAllowUpdate)
            {
                interfaceCalibration.UpdateAcc(Acc, Angular);
            }
        }
        #endregion

        #region 处理校准模块发来的信号
        private void InterfaceCalibration_NoticeMessage(NoticeMesaageInfo noticeMesaageInfo)
        {
            // Invoke needs a window handle, so notices that arrive before the handle exists or
            // after disposal are dropped.
            if (!IsHandleCreated)
            {
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }
            if (!IsAllowUpdate)
                return;
            // Invoke runs the block synchronously on the UI thread, so the calling thread waits
            // until the controls are updated.
            this.Invoke(new MethodInvoker(() =>
            {
                switch (noticeMesaageInfo.Message)
                {
                    case "转速过快":
                        // Restarts the warning timer so the speed message is not cleared for the
                        // next 1500 ms.
                        tempStartTime = System.DateTime.Now;
                        ShowStatuMsg(SpeedTooFastPleaseSlowDownTips.ToString(), 2);
                        break;
                    case "保持转速":
                        if (tempStartTime.AddMilliseconds(1500) < System.DateTime.Now)
                        {
                            // Outside calibration this clears the message rather than showing the
                            // keep-rotating tip.
                            ShowStatuMsg(IsCalibrate ? PleaseKeepTips.ToString() : "", 0);
                        }
                        // The notice's Data must parse as a double, otherwise double.Parse throws
                        // inside the Invoke.
                        AddValue(double.Parse(noticeMesaageInfo.Data));
                        break;
                    case "当前水平位置":
                    case "当前垂直位置":
                        // Records in the shared global which posture was reached: 1 for the
                        // horizontal notice, 2 for the vertical one.
                        GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex = (noticeMesaageInfo.Message == "当前水平位置") ? 1 : 2;

                        // Enables the button and highlights the control only on the first position
                        // notice, so repeated notices do not reset these properties.
                        if (!btnStart.Enabled)
                        {
                            this.BackColor = Color.Goldenrod;
                            this.btnStart.Enabled = true;
                        }

                        if (tempStartTime.AddMilliseconds(1000) < System.DateTime.Now)
                        {
                            ShowStatuMsg("", 0);
                        }
                        // Forwards the position notice unchanged to this control's subscribers.
                        ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = noticeMesaageInfo.Message });

                        break;
                    case "不在水平位置":
                        tempStartTime = System.DateTime.Now;
                        // During calibration the button stays enabled so the user can still stop
                        // it.
                        if (!IsCalibrate)
                        {
                            this.btnStart.Enabled = false;
                            this.BackColor = panel1.BackColor;
                        }
                        ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = noticeMesaageInfo.Message });

                        // If the last recorded posture was horizontal, it is cleared and the
                        // horizontal tip is shown; if it was vertical (2), the lambda returns with
                        // no tip; if it was 0, the tip is shown.
                        if (GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex == 1)
                        {
                            GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex = 0;
                        }
                        else if (GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex > 0)
                        {
                            return;
                        }
                        ShowStatuMsg(PleaseSensorTips.ToString(), 2);

                        break;
                    case "不在垂直位置":
                        tempStartTime = System.DateTime.Now;
                        if (!IsCalibrate)
                        {
                            this.btnStart.Enabled = false;
                            this.BackColor = panel1.BackColor;
                        }
                        ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = noticeMesaageInfo.Message });

                        // Mirror of the horizontal case: only when the recorded posture is
                        // vertical or none does the vertical tip appear.
                        if (GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex == 2)
                        {
                            GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex = 0;
                        }
                        else if (GlobalConstant.OnChipMaxAndMinCalibrate_CurIndex > 0)
                        {
                            return;
                        }
                        ShowStatuMsg(sensorTips.ToString(), 2);

                        break;
                    default:
                        break;
                }
            }));
        }
        #endregion

        /// <summary>
        /// 增加转数
        /// </summary>
        private int AddValue(double val)
        {
            // Returns -1 when the value is 0 and nothing changes, 0 while in progress, and 1 when
            // the 400 threshold is reached.
            int result = -1;
            if (val == 0)
                return result;
            CurTurnAnlge += val / OutputRate;

            // Works on the magnitude so rotation in either direction counts; the sign is kept in
            // the ring's Progress.
            if (Math.Abs(CurTurnAnlge) < 400)
            {
                // Scales 0–400 to 0–100 and rounds with "f0": an angle of 123.4 gives 30.85, shown
                // as 31; an angle of -100 gives Progress -25 and the title shows 25%.
                ringProgramBar1.Progress = int.Parse((CurTurnAnlge * 100 / 400).ToString("f0"));
                uPercentTitle1.sPercent = Math.Abs(ringProgramBar1.Progress).ToString() + "%";
                result = 0;
            }
            else
            {
                // With OutputRate 10, reaching here takes input values summing to 4000 in
                // magnitude.
                ringProgramBar1.Progress = 100;
                result = 1;
                this.BackColor = Color.Green;
                IsCalibrateFinish = true;
                uPercentTitle1.sPercent = "100%";
                ShowStatuMsg("校准完成", 1);
                IsCalibrate = false;

                // Blocks further samples and notices so no late value can re-trigger completion
                // while the calibration object is being ended.
                IsAllowUpdate = false;
                btnStart.Text = StartTips.ToString();
                btnStart.Enabled = false;

                ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = "校准完成" });
                interfaceCalibration.EndCalibrate();
                // A background thread turns updates back on after 1.5 s without blocking the UI
                // thread.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    System.Threading.Thread.Sleep(1500);
                    IsAllowUpdate = true;
                }))
                { IsBackground = true }
                .Start();
            }
            return result;
        }

        /// <summary>
        ///  状态信息
        /// </summary>
        /// <param name="sText"></param>
        /// <param name="colorIndex">颜色索引，0黑色，1绿色，2红色</param>
        public void ShowStatuMsg(string sText, int colorIndex)
        {
            lblTipMsg.Text = sText;
            // Any colorIndex outside 0–2 changes the text but keeps the previous colour.
            switch (colorIndex)
            {
                case 0:
                    lblTipMsg.ForeColor = Color.Black;
                    break;
                case 1:
                    lblTipMsg.ForeColor = Color.Green;
                    break;
                case 2:
                    lblTipMsg.ForeColor = Color.Red;
                    break;
                default:
                    break;
            }
        }


        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void URingProgramBar_Resize(object sender, EventArgs e)
        {
            // Centres the title over the ring: a 455×289 ring and a 117×55 title give (169, 117).
            uPercentTitle1.Location = new Point((ringProgramBar1.Width - uPercentTitle1.Width) / 2, (ringProgramBar1.Height - uPercentTitle1.Height) / 2);
        }

        private void URingProgramBar_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Notices are ignored while start or stop takes effect, and re-enabled after 500 ms.
            IsAllowUpdate = false;
            if (!IsCalibrate)
            {
                // Clears the previous run's angle and progress before a new start.
                ClearData();
                btnStart.Text = endTips.ToString();
                ShowStatuMsg(PleaseKeepTips.ToString(), 0);
                IsCalibrate = true;
                ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = "开始校准" });
                // The start event is raised before the calibration object starts, so subscribers
                // see it first.
                interfaceCalibration.StartCalibrate();


            }
            else
            {
                IsCalibrate = false;
                // Stopping disables the button until the next position notice enables it again.
                this.btnStart.Enabled = false;

                btnStart.Text = StartTips.ToString();
                interfaceCalibration.EndCalibrate();
                ChangeEventMessage?.Invoke(new NoticeMesaageInfo() { sType = "事件", Message = "终止校准" });


            }

            // Runs on both paths; a background thread restores IsAllowUpdate without blocking the
            // click handler.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                System.Threading.Thread.Sleep(500);
                IsAllowUpdate = true;
            }))
            { IsBackground = true }
            .Start();

        }
    }
}
