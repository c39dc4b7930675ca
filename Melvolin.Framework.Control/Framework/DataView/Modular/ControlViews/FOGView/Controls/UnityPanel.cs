/*
 * Hosts an external Unity player inside a WinForms panel. On Load it starts the process with
 * -parentHWND set to the panel's handle, waits for it to go idle, and takes the panel's first
 * child window as the Unity window. Resizing, showing or hovering the control stretches that
 * window to the panel and sends it WM_ACTIVATE. Stop closes or kills the process.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Windows.Forms;
using UWebBrowser;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls
{
    public partial class UnityPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static, so Stop calls from every UnityPanel instance run one at a time.
        /// </summary>
        private static object closeLock = new object();

        private System.Diagnostics.Process Process;

        internal delegate int WindowEnumProc(IntPtr hwnd, IntPtr lparam);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool redraw);

#pragma warning disable SYSLIB1054 // 使用 “LibraryImportAttribute” 而不是 “DllImportAttribute” 在编译时生成 P/调用封送编码
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern bool EnumChildWindows(IntPtr hwnd, WindowEnumProc func, IntPtr lParam);
#pragma warning restore SYSLIB1054 // 使用 “LibraryImportAttribute” 而不是 “DllImportAttribute” 在编译时生成 P/调用封送编码

        private const int WM_ACTIVATE = 0x0006;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Stays zero until WindowEnum runs after the process has started.
        /// </summary>
        private IntPtr unityHWND = IntPtr.Zero;

        private readonly IntPtr WA_ACTIVE = new IntPtr(1);

        private readonly IntPtr WA_INACTIVE = new IntPtr(0);

        string unityExePath = "";

        public UnityPanel(string unityExePath)
        {
            InitializeComponent();
            this.unityExePath = unityExePath;

            this.Load += UnityControl_Load;
            panel1.Resize += Panel1_Resize;
        }

        private void UnityControl_Load(object sender, System.EventArgs e)
        {
            try
            {
                Process = new System.Diagnostics.Process();
                Process.StartInfo.FileName = unityExePath;
                // The host's full command line is appended after the panel handle, so the player
                // also receives the host's own arguments.
                Process.StartInfo.Arguments = "-parentHWND " + panel1.Handle.ToInt32() + " " + Environment.CommandLine;
                Process.StartInfo.UseShellExecute = true;
                Process.StartInfo.CreateNoWindow = true;
                Process.Start();

                // Waiting for input idle gives the player time to create its child window before
                // the enumeration below looks for it.
                Process.WaitForInputIdle();
                EnumChildWindows(panel1.Handle, WindowEnum, IntPtr.Zero);
            }
            catch (System.Exception exc)
            {
                Debug.WriteLine(exc.Message);
                Stop();
            }
        }

        internal void ActivateUnityWindow()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_ACTIVE, IntPtr.Zero);
        }

        internal void DeactivateUnityWindow()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_INACTIVE, IntPtr.Zero);
        }

        /// <summary>
        /// Returning 0 stops EnumChildWindows after the first child, so only that window is kept.
        /// </summary>
        private int WindowEnum(IntPtr hwnd, IntPtr lparam)
        {
            unityHWND = hwnd;
            ActivateUnityWindow();
            return 0;
        }

        private void Panel1_Resize(object sender, System.EventArgs e)
        {
            MoveWindow(unityHWND, 0, 0, panel1.Width, panel1.Height, true);
            ActivateUnityWindow();
        }

        /// <summary>
        /// CloseMainWindow asks for a normal exit, then the loop sleeps 1 ms and kills until
        /// HasExited is true. Clearing Process makes later calls do nothing, and errors are only
        /// written to debug output.
        /// </summary>
        internal void Stop()
        {

            lock (closeLock)
            {
                try
                {
                    if (Process != null)
                    {
                        Process.CloseMainWindow();
                        while (!Process.HasExited)
                        {
                            Thread.Sleep(1);
                            Process.Kill();
                        }
                        Process = null;
                    }
                }
                catch (Exception e)
                {
                    Debug.Write("销毁UNITY实例失败：" + e.Message);
                }
            }
        }

        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            Panel1_Resize(null, null);
        }

        public void UnityPanel_MouseEnter(object sender, EventArgs e)
        {
            Panel1_Resize(null, null);
        }
    }
}
