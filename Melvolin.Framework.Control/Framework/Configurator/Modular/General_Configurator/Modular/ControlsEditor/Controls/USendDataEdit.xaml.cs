/*
 * Lets the user delete and reorder a list of CmdBean entries shown in a DataGrid. The constructor
 * puts the caller's list into a view model that serves as DataContext, so every edit changes that
 * same list in place. After each change, Sort renumbers every item's sort field to its current
 * position. ReBinding then resets the grid's ItemsSource so the grid shows the new order.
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
    public partial class USendDataEdit : UserControl
    {
        private SDEViewModel ViewModel = new SDEViewModel();

        public USendDataEdit(List<CmdBean> CmdBeans)
        {
            InitializeComponent();
            this.DataContext = ViewModel;
            ViewModel.valueList = CmdBeans;
            // Numbers the items before they are first shown, so each sort value matches its
            // position even if the incoming values differ.
            Sort();
            ReBinding();
        }

        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // SelectedIndex is -1 when no row is selected, which fails this range test and makes
            // the click do nothing.
            if (index >= 0 && index < ViewModel.valueList.Count)
            {
                ViewModel.valueList.RemoveAt(index);
                Sort();
                ReBinding();
            }
        }

        private void MoveUpBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // The first row is excluded because it cannot move up; for example, selecting row 2
            // moves that item to index 1 and the item there moves to 2.
            if (index >= 1 && index < ViewModel.valueList.Count)
            {
                CmdBean bean = ViewModel.valueList[index];
                ViewModel.valueList.Remove(bean);
                ViewModel.valueList.Insert(index - 1, bean);
                Sort();
                ReBinding();
            }
        }

        private void MoveDownBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = ContentDataGrid.SelectedIndex;
            // Using Count - 1 as the bound excludes the last row, which cannot move down.
            if (index >= 0 && index < ViewModel.valueList.Count - 1)
            {
                CmdBean bean = ViewModel.valueList[index];
                ViewModel.valueList.Remove(bean);
                ViewModel.valueList.Insert(index + 1, bean);
                Sort();
                ReBinding();
            }
        }

        void ReBinding()
        {
            // Clearing the source first makes the grid read the list again, because the List
            // itself raises no change notifications.
            this.ContentDataGrid.ItemsSource = null;
            this.ContentDataGrid.ItemsSource = ViewModel.valueList;
        }


        void Sort()
        {
            List<CmdBean> list = ViewModel.valueList;
            // The null check lets this run without error when the constructor was given a null
            // list.
            for (int i = 0; list != null && i < list.Count; i++)
            {
                list[i].sort = i;
            }
        }
    }

    public class SDEViewModel : BaseViewModel
    {
        public List<CmdBean> valueList
        {
            get
            {
                return _valueList;
            }
            set
            {
                _valueList = value;
                NotifyPropertyChange("valueList");
            }
        }
        List<CmdBean> _valueList = new List<CmdBean>();
    }


}
