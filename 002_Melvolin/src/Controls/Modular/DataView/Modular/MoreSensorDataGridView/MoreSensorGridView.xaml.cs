/*
 * Shows one grid row per device and one column per configured data key. Columns are built once,
 * from ColumnsItems, the first time GetTitle runs. After that, LoadData adds and removes rows so
 * the table's device IDs match the given list. OnAutoUpdate then fills each row from its device,
 * but only while the control is visible. The column-filter dialog edits the shared KeyColumnsShow
 * map, and those flags are mapped back onto grid column visibility. The DataTable's primary key,
 * its first column, holds the device ID, and every row lookup goes through Rows.Find on it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.MoreSensorDataGridView
{
    /// <summary>
    /// MoreSensorGridView.xaml 的交互逻辑
    /// </summary>
    public partial class MoreSensorGridView : UserControl, IDataView
    {
        /// <summary>
        /// Must be filled before the first GetTitle call, because columns are only built while the
        /// table has none.
        /// </summary>
        public List<CalcOption> ColumnsItems { get; set; } = new List<CalcOption>();
        public string Title;

        /// <summary>
        /// Maps each data key to its visibility flag, in the order the columns were added. The same
        /// dictionary is passed to the filter dialog, which writes into it.
        /// </summary>
        private Dictionary<string, bool> KeyColumnsShow = new Dictionary<string, bool>();
        private DataTable dataTable = new DataTable();
        /// <summary>
        /// Set by LoadData; OnAutoUpdate iterates it to refresh rows.
        /// </summary>
        private List<DeviceModel> curDeviceModelList = null;

        public MoreSensorGridView()
        {
            InitializeComponent();
        }
        public static Lang ConnectionTips { get; } = new Lang
        {
            ZHCN = "连接名称",
            EN = "Connection name"
        };
        public static Lang DeviceNameTips { get; } = new Lang
        {
            ZHCN = "设备名称",
            EN = "Device name"
        };
        /// <summary>
        /// Follows IsVisible, so a hidden grid skips the per-device refresh work.
        /// </summary>
        public bool EnableRefersh { get; private set; }

        private void LoadColumns()
        {
            // Any table column means columns were already built, so later GetTitle calls leave the grid
            // and table untouched.
            int count = dataTable.Columns.Count;
            if (count > 0)
            {
                return;
            }
            else
            {
                MoreSensorDataView.Columns.Clear();
                KeyColumnsShow.Clear();
                this.MoreSensorDataView.Columns.Add(new DataGridTextColumn() { Header = ConnectionTips.ToString(), IsReadOnly = true, Binding = new Binding("linkname") });
                this.dataTable.Columns.Add("linkname");

                this.MoreSensorDataView.Columns.Add(new DataGridTextColumn() { Header = DeviceNameTips.ToString(), IsReadOnly = true, Binding = new Binding("devicename") });
                this.dataTable.Columns.Add("devicename");

                foreach (var co in ColumnsItems)
                {
                    // The loop stops at the first repeated key, so that item and every item after
                    // it get no column.
                    if (KeyColumnsShow.ContainsKey(co.Key))
                    {
                        break;
                    }
                    this.MoreSensorDataView.Columns.Add(new DataGridTextColumn() { Header = co.Name, IsReadOnly = true, Binding = new Binding(co.Key) });
                    KeyColumnsShow.Add(co.Key, true);
                    this.dataTable.Columns.Add(co.Key);
                }
                this.MoreSensorDataView.Items.Clear();
                // Column 0, named linkname, is filled with DeviceId by LoadData, which is why
                // Find(DeviceId) locates a device's row.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };
                this.MoreSensorDataView.DataContext = dataTable;
            }

        }

        private void BtnFilterColumn_Click(object sender, RoutedEventArgs e)
        {
            Windows.FrmFilterColumn frmFilterColumn = new Windows.FrmFilterColumn(this.ColumnsItems, this.KeyColumnsShow);
            frmFilterColumn.ShowDialog();
            if (frmFilterColumn.IsSave)
            {
                // Starts at 1 and is incremented before use, so the first flag lands on grid
                // column 2, past the two fixed columns. For example, three flags set columns 2, 3
                // and 4.
                var i = 1;
                foreach (var b in this.KeyColumnsShow.Values.ToArray())
                {
                    i++;
                    this.MoreSensorDataView.Columns[i].Visibility = b ? Visibility.Visible : Visibility.Hidden;
                }
            }
            frmFilterColumn.Dispose();
        }

        public string GetTitle()
        {
            LoadColumns();
            return this.Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// Collects the current IDs, then strikes off each one still present in the list. Whatever
        /// remains is deleted. With rows A and B and a list of B and C, C is added and A is
        /// removed.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            List<string> keys = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                keys.Add(row[0].ToString());
            }
            foreach (var deviceModel in deviceModelList)
            {
                var row = this.dataTable.Rows.Find(deviceModel.DeviceId);
                if (row == null)
                {
                    // Only the ID column is filled here; the name and data cells stay empty until
                    // OnAutoUpdate runs.
                    this.dataTable.Rows.Add(deviceModel.DeviceId);
                }
                else
                {
                    keys.Remove(deviceModel.DeviceId);
                }
            }

            foreach (var key in keys)
            {
                this.dataTable.Rows.Remove(this.dataTable.Rows.Find(key));
            }
            this.MoreSensorDataView.DataContext = dataTable;
            this.curDeviceModelList = deviceModelList;
        }

        public void OnAutoUpdate()
        {
            if (!EnableRefersh)
            {
                return;
            }
            // Marshals the row updates and rebinding onto the grid's UI thread, since this update
            // may be called from another thread.
            this.MoreSensorDataView.Dispatcher.Invoke(()=> {
            foreach (var device in curDeviceModelList)
            {
                var row = dataTable.Rows.Find(device.DeviceId);
                if (row == null)
                {
                    // A device without a row ends the loop, so devices after it are not refreshed
                    // in that pass.
                    break;
                }
                row[1] = device.DeviceName;
                // Each column from index 2 onward is named by a data key, which is passed to
                // GetDeviceData to fetch that cell's value.
                for (int i = 2; i < this.dataTable.Columns.Count; i++)
                {
                    row[i] = device.GetDeviceData(this.dataTable.Columns[i].ColumnName);
                }
            }
                this.MoreSensorDataView.DataContext = this.dataTable;
            });
        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {

        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            EnableRefersh = this.IsVisible;
        }

        public void OnDispose()
        {

        }
    }
}
