/*
 * A data view that shows the web page named in its option inside an embedded Chromium browser and
 * leaves device data aside. LoadData builds the browser's work directory under the plug-ins folder
 * and initializes the browser with it and a temp directory. Only when that succeeds does it put
 * the browser in row 0 of the grid and open the URL.
 */
#region

using System.Collections.Generic;
using System.Windows.Controls;
using UWebBrowser;
using Melvolin.Controls.Modular.DataView.Modular.BrowserDataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;

#endregion

namespace Melvolin.Controls.Modular.DataView.Modular.BrowserDataView.Controls
{
    /// <summary>
    /// MelvolinBrowserView.xaml 的交互逻辑
    /// </summary>
    public partial class MelvolinBrowserView : UserControl, IDataView
    {
        private ChromiumBrowser WebBrowserMap;

        public MelvolinBrowserViewOption melvolinBrowserViewOption { get; set; }


        public MelvolinBrowserView()
        {
            InitializeComponent();
        }

        public bool GetBackgrounder()
        {
            return true;
        }

        /// <summary>
        /// melvolinBrowserViewOption must be assigned before the title is asked for.
        /// </summary>
        public string GetTitle()
        {
            return melvolinBrowserViewOption.Title;
        }


        /// <summary>
        /// Reads the URL from melvolinBrowserViewOption, so that must be set first; each call
        /// creates and adds a new browser.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {


            string url = this.melvolinBrowserViewOption.URL;



            string workdir = AppDirectoryUtils.GetProginsDir() + "MelvolinChrome\\";
            string tempdir = AppDirectoryUtils.GetTempDir();


           WebBrowserMap = new ChromiumBrowser();
            if (WebBrowserMap.Init(workdir,tempdir))
            {
               this.grid.Children.Add(WebBrowserMap);
                Grid.SetRow(WebBrowserMap, 0);
                WebBrowserMap.bolOpenURL(url);
            }

        }

        public void OnAutoUpdate()
        {
        }     
        public void OnDispose()
        {
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
        }
    }
}
