/*
 * A WinForms dialog that lists one checkbox per column item, each ticked from the shared
 * visibility map. Save writes every checkbox state back into that same dictionary, sets IsSave and
 * closes; Close leaves the map as it was. The header checkbox either ticks every box or flips them
 * all, depending on its new state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.Windows
{
    /// 数据网格查看窗口
    public partial class FrmFilterColumn : Form
    {
        /// <summary>
        /// Header label shown after ticking every box, offering to flip them.
        /// </summary>
        Lang selectedTips = new Lang() { ZHCN = "反选", EN = "Invert selection" };
        Lang selectTips = new Lang() { ZHCN = "全选", EN = "select all" };
        private List<CalcOption> ColumnsItems;
        private Dictionary<string, bool> KeyColumnsShow;
        public bool IsSave;
        /// <summary>
        /// Both arguments are kept as given, so Save changes the caller's dictionary in place.
        /// </summary>
        public FrmFilterColumn(List<CalcOption> ColumnsItems, Dictionary<string, bool> KeyColumnsShow)
        {
            InitializeComponent();
            this.ColumnsItems = ColumnsItems;
            this.KeyColumnsShow = KeyColumnsShow;
        }
        #region 　页面事件

        /// 页面加载完成
        private void FrmFilterColumn_Load(object sender, EventArgs e)
        {
            foreach (var item in this.ColumnsItems)
            {
                var CheckBox = new System.Windows.Forms.CheckBox();
                CheckBox.Name = item.Key;
                CheckBox.Text = item.Name;
                // Every item key must be in the map, or the indexer throws KeyNotFoundException.
                CheckBox.Checked = this.KeyColumnsShow[item.Key];
                this.flowLayoutPanel1.Controls.Add(CheckBox);
            }
        }
        #endregion


        /// 			关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// 			保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            for (var index = 0; index < this.flowLayoutPanel1.Controls.Count; index++)
            {
                // Each checkbox's Name holds its column key, so its state goes back under the same
                // key.
                this.KeyColumnsShow[this.flowLayoutPanel1.Controls[index].Name ] = ((System.Windows.Forms.CheckBox)this.flowLayoutPanel1.Controls[index]).Checked;
            }
            IsSave = true;
            this.Close();
        }

        private void chkStatu_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the header ticks every box. Unchecking it flips each box, so [on, off]
            // becomes [off, on], and a set that is all ticked becomes all cleared.
            if (this.chkStatu.Checked)
            {
                for (var index = 0; index < this.flowLayoutPanel1.Controls.Count; index++)
                {
                    ((System.Windows.Forms.CheckBox)this.flowLayoutPanel1.Controls[index]).Checked = true;
                }
                this.chkStatu.Text = this.selectedTips + "";
            }
            else
            {
                for (var index = 0; index < this.flowLayoutPanel1.Controls.Count; index++)
                {
                    ((System.Windows.Forms.CheckBox)this.flowLayoutPanel1.Controls[index]).Checked = !((System.Windows.Forms.CheckBox)this.flowLayoutPanel1.Controls[index]).Checked;
                }
                this.chkStatu.Text = this.selectTips + "";
            }
        }

        private void FrmFilterColumn_Shown(object sender, EventArgs e)
        {
            this.Text = this.Text + "";
            this.chkStatu.Text = this.chkStatu.Text + "";
            this.btnSave.Text = this.btnSave.Text + "";
            this.btnClose.Text = this.btnClose.Text + "";
        }
    }
}
