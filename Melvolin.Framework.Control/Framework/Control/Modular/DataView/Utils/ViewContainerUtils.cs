/*
 * Rebuilds a ViewContainer's tabs from a ViewContainerOption and filters device lists.
 * BuildControl first runs BuildControlBefore, which disposes every hosted view and empties both
 * the TabControl and DataViewDic. It then adds one TabItem per IDataView in DataViewList and
 * records it in DataViewDic with IsLoad false. The tabs get only a header and colours here; their
 * content is not set.
 */
using Melvolin.Framework.Control.Modular.DataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft;

namespace Melvolin.Framework.Control.Modular.DataView.Utils
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class ViewContainerUtils
    {
        /// <summary>
        /// 创建控件之前的执行
        /// </summary>
        /// <param name="viewContainer"></param>
        /// <param name="viewEditConfig"></param>
        internal static void BuildControlBefore(ViewContainer viewContainer, ViewContainerOption viewEditConfig)
        {
            for (int i = 0; i < viewContainer.DataViewDic.Count; i++)
            {
                var viewItem = viewContainer.DataViewDic.ElementAt(i);
                IDataView iDataView = viewItem.Value.dataView; 
                // The same view objects go into the new tabs, so each is detached from its old tab
                // first (WPF gives an element only one logical parent).
                viewItem.Key.Content = null;
                try
                {
                    // OnDispose failures are swallowed, so one failing view does not stop the rest
                    // from being detached and disposed.
                    iDataView.OnDispose();
                }
                catch (System.Exception)
                {

                }
            }
            // Both collections are cleared only after the loop, because the loop reads the views
            // to dispose from DataViewDic.
            viewContainer.RootTabControl.Items.Clear();
            viewContainer.DataViewDic.Clear();
        }


        /// <summary>
        /// 创建控件
        /// </summary>
        /// <param name="viewContainer"></param>
        /// <param name="viewContainerConfig"></param>
        internal static void BuildControl(ViewContainer viewContainer, ViewContainerOption viewContainerConfig)
        {
            BuildControlBefore(viewContainer, viewContainerConfig);
            var rootTabControl = viewContainer.RootTabControl;
            List<IDataView> viewGeneratorList = viewContainerConfig.DataViewList;
            // A null DataViewList leaves the container with no tabs.
            if (viewGeneratorList != null)
            {
                for (int i = 0; i < viewGeneratorList.Count; i++)
                {
                    IDataView iDataView = viewGeneratorList[i];
                    TabItem tabItem = new TabItem(); 
                    tabItem.Header = iDataView.GetTitle();
                    // Alpha 0 makes the tab background fully transparent; the header text is set
                    // to white.
                    tabItem.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0));
                    tabItem.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                    rootTabControl.Items.Add(tabItem);
                    // Each TabItem is a new object and the dictionary was just cleared, so keys
                    // never collide; IsLoad false marks the view as not yet loaded.
                    viewContainer.DataViewDic.Add(tabItem, new DataViewLazy()
                    {
                        dataView = iDataView,
                        IsLoad = false
                    });
                }
            }
        }

        /// <summary>
        /// 返回所有打开的设备
        /// </summary>
        /// <returns></returns>
        public static List<DeviceModel> GetOpenedDevice(List<DeviceModel> deviceModelList)
        {
            // Keeps the open devices in their original order; an empty input gives an empty list,
            // and the input must not be null.
            List<DeviceModel> list = new List<DeviceModel>();
            for (int i = 0; i < deviceModelList.Count; i++)
            {
                DeviceModel device = deviceModelList[i];
                if (device.IsOpen)
                {
                    list.Add(device);
                }
            }
            return list;
        }
    }
}
