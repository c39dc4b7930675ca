namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Froms
{
    partial class FrmCinfigurableChartOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCinfigurableChartOption));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ChartNameTextBox = new System.Windows.Forms.TextBox();
            this.VerticalTitleTextBox = new System.Windows.Forms.TextBox();
            this.HorizontalTitleTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SaveConfigurationButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DataKeyColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LineColorColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ChartNameTextBox
            // 
            resources.ApplyResources(this.ChartNameTextBox, "ChartNameTextBox");
            this.ChartNameTextBox.Name = "ChartNameTextBox";
            // 
            // VerticalTitleTextBox
            // 
            resources.ApplyResources(this.VerticalTitleTextBox, "VerticalTitleTextBox");
            this.VerticalTitleTextBox.Name = "VerticalTitleTextBox";
            // 
            // HorizontalTitleTextBox
            // 
            resources.ApplyResources(this.HorizontalTitleTextBox, "HorizontalTitleTextBox");
            this.HorizontalTitleTextBox.Name = "HorizontalTitleTextBox";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.SaveConfigurationButton);
            this.groupBox1.Controls.Add(this.VerticalTitleTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ChartNameTextBox);
            this.groupBox1.Controls.Add(this.HorizontalTitleTextBox);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // SaveConfigurationButton
            // 
            resources.ApplyResources(this.SaveConfigurationButton, "SaveConfigurationButton");
            this.SaveConfigurationButton.BackColor = System.Drawing.Color.Transparent;
            this.SaveConfigurationButton.Name = "SaveConfigurationButton";
            this.SaveConfigurationButton.UseVisualStyleBackColor = false;
            this.SaveConfigurationButton.Click += new System.EventHandler(this.SaveConfigurationButton_Click);
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataKeyColumn,
            this.LineColorColumn,
            this.DeleteColumn});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // DataKeyColumn
            // 
            this.DataKeyColumn.FillWeight = 150F;
            resources.ApplyResources(this.DataKeyColumn, "DataKeyColumn");
            this.DataKeyColumn.Name = "DataKeyColumn";
            this.DataKeyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DataKeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // LineColorColumn
            // 
            resources.ApplyResources(this.LineColorColumn, "LineColorColumn");
            this.LineColorColumn.Name = "LineColorColumn";
            this.LineColorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LineColorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DeleteColumn
            // 
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DeleteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DeleteColumn.Text = "Delete";
            this.DeleteColumn.UseColumnTextForButtonValue = true;
            // 
            // FrmCinfigurableChartOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmCinfigurableChartOption";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ChartNameTextBox;
        private System.Windows.Forms.TextBox VerticalTitleTextBox;
        private System.Windows.Forms.TextBox HorizontalTitleTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button SaveConfigurationButton;
        private System.Windows.Forms.DataGridViewComboBoxColumn DataKeyColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn LineColorColumn;
        private System.Windows.Forms.DataGridViewButtonColumn DeleteColumn;
    }
}
