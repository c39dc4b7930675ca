/*
 * Runs the firmware upgrade without user input once the window is shown. A background thread
 * checks the option and marshals each step onto the UI thread with Invoke. It opens the port and
 * runs the handshake, then polls Mystatu up to 40 times at 100 ms. It then flashes the file and
 * closes the form, and closing the form closes the port.
 */
using Melvolin.Controls.Modular.Stm32ISP.Entity;

namespace Melvolin.Controls.Modular.Stm32ISP.Froms
{
    public partial class AutoStm32ISPFrm : System.Windows.Forms.Form
    {
        public Stm32ISPFrmOption Option { get; }

        public AutoStm32ISPFrm(Stm32ISPFrmOption Option)
        {
            this.Option = Option;
            InitializeComponent();
        }

        private Stm32LSPBootLoader StmBoot = new Stm32LSPBootLoader();

        private void OpenPort()
        {
            StmBoot.SerialPortOpenAndReadData(Option.ComPort, Option.ComBaud
                , Option.DTR, Option.RTS);
        }



        /// <summary>
        /// The work runs on a background thread so the window can appear first; IsBackground lets
        /// the process exit even if that thread is still running.
        /// </summary>
        private void Stm32ISPFrm_Shown(object sender, System.EventArgs e)
        {
            System.Threading.Thread thread = new System.Threading.Thread(AutoOpenThread);
            thread.IsBackground = true;
            thread.Start();


        }

        private void AutoOpenThread()
        {


            // Nothing happens when there is no option, automatic mode is off or the upgrade file
            // is missing, and in that case the window simply stays open.
            if (Option == null || Option.AutomaticExecutionAndShutdown == false || !System.IO.File.Exists(Option.UpgradeFilePath))
            {
                return;
            }

            this.Invoke(new System.Windows.Forms.MethodInvoker(
                () =>
                {
                    MsgLabel.Text = "正在自动刷新固件,请稍后";
                }
                ));
            System.Threading.Thread.Sleep(100);

            this.Invoke(new System.Windows.Forms.MethodInvoker(
                () =>
                {
                    OpenPort();
                }
                ));

            StmBoot.HexFileName = Option.UpgradeFilePath;



            // The loop waits at most 4 seconds, and execution continues afterwards whether or not
            // Mystatu became true; a failed handshake then surfaces as FishFirmware's failure
            // message.
            for (int i = 0; i < 40; i++)
            {

                if (StmBoot.Mystatu)
                {
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }


            // Exceptions caused by the form already being closed, or its handle being gone before
            // this final Invoke, are swallowed.
            try
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(
                    () =>
                    {
                        FishFirmware();
                        this.Close();
                    }
                    ));
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.InvalidOperationException) when (this.IsDisposed || !this.IsHandleCreated)
            {
            }

        }

        public void FishFirmware()
        {
            StmBoot.MsgText.Add("开始写入程序.......");
            StmBoot.FishFirmware();
        }

        private void Stm32ISPFrm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            StmBoot.SerialPortClose();
        }
    }
}
