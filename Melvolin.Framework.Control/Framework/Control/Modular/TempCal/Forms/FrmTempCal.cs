/*
 * Drives a temperature-drift calibration and angle check for one connected device. A background
 * thread polls the device registers, and each update from the device model flows through
 * UpdateData into AddData, which shows the values, logs them to a record file and, depending on
 * the shared flags, feeds CollectData or CheckAngle. When every temperature band has both of its
 * collectors complete, StopCollectData writes the fitted k and b coefficients to the MCU and then
 * starts an angle check against the current angles. History files replay through the same AddData
 * path, and the flags bolCollectData, bolCheckAngle, bolAutoRead and bolLoadHistoryData are read
 * and written from the UI thread and background threads alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.TempCal.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Control.Modular.TempCal.Entity;

namespace Melvolin.Framework.Control.Modular.TempCal.Forms
{
    public partial class FrmTempCal : Form
    {
        #region 测试数据

        #region 成员属性

        /// <summary>
        /// Temperature change, in the same units as the T reading, that the check must see before
        /// it passes. The text box shows 10, but this field keeps 120 until button1_Click parses
        /// the box.
        /// </summary>
        public double checkAngleAbsoluteValue = 120;                    //检测温度变化绝对值   
        /// <summary>
        /// Half-width of the band each angle must stay strictly inside, measured around its
        /// baseline.
        /// </summary>
        public double checkAngleOffset = 0.03f;                      //容错角度    
        /// <summary>
        /// One entry per temperature band, filled by InitList. The list index also picks the MCU
        /// register block the band's coefficients are written to.
        /// </summary>
        public List<CalcTemperatureOption> calcBeanList = new List<CalcTemperatureOption>();    //多个温度区域的解析对象
        private DeviceModel DeviceModel;
        /// <summary>
        /// File names are appended to this path by plain string concatenation.
        /// </summary>
        public string recordDirPath = AppDirectoryUtils.GetRecordDir();
        private FileRecord fileRecord = new FileRecord();
        /// <summary>
        /// While true, every sample AddData accepts goes into the band collectors. Only
        /// StartButton_Click sets it, and it is cleared on stop, on close, or once all bands
        /// complete.
        /// </summary>
        public bool bolCollectData = false;
        /// <summary>
        /// While true, every sample is compared with the baseline angles. Setting it false ends the
        /// check.
        /// </summary>
        public bool bolCheckAngle = false;
        /// <summary>
        /// Gates the polling thread. SetValueToMcu clears it so that periodic reads stop while
        /// registers are being written and verified.
        /// </summary>
        public bool bolAutoRead = false;
        /// <summary>
        /// Baseline angles and temperature for CheckAngle, taken from the display text boxes when a
        /// check starts.
        /// </summary>
        public double initialAngleX = 0;
        public double initialAngleY = 0;
        public double initialAngleZ = 0;
        public double initialT = 0;
        public DateTime checkAngleStartTime;
        private FrmTempCalOption FrmTempCalOption;
        /// <summary>
        /// Set during a history replay. UpdateData then drops live samples, and AddData does not
        /// write to the record file.
        /// </summary>
        public bool bolLoadHistoryData = false;



        #endregion

        /// <summary>
        /// The device model is taken from the options before InitializeComponent, because the Load
        /// handler and every register helper use it.
        /// </summary>
        public FrmTempCal(FrmTempCalOption frmTempCalOption)
        {
            this.FrmTempCalOption = frmTempCalOption;
            DeviceModel = frmTempCalOption.DeviceModel;
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes to device updates, titles the window with the device name, builds the bands
        /// and starts polling.
        /// </summary>
        private void FrmTempCal_Load(object sender, EventArgs e)
        {
            DeviceModel.OnListenKeyUpdate += DeviceModel_OnListenKeyUpdate;
            this.Text = "温漂测试：" + DeviceModel.DeviceName;
            InitList();
            // The polling thread runs until the form is disposed, so it is started only once,
            // here.
            StartAutoReadThread();
        }

        /// <summary>
        /// Stops device updates from reaching this form and halts collection. The polling thread
        /// ends by itself once IsDisposed turns true.
        /// </summary>
        private void FrmTemperatureCorrection_FormClosing(object sender, FormClosingEventArgs e)
        {
            DeviceModel.OnListenKeyUpdate -= DeviceModel_OnListenKeyUpdate;
            this.bolCollectData = false;
        }

        /// <summary>
        /// 监听数据收集
        /// </summary>
        /// <param name="deviceModel"></param>
        private void DeviceModel_OnListenKeyUpdate(DeviceModel deviceModel)
        {
            double
            adxlax = 0,
             adxlay = 0,
               adxlaz = 0;
            // If either half of a pair is missing, that reading stays 0 and the angle data is
            // still forwarded.
            if (DeviceModel.GetDeviceDataToShort("E8", out var adxlaxLow) &&
                DeviceModel.GetDeviceDataToShort("E9", out var adxlaxHigh))
            {
                // The byte arrays of the low and high values are joined, low first, and the first
                // four bytes are read as an Int32. With 16-bit readings on a little-endian
                // machine, low 0x1234 and high 0x0001 give 0x00011234 = 70196.
                byte[] low = BitConverter.GetBytes(adxlaxLow);
                byte[] high = BitConverter.GetBytes(adxlaxHigh);
                adxlax = BitConverter.ToInt32(low.Concat(high).ToArray(), 0);
            }
            if (DeviceModel.GetDeviceDataToShort("EA", out var adxlayLow) &&
                DeviceModel.GetDeviceDataToShort("EB", out var adxlayHigh))
            {
                byte[] low = BitConverter.GetBytes(adxlayLow);
                byte[] high = BitConverter.GetBytes(adxlayHigh);
                adxlay = BitConverter.ToInt32(low.Concat(high).ToArray(), 0);
            }
            if (DeviceModel.GetDeviceDataToShort("EC", out var adxlazLow) &&
                DeviceModel.GetDeviceDataToShort("ED", out var adxlazHigh))
            {
                byte[] low = BitConverter.GetBytes(adxlazLow);
                byte[] high = BitConverter.GetBytes(adxlazHigh);
                adxlaz = BitConverter.ToInt32(low.Concat(high).ToArray(), 0);
            }
            // All seven values must be available. If any one is missing, the whole sample is
            // skipped, including the adxl values read above.
            if (
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AccX, out var ax) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AccY, out var ay) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AccZ, out var az) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleX, out var AngleX) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleY, out var AngleY) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.AngleZ, out var AngleZ) &&
                DeviceModel.GetDeviceDataToDouble(ZalneTecKey.T, out var T)
                )
            {
                UpdateData(T,
                   
                    adxlax,
                    adxlay,
                    adxlaz,
                    AngleX,
                    AngleY,
                    AngleZ,

                    ax,
                    ay,
                    az);
            }
         
        }


        /// <summary>
        /// 开启自动读取线程
        /// </summary>
        private void StartAutoReadThread()
        {
            bolAutoRead = true;
            // Background thread, so it does not keep the process alive after the form closes.
            new System.Threading.Thread(() =>
            {
                while (this.IsDisposed != true)
                {
                    System.Threading.Thread.Sleep(300);
                    if (bolAutoRead)
                    {
                        // Each call asks for four registers. 0xE8 covers E8–EB and 0xEC covers
                        // EC–EF, which includes the three low/high pairs read in
                        // DeviceModel_OnListenKeyUpdate.
                        ReadReg(0xE8, "");
                        ReadReg(0xEC, "");

                    }

                }
            })
            { IsBackground = true }.Start();
        }


        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitList()
        {

            // Six adjacent bands from 85 down to -40, and neighbouring bands share their edge
            // temperature. The order matters, because band i is written to register block i.
            this.calcBeanList.Clear();
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = 85, TMin = 60 });
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = 60, TMin = 40 });
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = 40, TMin = 20 });
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = 20, TMin = 0 });
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = 0, TMin = -20 });
            this.calcBeanList.Add(new CalcTemperatureOption() { TMax = -20, TMin = -40 });
            // A plain List does not raise change events, so CollectData calls Invalidate to redraw
            // the grid after editing items.
            dataGridView1.DataSource = calcBeanList;

        }

        #region 被测试元件主芯片
        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateData(double t,
          
            double adxlax,
            double adxlay,
            double adxlaz,
            double angleX,
            double angleY,
            double angleZ,
            double ax,
            double ay,
            double az)
        {
            // Live samples are ignored during a replay. The replay calls AddData through
            // LoadHistoryData, so it does not pass this check.
            if (bolLoadHistoryData)
            {
                return;
            }
            this.AddData(t,
                
                adxlax,
                adxlay,
                adxlaz,
                angleX,
                angleY,
                angleZ,
                ax,
                ay,
                az);
        }


        #region 加速度值
        public void AddData(double t,
          
            double adxlax,
            double adxlay,
            double adxlaz,
            double angleX,
            double angleY,
            double angleZ,
              double ax,
                  double ay,
                      double az)
        {
            // Samples that arrive while the form is hidden are neither shown, recorded, collected
            // nor checked.
            if (this.Visible == false)
            {
                return;
            }
           
            // Raw adxl counts are scaled down by one million, so 70196 becomes 0.070196. Display,
            // record, collection and check all use the scaled value.
            adxlax = adxlax/ 1000000;
            adxlay = adxlay/ 1000000;
            adxlaz = adxlaz/ 1000000;

            // Device updates arrive off the UI thread, so the controls are written through Invoke.
            // The ax/ay/az text boxes and the adxl text boxes both show the scaled adxl values.
            // The ax, ay and az parameters only go to the record file.
            this.Invoke(new Action(() => {
                tTextBox.Text = t.ToString();
                axTextBox.Text = adxlax.ToString();
                ayTextBox.Text = adxlay.ToString();
                azTextBox.Text = adxlaz.ToString();

                angleXTextBox.Text = angleX.ToString();
                angleYTextBox.Text = angleY.ToString();
                angleZTextBox.Text = angleZ.ToString();

                adxlAccXTextBox.Text = adxlax.ToString();
                adxlAccYTextBox.Text = adxlay.ToString();
                adxlAccZTextBox.Text = adxlaz.ToString();
            }));
            // During a replay nothing is written to the file, so the record file opened by
            // StartButton_Click stays free of replayed rows.
            if (!bolLoadHistoryData)
            {
                fileRecord.Record(
                  t,
                 
                  adxlax,
                  adxlay,
                  adxlaz,
                  angleX,
                  angleY,
                  angleZ,
                  ax,ay,az
              );
            }
            //收集数据
            if (bolCollectData == true)
            {
                // Collection and the angle check can both run on one sample if both flags are set.
                CollectData(t, adxlax, adxlay, adxlaz, angleX, angleY, angleZ);
            }
            //检测角度
            if (bolCheckAngle == true)
            {
                CheckAngle(t, angleX, angleY, angleZ);
            }

        }
        #endregion


        /// <summary>
        /// 收集校准数据 
        /// </summary>
        private void CollectData(double t,
          
            double adxlax,
            double adxlay,
            double adxlaz,
            double angleX,
            double angleY, double angleZ)
        {
            // Stays true only if every band has both collectors complete. An empty list would
            // count as complete at once.
            bool bolCollectComplete = true;
            for (int i = 0; i < calcBeanList.Count; i++)
            {

                var item = calcBeanList[i];
                // Every sample goes to both collectors of every band. Each collector decides for
                // itself what it keeps and when it reports IsComplete.
                item.maxCollector.CollectData(t,
                         adxlax,
            adxlay,
            adxlaz,
                    angleX,
                    angleY,
                    angleZ);
                item.minCollector.CollectData(t,  adxlax,
            adxlay,
            adxlaz,
                     angleX,
                     angleY,
                     angleZ);

                if (item.minCollector.IsComplete && item.maxCollector.IsComplete)
                {
                    // Once a band is complete, k and b are fitted per axis from the two
                    // collectors' averages at their target temperatures. This runs again on every
                    // later sample for as long as collection continues.
                    DataCollector min = item.minCollector;
                    DataCollector max = item.maxCollector;


                    //系数
                    var xKAndB = TempCalUtils.GetKAndB(min.AxAvg, min.targetT, max.AxAvg, max.targetT);
                    item.xk = xKAndB[0];
                    item.xb = xKAndB[1];
                    var yKAndB = TempCalUtils.GetKAndB(min.AyAvg, min.targetT, max.AyAvg, max.targetT);
                    item.yk = yKAndB[0];
                    item.yb = yKAndB[1];
                    var zKAndB = TempCalUtils.GetKAndB(min.AzAvg, min.targetT, max.AzAvg, max.targetT);
                    item.zk = zKAndB[0];
                    item.zb = zKAndB[1];
                    item.KAndB = $"[x:{item.xk},{item.xb}] [y:{item.yk},{item.yb}] [z:{item.zk},{item.zb}]";
                }

                // The collector summaries are written on every sample, so the grid shows progress
                // even for bands that are not yet complete.
                item.TMaxResult = item.maxCollector.ToString();
                item.TMinResult = item.minCollector.ToString();


                if (item.minCollector.IsComplete != true || item.maxCollector.IsComplete != true)
                {
                    bolCollectComplete = false;
                }
            }
            // Redraws the grid so that the bound items' changed fields become visible.
            this.dataGridView1.Invalidate();

            // Only the first sample that completes all bands reaches this point, because
            // StopCollectData clears bolCollectData.
            if (bolCollectComplete)
            {
                StopCollectData();
            }
            else
            {
                this.Invoke(new Action(() =>
                {
                    statusLabel.BackColor = System.Drawing.Color.BlueViolet;
                    statusLabel.ForeColor = System.Drawing.Color.White;
                    statusLabel.Text = "测试中,正在收集补偿值";
                }));
            }
        }


        /// <summary>
        /// 停止收集数据
        /// </summary>
        private void StopCollectData()
        {
            // Cleared first so that later samples no longer enter CollectData and cannot start a
            // second write.
            this.bolCollectData = false;

            this.Invoke(new Action(() => { statusLabel.Text = "测试中,正在设置补偿值"; }));
            // The register writes sleep and wait for readbacks, so they run on their own thread
            // and keep device updates and the UI responsive.
            new System.Threading.Thread(() =>
            {
                try
                {
                    SetValueToMcu();
                }
                catch (Exception)
                {
                    // A failed write leaves the status text on the "setting" message and starts no
                    // angle check. Polling is turned back on here, because SetValueToMcu threw
                    // before it could do so.
                    bolAutoRead = true;
                    return;
                }
                // Only after every band has been written and saved does the angle check start,
                // using the angles displayed at that moment.
                this.Invoke(new Action(() =>
                {
                    statusLabel.Text = "测试中,准备检查角度";
                    this.startCheckAngleButton_Click(null, null);
                }));
            })
            { IsBackground = true }.Start();

        }

        /// <summary>
        /// 设置数值到mcu
        /// </summary>
        private void SetValueToMcu()
        {

            // Polling is paused and the code waits 3 s before the first write. The write-then-read
            // verification in WriteMakeReg reads the same device data cache.
            bolAutoRead = false;
            System.Threading.Thread.Sleep(3000);
            for (int i = 0; i < calcBeanList.Count; i++)
            {
                // Band i takes six k registers from 0xA0 + 6i and six b registers from 0xC4 + 6i.
                // For i = 2 that is 0xAC–0xB1 and 0xD0–0xD5. For the six bands, k fills 0xA0–0xC3
                // and b fills 0xC4–0xE7.
                int regIndex = 0xA0 + i * 6;
                int biasRegIndex = 0xC4 + i * 6;

                var data = calcBeanList[i];

                // Each coefficient is multiplied by 10, truncated to an int and split into 16-bit
                // halves. 12345.67 becomes 123456 = 0x0001E240, so the high half is 1 and the low
                // half is 0xE240 (-7616 once sign-extended). -0.5 becomes -5, with high -1 and low
                // -5.
                int xki = (int)(data.xk * 10.0);
                int xkh = xki >> 16;
                int xkl = xki << 16 >> 16;

                int yki = (int)(data.yk * 10.0);
                int ykh = yki >> 16;
                int ykl = yki << 16 >> 16;

                int zki = (int)(data.zk * 10.0);
                int zkh = zki >> 16;
                int zkl = zki << 16 >> 16;

                int xbi = (int)(data.xb * 10.0);
                int xbh = xbi >> 16;
                int xbl = xbi << 16 >> 16;

                int ybi = (int)(data.yb * 10.0);
                int ybh = ybi >> 16;
                int ybl = ybi << 16 >> 16;

                int zbi = (int)(data.zb * 10.0);
                int zbh = zbi >> 16;
                int zbl = zbi << 16 >> 16;

                //解锁
                ushort unlockValue =0xB588;
                // `ok &= call` still runs every write after a failure, so all twelve registers are
                // attempted before the band is judged.
                bool ok = true;
                // Unlocks before the band's writes. Each write through WriteReg sends the unlock
                // frame again anyway.
                this.WriteReg((byte)0x69, (short)unlockValue);
                //系数k x、y、z 低位和高位
                ok &= this.WriteMakeReg((byte)(regIndex + 0), (short)xkl);
                ok &= this.WriteMakeReg((byte)(regIndex + 1), (short)xkh);

                ok &= this.WriteMakeReg((byte)(regIndex + 2), (short)ykl);
                ok &= this.WriteMakeReg((byte)(regIndex + 3), (short)ykh);

                ok &= this.WriteMakeReg((byte)(regIndex + 4), (short)zkl);
                ok &= this.WriteMakeReg((byte)(regIndex + 5), (short)zkh);
                //偏置b x、y、z 低位和高位
                ok &= this.WriteMakeReg((byte)(biasRegIndex + 0), (short)xbl);
                ok &= this.WriteMakeReg((byte)(biasRegIndex + 1), (short)xbh);

                ok &= this.WriteMakeReg((byte)(biasRegIndex + 2), (short)ybl);
                ok &= this.WriteMakeReg((byte)(biasRegIndex + 3), (short)ybh);

                ok &= this.WriteMakeReg((byte)(biasRegIndex + 4), (short)zbl);
                ok &= this.WriteMakeReg((byte)(biasRegIndex + 5), (short)zbh);
                // Throws before the save write for this band, so earlier bands stay saved and
                // polling stays off until the caller's catch turns it back on.
                if (!ok)
                {
                    throw new InvalidOperationException("写寄存器失败");
                }
                //保存
                this.WriteReg((byte)0x00, 0);

            }
            // Reached only if every band was written and verified.
            bolAutoRead = true;
        }

        /// <summary>
        /// 设置数值到mcu
        /// </summary>
        private void SetValueToMcu(int index)
        {

            // Same encoding and register layout as SetValueToMcu(), limited to one band. Here the
            // verify results are ignored and nothing is thrown. An index outside the list still
            // sleeps but writes nothing.
            bolAutoRead = false;
            System.Threading.Thread.Sleep(2000);
            for (int i = 0; i < calcBeanList.Count; i++)
            {
                if (i == index)
                {


                    int regIndex = 0xA0 + i * 6;
                    int biasRegIndex = 0xC4 + i * 6;

                    var data = calcBeanList[i];

                    int xki = (int)(data.xk * 10.0);
                    int xkh = xki >> 16;
                    int xkl = xki << 16 >> 16;

                    int yki = (int)(data.yk * 10.0);
                    int ykh = yki >> 16;
                    int ykl = yki << 16 >> 16;

                    int zki = (int)(data.zk * 10.0);
                    int zkh = zki >> 16;
                    int zkl = zki << 16 >> 16;

                    int xbi = (int)(data.xb * 10.0);
                    int xbh = xbi >> 16;
                    int xbl = xbi << 16 >> 16;

                    int ybi = (int)(data.yb * 10.0);
                    int ybh = ybi >> 16;
                    int ybl = ybi << 16 >> 16;

                    int zbi = (int)(data.zb * 10.0);
                    int zbh = zbi >> 16;
                    int zbl = zbi << 16 >> 16;

                    //解锁
                    ushort unlockValue = 0xB588;
                    this.WriteReg((byte)0x69, (short)unlockValue);
                    //系数k x、y、z 低位和高位
                    this.WriteMakeReg((byte)(regIndex + 0), (short)xkl);
                    this.WriteMakeReg((byte)(regIndex + 1), (short)xkh);

                    this.WriteMakeReg((byte)(regIndex + 2), (short)ykl);
                    this.WriteMakeReg((byte)(regIndex + 3), (short)ykh);

                    this.WriteMakeReg((byte)(regIndex + 4), (short)zkl);
                    this.WriteMakeReg((byte)(regIndex + 5), (short)zkh);
                    //偏置b x、y、z 低位和高位
                    this.WriteMakeReg((byte)(biasRegIndex + 0), (short)xbl);
                    this.WriteMakeReg((byte)(biasRegIndex + 1), (short)xbh);

                    this.WriteMakeReg((byte)(biasRegIndex + 2), (short)ybl);
                    this.WriteMakeReg((byte)(biasRegIndex + 3), (short)ybh);

                    this.WriteMakeReg((byte)(biasRegIndex + 4), (short)zbl);
                    this.WriteMakeReg((byte)(biasRegIndex + 5), (short)zbh);
                    //保存
                    this.WriteReg((byte)0x00, 0);
                }

            }
            bolAutoRead = true;
        }
        #endregion

        #region 表格点击
        /// <summary>
        /// 手动将当前所选中的行数据写入mcu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //点击上传按钮
            if (e.ColumnIndex == 6)
            {
                // Column 6 is the SetUpText column, the seventh in the grid's column order. Row -1
                // is the header and is excluded.
                int rowIndex = e.RowIndex;
                if (rowIndex >= 0 && rowIndex < calcBeanList.Count)
                {
                    // Runs on the UI thread, so the window is blocked for the 2 s wait plus
                    // roughly half a second for each verified register.
                    MessageBox.Show("开始手动写入寄存器");
                    SetValueToMcu(rowIndex);
                    MessageBox.Show("写入寄存器完成");
                }
            }
        }
        #endregion        

        #region 列表函数

          /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="value"></param>
        /// <param name="isSave"></param>
        /// <param name="strDescribe">描述</param>
        /// <returns></returns>
        public bool WriteReg(byte reg, short value, bool isSave, string strDescribe)
        {
            // Without a known device address no frames are sent and false is returned. That is the
            // only case that returns false.
            if (DeviceModel.GetDeviceDataToByte("ADDR", out var addr))
            {
                var frames = new List<byte[]>();
                frames.Add(Modbus16Utils.GetWrite(addr, 0x69, 0xB588));
                frames.Add(Modbus16Utils.GetWrite(addr, reg, value));
                if (isSave)
                {
                    frames.Add(Modbus16Utils.GetWrite(addr, 0, 0));
                }
                for (int i = 0; i < frames.Count; i++)
                {
                    DeviceModel.SendProtocolData(frames[i]);
                }
                // True means the frames were handed to the device model, not that the device
                // accepted them. Confirmation comes only from WriteMakeReg's readback.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读批量寄存器
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="strDescribe">描述</param>
        /// <returns></returns>
        public int ReadReg(ushort reg, string strDescribe)
        {
            if (DeviceModel.GetDeviceDataToByte("ADDR", out var addr))
            {
                try
                {
                    // Asks for four consecutive registers starting at reg. Replies are not waited
                    // for here and come back through the device model's data cache.
                    var frames = Modbus16Utils.GetRead(addr, reg, 4);
                    DeviceModel.SendProtocolData(frames);
                }
                catch (Exception)
                {
                    return 0;
                }
                // 1 means the request was sent. 0 means there was no address or building or
                // sending the frame threw.
                return 1;
            }
            return 0;
        }

        private bool WriteReg(byte reg, short sData, int retries = 0)
        {
            bool result = false;
            this.Invoke(new Action(() =>
               {
                   logRichTextBox.AppendText("写寄存器：key:" + reg.ToString("X2") + " value:" + sData.ToString("X4") + "\r\n");
               }));
            // Sends unlock and write without the save frame. Saving is a separate write to
            // register 0.
            result = WriteReg(reg, sData, false, "");
            // Up to three attempts in all. The public overload fails only when the address is
            // unknown, so a retry helps only if the address appears in the meantime. Each attempt
            // appends its own log line.
            if (!result && retries < 2)
            {
                return WriteReg(reg, sData, retries += 1);
            }
            return result;
        }
        private bool WriteMakeReg(byte reg, short sData, int retries = 0)
        {
            bool result = false;

            // Write, wait 20 ms, request a readback, then wait 500 ms for the reply to land in the
            // cache before comparing.
            WriteReg(reg, sData);
            System.Threading.Thread.Sleep(20);
            ReadReg(reg, "");
            System.Threading.Thread.Sleep(500);
            // The cache is keyed by the register as two upper-case hex digits, so 0xA5 is looked
            // up as "A5". A missing key counts as a mismatch.
            if (DeviceModel.GetDeviceDataToShort($"{reg:X2}", out var rValue) && rValue == sData)
            {
                result = true;
                this.Invoke(new Action(() =>
                {
                    logRichTextBox.AppendText("写寄存器：key:" + reg.ToString("X2") + " 成功\r\n");
                }));
            }

            // Up to five attempts (retries 0 to 4), about 0.5 s each. The failure line is logged
            // once, after the last attempt.
            if (!result && retries < 4)
            {
                return WriteMakeReg(reg, sData, retries += 1);
            }
            if (!result && retries >= 4)
            {
                this.Invoke(new Action(() =>
                {
                    logRichTextBox.AppendText("写寄存器重复4次：key:" + reg.ToString("X2") + " 仍然失败\r\n");
                }));
            }
            return result;
        }

        #endregion

        #region 角度检测
        //检查角度
        private void CheckAngle(double t, double angleX, double angleY, double angleZ)
        {
            // Each axis must lie strictly inside baseline ± offset. With baseline 1.20 and offset
            // 0.03, 1.17 < x < 1.23 passes and exactly 1.23 fails. One failing axis fails the
            // sample.
            bool result = true;



            if (angleX < this.initialAngleX + this.checkAngleOffset && angleX > this.initialAngleX - this.checkAngleOffset)
            {
            }
            else
            {
                result = false;
            }

            if (angleY < this.initialAngleY + this.checkAngleOffset && angleY > this.initialAngleY - this.checkAngleOffset)
            {

            }
            else
            {
                result = false;
            }
            if (angleZ < this.initialAngleZ + this.checkAngleOffset && angleZ > this.initialAngleZ - this.checkAngleOffset)
            {

            }
            else
            {
                result = false;
            }
            this.Invoke(new Action(() =>
            {
            // An angle failure ends the check at once and takes precedence over the temperature
            // test below, even on a sample that also reaches the temperature threshold.
            if (!result)
            {
                bolCheckAngle = false;
                statusLabel.BackColor = System.Drawing.Color.Red;
                statusLabel.ForeColor = System.Drawing.Color.White;
                statusLabel.Text = "测试已经结束,测试不通过";
                startButton.Enabled = true;
                startCheckAngleButton.Enabled = true;
                return;
            }
            // Passes once the temperature has moved far enough from the baseline in either
            // direction. With initialT 25 and a limit of 10, any sample at 35 or above, or 15 or
            // below, passes while the angles are still in band.
            if (Math.Abs(initialT - t) >= checkAngleAbsoluteValue)
            {
                bolCheckAngle = false;
                statusLabel.BackColor = System.Drawing.Color.Green;
                statusLabel.ForeColor = System.Drawing.Color.Blue;
                statusLabel.Text = "测试已经结束,测试通过";
                startButton.Enabled = true;
                startCheckAngleButton.Enabled = true;

            }
            else
            {
                statusLabel.BackColor = System.Drawing.Color.BlueViolet;
                statusLabel.ForeColor = System.Drawing.Color.White;
                statusLabel.Text = $"测试中,正在检测角度,已经持续{Math.Round((DateTime.Now - checkAngleStartTime).TotalMinutes, 2)}分钟";
            }
            }));

        }


        #endregion

        // 响应菜单项点击事件，进行数据模拟，用于测试
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Feeds seven samples at the band edges, from 85 down to -40, with random values. They
            // go through UpdateData, so they are dropped during a replay and are otherwise
            // recorded and collected like real data.
            new System.Threading.Thread(() =>
            {
                Random random = new Random();
                UpdateData(85, random.NextDouble(), random.NextDouble(), random.NextDouble(),
              random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
              );
                System.Threading.Thread.Sleep(100);
                UpdateData(60, random.NextDouble(), random.NextDouble(), random.NextDouble(),
              random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
              );
                System.Threading.Thread.Sleep(100);
                UpdateData(40, random.NextDouble(), random.NextDouble(), random.NextDouble(),
              random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
              );
                System.Threading.Thread.Sleep(100);
                UpdateData(20, random.NextDouble(), random.NextDouble(), random.NextDouble(),
               random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
               );
                System.Threading.Thread.Sleep(100);
                UpdateData(0, random.NextDouble(), random.NextDouble(), random.NextDouble(),
               random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
               );
                System.Threading.Thread.Sleep(100);
                UpdateData(-20, random.NextDouble(), random.NextDouble(), random.NextDouble(),
                random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
                );
                System.Threading.Thread.Sleep(100);
                UpdateData(-40, random.NextDouble(), random.NextDouble(), random.NextDouble(),
                random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble(), random.NextDouble()
                );
                System.Threading.Thread.Sleep(100);
            })
            { IsBackground = true }.Start();
            return;
        }

        //打开记录目录
        private void OpenRecordDirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the record directory with the shell's default handler.
            System.Diagnostics.Process.Start(recordDirPath);
        }

        //设置参数
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are parsed with the current culture. If the second parse fails, the
                // first value has already been applied.
                checkAngleAbsoluteValue = double.Parse(this.checkAngleAbsoluteValueTextBox.Text);
                checkAngleOffset = double.Parse(this.checkAngleOffsetTextBox.Text);
                MessageBox.Show("设置成功");
            }
            catch (Exception xe)
            {
                MessageBox.Show("只能设置数字:" + xe.Message);
            }

        }

        private void logRichTextBox_TextChanged(object sender, EventArgs e)
        {

        }

       //设置载入数据文件
        private void historyFileToolStripTextBox_Click(object sender, EventArgs e)
        {
            //创建操作对象
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;//可多选
            fileDialog.Title = "请选择文件夹";
            fileDialog.Filter = "所有文件(*.*)|*.*";
            // Several files can be selected, but FileName yields only the first one, and that path
            // is what the replay reads.
            if (fileDialog.ShowDialog() == DialogResult.OK)//OK按钮被点击
            {
                //取得第一个文件的完整名，路径+文件名
                string file = fileDialog.FileName;
                historyFileToolStripTextBox.Text = file;
            }
        }
        //加载历史数据文件
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Guards against re-entry, because Application.DoEvents inside the loop lets this menu
            // item be clicked again.
            if (bolLoadHistoryData)
            {
                MessageBox.Show("正在加载历史数据中...");
                return;
            }
            string path = this.historyFileToolStripTextBox.Text;
            if (System.IO.File.Exists(path) == false)
            {
                MessageBox.Show("历史文件不存在");
                return;
            }
            string[] lines = System.IO.File.ReadAllLines(path);
            // Files with fewer than 10 lines are rejected, including the first line, which the
            // loop skips.
            if (lines.Length < 10)
            {
                MessageBox.Show("历史文件无效");
                return;
            }
            // The flag goes on before StartButton_Click, so the band reset and new record file
            // happen while live samples are already being dropped.
            bolLoadHistoryData = true;
            this.StartButton_Click(null, null);
            // Starts at 1 to skip the first line. Collection runs on the replayed samples, and if
            // all bands complete, the coefficients are written to the MCU just as they are with
            // live data.
            for (int i = 1; i < lines.Length; i++)
            {
                try
                {
                    var d = lines[i].Split('\t');
                    // Tab-separated columns: 1 is temperature, 2–4 adxl, 5–7 angles, 8–10
                    // acceleration. Column 0 is not read. A line that fails to parse is skipped
                    // without notice.
                    double t = double.Parse(d[1]);

                    double adxlax = double.Parse(d[2]);
                    double adxlay = double.Parse(d[3]);
                    double adxlaz = double.Parse(d[4]);
                    double angleX = double.Parse(d[5]);
                    double angleY = double.Parse(d[6]);
                    double angleZ = double.Parse(d[7]);
                    double accx = double.Parse(d[8]);
                    double accy = double.Parse(d[9]);
                    double accz = double.Parse(d[10]);
                    this.Invoke(new Action(() =>
                    {
                        this.toolStripMenuItem2.Text = $"载入历史数据{Math.Round(((double)i / (double)lines.Length), 2) * 100}%";
                    }));

                    this.LoadHistoryData(t, adxlax, adxlay, adxlaz, angleX, angleY, angleZ, accx, accy, accz);


                    //数量大的时候每10000次刷新页面
                    if (i % 10000 == 0)
                    {
                        // The loop blocks the UI thread, so the window is repainted only here,
                        // once every 10000 lines.
                        Application.DoEvents();
                    }
                }
                catch (Exception)
                {
                }
            }
            this.Invoke(new Action(() =>
            {
                this.toolStripMenuItem2.Text = "载入历史数据";
            }));
            // Live samples are accepted again from here on. Collection stays on if the replay did
            // not complete all bands.
            bolLoadHistoryData = false;
        }

        private void LoadHistoryData(double t,
            double adxlax,
            double adxlay,
            double adxlaz,
            double angleX,
            double angleY, double angleZ, double ax, double ay, double az)
        {

            // Calls AddData directly to get past UpdateData's check on bolLoadHistoryData.
            this.AddData(t,
              adxlax,
            adxlay,
            adxlaz,
                    angleX,
                    angleY,
                    angleZ,
            ax,
            ay,
            az
                );
        }
         private void StartButton_Click(object sender, EventArgs e)
        {
            this.statusLabel.BackColor = System.Drawing.Color.BlueViolet;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Text = "测试中";
            this.startButton.Enabled = false;
            this.startCheckAngleButton.Enabled = false;
            //收集数值
            fileRecord.End();
            // Ends the previous record and opens a new file whose name holds the device name, a
            // two-digit-year-to-seconds timestamp and a collection suffix.
            fileRecord.Start(this.recordDirPath + DeviceModel.DeviceName + "_" + DateTime.Now.ToString("yyMMddHHmmss") + "_温度补偿采集.txt");
            for (int i = 0; i < calcBeanList.Count; i++)
            {
                // Resets every band so that collection starts from empty collectors and
                // coefficients.
                calcBeanList[i].Clear();
            }
            // Any running angle check stops, so collection and the check do not overlap when
            // started from here.
            this.bolCheckAngle = false;
            this.bolCollectData = true;
        }
        
        #endregion
               /// <summary>
        /// 开始检查角度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startCheckAngleButton_Click(object sender, EventArgs e)
        {
            // Also called by StopCollectData with null arguments after the MCU write, and the
            // button stays disabled until the check ends or fails to start.
            this.startCheckAngleButton.Enabled = false;
            new System.Threading.Thread(() =>
            {
                // The 3 s wait lets fresh samples reach the text boxes before they are taken as
                // the baseline.
                System.Threading.Thread.Sleep(3000);
                this.Invoke(new Action(() =>
                {
                    try
                    {
                        // The baseline is whatever the text boxes show, that is, the latest sample
                        // AddData displayed.
                        this.initialAngleX = double.Parse(angleXTextBox.Text);
                        this.initialAngleY = double.Parse(this.angleYTextBox.Text);
                        this.initialAngleZ = double.Parse(this.angleZTextBox.Text);
                        this.initialT = double.Parse(this.tTextBox.Text);
                    }
                    catch (Exception)
                    {
                        // If any box is empty or not a number, no check starts and the button is
                        // enabled again.
                        this.startCheckAngleButton.Enabled = true;
                        return;
                    }
                    this.checkAngleStartTime = DateTime.Now;

                    System.Text.StringBuilder checkAngleInfoLabelText = new System.Text.StringBuilder();
                    checkAngleInfoLabelText.AppendLine("角度初始值");
                    checkAngleInfoLabelText.AppendLine($"角度X:{this.initialAngleX}");
                    checkAngleInfoLabelText.AppendLine($"角度Y:{this.initialAngleY}");
                    checkAngleInfoLabelText.AppendLine($"角度Z:{this.initialAngleZ}");
                    checkAngleInfoLabelText.AppendLine($"初始温度:{this.initialT}");
                    checkAngleInfoLabelText.AppendLine("开始检测时间:" + this.checkAngleStartTime.ToString("MM-dd HH:mm:ss"));
                    this.Invoke(new Action(() =>
                    {
                        this.checkAngleInfoLabel.Text = checkAngleInfoLabelText.ToString();
                    }));
                    // The angle check gets its own record file, separate from the collection file.
                    fileRecord.End();
                    fileRecord.Start(this.recordDirPath + DeviceModel.DeviceName + "_" + DateTime.Now.ToString("yyMMddHHmmss") + "_角度检查.txt");
                    this.bolCheckAngle = true;
                }));
            })
            { IsBackground = true }.Start();
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            this.statusLabel.BackColor = System.Drawing.Color.DarkGray;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Text = "测试结束";
            this.stopButton.Enabled = false;
            // Both phases stop, but polling, device updates and the open record file carry on.
            this.bolCheckAngle = false;
            this.bolCollectData = false;

            // The stop button is enabled again right after being disabled, so it is never left
            // disabled.
            this.stopButton.Enabled = true;
            this.startButton.Enabled = true;
            this.startCheckAngleButton.Enabled = true;
        }
    }
}
