/*
 * Grid editor for a list of CmdBean commands that can delete the selected row or move it up or
 * down. The constructor's list is stored by reference in an SDEViewModel, so every edit changes
 * the caller's list. After each change Sort writes each item's position into its sort field, and
 * ReBinding refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Modular.ControlsEditor.Controls
{
    /// <summary>
    /// USendDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class USendDataEdit : UserControl
    {
        public USendDataEdit(List<CmdBean> CmdBeans)
        {
            InitializeComponent();
            this.DataContext = ViewModel;

            ViewModel.valueList = CmdBeans;
            // Numbers the incoming commands from 0 upward, so sort matches list order from the
            // start.
            Sort();
            ReBinding();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            if (index >= 0 && index < ViewModel.valueList.Count)
            {
                ViewModel.valueList.RemoveAt(index);
                Sort();
                ReBinding();
            }
        }

        /// <summary>
        /// 上移
        /// </summary>
        private void MoveUpBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // Index 0 is left out because the first row cannot move up. At index 2, the item is
            // removed and reinserted at 1, and Sort then renumbers every item.
            if (index >= 1 && index < ViewModel.valueList.Count)
            {
                CmdBean cmdBean = ViewModel.valueList[index];
                ViewModel.valueList.Remove(cmdBean);
                ViewModel.valueList.Insert(index - 1, cmdBean);
                Sort();
                ReBinding();
            }
        }

        /// <summary>
        /// 下移
        /// </summary>
        private void MoveDownBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // The upper bound Count-1 stops the last row from moving down. There, after the
            // Remove, Insert(index+1) would point past the end of the list.
            if (index >= 0 && index<ViewModel.valueList.Count-1)
            {
                CmdBean cmdBean = ViewModel.valueList[index];
                ViewModel.valueList.Remove(cmdBean);
                ViewModel.valueList.Insert(index+1, cmdBean);
                Sort();
                ReBinding();
            }
        }

        private void ReBinding()
        {
            // List<T> raises no collection change notifications, so clearing ItemsSource and
            // setting it again makes the grid redraw its rows in the new order.
            ContentDataGrid.ItemsSource = null;
            ContentDataGrid.ItemsSource = ViewModel.valueList;
        }

        private void Sort()
        {
            List<CmdBean> list = ViewModel.valueList;

            for (int i = 0; null != list && i < list.Count; i++)
            {
                list[i].sort = i;
            }
        }

        SDEViewModel ViewModel = new SDEViewModel();
    }


    public class SDEViewModel:BaseViewModel
    {
        /// <summary>
        /// 有效值
        /// </summary>
        public List<CmdBean> valueList
        {
            get { return _valueList; }
            set
            {
                _valueList = value;
                this.NotifyPropertyChange("valueList");
            }
        }
        private List<CmdBean> _valueList = new List<CmdBean>();
    }
}
