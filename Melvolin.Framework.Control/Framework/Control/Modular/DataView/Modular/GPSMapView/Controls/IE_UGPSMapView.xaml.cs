/*
 * WPF data view that shows GPS tracks in an IE-based WebBrowser. Most members depend on LoadData
 * having run. LoadData sets the browser feature keys, navigates to the local map page, creates the
 * IE_EchatsHelper that owns the update thread, and builds the view model that becomes the
 * DataContext. Device updates are forwarded to the view model, the eight buttons send map
 * operations 1 to 8 through the helper, and OnDispose stops the helper thread and disposes the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls
{
    
    public partial class IE_UGPSMapView : UserControl, IDataView
    {
        /// <summary>
        /// Null until LoadData runs; the button handlers use it without a check.
        /// </summary>
        public IE_EchatsHelper mapHelper;

    
        public IE_UGPSMapViewModel ViewModel { get; private set; }

        public GpsMapViewOption GpsMapViewOption { get; set; }

        public IE_UGPSMapView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flags the view model's map as ready once the control becomes visible; hiding it again
        /// does not clear the flag.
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
        /// Updates arriving before LoadData has created the view model are ignored.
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
        /// Either object may still be null if LoadData never ran.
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
            //Init IEEmuKey
            IEOperationUilts.SetWebBrowserFeatures(8);
            string indexFile = $@"{AppDirectoryUtils.GetProginsDir()}HTML\UGPSMapView\tianditu\PathOfParticle.html";

            //IE内核
            IEOperationUilts.SetSilent(WebBrowserMap, true);
            // The helper is created right after navigation starts, so its worker may call scripts
            // before the page has loaded; any exception those calls raise is swallowed.
            WebBrowserMap.Navigate(new System.Uri(indexFile));
             mapHelper = new IE_EchatsHelper(WebBrowserMap);


            ViewModel = new IE_UGPSMapViewModel(this);

            this.DataContext = ViewModel;
            ViewModel.Init(deviceModelList);
        }


        /// <summary>
        /// Each button sends its own index, 1 to 8, to the page's operateMap function.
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
