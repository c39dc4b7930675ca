/*
 * A WinForms user control implementing IDataView with a designer-built grid and an overlapping
 * label. The constructor runs InitializeComponent, which creates the grid with four designer
 * columns. It then appends 19 localized columns for device number, the three-axis acceleration,
 * angular velocity, angle and magnetic field readings, chip temperature, time, upload interval,
 * signal strength and version numbers. GetTitle returns the data-list text. GetBackgrounder
 * returns false. LoadData, OnAutoUpdate, OnRealUpdate and OnDispose have empty bodies, so the
 * device list is not kept and no rows are written. Dispose releases the components container and
 * then defers to the base control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;


namespace Melvolin.IxtaNex.Modular.WTLC01.DataView
{
    public class WTLC01_DataView : UserControl, IDataView
    {
        Lang DataTips = new Lang() { ZHCN = "数据列表", EN = "Data list" };
        Lang DeviceTips = new Lang() { ZHCN = "设备号", EN = "Device No" };
        Lang accelerationXTips = new Lang() { ZHCN = "加速度X", EN = "Acceleration X" };
        Lang accelerationYTips = new Lang() { ZHCN = "加速度Y", EN = "Acceleration Y" };
        Lang accelerationZTips = new Lang() { ZHCN = "加速度Z", EN = "Acceleration Z" };
        Lang angularXTips = new Lang() { ZHCN = "角速度X", EN = "Angular velocity X" };
        Lang angularYTips = new Lang() { ZHCN = "角速度Y", EN = "Angular velocity Y" };
        Lang angularZTips = new Lang() { ZHCN = "角速度Z", EN = "Angular velocity Z" };
        Lang AngleXTips = new Lang() { ZHCN = "角度X", EN = "Angle X" };
        Lang AngleYTips = new Lang() { ZHCN = "角度Y", EN = "Angle Y" };
        Lang AngleZTips = new Lang() { ZHCN = "角度Z", EN = "Angle Z" };
        Lang MagneticXTips = new Lang() { ZHCN = "磁场X", EN = "Magnetic field X" };
        Lang MagneticYTips = new Lang() { ZHCN = "磁场Y", EN = "Magnetic field Y" };
        Lang MagneticZTips = new Lang() { ZHCN = "磁场Z", EN = "Magnetic field Z" };
        Lang ChipTips = new Lang() { ZHCN = "芯片温度", EN = "Chip temperature" };
        Lang timeTips = new Lang() { ZHCN = "时间", EN = "time" };
        Lang UploadTips = new Lang() { ZHCN = "上传时间间隔", EN = "Upload time interval" };
        Lang SignalTips = new Lang() { ZHCN = "信号强度", EN = "Signal strength" };
        Lang SlaveTips = new Lang() { ZHCN = "从机版本号", EN = "Slave version number" };
        Lang hostTips = new Lang() { ZHCN = "主机版本号", EN = "host version number" };

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        Label label1;
        private DataGridView dataView;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;

        public WTLC01_DataView()
        {
            // Must run before the Columns.Add calls because it creates dataView. The designer's
            // Column1 to Column4 come first, so "c0" ends up at column index 4.
            InitializeComponent();

            dataView.Columns.Add("c0", DeviceTips.ToString());
            dataView.Columns.Add("c1", accelerationXTips.ToString());
            dataView.Columns.Add("c2", accelerationYTips.ToString());
            dataView.Columns.Add("c3", accelerationZTips.ToString());
            dataView.Columns.Add("c4", angularXTips.ToString());
            dataView.Columns.Add("c5", angularYTips.ToString());
            dataView.Columns.Add("c6", angularZTips.ToString());
            dataView.Columns.Add("c7", AngleXTips.ToString());
            dataView.Columns.Add("c8", AngleYTips.ToString());
            dataView.Columns.Add("c9", AngleZTips.ToString());
            dataView.Columns.Add("c10", MagneticXTips.ToString());
            dataView.Columns.Add("c11", MagneticYTips.ToString());
            dataView.Columns.Add("c12", MagneticZTips.ToString());
            dataView.Columns.Add("c13", ChipTips.ToString());
            dataView.Columns.Add("c14", timeTips.ToString());
            dataView.Columns.Add("c15", UploadTips.ToString());
            dataView.Columns.Add("c16", SignalTips.ToString());
            dataView.Columns.Add("c17", SlaveTips.ToString());
            dataView.Columns.Add("c18", hostTips.ToString());
        }


        /// <summary>
        /// The title text follows the language in effect when Lang.ToString is called.
        /// </summary>
        public string GetTitle()
        {
            return DataTips.ToString();
        }
        public bool GetBackgrounder()
        {
            return false;
        }

        public void OnAutoUpdate()
        {
        }

        public void OnDispose()
        {
        }

        /// <summary>
        /// The passed list is neither stored nor subscribed to, so no device update reaches this
        /// grid.
        /// </summary>
        public void LoadData(List<DeviceModel> deviceModels)
        {

        }

        public void OnRealUpdate(DeviceModel deviceModel)
        {
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer
            // call with disposing false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base UserControl disposes the child controls, including the grid and label added
            // in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataView
            // 
            this.dataView.AllowUserToDeleteRows = false;
            this.dataView.BackgroundColor = System.Drawing.Color.DimGray;
            this.dataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView.GridColor = System.Drawing.Color.OrangeRed;
            this.dataView.Location = new System.Drawing.Point(0, 0);
            this.dataView.Name = "dataView";
            this.dataView.ReadOnly = true;
            this.dataView.RowTemplate.Height = 23;
            this.dataView.Size = new System.Drawing.Size(759, 293);
            this.dataView.TabIndex = 0;

            // Column1
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // Column2
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // Column3
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // Column4
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;

            // 
            // Label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(287, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 110);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // WTLC01_DataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataView);
            this.Name = "WTLC01_DataView";
            this.Size = new System.Drawing.Size(759, 293);
            ((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
