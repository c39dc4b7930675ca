using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Xunit;

namespace Melvolin.Tests.Views
{
    /// <summary>
    /// The data list's column filter (WinForms, run under Xvfb): one box per column, "select all" and invert,
    /// and Save writing the choice back to the list's column map.
    /// </summary>
    public class ColumnFilterTests
    {
        [Fact]
        public void FilterShowsOneBoxPerColumnAndSaveWritesTheChoiceBack()
        {
            var columns = new List<CalcOption>
            {
                new CalcOption { Key = "AngleX", Name = "Angle X" },
                new CalcOption { Key = "AngleY", Name = "Angle Y" },
                new CalcOption { Key = "T", Name = "Temperature" },
            };
            var shown = new Dictionary<string, bool> { { "AngleX", true }, { "AngleY", false }, { "T", true } };
            using (var form = new FrmFilterColumn(columns, shown))
            {
                form.Show();
                var boxes = form.Controls.Find("flowLayoutPanel1", true)[0].Controls.Cast<CheckBox>().ToList();
                Assert.Equal(new[] { "AngleX", "AngleY", "T" }, boxes.Select(b => b.Name));
                Assert.Equal(new[] { true, false, true }, boxes.Select(b => b.Checked));

                // "Select all" ticks every column; clearing it inverts each box.
                var all = (CheckBox)form.Controls.Find("chkStatu", true)[0];
                all.Checked = true;
                Assert.All(boxes, b => Assert.True(b.Checked));
                boxes[2].Checked = true;
                boxes[1].Checked = false;
                all.Checked = false;
                Assert.Equal(new[] { false, true, false }, boxes.Select(b => b.Checked));

                // Nothing is written until Save.
                Assert.False(shown["AngleY"]);
                ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick();
                Assert.True(form.IsSave);
                Assert.Equal(new Dictionary<string, bool> { { "AngleX", false }, { "AngleY", true }, { "T", false } }, shown);
            }
        }
    }
}
