/*
 * Embeds the window of an external program inside a WPF panel. Open starts the executable with the
 * host window handle, takes the first child window of that handle as the embedded window, and
 * sizes it over RootPanel with a one-shot timer. Visibility and size events then fit that window
 * to the panel or shrink it to nothing, and Close ends the process. IsOpen and unityHWND are the
 * shared state that every move and activation depends on.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Melvolin.Controls.Modular.UnityPanel
{
    public partial class WpfUnityPlayer : UserControl
    {
        private Process process;
        private const int WM_ACTIVATE = 0x0006;
        private IntPtr unityHWND = IntPtr.Zero;
        private readonly IntPtr WA_ACTIVE = new IntPtr(1);
        private readonly IntPtr WA_INACTIVE = new IntPtr(0);
        private string unityPath;
        private Point u3dLeftUpPos;
        private DispatcherTimer dispatcherTimer;
        public bool IsOpen { get; private set; } = false;

        internal delegate int WindowEnumProc(IntPtr hwnd, IntPtr lparam);
        [DllImport("User32.dll")]
        private static extern bool MoveWindow(
            IntPtr handle, int x, int y, int width, int height, bool redraw);
        [DllImport("user32.dll")]
        internal static extern bool EnumChildWindows(IntPtr hwnd, WindowEnumProc func, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Makes concurrent calls to Open run LoadUnity one at a time.
        /// </summary>
        private readonly object loadLock = new object();

        /// <summary>
        /// Constructor for WpfUnityPlayer
        /// </summary>
        public WpfUnityPlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Destructor for WpfUnityPlayer
        /// </summary>
        ~WpfUnityPlayer()
        {
            Close();
        }

        /// <summary>
        /// Open the 3D demo software.
        /// </summary>
        /// <param name="unityPath">3D demo path</param>
        public void Open(string unityPath)
        {
            lock (loadLock)
            {
                this.unityPath = unityPath;
                LoadUnity();
            }
        }

        /// <summary>
        /// 关闭Unity实时显示
        /// </summary>
        public void Close()
        {
            try
            {
                if (IsOpen)
                {
                    // Asks the main window to close first, then kills repeatedly until the process
                    // reports it has exited.
                    process.CloseMainWindow();
                    while (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
                IsOpen = false;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Debug.WriteLine(e.StackTrace);
            }
        }

        private void UnityDemo_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void UnityDemo_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Showing fits the embedded window over the panel, and hiding shrinks and deactivates it;
        /// both do nothing before Open.
        /// </summary>
        private void UPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                ShowU3D();
            }
            else
            {
                HideU3D();
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeU3D();
        }

        private void LoadUnity()
        {
            if (IsOpen)
            {
                return;
            }
            try
            {
                // The control must already be in a presented window, since FromVisual otherwise
                // gives null and reading Handle throws.
                IntPtr hwndHost = ((HwndSource)PresentationSource.FromVisual(RootPanel)).Handle;
                process = new Process();
                process.StartInfo.FileName = unityPath;
                // -parentHWND passes the WPF window handle so the player can create its window as
                // a child of it; the host's own command line is appended after it.
                process.StartInfo.Arguments = "-parentHWND " + hwndHost.ToInt32() + " " + Environment.CommandLine;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // Waits until the new process is idle for input, so its child window should exist
                // before enumeration.
                process.WaitForInputIdle();

                IsOpen = true;
                // WindowEnum returns 0, which stops the walk after the first child, so that child
                // becomes unityHWND.
                EnumChildWindows(hwndHost, new WindowEnumProc(this.WindowEnum), IntPtr.Zero);

                // One-shot timer: 200 ms after the start ResizeU3D places the window, and
                // InitialResize stops the timer after its first tick.
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += InitialResize;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                dispatcherTimer.Start();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void InitialResize(object sender, EventArgs e)
        {
            ResizeU3D();
            dispatcherTimer.Stop();
        }
        private int WindowEnum(IntPtr hwnd, IntPtr lparam)
        {
            unityHWND = hwnd;
            ActivateUnityWindow();
            return 0;
        }
        private void ActivateUnityWindow()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_ACTIVE, IntPtr.Zero);
        }
        private void DeactivateUnityWindow()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_INACTIVE, IntPtr.Zero);
        }

        private void ShowU3D()
        {
            ResizeU3D();
        }

        private void HideU3D()
        {
            if (!IsOpen)
            {
                return;
            }
            // A zero size at the origin hides the window without ending the process, so ShowU3D
            // can restore it.
            MoveWindow(unityHWND, 0, 0, 0, 0, true);
            DeactivateUnityWindow();
        }

        private void ResizeU3D()
        {
            if (!IsOpen)
            {
                return;
            }
            Window window = Window.GetWindow(this);
            // Top-left of RootPanel relative to the window, in device-independent units.
            u3dLeftUpPos = RootPanel.TransformToAncestor(window).Transform(new Point(0, 0));
            DPIUtils.Init(this);
            // MoveWindow works in pixels, so position and size are scaled: at 1.5, a panel at
            // (100, 40) sized 400 by 300 becomes (150, 60) sized 600 by 450.
            u3dLeftUpPos.X *= DPIUtils.DPIX;
            u3dLeftUpPos.Y *= DPIUtils.DPIY;
            MoveWindow(unityHWND, (int)u3dLeftUpPos.X, (int)u3dLeftUpPos.Y,
                (int)(RootPanel.ActualWidth * DPIUtils.DPIX), (int)(RootPanel.ActualHeight * DPIUtils.DPIY), true);
            ActivateUnityWindow();
        }
    }
}
