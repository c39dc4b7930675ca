/*
 * A grid with one row per device and one column per configured calculation key. GetTitle builds
 * the columns once. LoadData brings the rows into line with the given device list. While the
 * control is visible, OnAutoUpdate writes each device's value for every column key into its row on
 * the UI thread. Rows are found by device name through the primary key on the first column, so
 * GetTitle must run before LoadData. A filter dialog shows or hides columns through the shared
 * KeyColumnsShow map.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.Windows;
using Melvolin.Framework.Core.Modular.Language.Entity;


namespace Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView
{
    /// 基础视图组件
    public partial class MoreSensorGridView : System.Windows.Controls.UserControl, IDataView
    {
        /// <summary>
        /// Header for the first column, which holds the device name.
        /// </summary>
        public static Lang ConnectionTips { get; } = new Lang() { ZHCN = "连接名称", EN = "Connection name" };
        /// <summary>
        /// Read only on the first GetTitle; later changes do not add columns.
        /// </summary>
        public List<CalcOption> ColumnsItems { get; set; } = new List<CalcOption> { };
        public string Title;
        /// <summary>
        /// Show flags keyed by column key, filled in ColumnsItems order; the filter dialog edits
        /// this same dictionary.
        /// </summary>
        private Dictionary<string, bool> KeyColumnsShow = new Dictionary<string, bool> { };
        private List<DeviceModel> curDeviceModelList;
        /// <summary>
        /// Column 0 is linkname, holding the device name; the other columns are named by
        /// calculation key.
        /// </summary>
        private DataTable dataTable = new DataTable();
        public MoreSensorGridView()
        {
            InitializeComponent();
        }

        /// 是否允许刷新
        public bool EnableRefersh { get; private set; }

        /// 加载列
        private void LoadColumns()
        {
            // Columns are built once; a non-empty dataTable column set means they exist, so later
            // GetTitle calls leave the grid and table alone.
            if (dataTable.Columns.Count > 0) return;

            MoreSensorDataView.Columns.Clear();
            KeyColumnsShow.Clear();
            MoreSensorDataView.Columns.Add(new System.Windows.Controls.DataGridTextColumn() { Header = ConnectionTips + "", IsReadOnly = true, Binding = new Binding("linkname") });
            dataTable.Columns.Add("linkname");
            foreach (var item in ColumnsItems)
            {
                MoreSensorDataView.Columns.Add(new System.Windows.Controls.DataGridTextColumn() { Header = item.Name, IsReadOnly = true, Binding = new Binding(item.Key) });
                // A duplicate key in ColumnsItems makes Add throw.
                KeyColumnsShow.Add(item.Key, true);
                dataTable.Columns.Add(item.Key);
            }
            MoreSensorDataView.Items.Clear();
            // Lets Rows.Find look up a row by device name.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };
            this.MoreSensorDataView.DataContext = dataTable;

        }

        private void BtnFilterColumn_Click(object sender, RoutedEventArgs e)
        {
            FrmFilterColumn FrmFilterColumn = new FrmFilterColumn(ColumnsItems, KeyColumnsShow);
            FrmFilterColumn.ShowDialog();
            if (FrmFilterColumn.IsSave)
            {
                int index = 0;
                // The index is raised before use because grid column 0 is the device-name column,
                // so the n-th flag is applied to grid column n.
                foreach (var v in this.KeyColumnsShow.Values.ToArray())
                {
                    index++;
                    MoreSensorDataView.Columns[index].Visibility = v ? Visibility.Visible : Visibility.Hidden;
                }
            }
            // The flags are applied only after Save; Close leaves the grid as it was.
            FrmFilterColumn.Dispose();
        }
        #region IDataView
        public string GetTitle()
        {
            LoadColumns();
            return Title;
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        ///  加载数据
        public void LoadData(List<DeviceModel> deviceModelList)
        {
            // Holds the names of existing rows. Each name still in the device list is removed, and
            // what is left gets deleted. For example, rows A and B with devices B and C: C is
            // added, B kept and A removed.
            List<string> keys = new List<string> { };

            foreach (DataRow dr in dataTable.Rows)
            {
                keys.Add(dr[0].ToString());
            }
            foreach (var item in deviceModelList)
            {
                // A device name repeated in the list finds the row added a moment before, so it
                // still gets a single row.
                if (dataTable.Rows.Find(item.DeviceName) == null)
                {
                    string[] rows = new string[dataTable.Columns.Count];
                    rows[0] = item.DeviceName;
                    // New rows get only the device name; OnAutoUpdate fills the other cells.
                    dataTable.Rows.Add(rows[0]);
                }
                else
                {
                    keys.Remove(item.DeviceName);
                }

            }
            foreach (var item in keys)
            {
                var dr = dataTable.Rows.Find(item);
                dataTable.Rows.Remove(dr);
            }
            MoreSensorDataView.DataContext = dataTable;
            // This list drives OnAutoUpdate until the next LoadData.
            this.curDeviceModelList = deviceModelList;
        }
        /// 自动更新数据
        public void OnAutoUpdate()
        {
            // EnableRefersh starts false and follows IsVisible, so nothing is written while the
            // grid is hidden.
            if (!this.EnableRefersh) return;
            // The rows are filled and the DataContext reassigned on the grid's dispatcher, since
            // this update runs on the refresh thread.
            MoreSensorDataView.Dispatcher.Invoke(() =>
            {
            foreach (var item in this.curDeviceModelList)
            {
                var dr = dataTable.Rows.Find(item.DeviceName);
                // A device without a row gets one here as well.
                if (dr == null)
                {
                    string[] rows = new string[dataTable.Columns.Count];
                    rows[0] = item.DeviceName;
                    dr = dataTable.Rows.Add(rows[0]);
                }

                for (var index = 1; index < dataTable.Columns.Count; index++)
                {
                    // Each cell is filled by asking the device for the value under that column's
                    // key.
                    dr[index] = item.GetDeviceData(dataTable.Columns[index].ColumnName);
                }
            }

                MoreSensorDataView.DataContext = dataTable;
            });
        }
        /// 实时自动更新数据
        public void OnRealUpdate(DeviceModel deviceModel) { }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.EnableRefersh = this.IsVisible;

        }
        /// 注销事件
        public void OnDispose() { }

        #endregion IDataView

    }
}
