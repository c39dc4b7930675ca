/*
 * Hosts a WPF search panel whose data context is a SearcherControlVM created in the constructor,
 * and forwards UI events to that view model. LoadData stores the option and passes it, with the
 * control itself, to the view model. ChangeProduct lets internal code raise OnChangeProduct. Click
 * and mouse handlers hand serial settings, device toggles and searches to the view model, and
 * ModeComboBox gets arrow-key navigation and type-to-filter on its editable text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Melvolin.Searcher.Wpf.Searcher.Search.Entity;

namespace Melvolin.Searcher.Wpf.Searcher.SearcherManager
{
	public partial class SearcherControl : UserControl
	{
		public event EndSearchEvent OnEndSearch;
		public event ChangeProductEvent OnChangeProduct;
		public SearcherControlOption Option;
		public void LoadData(SearcherControlOption option)
		{
			// Option is stored before the view model loads, so it is already set when the view
			// model receives this control.
			this.Option = option;
			this.ViewModel.LoadData(this, option);
		}

		public SearcherControlVM ViewModel;

		public SearcherControl()
		{
			this.InitializeComponent();
			this.ViewModel = new SearcherControlVM();
			this.DataContext = this.ViewModel;
		}

		public void Dispose()
		{
			this.ViewModel.Dispose();
		}

		internal void ChangeProduct(string productName)
		{
			this.OnChangeProduct?.Invoke(productName);
		}

		private void AppendDeviceButton_Click(object sender, RoutedEventArgs e)
		{

			// Serial settings are read from the view model's bound properties at click time, so
			// the appended device uses whatever the user has entered.
			string port = this.ViewModel.SPPort;
			int baudRate = this.ViewModel.SPBaudRate;
			int canBaudRate = this.ViewModel.SPCanBaudRate;
			string modbusId = ViewModel.SPModbusId;
			this.ViewModel.AppendDevice(port, baudRate, modbusId, canBaudRate);
		}

		public delegate void ChangeProductEvent(string product);

		public delegate void EndSearchEvent();

		private void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			if (sender is CheckBox)
			{
				CheckBox box = sender as CheckBox;
				if (box.DataContext is Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel)
				{
					Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel device = box.DataContext as Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel;
					this.ViewModel.ToggleDevice(device);
				}
			}
		}

		private void ModeComboBox_Loaded(object sender, RoutedEventArgs ex)
		{
			var root = this.ModeComboBox;
			// Template parts exist only once the template is applied, hence the Loaded handler; if
			// the text box is missing, no key handling is attached.
			var tb = root.Template.FindName("PART_EditableTextBox", root) as TextBox;
			var pop = root.Template.FindName("PART_Popup", root) as System.Windows.Controls.Primitives.Popup;
			if (tb != null)
			{
				tb.KeyUp += (s, e) =>
				{
					if (e.Key == System.Windows.Input.Key.Down)
					{
						if (root.SelectedIndex == root.Items.Count - 1)
						{
							return;
						}
						root.SelectedIndex += 1;
					}
					else if (e.Key == System.Windows.Input.Key.Up)
					{
						// From index 0, Up moves to -1 and clears the selection; at -1 it stays
						// put.
						if (root.SelectedIndex == -1)
						{
							return;
						}
						root.SelectedIndex -= 1;
					}
					else
					{
						root.Items.Filter += item =>
						{
							string text = tb.Text;
							// Selected text is removed before matching, so "Modbus" with "dbus"
							// selected matches items containing "mo", ignoring case.
							if (!string.IsNullOrEmpty(tb.SelectedText)) text = tb.Text.Replace(tb.SelectedText, "");
							if (item.ToString().ToLower().Contains(text.ToLower()))
							{
								pop.IsOpen = true;
								return true;
							}

							return false;
						};
					}
				};
			}
		}

		//设备扫描
		private void SearchDeviceAddrBtn_Click(object sender, RoutedEventArgs e)
		{
			this.ViewModel.SearchDevice();
		}

		private void SearchProtName(object sender, System.Windows.Input.MouseEventArgs e)
		{
			this.ViewModel.SearchProtName();
		}

	}
}
