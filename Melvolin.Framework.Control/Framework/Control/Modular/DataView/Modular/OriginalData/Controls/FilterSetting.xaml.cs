/*
 * A dialog for editing the stored filter entries as one semicolon-separated text. On load it fills
 * the rich text box from OriDataUtils.GetFilter. On Set it reads the text back, hands it to the
 * view model to split and store, runs the LoadFilter callback and closes.
 */
namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalData.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// FilterSetting.xaml 的交互逻辑
    /// </summary>
    public partial class FilterSetting : Window
    {
        /// <summary>
        /// Invoked after the filter is saved and before the window closes; may be null.
        /// </summary>
        public Action LoadFilter;

        public FilterSettingViewModel viewModel { get; private set; }   

        public FilterSetting()
        {
            InitializeComponent();
            viewModel = new FilterSettingViewModel(this);
            this.DataContext = viewModel;
       
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Empty entries are skipped, and a ';' follows every entry except the one at the last
        /// index, so ["a", "b"] shows "a;b".
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<string> entries = Utils.OriDataUtils.GetFilter();
            for (int i = 0; i < entries.Count; i++)
            {
                if (string.IsNullOrEmpty(entries[i]))
                    continue;
                string entry = entries[i];
                if (i + 1 != entries.Count)
                    entry += ";";
                richText.AppendText(entry);
            }
        }

        private void SetBtn_Click(object sender, RoutedEventArgs e)
        {
             string data = new System.Windows.Documents.TextRange(richText.Document.ContentStart, richText.Document.ContentEnd).Text;
            // Line breaks are removed, including the one the document text ends with, and
            // full-width semicolons become ';' so both separators split.
            viewModel.SetFilter(data.Replace("\r\n", "").Replace("；", ";"));
            LoadFilter?.Invoke();   
            this.Close();
        }
    }
}
