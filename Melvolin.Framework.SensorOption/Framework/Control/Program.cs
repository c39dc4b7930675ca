using System;
using System.Windows;
using Melvolin.Framework.SensorOption;

namespace Melvolin.Framework.Control
{
    /// <summary>
    /// WPF程序入口封装类
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Hard-coded; not read from the assembly.
        /// </summary>
        public static String Version = "1.0.0";

        /// <summary>
        /// 入口方法
        /// </summary>
        [System.STAThread]
        public static void Main(string[] args)
        {

            // 设置应用程序为可视样式
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before any Windows Forms control is created, which includes the
            // WindowsFormsHost-hosted chart.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);


            // 初始化应用程序
            App app = new App();
            // Loads the App's XAML resources, which is needed because Main is written by hand
            // instead of being generated.
            app.InitializeComponent();

            // 订阅启动事件
            app.Startup += new StartupEventHandler(Starup);
            // Blocks until the application shuts down.
            app.Run();

        }// end main

        // 启动方法
        private static void Starup(object sender, StartupEventArgs e)
        {
            
        } // end starup

    }// end class
}// end namespace
