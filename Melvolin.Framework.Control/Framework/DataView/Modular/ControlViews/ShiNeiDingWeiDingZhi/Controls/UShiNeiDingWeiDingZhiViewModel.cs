/*
 * Builds a DataTable shown in the view's grid. Column 0 holds row labels, and each later column
 * stands for one name taken from the data. LoadData splits each key such as "S01.L02" into a
 * column name ("01", with S removed) and a row name ("02", with L removed), registers new names,
 * then stores the value. The heads and rows lists are updated at once on the caller's thread,
 * while changes to the table are posted to the UI dispatcher, so a list index equals the table's
 * position once the posts have run. SetView must run before any posted work executes, because it
 * creates the table.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.DataView.Modular.ControlViews.ShiNeiDingWeiDingZhi.Controls
{
    public class UShiNeiDingWeiDingZhiViewModel : BaseViewModel
    {
        #region ObservableCollection
        private ObservableCollection<object> _DataList = new ObservableCollection<object>();//管理所有数据
        public ObservableCollection<object> DataList { get { return _DataList; } set { _DataList = value; NotifyPropertyChange("_DataList"); } }
        #endregion


        #region 私有变量
        /// <summary>
        /// Names in first-seen order; IndexOf on these lists gives table positions, with heads
        /// offset by the label column.
        /// </summary>
        private List<string> heads = new List<string>();
        private List<string> rows = new List<string>();
        private UShiNeiDingWeiDingZhiView uShiNeiDingWeiDingZhiView;
        private DataTable uShiNeiDingWeiDingZhiViewDt;

        #endregion
        /// <summary>
        /// Resetting ItemsSource to null and back makes the grid build its columns again, so the
        /// new DataColumn appears.
        /// </summary>
        private void AddHead(string value)
        {
            if (!heads.Contains(value))
            {
                heads.Add(value);
                new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher).Post((p1) =>
                {
                    uShiNeiDingWeiDingZhiViewDt.Columns.Add(new DataColumn(value));
                    uShiNeiDingWeiDingZhiView.dataGrid.ItemsSource = null;
                    uShiNeiDingWeiDingZhiView.dataGrid.ItemsSource = uShiNeiDingWeiDingZhiViewDt.DefaultView;
                }, null);
            }
        }

        /// <summary>
        /// A new row holds only its label in column 0; its cells are filled later by SetData.
        /// </summary>
        private void AddRow(string value)
        {
            if (!rows.Contains(value))
            {
                rows.Add(value);
                new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher).Post((p1) =>
                {
                    DataRow dr = uShiNeiDingWeiDingZhiViewDt.NewRow();
                    dr[0] = value;
                    uShiNeiDingWeiDingZhiViewDt.Rows.Add(dr);

                }, null);
            }
        }

        /// <summary>
        /// Works out indices now and writes later on the UI thread. Unknown names return without
        /// writing.
        /// </summary>
        private void SetData(string col, string row, string value)
        {
            int rowIndex = rows.IndexOf(row);
            if (rowIndex < 0)
            {
                return;
            }
            int colIndex = heads.IndexOf(col);
            if (colIndex < 0)
            {
                return;
            }
            // A pool thread posts the write to the dispatcher, so it queues behind the AddHead and
            // AddRow posts made earlier. If the row is still missing, the value is skipped; if the
            // column is missing, the catch discards the write.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Application.Current.Dispatcher));
                SynchronizationContext.Current.Post((p1) =>
                {
                    if (rowIndex < uShiNeiDingWeiDingZhiViewDt.Rows.Count)
                    {
                        var curRow = uShiNeiDingWeiDingZhiViewDt.Rows[rowIndex];
                        try
                        {
                            // Plus one skips the label column. For example, "01" registered first
                            // has index 0 and is stored in table column 1.
                            curRow[colIndex + 1] = value;
                        }
                        catch { }
                    }
                }, null);
            });
        }

        internal void SetView(UShiNeiDingWeiDingZhiView uShiNeiDingWeiDingZhiView)
        {
            this.uShiNeiDingWeiDingZhiView = uShiNeiDingWeiDingZhiView;
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("标签|基站"));
            uShiNeiDingWeiDingZhiViewDt = dt;
            this.uShiNeiDingWeiDingZhiView.dataGrid.ItemsSource = dt.DefaultView;
        }

        public void LoadData(Dictionary<string, Dictionary<string, string>> deviceResourceDatas)
        {
            List<string> keyList = new List<string>(deviceResourceDatas.Keys);
            for (int i = 0; i < keyList.Count; i++)
            {
                string deviceId = keyList[i];
                var recordDatas = deviceResourceDatas[deviceId];
                List<string> tagKeyList = new List<string>(recordDatas.Keys);
                for (int j = 0; j < tagKeyList.Count; j++)
                {
                    string key = tagKeyList[j];
                    string value = recordDatas[key];
                    string[] keys = key.Split('.');
                    string row = "";
                    string col = "";
                    // Keys not of this shape leave row or col empty, and SetData then drops the
                    // value unless an empty name was itself registered.
                    if (keys != null && keys.Length == 2)
                    {
                        if (keys[0].Length == 3)
                        {
                            col = keys[0].Replace("S", "");
                            AddHead(col);
                        }
                        if (keys[1].Length == 3)
                        {
                            row = keys[1].Replace("L", "");
                            AddRow(row);
                        }
                    }
                    SetData(col, row, value);
                }
            }
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
        }

        public void OnDispose()
        {
        }
        public void Init(List<DeviceModel> baseDeviceModels)
        {
        }
    }
}
