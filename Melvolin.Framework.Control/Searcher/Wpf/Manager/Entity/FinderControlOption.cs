/*
 * Carries the finder settings handed to group controls: the context options, a selected product
 * name that starts as an empty string, and a product list that starts empty.
 */
using System.Collections.Generic;
using Melvolin.Searcher.Finder.Config;

namespace Melvolin.Searcher.Wpf.Manager.Entity
{
  public class FinderControlOption
  {
    public FinderContextOption FinderContextOption;

    public string SelectedProduct = "";

    public List<string> ProductList = new List<string>();
  }
}
