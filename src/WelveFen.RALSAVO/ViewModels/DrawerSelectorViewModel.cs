/*
 * Presents a list of arbitrary objects for picking, with a text search over their simple
 * properties. When the page is navigated to, OnNavigatedTo copies ItemSource into a typed
 * queryable (_origItems), keeps its first element as _sampleItem and fills DisplayedList with
 * every item. Each change to the search text clears DisplayedList and refills it with either all
 * items or the items matched by a System.Linq.Dynamic.Core expression built from the keyword.
 * Setting SelectedItem runs OnSelectedItemChangedAsync. That method hands the item to
 * ItemSelectedCallback and navigates back with SelectedItem and CommandName, so the previous page
 * can tell which picker returned.
 */
using WelveFen.RALSAVO.Views.DrawerSelectorViews;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class DrawerSelectorViewModel : BaseViewModel
    {
        #region Fields
        private object _selectedItem;
        /// <summary>
        /// Filled by GetEntityPropertiesType on the first non-empty keyword search, then reused for
        /// every later search.
        /// </summary>
        private Dictionary<string, Type> _propertyTypes;
        /// <summary>
        /// The items as a queryable whose element type is the first item's runtime type, so dynamic
        /// expressions can name that type's properties; set in OnNavigatedTo.
        /// </summary>
        private IQueryable _origItems;
        private DelegateCommand<string> _searchKeyTextChangedCommand;
        private DelegateCommand _cancelCommand;
        /// <summary>
        /// First source item; its type supplies the list of searchable properties.
        /// </summary>
        private object _sampleItem;
        #endregion

        #region Property
        public string CommandName { get; set; }
        public object ItemSource { get; set; }

        public ViewType ViewType { get; set; }
        public Action<object> ItemSelectedCallback { get; set; }
        public ObservableCollection<object> DisplayedList { get; set; }
        public object SelectedItem
        {
            get => _selectedItem;
            // Prism's SetProperty runs the callback only when the value actually changes, so
            // resetting to null afterwards calls it with null, which it ignores.
            set => SetProperty(ref _selectedItem, value,
                new Action(OnSelectedItemChangedAsync), nameof(SelectedItem));
        }
        #endregion

        #region Commands
        public DelegateCommand<string> SearchKeyTextChangedCommand => _searchKeyTextChangedCommand ??
            (_searchKeyTextChangedCommand = new DelegateCommand<string>(ExecuteSearchKeyTextChangedCommand));

        public DelegateCommand CancelCommand => _cancelCommand ??
            (_cancelCommand = new DelegateCommand(ExecuteCancelCommand));
        #endregion

        #region Constructor
        public DrawerSelectorViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Please select";
            DisplayedList = new ObservableCollection<object>();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Going back without parameters gives the previous page no CommandName, so no selection is
        /// reported.
        /// </summary>
        private async void ExecuteCancelCommand()
        {
            await NavigationService.GoBackAsync();
        }
        /// <summary>
        /// Keeps only properties whose type is not a class, or is string or byte[]; other
        /// class-typed properties are left out. The map is built on the first call and cached, so
        /// later calls return the same map whatever entity is passed.
        /// </summary>
        private Dictionary<string, Type> GetEntityPropertiesType(object entity)
        {
            if (_propertyTypes == null)
            {
                _propertyTypes = new Dictionary<string, Type>();
                foreach (var prop in entity.GetType().GetProperties())
                {
                    if (!prop.PropertyType.IsClass || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(byte[]))
                    {
                        if (prop != null)
                        {
                            var value = prop.GetValue(entity, null);
                        }

                        _propertyTypes.Add(prop.Name, prop.PropertyType);
                    }
                }
            }
            return _propertyTypes;
        }

        /// <summary>
        /// Convert from list of obj into IQueryable
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private IQueryable ConvertList(IEnumerable<object> source)
        {
            // The element type is taken from the first item (object for an empty sequence). All
            // later items must be assignable to that type, or IList.Add throws.
            var args = source.FirstOrDefault()?.GetType() ?? typeof(object);
            // A List<T> of the runtime type rather than List<object>: AsQueryable then exposes
            // that element type, which Dynamic LINQ needs to resolve property names in the filter
            // string.
            var lstType = typeof(List<>).MakeGenericType(new[] { args });

            // Call constructor without parameter
            var listObj = (System.Collections.IList)Activator.CreateInstance(lstType);

            foreach (var item in source)
            {
                listObj.Add(item);
            }

            return listObj.AsQueryable();
        }

        private void ExecuteSearchKeyTextChangedCommand(string searchKey)
        {
            // Nothing was loaded in OnNavigatedTo, so _origItems is unset.
            if (ItemSource == null)
            {
                return;
            }

            // A change arriving while a search is still running is dropped, not queued; the
            // finally block clears the flag on every exit, including the early returns.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            try
            {
                // Cleared first so that an empty source leaves the list empty.
                DisplayedList.Clear();
                if (_origItems.Count() == 0)
                {
                    return;
                }

                // An empty or null keyword restores the full list.
                if (string.IsNullOrEmpty(searchKey))
                {
                    AddAllItemsToDisplay();
                    return;
                }

                // A null property name means every cached property is searched.
                FilterItemsToDisplay(searchKey, null);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void AddAllItemsToDisplay()
        {
            foreach (var item in _origItems)
            {
                DisplayedList.Add(item);
            }
        }

        private void FilterItemsToDisplay(string keyword, string propertyName)
        {
            var props = GetEntityPropertiesType(_sampleItem);
            string filter = "";
            Type dataType = null;
            object data;
            // [Blanks] in any case, with surrounding spaces ignored, leaves dataType null, so
            // every property is compared with null.
            if (keyword.Trim().ToLower() == "[Blanks]".ToLower())
            {
                dataType = null;
                filter = "{0} == @0";
                data = null;
            }
            else if (int.TryParse(keyword, out var intKeyword))
            {
                // Example: "12" parses as int, so int properties are tested with == 12 and string
                // properties by substring on "12"; decimal properties are not tested because the
                // int branch comes first.
                dataType = typeof(int);
                filter = "{0} == @0";
                data = intKeyword;
            }
            else if (decimal.TryParse(keyword, out var decimalKeyword))
            {
                dataType = typeof(decimal);
                filter = "{0} == @0";
                data = decimalKeyword;
            }
            else if (DateTime.TryParse(keyword, out var dtKeyword))
            {
                dataType = typeof(DateTime);
                // Compares the property's date part with the parsed value, so a keyword without a
                // time matches any time on that day.
                filter = "{0}.Date == @0";
                data = dtKeyword;
            }
            else if (bool.TryParse(keyword, out var boolKeyword))
            {
                dataType = typeof(bool);
                filter = "{0} == @0";
                data = boolKeyword;
            }
            else
            {
                dataType = typeof(string);
                // Case-insensitive substring test that treats a null property as no match.
                filter = "({0} == null ? false : {0}.ToLower().Contains(@0.ToLower()))";
                data = keyword;
            }

            bool firstFilter = false;
            string allFilters = "";
            foreach (var prop in props)
            {
                if (!string.IsNullOrEmpty(propertyName) && prop.Key != propertyName)
                {
                    continue;
                }

                if (prop.Value == null)
                {
                    continue;
                }

                // With dataType null ([Blanks]) this is true for every property; otherwise only an
                // exact type match qualifies, so an int? property does not match typeof(int).
                if (prop.Value == (dataType ?? prop.Value))
                {
                    if (firstFilter)
                    {
                        allFilters += " OR ";
                    }

                    allFilters += string.Format(filter, prop.Key);
                    firstFilter = true;
                }
                else if (prop.Value == typeof(string))
                {
                    if (firstFilter) allFilters += " OR ";
                    // String properties that don't match the parsed type still get a substring
                    // test on the raw text @1, so a numeric or boolean keyword also finds text
                    // containing it.
                    allFilters += string.Format($"({{0}} == null ? false : {{0}}.ToLower().Contains(@1.ToLower()))", prop.Key);
                    firstFilter = true;
                }
            }
            // data fills @0 and keyword fills @1, matching the placeholders built above.
            foreach (var item in _origItems.Where(allFilters, data, keyword))
            {
                DisplayedList.Add(item);
            }
        }
        #endregion

        #region OverridableMethods
        /// <summary>
        /// ItemSource must be a sequence of reference-type items that casts to
        /// IEnumerable&lt;object&gt;; otherwise the cast throws.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (ItemSource == null)
            {
                return;
            }

            try
            {
                IsBusy = true;

                var source = (IEnumerable<object>)ItemSource;

                // An empty list shows an empty page; the keyword filter then returns early.
                _sampleItem = source.FirstOrDefault();

                _origItems = ConvertList(source);

                AddAllItemsToDisplay();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Ignores null, which covers the reset at the end. The callback runs before the back
        /// navigation, and clearing SelectedItem afterwards lets the same item be picked again on a
        /// later visit.
        /// </summary>
        protected virtual async void OnSelectedItemChangedAsync()
        {
            if (SelectedItem == null)
            {
                return;
            }

            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("SelectedItem", SelectedItem);
            parameters.Add("CommandName", CommandName);

            ItemSelectedCallback?.Invoke(SelectedItem);
            await NavigationService.GoBackAsync(parameters);

            SelectedItem = null;
        }
        #endregion
    }
}
