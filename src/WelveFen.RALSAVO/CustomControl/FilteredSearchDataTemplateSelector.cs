/*
 * Picks the row template for a filtered search list from the view type on the container's binding
 * context, ignoring the item itself. Each template is built the first time it is needed and kept
 * in a static field that all selector instances share.
 */
using Xamarin.Forms;

using WelveFen.RALSAVO.ViewModels;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;

namespace WelveFen.RALSAVO.CustomControl
{
    public class FilteredSearchDataTemplateSelector : DataTemplateSelector
    {
        private static DataTemplate _tmpNameView;
        private static DataTemplate _tmpLongNameView;
        private static DataTemplate _tmpNameDescriptionView;
        private static DataTemplate _tmpAvailableUnits;
        private static DataTemplate _tmpInventoryUnit;

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The comparison is on the exact runtime type, so a class derived from
            // ItemFilteredSearchViewModel also gets null here.
            if(container.BindingContext.GetType() != typeof(ItemFilteredSearchViewModel))
            {
                return null;
            }

            var _itemFilteredSearch = (ItemFilteredSearchViewModel) container.BindingContext;

            if (_itemFilteredSearch.ViewType == ViewType.NameView)
            {
                // The first NameView request creates and stores the template, and later requests
                // return that same instance.
                return _tmpNameView ?? (_tmpNameView = new DataTemplate(typeof(NameView)));
            }

            if (_itemFilteredSearch.ViewType == ViewType.LongNameView)
            {
                return _tmpLongNameView ?? (_tmpLongNameView = new DataTemplate(typeof(LongNameView)));
            }

            if (_itemFilteredSearch.ViewType == ViewType.InventoryUnitView)
            {
                return _tmpInventoryUnit ?? (_tmpInventoryUnit = new DataTemplate(typeof(InventoryUnitView)));
            }

            if (_itemFilteredSearch.ViewType == ViewType.AvailableUnitView)
            {
                return _tmpAvailableUnits ?? (_tmpAvailableUnits = new DataTemplate(typeof(AvailableUnitView)));
            }

            // Any view type not matched above falls back to the name and description template.
            return _tmpNameDescriptionView ?? (_tmpNameDescriptionView = new DataTemplate(typeof(NameDescriptionView)));
        }
    }
}
