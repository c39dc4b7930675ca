/*
 * Runs an unattended firmware upgrade. Once the form is shown, a background thread checks that
 * Option asks for automatic execution and that the upgrade file exists. It then uses Invoke to run
 * each serial step on the UI thread: first it opens the port and reads chip data, then it waits up
 * to 4 s for a connection, flashes the file and closes the form. Closing the form closes the
 * serial port. If an Invoke fails with InvalidOperationException because the form is gone, the
 * thread stops.
 */
using System;
using System.Drawing;
using System.Threading;

using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Melvolin.Framework.Control.Modular.Stm32ISP.Entity;

using MessageBox = System.Windows.Forms.MessageBox;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace Melvolin.Framework.Control.Modular.Stm32ISP.Froms
{
    /// <summary>  
    /// 自动升级窗体
    /// </summary>  
    public partial class AutoStm32ISPFrm : Form
    {
        /// <summary>
        /// One bootloader instance per form; it holds the open port, connection state and file name
        /// shared by OpenPort, FlashFirmware and the close handler.
        /// </summary>
        private Stm32LSPBootLoader StmBoot = new Stm32LSPBootLoader();
        /// <summary>  
        /// 升级选项
        /// </summary>  
        public Stm32ISPFrmOption Option { get; }=null;

        /// <summary>  
        /// 构造函数
        /// </summary>  
        /// <param name="Option">选项</param>  
        public AutoStm32ISPFrm(Stm32ISPFrmOption Option)
        {
            // Option is set before the form is shown because the background thread reads it; a
            // null Option turns the upgrade off.
            this.Option = Option;
            InitializeComponent();
        }

        /// <summary>  
        /// 打开串口并读取芯片数据
        /// </summary>
        private void OpenPort()
        {
            StmBoot.SerialPortOpenAndReadData(Option.ComPort, Option.ComBaud, Option.DTR, Option.RTS);
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive. Only the
        /// sleeps run on it; the serial work goes to the UI thread through Invoke.
        /// </summary>
        private void Stm32ISPFrm_Shown(object sender, EventArgs e)
        {
            //启动自动升级线程
            Thread autoThread = new Thread(AutoOpenThread)
            {
                IsBackground = true
            };
            autoThread.Start();
        }

        /// <summary>  
        /// 自动升级线程
        /// </summary>
        private void AutoOpenThread()
        {
            //不执行自动升级
            if (Option == null || !Option.AutomaticExecutionAndShutdown)
            {
                return;
            }

            //文件不存在
            if (!System.IO.File.Exists(Option.UpgradeFilePath))
            {
                return;
            }

            //自动升级 固件存在
            this.Invoke(new MethodInvoker(() =>
            {
                this.MsgLabel.Text = "正在自动刷新固件,请稍后";
            }));
            //休眠100毫秒
            Thread.Sleep(100);
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // On the UI thread, this makes up to three attempts to open the port and read
                    // chip data, and sets StmBoot.Mystatu.
                    OpenPort();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated)
            {
                //窗体已关闭
                return;
            }

            //固件地址设置
            StmBoot.HexFileName = Option.UpgradeFilePath;

            // Waits up to 40 x 100 ms = 4 s for a connection, then flashes anyway; FlashFirmware
            // itself refuses when Mystatu is false.
            for (int i = 0; i < 40 && StmBoot.Mystatu == false; i++)
            {
                //休眠100毫秒
                Thread.Sleep(100);
            }

            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    FlashFirmware();
                    // This runs whether flashing worked or not, after FlashFirmware's message box
                    // is closed; Close raises FormClosed, which releases the port.
                    Close();
                }));
            }
            catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated)
            {
                //窗体已关闭
            }
        }

        /// <summary>  
        /// 烧入固件
        /// </summary>  
        public void FlashFirmware()
        {
            this.StmBoot.MsgText.Add("开始写入程序.......");
            this.StmBoot.FlashFirmware();
        }

        private void Stm32ISPFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StmBoot.SerialPortClose();
        }

    }
}
