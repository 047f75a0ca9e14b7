/*
 * Picks the row view for a drawer selector from the bound view model's ViewType, not from the item
 * itself, so every item shown under the same container gets the same template. Each of the five
 * templates is built once, on first request, and then reused from a static cache.
 */
using WelveFen.RALSAVO.Views.DrawerSelectorViews;
using Xamarin.Forms;
using ViewModel = WelveFen.RALSAVO.ViewModels.DrawerSelectorViewModel;

namespace WelveFen.RALSAVO.CustomControl
{
    public class DrawerSelectorDataTemplateSelector : DataTemplateSelector
    {
        #region Instance Variables

        /// <summary>
        /// Static, so the lazily created templates are shared by every instance of this selector
        /// for the life of the app.
        /// </summary>
        private static DataTemplate _tmpNameDescriptionView;
        private static DataTemplate _tmpInvUnitView;
        private static DataTemplate _tmpNameView;
        private static DataTemplate _tmpNameCodeView;
        private static DataTemplate _tmpAvailableUnitView;
        #endregion

        #region Overrides
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Requires the exact view model type; a subclass or any other binding context gets no
            // template.
            if (container.BindingContext.GetType() != typeof(ViewModel))
            {
                return null;
            }

            var drawerSelectorViewModel = (ViewModel)container.BindingContext;

            if (drawerSelectorViewModel.ViewType == ViewType.InventoryUnitView)
            {
                return _tmpInvUnitView ?? (_tmpInvUnitView = new DataTemplate(typeof(InventoryUnitView)));
            }

            if (drawerSelectorViewModel.ViewType == ViewType.NameDescriptionView)
            {
                return _tmpNameDescriptionView ?? (_tmpNameDescriptionView = new DataTemplate(typeof(NameDescriptionView)));
            }

            if (drawerSelectorViewModel.ViewType == ViewType.NameCodeView)
            {
                return _tmpNameCodeView ?? (_tmpNameCodeView = new DataTemplate(typeof(NameCodeView)));
            }

            if (drawerSelectorViewModel.ViewType == ViewType.AvailableUnitView)
            {
                return _tmpAvailableUnitView ?? (_tmpAvailableUnitView = new DataTemplate(typeof(AvailableUnitView)));
            }
            
            // Any ViewType value not matched above falls back to the name-only template.
            return _tmpNameView ?? (_tmpNameView = new DataTemplate(typeof(NameView)));
        }
        #endregion
    }
}
