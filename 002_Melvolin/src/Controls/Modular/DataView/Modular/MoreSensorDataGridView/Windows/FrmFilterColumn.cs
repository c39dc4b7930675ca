/*
 * Shows a modal checkbox list, one box per column item, so the user can pick which grid columns
 * are visible. Each box is named by the item's key and starts from the caller's KeyColumnsShow
 * flag. Save writes the states back into that same dictionary and sets IsSave; Close leaves the
 * dictionary unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Melvolin.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Modular.MoreSensorDataGridView.Windows
{
    public partial class FrmFilterColumn : Form
    {
        /// <summary>
        /// Stays false unless Save was pressed, which tells the caller whether to apply the flags.
        /// </summary>
        public bool IsSave = false;
        private List<CalcOption> ColumnsItems;
        /// <summary>
        /// This is the caller's own dictionary instance, so writes made in btnSave_Click are
        /// visible to the caller after the dialog closes.
        /// </summary>
        private Dictionary<string, bool> KeyColumnsShow;
        Lang selectedTips = new Lang
        {
            ZHCN = "反选",
            EN = "Invert selection"
        };
        Lang selectTips = new Lang
        {
            ZHCN = "全选",
            EN = "select all"
        };

        public FrmFilterColumn(List<CalcOption> ColumnsItems, Dictionary<string, bool> KeyColumnsShow)
        {
            InitializeComponent();
            this.ColumnsItems = ColumnsItems;
            this.KeyColumnsShow = KeyColumnsShow;
        }

        private void FrmFilterColumn_Load(object sender, EventArgs e)
        {
            foreach (var c in this.ColumnsItems)
            {
                CheckBox checkBox = new CheckBox();
                checkBox.Name = c.Key;
                checkBox.Text = c.Name;
                // Every ColumnsItems key must exist in the dictionary, or the indexer throws
                // KeyNotFoundException.
                checkBox.Checked = this.KeyColumnsShow[c.Key];
                this.flowLayoutPanel1.Controls.Add(checkBox);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every control in the panel is cast to CheckBox, and its Name, which holds the column
            // key, selects the dictionary entry to overwrite.
            for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
            {
                var chk = (CheckBox)this.flowLayoutPanel1.Controls[i];
                KeyColumnsShow[this.flowLayoutPanel1.Controls[i].Name] = chk.Checked;
            }
            IsSave = true;
            this.Close();
        }

        /// <summary>
        /// Checking the master box ticks every box. Unchecking it flips each box instead, so the
        /// texts swap between "invert" and "select all" to match.
        /// </summary>
        private void chkStatu_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkStatu.Checked)
            {
                for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
                {
                    var chk = (CheckBox)this.flowLayoutPanel1.Controls[i];
                    chk.Checked = true;
                }
                this.chkStatu.Text = selectedTips.ToString();
            }
            else
            {
                for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
                {
                    var chk = (CheckBox)this.flowLayoutPanel1.Controls[i];
                    chk.Checked = !chk.Checked;
                }
                this.chkStatu.Text = selectTips.ToString();
            }
        }

        private void FrmFilterColumn_Shown(object sender, EventArgs e)
        {
            this.Text = this.Text;
            this.chkStatu.Text = this.chkStatu.Text;
            this.btnSave.Text = this.btnSave.Text;
            this.btnClose.Text = this.btnClose.Text;
        }
    }
}
