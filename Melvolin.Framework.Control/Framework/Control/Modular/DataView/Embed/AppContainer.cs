using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;

namespace Melvolin.Framework.Control.Modular.DataView.Embed
{
    /// <summary>
    /// Hosts the main window of another program inside the view: the program is started, its window is
    /// re-parented into a panel and kept fitted to it. When the program cannot be started the panel stays
    /// empty.
    /// </summary>
    public class AppContainer : WindowsFormsHost
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr child, IntPtr newParent);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool redraw);

        private readonly System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Fill };

        private Process process;

        private IntPtr appWindow = IntPtr.Zero;

        public AppContainer()
        {
            Child = panel;
            panel.Resize += (s, e) => Maximized();
        }

        public void StartAndEmbedProcess(string exePath)
        {
            CloseProcess();
            try
            {
                process = Process.Start(new ProcessStartInfo(exePath) { UseShellExecute = false });
                process.WaitForInputIdle();
                appWindow = process.MainWindowHandle;
                SetParent(appWindow, panel.Handle);
                Maximized();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                CloseProcess();
            }
        }

        /// <summary>
        /// Fits the embedded window to the whole panel.
        /// </summary>
        public void Maximized()
        {
            if (appWindow != IntPtr.Zero)
            {
                MoveWindow(appWindow, 0, 0, panel.Width, panel.Height, true);
            }
        }

        public void CloseProcess()
        {
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            process = null;
            appWindow = IntPtr.Zero;
        }
    }
}
