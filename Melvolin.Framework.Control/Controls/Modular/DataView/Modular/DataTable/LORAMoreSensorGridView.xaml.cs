/*
 * Shows one grid row per device id found in DKey.DataKey.LORASensorKey.recordKeyConn. GetTitle
 * builds the DataTable and matching DataGrid columns on its first call, with the first configured
 * column as the primary key. While the control is visible, OnAutoUpdate copies each device's
 * recorded string, upgrade progress and upgrade version into that table on the UI thread. LoadData
 * only binds the table, so GetTitle must run before the first refresh for columns to exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using System.Data;
using Melvolin.Framework.Core.Utils;
using System.Windows;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.DataTable
{
    /// <summary>
    /// LORAMoreSensorGridView.xaml 的交互逻辑
    /// </summary>
    public partial class LORAMoreSensorGridView : UserControl, IDataView, Framework.Core.Modular.Broadcast.Interface.IReceiver
    {
        public string Title;

        /// <summary>
        /// Mirrors IsVisible through UserControl_IsVisibleChanged; OnAutoUpdate does nothing while
        /// it is false, which is also its starting value.
        /// </summary>
        public bool EnableRefersh { get; private set; }

        /// <summary>
        /// Each entry adds a DataTable column named by Key and a grid column headed by Name and
        /// bound to Key. The list must be filled before the first GetTitle call.
        /// </summary>
        public List<Framework.Core.Modular.Sensor.Device.Entity.CalcOption> ColumnsItems { get; set; } = new List<Framework.Core.Modular.Sensor.Device.Entity.CalcOption>();

        System.Data.DataTable dataTable = new System.Data.DataTable();

        List<Framework.Core.Modular.Sensor.Device.DeviceModel> curDeviceModelList = null;

        public LORAMoreSensorGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 无后端
        /// </summary>
        /// <returns></returns>
        public bool GetBackgrounder()
        {
            return false;
        }

        public string GetTitle()
        {
            LoadColumns();
            return Title;
        }

        private void LoadColumns()
        {
            // Runs only while the table has no columns, so the layout is fixed after the first
            // build.
            if (dataTable.Columns.Count <= 0)
            {
                MoreSensorDataView.Columns.Clear();
                dataTable.Columns.Clear();
                MoreSensorDataView.Items.Clear();

                for (int i = 0; i < ColumnsItems.Count; i++)
                {
                    // A Key repeated in the list, or equal to UpdateTime, UpgradeProgress or
                    // UpgradeVersion, makes Add throw.
                    dataTable.Columns.Add(ColumnsItems[i].Key);

                    MoreSensorDataView.Columns.Add(new DataGridTextColumn()
                    {
                        Header = ColumnsItems[i].Name,
                        IsReadOnly = true,
                        Binding = new System.Windows.Data.Binding(ColumnsItems[i].Key)
                    });

                    // UpdateTime is inserted after the first column. Example: keys A, B, C give
                    // columns A, UpdateTime, B, C, UpgradeProgress, UpgradeVersion.
                    if (i == 0)
                    {
                        dataTable.Columns.Add("UpdateTime");
                        MoreSensorDataView.Columns.Add(new DataGridTextColumn()
                        {
                            Header = UpdateTimeTips.ToString(),
                            IsReadOnly = true,
                            Binding = new System.Windows.Data.Binding(dataTable.Columns[dataTable.Columns.Count - 1].ColumnName)
                        });
                    }
                }
                dataTable.Columns.Add("UpgradeProgress");
                MoreSensorDataView.Columns.Add(new DataGridTextColumn()
                {
                    Header = UpgradeProgress.ToString(),
                    IsReadOnly = true,
                    Binding = new System.Windows.Data.Binding(dataTable.Columns[dataTable.Columns.Count - 1].ColumnName)
                });

                dataTable.Columns.Add("UpgradeVersion");
                MoreSensorDataView.Columns.Add(new DataGridTextColumn()
                {
                    Header = UpgradeVersion.ToString(),
                    IsReadOnly = true,
                    Binding = new System.Windows.Data.Binding(dataTable.Columns[dataTable.Columns.Count - 1].ColumnName)
                });
                // Rows.Find in OnAutoUpdate looks up device ids in this column; with ColumnsItems
                // empty, this column would be UpgradeProgress.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };
                MoreSensorDataView.DataContext = dataTable;
            }

        }

        public void LoadData(List<Framework.Core.Modular.Sensor.Device.DeviceModel> deviceModelList)
        {
            MoreSensorDataView.DataContext = dataTable;
            curDeviceModelList = deviceModelList;
        }

        /// <summary>
        /// 定时更新
        /// </summary>
        public void OnAutoUpdate()
        {
            if (!EnableRefersh)
            {
                return;
            }
            try
            {
                if (DKey.DataKey.LORASensorKey.recordKeyConn.Count > 0)
                {

                    var uiact = new Action(() =>
                    {

                        // Copying the keys fixes the set of devices for this pass.
                        string[] curDevs = DKey.DataKey.LORASensorKey.recordKeyConn.Keys.ToArray();


                        foreach (var curDevsItem in curDevs)
                        {

                            DataRow curDataRow = null;
                            // row has one slot per column. If GetTitle never ran, row is empty,
                            // the write below throws, and the outer catch logs it.
                            string[] row = new string[dataTable.Columns.Count];


                            if (dataTable.Rows.Count > 0)
                            {
                                curDataRow = dataTable.Rows.Find(curDevsItem);
                            }

                            if (curDataRow == null)
                            {
                                row[0] = curDevsItem;
                                // A new device gets a row holding only its id; the copy at the end
                                // of this pass fills in the rest.
                                curDataRow = dataTable.Rows.Add(row);
                            }

                            var moreSensorStr = DKey.DataKey.LORASensorKey.recordKeyConn[curDevsItem];

                            //单设备数据
                            if (moreSensorStr.Length < 20)
                            {
                                // Strings shorter than 20 characters count as a single value, and
                                // only slots 0 and 1 are filled.
                                row[0] = curDevsItem;
                                row[1] = moreSensorStr;
                            }
                            else
                            {
                                // Longer strings are split on commas and copied by position,
                                // starting at the key column. Only indices below Length-2 are
                                // copied, so the upgrade slots are never taken from here. Example:
                                // 6 columns and 7 fields copy fields 0 to 3.
                                var rowDatas = moreSensorStr.Split(',');
                                for (int i = 0; i < rowDatas.Length; i++)
                                {
                                    if (row.Length - 2 > i)
                                    {
                                        row[i] = rowDatas[i];
                                    }
                                }
                            }


                            // Progress is shown only for devices listed in UpgradeProgressKeyConn.
                            // The version is one shared value, written to each such row only when
                            // it is non-empty.
                            if (DKey.DataKey.LORASensorKey.UpgradeProgressKeyConn.ContainsKey(curDevsItem))
                            {
                                row[row.Length - 2] = DKey.DataKey.LORASensorKey.UpgradeProgressKeyConn[curDevsItem];
                                if (!string.IsNullOrEmpty(DKey.DataKey.LORASensorKey.UpgradeVersion))
                                {
                                    row[row.Length - 1] = DKey.DataKey.LORASensorKey.UpgradeVersion;
                                }
                            }

                            // Every slot is copied into the DataRow in column order, bounded by
                            // the current column count.
                            for (int i = 0; i < row.Length; i++)
                            {
                                if (i < dataTable.Columns.Count)
                                {
                                    curDataRow[i] = row[i];
                                }
                            }

                        }



                        MoreSensorDataView.DataContext = dataTable;

                    });

                    // Dispatcher.Invoke runs the update synchronously on the UI thread and
                    // rethrows its exceptions here, so a failure ends this pass and is written to
                    // the console.
                    this.Dispatcher.Invoke(uiact);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void OnDispose()
        {
        }

        public void OnRealUpdate(Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel)
        {

        }


        /// <summary>
        /// The header texts for the three extra columns are read by LoadColumns through ToString.
        /// </summary>
        public static Lang UpdateTimeTips { get; } = new Lang()
        {
            ZHCN = "更新时间",
            EN = "UpdateTime",
        };

        public static Lang UpgradeProgress { get; } = new Lang()
        {
            ZHCN = "升级进度",
            EN = "Upgrade progress",
        };

        public static Lang UpgradeVersion { get; } = new Lang()
        {
            ZHCN = "升级版本",
            EN = "Upgrade version",
        };


        public void onReceive(string action, Framework.Core.Modular.Broadcast.Entity.BroadcastParameter broadcastParameter)
        {

        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            EnableRefersh = this.IsVisible;
        }
    }
}
