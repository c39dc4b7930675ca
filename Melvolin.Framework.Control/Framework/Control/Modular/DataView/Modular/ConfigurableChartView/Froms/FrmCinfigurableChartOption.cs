/*
 * A Windows Forms dialog that edits one chart item's options: the chart name, the two axis titles,
 * and a grid of lines where each row picks a data key by name and a colour by display name.
 * LoadData must run first. It fills the grid's drop-down columns from the view's defined keys and
 * from the palette names, copies the titles into the text boxes, and adds one row per saved line.
 * Clicking a row's delete cell removes that row. The save button writes the titles into the same
 * option object that LoadData received and rebuilds its Lines from the grid, turning names back
 * into keys through Keys and into colours through the index-matched LineColors and ColorChinese
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Media;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Color = System.Windows.Media.Color;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Froms
{
    /// <summary>
    /// 自定义图表配置表
    /// </summary>
    public partial class FrmCinfigurableChartOption : Form
    {
        /// <summary>
        /// Text for the delete column; the click handler recognises a delete click by comparing the
        /// cell value with this same text.
        /// </summary>
        private Core.Modular.Language.Entity.Lang deleteTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "删除",
            EN = "delete",
        };		

        /// <summary>
        /// Shown by save when the grid holds no committed rows, after the saved lines have been
        /// cleared.
        /// </summary>
        private Core.Modular.Language.Entity.Lang NoteEffectTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "注意：曲线没有设置，会导致此曲线图无展示效果！",
            EN = "Note: the curve is not set, will cause the graph show no effect!",
        };

        /// <summary>
        /// Shown by save when a committed row has no line name selected; save stops at that row.
        /// </summary>
        private Core.Modular.Language.Entity.Lang NoteColorTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "注意：颜色设置后，曲线没有设置，会导致此曲线无展示效果！",
            EN = "Note: the color Settings after that, the curve is not set, can lead to the curve show no effect!",
        };

        /// <summary>
        /// Order must match ColorChinese, because both lists are matched by index.
        /// </summary>
        private List<Color> LineColors = new List<Color>
        {
            Colors.Pink,
            Colors.YellowGreen,
            Colors.Red,
            Colors.Orange,
            Colors.Yellow,
            Colors.Green,
            Colors.Turquoise,
            Colors.Blue,
            Colors.Indigo,
        };

        /// <summary>
        /// Colour display names are static so that the instance initializer of ColorChinese can
        /// read them; their order inside ColorChinese, not here, decides which LineColors entry
        /// each name pairs with.
        /// </summary>
        private static Core.Modular.Language.Entity.Lang pinkTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN="粉色",
            EN = "pink",
        };
        private static Core.Modular.Language.Entity.Lang LightgreenTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "浅绿色",
            EN = "Light green",
        };

        private static Core.Modular.Language.Entity.Lang redTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "红色",
            EN = "red",
        };

        private static Core.Modular.Language.Entity.Lang orangeTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "橙色",
            EN = "orange",
        };

        private static Core.Modular.Language.Entity.Lang yellowTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "黄色",
            EN = "yellow",
        };
        private static Core.Modular.Language.Entity.Lang greenTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "绿色",
            EN = "green",
        };

        private static Core.Modular.Language.Entity.Lang cyanTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "青色",
            EN = "cyan",
        };

        private static Core.Modular.Language.Entity.Lang blueTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "蓝色",
            EN = "blue",
        };

        private static Core.Modular.Language.Entity.Lang purpleTips = new Core.Modular.Language.Entity.Lang()
        {
            ZHCN = "紫色",
            EN = "purple",
        };

        /// <summary>
        /// Display names for LineColors in the same order; the language is picked when the static
        /// tips are read.
        /// </summary>
        public List<string> ColorChinese  = new List<string>
        {
            pinkTips.ToString(),
            LightgreenTips.ToString(),
            redTips.ToString(),
            orangeTips.ToString(),
            yellowTips.ToString(),
            greenTips.ToString(),
            cyanTips.ToString(),
            blueTips.ToString(),
            purpleTips.ToString()
        };
        public ConfigurableChartItemViewOption configurableTo = new ConfigurableChartItemViewOption();
        /// <summary>
        /// Stays null when LoadData gets a null view option or an empty DefinKeys; the save loop
        /// checks for null before it searches this list.
        /// </summary>
        public List<ConfigurableChartLine> Keys;
        /// <summary>
        /// Set by LoadData and changed in place by save, so the caller sees edits through its own
        /// reference. Save reads it without a null check, so LoadData must run before the user can
        /// save.
        /// </summary>
        private ConfigurableChartItemViewOption Option { get; set; }
        public FrmCinfigurableChartOption()
        {
            InitializeComponent();
        }

        private ConfigurableChartViewOption ConfigurableChartViewOption { get; set; }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="configurableChartViewOption"></param>
        /// <param name="configurable"></param>
        internal void LoadData(ConfigurableChartViewOption configurableChartViewOption, ConfigurableChartItemViewOption configurable)
        {
            // Stored before the null check, so the titles and lines still load when the view
            // option is null.
            Option = configurable;
            if (configurableChartViewOption != null)
            {
                ConfigurableChartViewOption = configurableChartViewOption;
                if (ConfigurableChartViewOption.DefinKeys.Count != 0)
                {
                    //rows
                    Keys = ConfigurableChartViewOption.DefinKeys;
                    for (int i = 0; i < Keys.Count; i++)
                    {
                        // Only names go into the drop-down; save finds the key again by matching
                        // this name against Keys.
                        DataKeyColumn.Items.Add(Keys[i].Name);
                    }
                }
            }

            //columns
            for (int i = 0; i < ColorChinese.Count; i++)
            {
                //将可选颜色列表中数据加载到choosecoloricolumn中
                LineColorColumn.Items.Add(ColorChinese[i]);
            }
            ChartNameTextBox.Text = configurable.ChartName;
            VerticalTitleTextBox.Text = configurable.VerticalTitle;
            HorizontalTitleTextBox.Text = configurable.HorizontalTitle;
            // The same deleteTips text is what dataGridView1_CellContentClick compares against.
            DeleteColumn.Text = deleteTips.ToString();
            /*判断原表格区域是否拥有组态*/
            for (int i = 0; i < configurable.Lines.Count; i++)
            {

                // Rows.Add returns the new row's index; it matches i only while the grid starts
                // with just its new-row placeholder.
                i=dataGridView1.Rows.Add();
                // Column 0 holds the line name and column 1 the colour display name; save reads
                // the same two cell positions.
                dataGridView1.Rows[i].Cells[0].Value = configurable.Lines[i].Name;
                
                for (int j = 0; j < LineColors.Count; j++)
                {

                    // A palette colour shows its display name at the same index, for example
                    // Colors.Red at index 2 shows redTips' text.
                    if (configurable.Lines[i].Color == LineColors[j])
                    {
                        dataGridView1.Rows[i].Cells[1].Value = ColorChinese[j];
                    }
                    else if (configurable.Lines[i].Color.ToString() == "#00000000")
                    {
                        // When the colour's string form equals this literal, the row gets the name
                        // at its own row index, so row 0 shows pink's name. Any other unmatched
                        // colour leaves the cell empty, so save falls back to the positional
                        // default.
                        dataGridView1.Rows[i].Cells[1].Value = ColorChinese[i];
                    }
                }
            }

        }

        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The last row is the uncommitted new-row placeholder, so it is never deleted.
            int i = dataGridView1.CurrentRow.Index;
            //判断行数和是否点击删除按钮
            if (i < dataGridView1.Rows.Count - 1 && dataGridView1.CurrentCell.Value != null && dataGridView1.CurrentCell.Value.ToString()== deleteTips.ToString())
            {
                // Rows after the removed one move up one position, so their default palette
                // colours on save shift with them.
                dataGridView1.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Replaces the saved lines with the grid rows, excluding the new-row placeholder. For
        /// example, 3 rows in the grid give 2 lines.
        /// </summary>
        private void SaveConfigurationButton_Click(object sender, EventArgs e)
        {
            Option.ChartName = ChartNameTextBox.Text;
            Option.VerticalTitle = VerticalTitleTextBox.Text;
            Option.HorizontalTitle = HorizontalTitleTextBox.Text;

            //取出用户设置的行数据和颜色
            string[] lineNames = new string[dataGridView1.Rows.Count - 1];
            // These arrays are sized to the committed rows. A lineKeys entry stays null when the
            // row's name matches no key in Keys.
            string[] lineKeys = new string[dataGridView1.Rows.Count - 1];
            string[] colorNames = new string[dataGridView1.Rows.Count - 1];
            // Default colour for each row by position. Beyond 9 committed rows the defaults repeat.
            List<Color> transformationColors = new List<Color>
            {
                Colors.Pink,
                Colors.YellowGreen,
                Colors.Red,
                Colors.Orange,
                Colors.Yellow,
                Colors.Green,
                Colors.Turquoise,
                Colors.Blue,
                Colors.Indigo
            };
            while (transformationColors.Count < dataGridView1.Rows.Count - 1)
            {
                // For example, with 11 committed rows the list grows from 9 by adding LineColors[9
                // % 9], which is Pink, and LineColors[10 % 9], which is YellowGreen.
                transformationColors.Add(LineColors[transformationColors.Count % LineColors.Count]);
            }
            // A count of 1 means only the placeholder row is left, so the lines are cleared and
            // none are saved.
            if (dataGridView1.Rows.Count == 1)
            {
                Option.Lines.Clear();
                System.Windows.Forms.MessageBox.Show(NoteEffectTips.ToString());
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // The name cell is checked before the colour cell, so a row with a colour but
                    // no name still stops the save.
                    if (dataGridView1.Rows[i].Cells[0].Value != null)
                    {
                        lineNames[i] = dataGridView1.Rows[i].Cells[0].Value.ToString();
                        // Every match overwrites lineKeys[i], so if names are duplicated the last
                        // matching key wins. With no match the line is saved with a null Key.
                        for (int b = 0; Keys != null && b < Keys.Count; b++)
                        {
                            //通过选择的行对应的key的数值将对应的通道和key改为选择的值
                            if (Keys[b].Name == lineNames[i])
                            {
                                lineKeys[i] = Keys[b].Key;
                            }
                        }
                    }
                    else
                    {
                        // A row with no key stops saving partway: the names and titles are already
                        // written and the line list stays as it was.
                        System.Windows.Forms.MessageBox.Show(NoteColorTips.ToString());
                        return;
                    }
                    //当颜色选项不为空时将颜色改为键入的颜色
                    if (dataGridView1.Rows[i].Cells[1].Value != null)
                    {
                        colorNames[i] = dataGridView1.Rows[i].Cells[1].Value.ToString();
                        // A display name that matches no ColorChinese entry leaves the row's
                        // positional default colour in place.
                        for (int j = 0; j < ColorChinese.Count; j++)
                        {
                            if (ColorChinese[j] == colorNames[i])
                            {
                                // Rows with no colour chosen keep the default palette colour for
                                // their position.
                                transformationColors[i] = LineColors[j];
                            }
                        }
                    }
                }
                // Clearing happens only after every row has passed the name check, and rebuilding
                // follows grid order, so line order matches row order.
                Option.Lines.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Fresh line objects are created on each save; the earlier objects are dropped
                    // from Lines, not updated.
                    ConfigurableChartLine configurableChartLine = new ConfigurableChartLine();
                    configurableChartLine.Key = lineKeys[i];
                    configurableChartLine.Name = lineNames[i];
                    configurableChartLine.Color = transformationColors[i];
                    Option.Lines.Add(configurableChartLine);
                }

            }
        }
    }
}
