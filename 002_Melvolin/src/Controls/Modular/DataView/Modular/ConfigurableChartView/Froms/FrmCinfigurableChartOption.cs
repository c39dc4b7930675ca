/*
 * A Windows Forms dialog that edits one chart item in place. LoadData fills the key column with
 * the names from the view option's DefinKeys and the colour column with the localised colour
 * names. It also fills the three text boxes from the item and adds one grid row per existing line.
 * The save button writes the texts back and rebuilds the item's Lines from the grid. Each chosen
 * name maps back to its key, and each colour name maps back to a Color through its shared index in
 * LineColors and ColorChinese. LoadData must run first, because saving works on the item it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Media;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Utils;
using MELVOLIN.Utils;

namespace Melvolin.Controls.Modular.DataView.Modular.ConfigurableChartView.Froms
{
    public partial class FrmCinfigurableChartOption : Form
    {
        public List<ConfigurableChartLine> Keys;
        /// <summary>
        /// The item passed to LoadData. Saving changes this same object, so the caller sees the
        /// edits without anything being returned.
        /// </summary>
        private ConfigurableChartItemViewOption Option { get; set; }
        private ConfigurableChartViewOption ConfigurableChartViewOption { get; set; }
        /// <summary>
        /// Lines 中颜色对象列表
        /// </summary>
        private List<Color> LineColors = new List<Color>() { Colors.Pink, Colors.YellowGreen, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, Colors.Turquoise, Colors.Blue, Colors.Indigo };
        /// <summary>
        /// Serves both as the delete column's button text and as the value the click handler
        /// compares against, so both uses must come from this one Lang value.
        /// </summary>
        Lang deleteTips = new Lang() { ZHCN = "删除", EN = "delete" };
        /// <summary>
        /// Shown on save when the grid has no data rows.
        /// </summary>
        Lang NoteEffectTips = new Lang() { ZHCN = "注意：曲线没有设置，会导致此曲线图无展示效果！", EN = "Note: the curve is not set, will cause the graph show no effect!" };
        /// <summary>
        /// Shown on save when a row has no key name; the save then stops.
        /// </summary>
        Lang NoteColorTips = new Lang() { ZHCN = "注意：颜色设置后，曲线没有设置，会导致此曲线无展示效果！", EN = "Note: the color Settings after that, the curve is not set, can lead to the curve show no effect!" };
        /// <summary>
        /// 添加配置里的颜色 
        /// staitc 会导致出错 
        /// </summary>
        public List<String> ColorChinese = new List<String>() { pinkTips.ToString(), LightgreenTips.ToString(), redTips.ToString(), orangeTips.ToString() , yellowTips.ToString() ,greenTips.ToString() ,cyanTips.ToString() ,blueTips.ToString() ,purpleTips.ToString() };

        public ConfigurableChartItemViewOption configurableTo = new ConfigurableChartItemViewOption();

        public FrmCinfigurableChartOption()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="configurableChartViewOption"></param>
        /// <param name="configurable"></param>
        internal void LoadData(ConfigurableChartViewOption configurableChartViewOption, ConfigurableChartItemViewOption configurable)
        {
            this.Option = configurable;
            //绑定单列表
            if (configurableChartViewOption != null)
            {
                this.ConfigurableChartViewOption = configurableChartViewOption;
                // Keys stays null when there is no view option or DefinKeys is empty. Saving then
                // skips the key lookup.
                if (ConfigurableChartViewOption.DefinKeys.Count != 0)
                {
                    this.Keys = ConfigurableChartViewOption.DefinKeys;
                    for (int i = 0; i < Keys.Count; i++)
                    {
                        // The combo holds display names only. Saving finds the key again by
                        // matching Name, so two DefinKeys entries with the same name cannot be
                        // told apart.
                        DataKeyColumn.Items.Add(Keys[i].Name);
                    }
                }
            }
            //绑定颜色列表
            for (int i = 0; i < ColorChinese.Count; i++)
            {
                LineColorColumn.Items.Add(ColorChinese[i]);
            }
            ChartNameTextBox.Text = configurable.ChartName;
            VerticalTitleTextBox.Text = configurable.VerticalTitle;
            HorizontalTitleTextBox.Text = configurable.HorizontalTitle;

            this.DeleteColumn.Text = deleteTips.ToString();

            // 显示曲线配置
            for (int i = 0; i < configurable.Lines.Count; i++)
            {
                // Rows.Add returns the new row's index. Because the grid holds no data rows at
                // load, that index equals the loop index, which the lookups below rely on.
                i = dataGridView1.Rows.Add();
                dataGridView1.Rows[i].Cells[0].Value = configurable.Lines[i].Name;

                for (int j = 0; j < LineColors.Count; j++)
                {
                    // LineColors and ColorChinese are parallel: entry j of one names entry j of
                    // the other.
                    if (configurable.Lines[i].Color == LineColors[j])
                    {
                        dataGridView1.Rows[i].Cells[1].Value = ColorChinese[j];
                    }
                    else if (configurable.Lines[i].Color.ToString() == "#00000000")
                    {
                        // A line with no colour set (the default Color, printing as #00000000)
                        // shows the name at its own index. This is the same default that save
                        // gives an uncoloured row; for example, the third curve shows the red
                        // name.
                        dataGridView1.Rows[i].Cells[1].Value = ColorChinese[i];
                    }
                }
            }
        }

        /// <summary>
        /// 结合列表，点击删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The last row is the grid's empty new-row entry and is never removed. Other rows are
            // removed only when the clicked cell's value equals the delete text.
            int rowIndex = dataGridView1.CurrentRow.Index;
            if (rowIndex < dataGridView1.Rows.Count - 1)
            {
                if (Convert.ToString(dataGridView1.CurrentCell.Value) == deleteTips.ToString())
                {
                    dataGridView1.Rows.RemoveAt(rowIndex);
                }
            }
        }

        /// <summary>
        /// 选择数据后 点击保存时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveConfigurationButton_Click(object sender, EventArgs e)
        {

            Option.ChartName = ChartNameTextBox.Text;
            Option.VerticalTitle = VerticalTitleTextBox.Text;
            Option.HorizontalTitle = HorizontalTitleTextBox.Text;

            // Each array has one slot per data row; Rows.Count - 1 leaves out the trailing new-row
            // entry.
            String[] KeyName = new String[dataGridView1.Rows.Count - 1];
            String[] KeyValue = new String[dataGridView1.Rows.Count - 1];
            String[] Collor = new String[dataGridView1.Rows.Count - 1];
            // The default colours are indexed by row. The list is extended to one entry per row
            // by repeating the defaults.
            List<Color> getLineColors = new List<Color>() { Colors.Pink, Colors.YellowGreen, Colors.Red, Colors.Orange,
                    Colors.Yellow, Colors.Green, Colors.Turquoise, Colors.Blue, Colors.Indigo };
            // Example: with 11 data rows the list grows from 9 to 11 entries. It adds LineColors[9
            // % 9] and LineColors[10 % 9], which are pink and yellow-green.
            while (getLineColors.Count < dataGridView1.Rows.Count - 1)
            {
                getLineColors.Add(LineColors[getLineColors.Count % LineColors.Count]);
            }


            // Only the new-row entry exists. The warning is shown but saving goes on, so Lines
            // ends up empty.
            if (dataGridView1.Rows.Count == 1)
            {
                System.Windows.Forms.MessageBox.Show(NoteEffectTips.ToString());
            }
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                // 将设置的DataKeyColumnName 和Value 一一对应
                if (dataGridView1.Rows[i].Cells[0].Value != null)
                {
                    KeyName[i] = dataGridView1.Rows[i].Cells[0].Value.ToString();

                    // The loop does not stop on a match, so with duplicate names the last one
                    // wins. A name with no match leaves the key null.
                    for (int j = 0; Keys != null && j < Keys.Count; j++)
                    {
                        if (Keys[j].Name == KeyName[i])
                        {
                            KeyValue[i] = Keys[j].Key;
                        }
                    }
                }
                else
                {
                    // A row with no name stops the save partway through, leaving the option's lines
                    // as they were.
                    System.Windows.Forms.MessageBox.Show(NoteColorTips.ToString());
                    // The chart name and titles were already written above and stay changed.
                    return;
                }

                //将配置的Value颜色藏值   
                if (dataGridView1.Rows[i].Cells[1].Value != null)
                {
                    Collor[i] = dataGridView1.Rows[i].Cells[1].Value.ToString();
                    for (int j = 0; j < ColorChinese.Count; j++)
                    {
                        if (ColorChinese[j] == Collor[i])
                        {
                            // A row without a colour, or with a name not in the list, keeps the
                            // index-based default chosen earlier.
                            getLineColors[i] = LineColors[j];
                        }
                    }
                }
            }
            // The old lines are cleared only once every row has passed the check.
            Option.Lines.Clear();
            // 添加颜色配置
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                // Only Key, Name and Color are set, so any CsScript, Suffix or Sort on the
                // previous lines is not carried over.
                ConfigurableChartLine line = new ConfigurableChartLine();
                line.Key = KeyValue[i];
                line.Name = KeyName[i];
                line.Color = getLineColors[i];
                Option.Lines.Add(line);
            }
        }

        /// <summary>
        /// Colour names read by the ColorChinese initialiser. Their order there must follow
        /// LineColors.
        /// </summary>
        private static Lang pinkTips = new Lang() { ZHCN = "粉色", EN = "pink" };
        private static Lang LightgreenTips = new Lang() { ZHCN = "浅绿色", EN = "Light green" };
        private static Lang redTips = new Lang() { ZHCN = "红色", EN = "red" };
        private static Lang orangeTips = new Lang() { ZHCN = "橙色", EN = "orange" };
        private static Lang yellowTips = new Lang() { ZHCN = "黄色", EN = "yellow" };
        private static Lang greenTips = new Lang() { ZHCN = "绿色", EN = "green" };
        private static Lang cyanTips = new Lang() { ZHCN = "青色", EN = "cyan" };
        private static Lang blueTips = new Lang() { ZHCN = "蓝色", EN = "blue" };
        private static Lang purpleTips = new Lang() { ZHCN = "紫色", EN = "purple" };
    }
}
