/*
 * View model that only keeps the ViewContainer passed to LoadData; it defines no properties and
 * raises no notifications.
 */
using Melvolin.Framework.Core.Modular.WPF;

namespace Melvolin.Controls.Modular.DataView.Controls
{
    public class ViewContainerViewModel : BaseViewModel
    {

        private ViewContainer ViewContainer = null;
        public void LoadData(ViewContainer viewContainer)
        {
            this.ViewContainer = viewContainer;


        }

    }
}
