/*
 * Shows live sensor readings in a WinForms DataGridView hosted inside a WPF control, one row per
 * device key. LoadData keeps the device list and subscribes TModel_OnKeyUpdate to each model's
 * OnKeyUpdate. The handler keeps only keys starting with "WT" and moves to the UI thread. It finds
 * or creates that key's row through DataRowKeyConn and writes the key plus its comma-separated
 * value into cells by column index. UserControl_Loaded styles the grid and adds its 19 columns
 * once; updates that arrive before then are skipped. OnDispose detaches the handlers and clears
 * the rows and the key map together.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;

namespace Melvolin.IxtaNex.Modular.WTLC01.DataView
{
    /// <summary>
    /// UWTLC01DataView.xaml 的交互逻辑
    /// </summary>
    public partial class UWTLC01DataView : UserControl, IDataView
    {
        /// <summary>
        /// Label text restored by OnDispose; while updates arrive, equipmentNumberTips followed by
        /// the number of mapped keys replaces it.
        /// </summary>
        private Lang DeviceNumberTips = new Lang() { ZHCN = "当前设备数：0", EN = "The current equipment number: 0" };
        private Lang listTips = new Lang() { ZHCN = "设备列表", EN = "The equipment list" };
        private Lang equipmentNumberTips = new Lang() { ZHCN = "当前设备数：", EN = "The current equipment number:" };


        /// <summary>
        /// The WinForms grid taken from the WPF host in the constructor; every row and column
        /// change goes through it.
        /// </summary>
        System.Windows.Forms.DataGridView dataView;
        private Lang DeviceTips = new Lang() { ZHCN = "设备号", EN = "Device No" };
        private Lang accelerationXTips = new Lang() { ZHCN = "加速度X", EN = "Acceleration X" };
        private Lang accelerationYTips = new Lang() { ZHCN = "加速度Y", EN = "Acceleration Y" };
        private Lang accelerationZTips = new Lang() { ZHCN = "加速度Z", EN = "Acceleration Z" };
        private Lang angularXTips = new Lang() { ZHCN = "角速度X", EN = "Angular velocity X" };
        private Lang angularYTips = new Lang() { ZHCN = "角速度Y", EN = "Angular velocity Y" };
        private Lang angularZTips = new Lang() { ZHCN = "角速度Z", EN = "Angular velocity Z" };
        private Lang AngleXTips = new Lang() { ZHCN = "角度X", EN = "Angle X" };
        private Lang AngleYTips = new Lang() { ZHCN = "角度Y", EN = "Angle Y" };
        private Lang AngleZTips = new Lang() { ZHCN = "角度Z", EN = "Angle Z" };
        private Lang MagneticXTips = new Lang() { ZHCN = "磁场X", EN = "Magnetic field X" };
        private Lang MagneticYTips = new Lang() { ZHCN = "磁场Y", EN = "Magnetic field Y" };
        private Lang MagneticZTips = new Lang() { ZHCN = "磁场Z", EN = "Magnetic field Z" };
        private Lang ChipTips = new Lang() { ZHCN = "芯片温度", EN = "Chip temperature" };
        private Lang timeTips = new Lang() { ZHCN = "时间", EN = "time" };
        private Lang UploadTips = new Lang() { ZHCN = "上传时间间隔", EN = "Upload time interval" };
        private Lang SignalTips = new Lang() { ZHCN = "信号强度", EN = "Signal strength" };
        private Lang SlaveTips = new Lang() { ZHCN = "从机版本号", EN = "Slave version number" };
        private Lang hostTips = new Lang() { ZHCN = "主机版本号", EN = "host version number" };

        public UWTLC01DataView()
        {
            InitializeComponent();
            // The explicit cast throws InvalidCastException if the host's child is not a
            // DataGridView.
            dataView = (System.Windows.Forms.DataGridView)HostDGView.Child;
        }
        /// <summary>
        /// Set by LoadData and read by OnDispose, so handlers are detached from the same models
        /// they were attached to.
        /// </summary>
        List<DeviceModel> deviceModelList;

        public void OnAutoUpdate()
        {
        }


        public void OnRealUpdate(DeviceModel deviceModel)
        {
        }

        /// <summary>
        /// Clears the grid rows and DataRowKeyConn together, so no stored row index is left
        /// pointing past the emptied grid.
        /// </summary>
        public void OnDispose()
        {
            foreach (var deviceModel in deviceModelList)
            {
                deviceModel.OnKeyUpdate -= TModel_OnKeyUpdate;
            }
            dataView.Rows.Clear();
            DataRowKeyConn.Clear();
            lblStatu.Content = DeviceNumberTips.ToString();
        }

        public string GetTitle()
        {
            return listTips.ToString();
        }

        public bool GetBackgrounder()
        {
            return false;
        }

        /// <summary>
        /// Only the list reference is kept; the handler attached here is the one OnDispose removes.
        /// </summary>
        public void LoadData(System.Collections.Generic.List<Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel> deviceModelList)
        {
            this.deviceModelList = deviceModelList;
            foreach (var deviceModel in deviceModelList)
            {
                deviceModel.OnKeyUpdate += TModel_OnKeyUpdate;
            }
        }

        /// <summary>
        /// Maps each "WT" key to the row index it got when first seen. Indexes come from
        /// Rows.Count, and rows are only added or cleared alongside this map, so index and row stay
        /// aligned.
        /// </summary>
        Dictionary<string, int> DataRowKeyConn = new Dictionary<string, int>();
        /// <summary>
        /// May be raised off the UI thread; Dispatcher.Invoke is synchronous, so the raising thread
        /// waits until the cell writes finish.
        /// </summary>
        private void TModel_OnKeyUpdate(DeviceModel deviceModel, string key, string value)
        {
            // Ordinal case rules aside, StartsWith(string) is culture-sensitive; any key without
            // the "WT" prefix is ignored and never gets a row.
            if (key.StartsWith("WT")==false)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                // No row can be added before Loaded has added the columns, so such updates are skipped.
                if (dataView.ColumnCount == 0)
                {
                    return;
                }
                // Example: the first new key gets row 0 and the label ends in 1; a second new key
                // gets row 1 and the label ends in 2.
                int rowid = -1;
                if (DataRowKeyConn.ContainsKey(key) == false)
                {
                    rowid = dataView.Rows.Count;
                    DataRowKeyConn.Add(key, rowid);
                    dataView.Rows.Add();
                    lblStatu.Content = equipmentNumberTips.ToString() + DataRowKeyConn.Count.ToString();
                }
                else
                {
                    rowid = DataRowKeyConn[key];
                }
                // Example: key "WT1" with value "0.5,1.2" splits into "WT1", "0.5", "1.2", filling
                // columns 0, 1 and 2. The key itself always lands in the device-number column.
                var fields = (key + "," + value).Split(',');
                for (int i = 0; i < fields.Length; i++)
                {
                    // Fields beyond the column count are dropped. If there are fewer fields, the
                    // remaining cells keep their earlier values.
                    if (dataView.ColumnCount > i)
                    {
                        dataView.Rows[rowid].Cells[i].Value = fields[i];
                    }
                }
            });
        }

        /// <summary>
        /// Loaded can fire more than once in WPF, so the column check keeps styling and columns
        /// from being added twice.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.dataView.Columns.Count > 0)
            {
                return;
            }
            //不允许用户向 DataGridView 控件添加行。
            dataView.AllowUserToAddRows = false;
            //不允许用户删除 DataGridView 控件中的行。
            dataView.AllowUserToDeleteRows = false;
            //此属性中的应用程序代码或设计器设置的更改将覆盖 此属性中的任何用户界面 (UI) 更改。
            //  true 在不允许用户添加、删除或修改行的情况下显示数据的设置 ；否则， false。 值为 false
            dataView.ReadOnly = true;
            //获取或设置 DataGridView 中列标题的默认外观。
            dataView.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Black;
            //获取或设置行标题中默认单元格外观。
            dataView.RowHeadersDefaultCellStyle.BackColor = System.Drawing.Color.DarkSlateGray;
            //获取或设置用于在列标题中显示文本的默认前景色。
            dataView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Wheat;
            //获取或设置行标题中默认单元格前景色。
            dataView.RowHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Cyan;
            //获取或设置单元格的默认样式，该样式用作未被 dataview DataGridView 控件的样式属性指定的单元格样式。
            //DataGridViewCellStyle 样式。 默认值 DefaultCellStyle 不为 null ，但 DataGridViewCellStyle 初始化时不带存储值。
            dataView.DefaultCellStyle.BackColor = System.Drawing.Color.DimGray;
            //获取或设置用于设置在 Windows 颜色选择器中选定的 DataGridView 控件中的单元格背景颜色的默认 DataGridViewCellStyle。
            dataView.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Teal;
            //获取或设置行的默认外观，包括行标题。
            dataView.RowsDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            //获取或设置用于设置在 Windows 颜色选择器中选定的 DataGridView 控件中的单元格前景色的默认 DataGridViewCellStyle。
            dataView.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Yellow;

            // Without this the header back and fore colours set above would be ignored in favour
            // of the system visual style.
            this.dataView.EnableHeadersVisualStyles = false;
            this.dataView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataView.BackgroundColor = System.Drawing.Color.Black;
            // Column order c0 to c18 must match the order of fields in an update, since cells are
            // filled by position, not by name.
            this.dataView.Columns.Add("c0", DeviceTips.ToString());
            this.dataView.Columns.Add("c1", accelerationXTips.ToString());
            this.dataView.Columns.Add("c2", accelerationYTips.ToString());
            this.dataView.Columns.Add("c3", accelerationZTips.ToString());
            this.dataView.Columns.Add("c4", angularXTips.ToString());
            this.dataView.Columns.Add("c5", angularYTips.ToString());
            this.dataView.Columns.Add("c6", angularZTips.ToString());
            this.dataView.Columns.Add("c7", AngleXTips.ToString());
            this.dataView.Columns.Add("c8", AngleYTips.ToString());
            this.dataView.Columns.Add("c9", AngleZTips.ToString());
            this.dataView.Columns.Add("c10", MagneticXTips.ToString());
            this.dataView.Columns.Add("c11", MagneticYTips.ToString());
            this.dataView.Columns.Add("c12", MagneticZTips.ToString());
            this.dataView.Columns.Add("c13", ChipTips.ToString());
            this.dataView.Columns.Add("c14", timeTips.ToString());
            this.dataView.Columns.Add("c15", UploadTips.ToString());
            this.dataView.Columns.Add("c16", SignalTips.ToString());
            this.dataView.Columns.Add("c17", SlaveTips.ToString());
            this.dataView.Columns.Add("c18", hostTips.ToString());
            // Sorting would move rows while DataRowKeyConn keeps positional indexes, so later
            // updates would land in the wrong row.
            for (int i = 0; i < this.dataView.Columns.Count; i++)
            {
                this.dataView.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
        }
    }
}
