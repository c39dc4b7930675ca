/*
 * Charts a live magnetometer calibration and logs its data. StartCalibration resets the chart,
 * creates a fresh RealMagCalParameter and a timestamped tab-separated log, and starts a background
 * thread; each AddData call feeds one sample to RealMagCalHelper.RealMagCal, appends a log row and
 * the eight states to PlotShowKeyDataConn, and raises IsRefreshChart. The thread polls that flag
 * every 500 ms and posts LoadChart plus a label update to the UI dispatcher. AbortCalibrate closes
 * the log, stops the thread and calls OutResultToChart, which re-reads the log, runs
 * RealMagCalOutN over the latest window and replaces the chart with two result lines.
 */
using ScottPlot;
using ScottPlot.Plottable;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melvolin.Algorithm.RealMagCal.Entity;
using Melvolin.Algorithm.RealMagCal.Utils;
using Melvolin.MagCal.Modular.RealTimeCalibration.Entiy;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.MagCal.RealTimeCalibration.Controls
{
    /// <summary>
    /// WPF界面的折线图
    /// </summary>
    public partial class ScottPlotWPF : UserControl
    {
        /// <summary>
        /// 刷新图线的线程
        /// </summary>
        Thread UpdateChartThread;

        /// <summary>
        /// 气泡文字：磁场模值 原始值
        /// </summary>
        private Lang MagRawValueTips = new Lang() { ZHCN = "磁场模值 原始值", EN = "Raw magnetic field value" };

        /// <summary>
        /// 气泡文字：磁场模值 校准值
        /// </summary>
        private Lang MagCalibrationValueTips = new Lang() { ZHCN = "磁场模值 校准值", EN = "Field calibration value" };

        /// <summary>
        /// 曲线颜色列表
        /// </summary>
        private List<Color> LineColors = new List<Color>() { Colors.Pink, Colors.YellowGreen, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, System.Windows.Media.Colors.Cyan, System.Windows.Media.Colors.Blue, Colors.Violet };

        /// <summary>
        /// 曲线图集下标索引
        /// </summary>
        private SignalPlot[] LineGraphs = new SignalPlot[8];

        /// <summary>
        /// 各曲线是否可见
        /// </summary>
        private bool[] VisiblePlot = new bool[8];

        /// <summary>
        /// 是否显示输出结果曲线
        /// </summary>
        private bool IsOutResultChart = false;

        /// <summary>
        /// 是否需要刷新图线
        /// </summary>
        private bool IsRefreshChart = false;

        /// <summary>
        /// 线程锁
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// 实时校准实时记录日志数据文档
        /// </summary>
        private RecordLog recordLog = new RecordLog("", 0);

        /// <summary>
        /// 界面要显示的数据信息集合，通过下标相映射
        /// </summary>
        private Dictionary<int, plotLineInfo> PlotShowKeyDataConn = new Dictionary<int, plotLineInfo>();

        /// <summary>
        /// Recreated by Init and LoadChart because Plot.Clear removes it; null until Init runs,
        /// which the mouse handler checks for.
        /// </summary>
        Crosshair Crosshair;
        /// <summary>
        /// Directory of the sample log, chosen in StartCalibration; OutResultToChart writes its
        /// output file here too.
        /// </summary>
        string strCurDir = "";
        /// <summary>
        /// Stored by Init; the refresh thread calls its UpdateLabelData on the UI thread, so Init
        /// must run before StartCalibration.
        /// </summary>
        RealTimeCalibrationConfig realTimeCalibrationConfig;
        public ScottPlotWPF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the plot and PlotShowKeyDataConn, stores the config, and adds the legend and a
        /// crosshair at the origin.
        /// </summary>
        public void Init(RealTimeCalibrationConfig realTimeCalibrationConfig)
        {
            WpfPlot1.Plot.Clear();
            WpfPlot1.Refresh();
            IsRefreshChart = false;
            PlotShowKeyDataConn.Clear();
            this.realTimeCalibrationConfig = realTimeCalibrationConfig;
            WpfPlot1.Plot.Legend(true, Alignment.LowerCenter);
            Crosshair = WpfPlot1.Plot.AddCrosshair(0, 0);
            WpfPlot1.Refresh();
        }
        /// <summary>
        /// 开始校准
        /// </summary>
        public void StartCalibration()
        {
            // Switches LoadChart back to live mode, where series take LineColors and their own
            // IsVisible.
            IsOutResultChart = false;
            WpfPlot1.Plot.Clear();
            WpfPlot1.Refresh();
            IsRefreshChart = false;
            PlotShowKeyDataConn.Clear();

            // AddData writes into this object, so it must exist before the first sample arrives.
            realMagCalParameter = new RealMagCalParameter();

            strCurDir = Environment.CurrentDirectory;
            // E.g. C:\App\Bin\Debug gives C:\App\Bin\Debug\mag, while C:\App gives
            // C:\App\Record\mag.
            if (strCurDir.Contains("\\Bin\\"))
            {
                strCurDir = strCurDir + "\\mag";
            }
            else
            {
                strCurDir = strCurDir + "\\Record\\mag";
            }

            if (!Directory.Exists(strCurDir))
            {
                Directory.CreateDirectory(strCurDir);
            }

            // One file per run, named by time of day to the millisecond, e.g. 143005123.txt.
            recordLog.NewCreateFile(strCurDir + "\\" + DateTime.Now.ToString("HHmmssfff") + ".txt");
            // OutResultToChart finds its columns by these names, so renaming gyro(n), mag(n) or
            // states(n) here stops its parsing.
            recordLog.writeData("timePC\ttimeChip\tgyro(1)\tgyro(2)\tgyro(3)\tmag(1)\tmag(2)\tmag(3)\tstates(1)\tstates(2)\tstates(3)\tstates(4)\tstates(5)\tstates(6)\tstates(7)\tstates(8)\tflagOut(1)\tflagOut(2)\tflagOut(3)\r\n");

            // A background thread, so it does not keep the process alive; it loops until
            // AbortCalibrate aborts it.
            UpdateChartThread = new Thread(UpdateChartTh)
            {
                IsBackground = true
            };
            UpdateChartThread.Start();
        }
        /// <summary>
        /// Input to RealMagCal, refilled by each AddData call and also passed to UpdateLabelData on
        /// every refresh.
        /// </summary>
        RealMagCalParameter realMagCalParameter;
        /// <summary>
        /// 中断进行中的校准
        /// </summary>
        public void AbortCalibrate()
        {
            // Closed before OutResultToChart reads the same file back with File.ReadAllLines.
            recordLog.closeFile();
            // Draws all states collected so far once more, since the refresh thread is stopped
            // next and may not have shown the latest samples.
            LoadChart();
            if (UpdateChartThread != null)
            {
                try
                {
                    // Any exception from Abort is ignored, so the result step below still runs.
                    UpdateChartThread.Abort();
                }
                catch (Exception) { }
            }
            OutResultToChart();
        }

        /// <summary>
        /// 结果输出到图显数据
        /// </summary>
        private void OutResultToChart()
        {
            // Does nothing unless the log exists, holds more than 200 lines, names every expected
            // column and yields at least 200 parseable rows; otherwise the chart keeps the live
            // series.
            if (File.Exists(recordLog.strRecordFile))
            {
                string[] allStr = File.ReadAllLines(recordLog.strRecordFile);
                if (allStr.Length > 200)
                {

                    //处理参数
                    string[] titleArr = allStr[0].Split('\t');
                    // Column positions found from the header; with the header written in
                    // StartCalibration, gyroIndex becomes {2,3,4}, magIndex {5,6,7} and stateIndex
                    // {8..15}.
                    int[] gyroIndex = new int[3];
                    int[] magIndex = new int[3];
                    int[] stateIndex = new int[8];
                    int itemIndex;
                    for (int i = 0; i < titleArr.Length; i++)
                    {
                        if (titleArr[i].StartsWith("gyro("))
                        {
                            // Reads the single character after the bracket, so gyro(1) maps to
                            // slot 0; a two-digit number would be read from its first digit only.
                            itemIndex = int.Parse(titleArr[i].Substring(5, 1)) - 1;
                            gyroIndex[itemIndex] = i;
                        }
                        if (titleArr[i].StartsWith("mag("))
                        {
                            itemIndex = int.Parse(titleArr[i].Substring(4, 1)) - 1;
                            magIndex[itemIndex] = i;
                        }
                        if (titleArr[i].StartsWith("states("))
                        {
                            itemIndex = int.Parse(titleArr[i].Substring(7, 1)) - 1;
                            stateIndex[itemIndex] = i;
                        }
                    }
                    // An index still 0 means the name was not in the header, where column 0 holds
                    // timePC; any missing column abandons the result step.
                    foreach (int item in gyroIndex)
                    {
                        if (item == 0)
                        {
                            return;
                        }
                    }
                    foreach (int item in magIndex)
                    {
                        if (item == 0)
                        {
                            return;
                        }
                    }
                    foreach (int item in stateIndex)
                    {
                        if (item == 0)
                        {
                            return;
                        }
                    }

                    //加载数据
                    List<double>[] gyroValues = new List<double>[3];
                    List<double>[] magValues = new List<double>[3];
                    List<double>[] stateValues = new List<double>[8];

                    for (int i = 0; i < gyroValues.Length; i++)
                    {
                        gyroValues[i] = new List<double>();
                        magValues[i] = new List<double>();
                    }
                    for (int i = 0; i < stateValues.Length; i++)
                    {
                        stateValues[i] = new List<double>();
                    }

                    RealMagCalOutParameterN realMagCalOutParameterN = new RealMagCalOutParameterN();
                    // Rows where any of the 14 fields fails double.TryParse are skipped, which
                    // drops the header line; the two time columns are never read.
                    foreach (string item in allStr)
                    {
                        titleArr = item.Split('\t');
                        double gyro1, gyro2, gyro3;
                        double mag1, mag2, mag3;
                        double stateValues1, stateValues2, stateValues3, stateValues4, stateValues5, stateValues6, stateValues7, stateValues8;
                        if (
                            double.TryParse(titleArr[gyroIndex[0]], out gyro1) &&
                            double.TryParse(titleArr[gyroIndex[1]], out gyro2) &&
                            double.TryParse(titleArr[gyroIndex[2]], out gyro3) &&
                            double.TryParse(titleArr[magIndex[0]], out mag1) &&
                            double.TryParse(titleArr[magIndex[1]], out mag2) &&
                            double.TryParse(titleArr[magIndex[2]], out mag3) &&
                            double.TryParse(titleArr[stateIndex[0]], out stateValues1) &&
                            double.TryParse(titleArr[stateIndex[1]], out stateValues2) &&
                            double.TryParse(titleArr[stateIndex[2]], out stateValues3) &&
                            double.TryParse(titleArr[stateIndex[3]], out stateValues4) &&
                            double.TryParse(titleArr[stateIndex[4]], out stateValues5) &&
                            double.TryParse(titleArr[stateIndex[5]], out stateValues6) &&
                            double.TryParse(titleArr[stateIndex[6]], out stateValues7) &&
                            double.TryParse(titleArr[stateIndex[7]], out stateValues8))
                        {
                            gyroValues[0].Add(gyro1);
                            gyroValues[1].Add(gyro2);
                            gyroValues[2].Add(gyro3);
                            magValues[0].Add(mag1);
                            magValues[1].Add(mag2);
                            magValues[2].Add(mag3);
                            stateValues[0].Add(stateValues1);
                            stateValues[1].Add(stateValues2);
                            stateValues[2].Add(stateValues3);
                            stateValues[3].Add(stateValues4);
                            stateValues[4].Add(stateValues5);
                            stateValues[5].Add(stateValues6);
                            stateValues[6].Add(stateValues7);
                            stateValues[7].Add(stateValues8);
                            // Keeps only the newest rows, as many as gyroInX holds, removing the
                            // oldest from all 14 lists together so they stay aligned row for row.
                            if (gyroValues[0].Count > realMagCalOutParameterN.gyroInX.Length)
                            {
                                gyroValues[0].RemoveAt(0);
                                gyroValues[1].RemoveAt(0);
                                gyroValues[2].RemoveAt(0);
                                magValues[0].RemoveAt(0);
                                magValues[1].RemoveAt(0);
                                magValues[2].RemoveAt(0);
                                stateValues[0].RemoveAt(0);
                                stateValues[1].RemoveAt(0);
                                stateValues[2].RemoveAt(0);
                                stateValues[3].RemoveAt(0);
                                stateValues[4].RemoveAt(0);
                                stateValues[5].RemoveAt(0);
                                stateValues[6].RemoveAt(0);
                                stateValues[7].RemoveAt(0);
                            }
                        }
                    }

                    // Fewer than 200 parsed rows leaves the live chart as it is.
                    if (gyroValues[0].Count < 200)
                        return;

                    // The trimming above keeps every list no longer than gyroInX.Length, which
                    // these copies into the fixed arrays depend on.
                    gyroValues[0].ToArray().CopyTo(realMagCalOutParameterN.gyroInX, 0);
                    gyroValues[1].ToArray().CopyTo(realMagCalOutParameterN.gyroInY, 0);
                    gyroValues[2].ToArray().CopyTo(realMagCalOutParameterN.gyroInZ, 0);
                    magValues[0].ToArray().CopyTo(realMagCalOutParameterN.magX, 0);
                    magValues[1].ToArray().CopyTo(realMagCalOutParameterN.magY, 0);
                    magValues[2].ToArray().CopyTo(realMagCalOutParameterN.magZ, 0);
                    stateValues[0].ToArray().CopyTo(realMagCalOutParameterN.statesOut1, 0);
                    stateValues[1].ToArray().CopyTo(realMagCalOutParameterN.statesOut2, 0);
                    stateValues[2].ToArray().CopyTo(realMagCalOutParameterN.statesOut3, 0);
                    stateValues[3].ToArray().CopyTo(realMagCalOutParameterN.statesOut4, 0);
                    stateValues[4].ToArray().CopyTo(realMagCalOutParameterN.statesOut5, 0);
                    stateValues[5].ToArray().CopyTo(realMagCalOutParameterN.statesOut6, 0);
                    stateValues[6].ToArray().CopyTo(realMagCalOutParameterN.statesOut7, 0);
                    stateValues[7].ToArray().CopyTo(realMagCalOutParameterN.statesOut8, 0);
                    // Records how many leading array entries hold data.
                    realMagCalOutParameterN.dataSize = gyroValues[0].Count;

                    //输出输入参数
                    int n = gyroValues[0].Count;
                    // Builds a text dump of inputs and outputs: each section is a label line
                    // followed by one tab-separated line of f6 values; input0 holds the count n,
                    // e.g. 250 becomes 250.000000.
                    StringBuilder stringCat = new StringBuilder();

                    stringCat
                        .Append("input0").Append("\r\n")
                        .Append(n.ToString("f6")).Append("\r\n");
                    stringCat.Append("input1").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.gyroInX[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input2").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.gyroInY[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input3").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.gyroInZ[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input4").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.magX[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input5").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.magY[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input6").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.magZ[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input7").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut1[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input8").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut2[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input9").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut3[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input10").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut4[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input11").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut5[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input12").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut6[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input13").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut7[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input14").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutParameterN.statesOut8[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n");
                    stringCat.Append("input15").Append("\r\n");
                    // ftempOut is written in full, bounded by its own length rather than n.
                    for (int i = 0; i < realMagCalOutParameterN.ftempOut.Length; i++) { stringCat.Append(realMagCalOutParameterN.ftempOut[i].ToString("f6") + "\t"); }

                    //输出参数
                    RealMagCalOutResult realMagCalOutResult = RealMagCalHelper.RealMagCalOutN(realMagCalOutParameterN);
                    // output1 to output3 hold the first n values of distance1 to distance3 from
                    // RealMagCalOutN, and output4 holds the result's ftempOut.
                    stringCat
                         .Append("\r\n")
                         .Append("output1")
                         .Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutResult.distance1[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n").Append("output2").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutResult.distance2[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n").Append("output3").Append("\r\n");
                    for (int i = 0; i < n; i++) { stringCat.Append(realMagCalOutResult.distance3[i].ToString("f6") + "\t"); }
                    stringCat.Append("\r\n").Append("output4").Append("\r\n");
                    for (int i = 0; i < realMagCalOutParameterN.ftempOut.Length; i++) { stringCat.Append(realMagCalOutResult.ftempOut[i].ToString("f6") + "\t"); }

                    // Named by time of day to the second, e.g. 143512_输出.txt, in the same
                    // directory as the log.
                    File.WriteAllText(strCurDir + "\\" + DateTime.Now.ToString("HHmmss") + "_输出.txt", stringCat.ToString());

                    // Replaces the eight state series with two result lines; LoadChart then reads
                    // keys 0 and 1.
                    PlotShowKeyDataConn.Clear();

                    PlotShowKeyDataConn.Add(0, new plotLineInfo() { lineName = MagRawValueTips.ToString(), color = Colors.Red });
                    PlotShowKeyDataConn[0].datas.AddRange(realMagCalOutResult.distance1);
                    PlotShowKeyDataConn.Add(1, new plotLineInfo() { lineName = MagCalibrationValueTips.ToString(), color = Colors.Green });
                    PlotShowKeyDataConn[1].datas.AddRange(realMagCalOutResult.distance2);

                    // Makes LoadChart use the stored red and green colors and show both lines
                    // regardless of VisiblePlot.
                    IsOutResultChart = true;
                    LoadChart();
                }
            }
        }

        /// <summary>
        /// Result of the latest RealMagCal call; the refresh thread passes it to UpdateLabelData.
        /// </summary>
        public RealMagCalResult tmpCalResult;
        /// <summary>
        /// Requires StartCalibration first, since realMagCalParameter is null until then. Loops
        /// over q's length and copies acc, gyro and mag only at indices that fit acc, so q may be
        /// longer than those vectors.
        /// </summary>
        public void AddData(double[] acc, double[] gyro, double[] mag, double[] q, string timeChip)
        {
            for (int i = 0; i < realMagCalParameter.q.Length; i++)
            {
                if (realMagCalParameter.acc.Length > i)
                {
                    realMagCalParameter.acc[i] = acc[i];
                    realMagCalParameter.gyro[i] = gyro[i];
                    realMagCalParameter.mag[i] = mag[i];
                }
                realMagCalParameter.q[i] = q[i];
            }
            StringBuilder stringBuilder = new StringBuilder();
            // One log row: PC time, chip time, gyro and mag to three decimals, then the 8 states
            // and every flagOut value, tab-separated in the header's column order.
            stringBuilder.Append(DateTime.Now.ToString("HH:mm:ss.fff") + "\t" + timeChip + "\t");
            for (int i = 0; i < gyro.Length; i++)
            {
                stringBuilder.Append(gyro[i].ToString("f3") + "\t");
            }
            for (int i = 0; i < mag.Length; i++)
            {
                stringBuilder.Append(mag[i].ToString("f3") + "\t");
            }
            // Runs one calibration step on the updated parameters; its states feed both the log
            // row and the chart.
            tmpCalResult = RealMagCalHelper.RealMagCal(realMagCalParameter);
            for (int i = 0; i < 8; i++)
            {
                stringBuilder.Append(tmpCalResult.states[i].ToString("f3") + "\t");
            }
            for (int i = 0; i < tmpCalResult.flagOut.Length; i++)
            {
                stringBuilder.Append(tmpCalResult.flagOut[i].ToString("f3") + "\t");
            }
            recordLog.writeData(stringBuilder.ToString() + "\r\n");
            for (int i = 0; i < 8; i++)
            {
                // Creates the eight series on the first sample after a clear; each then grows by
                // one value per call until the next clear.
                if (!PlotShowKeyDataConn.ContainsKey(i))
                {
                    PlotShowKeyDataConn.Add(i, new plotLineInfo() { lineName = "States_" + i, IsVisible = true});
                }
                PlotShowKeyDataConn[i].datas.Add(tmpCalResult.states[i]);
            }
            // lockObj guards only this flag; the series themselves are appended here and read in
            // LoadChart on the UI thread.
            lock (lockObj)
            {
                IsRefreshChart = true;
            }
        }

        /// <summary>
        /// 刷新图线的线程
        /// </summary>
        private void UpdateChartTh()
        {
            // Runs until aborted and checks at most every 500 ms, so a burst of AddData calls
            // yields one redraw.
            while (true)
            {
                if (IsRefreshChart)
                {
                    lock (lockObj)
                    {
                        // Cleared before posting, so samples arriving while the UI redraws set it
                        // again for the next cycle.
                        IsRefreshChart = false;
                    }
                    Action action = new Action(() =>
                    {
                        // Copies the choices from IsVisiblePlot into each series; an index never
                        // set stays false, which hides that series even though AddData created it
                        // visible.
                        for (int j = 0; j < VisiblePlot.Length; j++)
                        {
                            if (PlotShowKeyDataConn.ContainsKey(j))
                            {
                                PlotShowKeyDataConn[j].IsVisible = VisiblePlot[j];
                            }
                        }
                        LoadChart();
                        realTimeCalibrationConfig.UpdateLabelData(realMagCalParameter, tmpCalResult);
                    });
                    // BeginInvoke returns at once; the redraw and label update run later on the UI
                    // thread.
                    this.Dispatcher.BeginInvoke(action);
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// cIndex must be 0–7, the size of VisiblePlot. The choice is stored for later refreshes
        /// and also applied straight to the plot already drawn at that index.
        /// </summary>
        public void IsVisiblePlot(int cIndex, bool Visibled)
        {
            VisiblePlot[cIndex] = Visibled;
            if (LineGraphs.Length > cIndex && LineGraphs[cIndex] != null)
            {
                LineGraphs[cIndex].IsVisible = Visibled;
            }
        }

        /// <summary>
        /// 加载图线
        /// </summary>
        public void LoadChart()
        {
            // Hides the control while every series is rebuilt from scratch, then shows and
            // refreshes it once.
            WpfPlot1.Visibility = Visibility.Hidden;
            WpfPlot1.Plot.Clear();
            WpfPlot1.Refresh();
            if (PlotShowKeyDataConn.Count > 0)
            {
                // Assumes the keys run from 0 to Count−1, which holds for both the eight state
                // series and the two result lines.
                for (int i = 0; i < PlotShowKeyDataConn.Count; i++)
                {
                    double[] doubleDatas = PlotShowKeyDataConn[i].datas.ToArray();
                    // Sample rate 0.1 places consecutive points 10 X units apart. Live mode colors
                    // series by index from LineColors; result mode uses each entry's own color.
                    SignalPlot signalPlot = WpfPlot1.Plot.AddSignal(doubleDatas, 0.1, ColorConversionUtils.MediaColorToDrawingColor(IsOutResultChart ? PlotShowKeyDataConn[i].color : LineColors[i]), PlotShowKeyDataConn[i].lineName);
                    if (IsOutResultChart)
                    {
                        signalPlot.IsVisible = true;
                    }
                    else
                    {
                        signalPlot.IsVisible = PlotShowKeyDataConn[i].IsVisible;
                    }
                    signalPlot.OffsetX = 0;
                    // Kept so IsVisiblePlot can toggle a series without a full reload.
                    LineGraphs[i] = signalPlot;
                }
                // Plot.Clear removed the old crosshair, so a new one is added whenever there is
                // data.
                Crosshair = WpfPlot1.Plot.AddCrosshair(0, 0);
            }
            WpfPlot1.Plot.Legend(true, Alignment.LowerCenter);
            WpfPlot1.Visibility = Visibility.Visible;
            WpfPlot1.Refresh();
        }

        private void WpfPlot1_MouseMove(object sender, MouseEventArgs e)
        {
            if (Crosshair == null)
            {
                return;
            }
            // The pixel position is converted to plot coordinates, printed to the console and used
            // to move the crosshair.
            int mouseX = (int)e.MouseDevice.GetPosition(this.WpfPlot1).X;
            int mouseY = (int)e.MouseDevice.GetPosition(this.WpfPlot1).Y;
            Console.WriteLine($"{WpfPlot1.Plot.GetCoordinateX(mouseX):0.00}," + $"{WpfPlot1.Plot.GetCoordinateY(mouseY):0.00}");

            Crosshair.X = WpfPlot1.Plot.GetCoordinateX(mouseX);
            Crosshair.Y = WpfPlot1.Plot.GetCoordinateY(mouseY);
            WpfPlot1.Refresh();
        }
    }

    /// <summary>
    /// Copies alpha, red, green and blue unchanged, since ScottPlot takes System.Drawing colors
    /// while the series store WPF colors.
    /// </summary>
    public static class ColorConversionUtils
    {
        /// <summary>
        /// Convert a color of type System.Windows.Media.Color to System.Drawing.Color
        /// </summary>
        public static System.Drawing.Color MediaColorToDrawingColor(System.Windows.Media.Color mediaColor)
        {
            return System.Drawing.Color.FromArgb(mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
        }
    }
}
