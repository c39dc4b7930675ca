/*
 * Turns the dialog's text into the filter list and stores it through OriDataUtils.PutFilter.
 */
namespace Melvolin.Framework.Control.Modular.DataView.Modular.OriginalData.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Melvolin.Framework.Core.Modular.WPF;

    public class FilterSettingViewModel: BaseViewModel
    {
        FilterSetting FilterSettingView;

        public FilterSettingViewModel(FilterSetting view)
        {
            this.FilterSettingView = view;  
        }

        /// <summary>
        /// Empty text stores an empty list. Otherwise the text is split on ';' and one trailing
        /// empty piece is dropped, so "a;b;" stores ["a", "b"] while "a;;b" keeps the empty middle
        /// entry. Errors go to the console.
        /// </summary>
        public void SetFilter(string filterdata )
        {
            try
            {
                if (string.IsNullOrEmpty(filterdata))
                {
                    Utils.OriDataUtils.PutFilter(new List<string>());
                    return;
                }
                string[] entries = filterdata.Split(';');
                List<string> entryList = new List<string>(entries);
                if (entryList.Last() == "")
                    entryList.RemoveAt(entryList.Count - 1);
                Utils.OriDataUtils.PutFilter(entryList);
            }catch(Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);    
            }
        }
    }
}
