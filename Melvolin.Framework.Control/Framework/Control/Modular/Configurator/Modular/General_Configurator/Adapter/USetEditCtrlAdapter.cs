/*
 * BuildConfigControl rebuilds the whole layout on each call: it first empties the container's
 * children and rows and ctrlList, then adds one Auto row per group, plus one for the add-group
 * button in edit mode. BuildControl makes each cell, and for input-bearing types it stores the
 * created TextBox, ComboBox, TextBlock or CheckBox on the ControlConfig (the carrier fields), so
 * code walking ctrlList reaches the live widgets through the config.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Framework.Configurator.Modular.General_Configurator.Controls;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Adapter
{
    /// <summary>
    /// Draws a SetEditConfig into USetEditCtrl: one GroupBox per group (by sort), each a grid of
    /// colNumber columns holding its controls at row/col/span, wired to the editor's handlers.
    /// Every drawn control goes into ctrlList, which the parameter read walks. In edit mode the
    /// groups also get add/delete buttons and a click on a control selects it for editing.
    /// </summary>
    public class USetEditCtrlAdapter
    {
        /// <summary>
        /// Can be called again after any config change, because everything is cleared first. A null
        /// config leaves the container and ctrlList empty.
        /// </summary>
        public void BuildConfigControl(USetEditCtrl ctrl, SetEditConfig config, bool isCn, SetEditMode mode, ConfiguratorState status)
        {
            Grid container = ctrl.CtrlContainer;
            container.Children.Clear();
            container.RowDefinitions.Clear();
            ctrl.ctrlList.Clear();
            if (config == null) return;
            bool edit = mode == SetEditMode.Eidt;
            // A colNumber of zero or less falls back to one column.
            int colNumber = config.colNumber > 0 ? config.colNumber : 1;
            int row = 0;
            // Groups are laid out top-down in ascending sort. OrderBy is stable, so equal sort
            // values keep their list order.
            foreach (ControlGroupConfig group in config.groups.OrderBy(g => g.sort))
            {
                GroupBox box = new GroupBox { Header = isCn ? group.name : group.enName, DataContext = group, Margin = new Thickness(4) };
                Grid grid = new Grid();
                for (int c = 0; c < colNumber; c++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition());
                }
                // The row count is the largest row + span. Example: children at row 0 span 1 and
                // row 2 span 2 give max(1, 4) = 4 rows. A span of 0 or less counts as 1, matching
                // SetRowSpan in BuildControl.
                int rows = group.childrens.Count == 0 ? 0 : group.childrens.Max(x => x.row + System.Math.Max(x.rowSpan, 1));
                for (int r = 0; r < rows; r++)
                {
                    // A rowHeight of 0 or less gives Auto rows sized to their content.
                    grid.RowDefinitions.Add(new RowDefinition { Height = config.rowHeight > 0 ? new GridLength(config.rowHeight) : GridLength.Auto });
                }
                foreach (ControlConfig child in group.childrens)
                {
                    // The back-reference is set on every build, so each child in ctrlList knows
                    // its group.
                    child.groupConfig = group;
                    // ctrlList order follows groups by sort, then each group's children order.
                    ctrl.ctrlList.Add(child);
                    grid.Children.Add(BuildControl(ctrl, child, isCn, edit));
                }
                if (edit)
                {
                    box.MouseLeftButtonUp += (s, e) => ctrl.EditGroup_Handler(s, e);
                    StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
                    Button add = new Button { Content = "+", Margin = new Thickness(2) };
                    // The foreach variable is fresh per iteration, so each group's buttons act on
                    // their own group.
                    add.Click += (s, e) => ctrl.AppendControl(group);
                    Button del = new Button { Content = "×", Margin = new Thickness(2) };
                    del.Click += (s, e) => ctrl.DeleteGroup(group);
                    panel.Children.Add(add);
                    panel.Children.Add(del);
                    // The toolbar is docked on top; the grid, added last, fills the remaining
                    // space.
                    DockPanel dock = new DockPanel();
                    DockPanel.SetDock(panel, Dock.Top);
                    dock.Children.Add(panel);
                    dock.Children.Add(grid);
                    box.Content = dock;
                }
                else
                {
                    box.Content = grid;
                }
                container.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The box takes the next container row, whose index equals the number of groups
                // placed so far.
                Grid.SetRow(box, row++);
                container.Children.Add(box);
            }
            if (edit)
            {
                Button addGroup = new Button { Content = "+", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(4) };
                addGroup.Click += (s, e) => ctrl.appendGroup();
                container.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // After the loop, row equals the group count, so the add-group button lands in the
                // extra row just added.
                Grid.SetRow(addGroup, row);
                container.Children.Add(addGroup);
            }
        }

        private FrameworkElement BuildControl(USetEditCtrl ctrl, ControlConfig config, bool isCn, bool edit)
        {
            // A Transparent background, unlike a null one, makes the whole cell hit-testable for
            // MouseEnter and PreviewMouseDown.
            Grid cell = new Grid { DataContext = config, Margin = new Thickness(2), Background = System.Windows.Media.Brushes.Transparent };
            Grid.SetRow(cell, config.row);
            Grid.SetColumn(cell, config.col);
            Grid.SetRowSpan(cell, System.Math.Max(config.rowSpan, 1));
            Grid.SetColumnSpan(cell, System.Math.Max(config.colSpan, 1));
            cell.MouseEnter += ctrl.Control_MouseEnter;
            if (edit)
            {
                // PreviewMouseDown tunnels, so the cell sees a press before the button or text box
                // inside it handles it.
                cell.PreviewMouseDown += ctrl.Control_MouseDown;
            }
            DockPanel dock = new DockPanel();
            cell.Children.Add(dock);
            string label = isCn ? config.label : config.enLabel;
            string btnText = isCn ? config.btnText : config.enBtnText;
            // Radio shows its label as the CheckBox content, so it gets no separate title.
            if (config.labelVisible && config.controlType != ControlType.Radio)
            {
                TextBlock title = new TextBlock { Text = label, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
                DockPanel.SetDock(title, Dock.Left);
                dock.Children.Add(title);
            }
            switch (config.controlType)
            {
                case ControlType.Button:
                case ControlType.BackContent:
                    Button button = new Button { Content = btnText, DataContext = config };
                    // Button and BackContent share the same widget and differ only in the click
                    // handler.
                    if (config.controlType == ControlType.Button) button.Click += ctrl.Button_Hander;
                    else button.Click += ctrl.BackContent_Handler;
                    dock.Children.Add(button);
                    break;
                case ControlType.Input:
                    Button ok = new Button { Content = btnText, DataContext = config, Margin = new Thickness(4, 0, 0, 0) };
                    ok.Click += ctrl.Input_Hander;
                    // The OK button is docked right before the text box is added, so the text box,
                    // as the last child, fills the remaining width.
                    DockPanel.SetDock(ok, Dock.Right);
                    dock.Children.Add(ok);
                    // A new carrier replaces the previous one on each build.
                    config.carrierTextBox = new TextBox { DataContext = config };
                    dock.Children.Add(config.carrierTextBox);
                    break;
                case ControlType.ComboBox:
                    config.carrierComboBox = new ComboBox { DataContext = config };
                    foreach (ValueMap map in config.valueList)
                    {
                        // Item indexes follow valueList order.
                        config.carrierComboBox.Items.Add(map.text);
                    }
                    config.carrierComboBox.SelectionChanged += ctrl.ComboBox_Hander;
                    dock.Children.Add(config.carrierComboBox);
                    break;
                case ControlType.Label:
                    config.carrierLabel = new TextBlock { DataContext = config, VerticalAlignment = VerticalAlignment.Center };
                    dock.Children.Add(config.carrierLabel);
                    break;
                case ControlType.Radio:
                    config.carrierRadio = new CheckBox { Content = label, DataContext = config, VerticalAlignment = VerticalAlignment.Center };
                    config.carrierRadio.Click += ctrl.Radio_Handler;
                    dock.Children.Add(config.carrierRadio);
                    break;
                // Unknown types give a cell with only the optional title.
                default:
                    break;
            }
            return cell;
        }
    }
}
