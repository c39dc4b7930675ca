/*
 * Rebuilds a container's tab strip from a ViewContainerOption. BuildControl first calls
 * BuildControlBefore, which disposes every view held in the container's DataViewDic and empties
 * both the tab control and the dictionary. It then adds one styled TabItem per entry in
 * DataViewList and registers it in DataViewDic with IsLoad false. GetOpenedDevice is a separate
 * helper that filters a device list down to the open devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Melvolin.Controls.Modular.DataView.Controls;
using Melvolin.Controls.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.PubApi;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView;

namespace Melvolin.Controls.Modular.DataView.Utils
{
    public class ViewContainerUtils
    {
        internal static void BuildControlBefore(ViewContainer viewContainer, ViewContainerOption viewEditConfig)
        {
            #region 销毁

            // Disposal must come before the Clear calls below, because after them the dictionary
            // no longer reaches the views.
            for (int i = 0; i < viewContainer.DataViewDic.Count; i++)
            {
                DataViewLazy item = viewContainer.DataViewDic.ElementAt(i).Value;

                Framework.Core.Modular.Sensor.Modular.DataView.Interface.IDataView dataView = item.dataView;
                // An exception from one view's OnDispose goes to debug output and does not stop
                // the loop, so the remaining views are still disposed.
                try
                {
                    dataView.OnDispose();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("销毁 " + dataView.GetTitle() + " 时发生异常：" + e.Message);
                    System.Diagnostics.Debug.WriteLine(e.StackTrace);
                }
            }
            viewContainer.RootTabControl.Items.Clear();
            viewContainer.DataViewDic.Clear();

            #endregion
        }


        internal static void BuildControl(ViewContainer viewContainer, ViewContainerOption viewContainerConfig)
        {
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": 开始画控件");
            BuildControlBefore(viewContainer, viewContainerConfig);

            TabControl RootTabControl = viewContainer.RootTabControl;
            List<Framework.Core.Modular.Sensor.Modular.DataView.Interface.IDataView> viewList = viewContainerConfig.DataViewList;
            // A null DataViewList leaves the container empty after the teardown above.
            for (int i = 0; viewList != null && i < viewList.Count; i++)
            {
                Framework.Core.Modular.Sensor.Modular.DataView.Interface.IDataView view = viewList[i];

                TabItem tabItem = new TabItem();
                tabItem.Header = view.GetTitle(); // 显示的名字
                // Alpha 0 makes the tab background fully transparent; the header text is white.
                tabItem.Background = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                tabItem.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                RootTabControl.Items.Add(tabItem);
                // Each TabItem is new, so the key is never a duplicate. IsLoad starts false,
                // marking the view as not loaded yet.
                viewContainer.DataViewDic.Add(tabItem, new DataViewLazy() { dataView = view, IsLoad = false });
            }
            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": 画控件结束");
        }


        /// <summary>
        /// Returns a new list of the devices whose IsOpen is true, in input order. An empty input
        /// gives an empty list, and a null input throws on Count.
        /// </summary>
        public static List<DeviceModel> GetOpenedDevice(List<DeviceModel> deviceModelList)
        {
            List<DeviceModel> openedDeviceList = new List<DeviceModel>();
            for (int i = 0; i < deviceModelList.Count; i++)
            {
                DeviceModel viewDevice = deviceModelList[i];
                if (viewDevice.IsOpen)
                {
                    openedDeviceList.Add(viewDevice);
                }
            }
            return openedDeviceList;
        }
    }
}
