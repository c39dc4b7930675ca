/*
 * Chromium-based counterpart of the IE map view. LoadData creates the browser in code and, if its
 * Init succeeds, places it in row 0 of the grid and opens the local map page. The EchatsHelper and
 * UGPSMapViewModel are then built whatever Init returned, and the view model becomes the
 * DataContext and receives the device list. Device updates flow from OnRealUpdate to the view
 * model, then to the helper queue and on to the page, while the buttons send operateMap indexes
 * straight through the helper.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    public partial class UGPSMapView : UserControl, IDataView
    {
        /// <summary>
        /// Created in LoadData; the view model reaches the map through this field.
        /// </summary>
        public EchatsHelper mapHelper;

        /// <summary>
        /// Created in LoadData rather than declared in markup, so it is null until then.
        /// </summary>
        private UWebBrowser.ChromiumBrowser WebBrowserMap;
    
        public UGPSMapViewModel ViewModel { get; private set; }

        public GpsMapViewOption GpsMapViewOption { get; set; }

        public UGPSMapView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets MapComplete, which UGPSMapViewModel.OnUpdate requires before it forwards any fix;
        /// the flag is not reset when the control is hidden.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                this.ViewModel.MapComplete = true;
            }
        }

        //UGPSMapView
        public string GetTitle()
        {
            return GpsMapViewOption.Title;
        }

        public bool GetBackgrounder()
        {
            return true;
        }

        /// <summary>
        /// Forwards every device update; the view model decides whether it produces a fix.
        /// </summary>
        public void OnRealUpdate(DeviceModel deviceModel)
        {
            if (ViewModel != null)
            {
                ViewModel.OnUpdate(deviceModel);
            }
        }

        public void OnAutoUpdate()
        {
          
        }

        /// <summary>
        /// Stopping the helper ends its worker thread at its next loop check; the view model's
        /// Dispose does nothing.
        /// </summary>
        public void OnDispose()
        {
            if (mapHelper != null)
            {
                mapHelper.Dispose();
            }

            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        public void LoadData(List<DeviceModel> deviceModelList)
        {
            string indexFile = $@"{AppDirectoryUtils.GetProginsDir()}HTML\UGPSMapView\tianditu\PathOfParticle.html";
            // Renderer files come from the program directory and the cache goes to the temp
            // directory; both are passed to Init.
            string chromiumRenderDir = $@"{AppDirectoryUtils.GetProginsDir()}MelvolinChrome\";
            string chromiumCachePath = $@"{AppDirectoryUtils.GetTempDir()}";

            //谷歌内核
            WebBrowserMap = new UWebBrowser.ChromiumBrowser();
            // When Init fails the browser is neither added to the grid nor navigated, yet the
            // helper below is still created around it.
            bool status = WebBrowserMap.Init(chromiumRenderDir,chromiumCachePath);
            if (status)
            {
                this.grid.Children.Add(WebBrowserMap);
                Grid.SetRow(WebBrowserMap, 0);
                WebBrowserMap.bolOpenURL(indexFile);
            }

            // The helper's worker thread starts here, before the page is known to be loaded;
            // script calls that throw are swallowed.
            mapHelper = new EchatsHelper(WebBrowserMap);


            // Must come after the helper, because the view model sends fixes through this view's
            // mapHelper field.
            ViewModel = new UGPSMapViewModel(this);

            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }


        /// <summary>
        /// Each button passes its index, 1 to 8, to the page's operateMap function.
        /// </summary>
        private void Bitton1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("1");
        }

        private void Bitton2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("2");
        }

        private void Bitton3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("3");

        }

        private void Bitton4_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("4");

        }

        private void Bitton5_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("5");

        }

        private void Bitton6_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("6");

        }

        private void Bitton7_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("7");

        }

        private void Bitton8_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            mapHelper.InvokeOperateMap("8");
        }
    }
}
