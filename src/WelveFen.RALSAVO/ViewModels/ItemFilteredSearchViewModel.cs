/*
 * Backs a reusable searchable picker. The caller passes a list in ItemSource along with a
 * CommandName; on arrival the list is copied into a typed queryable and shown in full. Typing a
 * search key rebuilds DisplayedList from that copy, keeping items that have any string property
 * containing the key. Selecting an item invokes the optional callback and navigates back with the
 * item and the same CommandName, so the caller can tell which picker answered. The selection is
 * then cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;
using Prism.Commands;
using Prism.Navigation;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ItemFilteredSearchViewModel : BaseViewModel
    {
        private object _selectedItem;
        /// <summary>
        /// Unfiltered copy of ItemSource. Every search filters from this copy, so an earlier key
        /// never narrows a later search. It stays null until OnNavigatedTo runs with a source.
        /// </summary>
        private IQueryable _origItems;

        public ItemFilteredSearchViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            Title = "Please select";
            DisplayedList = new ObservableCollection<object>();
        }

        public Action<object> ItemSelectedCallback { get; set; }

        public ViewType ViewType { get; set; }
        public string CommandName { get; set; }
        public object ItemSource { get; set; }
        public ObservableCollection<object> DisplayedList { get; set; }

        public object SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value, OnSelectedItemChangedAsync);
        }

        private DelegateCommand<string> _searchKeyTextChangedCommand;
        public DelegateCommand<string> SearchKeyTextChangedCommand => _searchKeyTextChangedCommand ??
            (_searchKeyTextChangedCommand = new DelegateCommand<string>(ExecuteSearchKeyTextChangedCommand));

        /// <summary>
        /// Shows the items with a text property that contains the typed key, ignoring case; an
        /// empty key shows them all.
        /// </summary>
        private void ExecuteSearchKeyTextChangedCommand(string searchKey)
        {
            if (_origItems == null)
            {
                return;
            }
            DisplayedList.Clear();
            foreach (var item in _origItems)
            {
                // Each item's public string properties are read by reflection, and null values are
                // skipped by the null-conditional. One match is enough to keep the item; for
                // example, the key "ab" keeps an item whose Name is "CRAB".
                if (string.IsNullOrEmpty(searchKey) || item.GetType().GetProperties()
                    .Where(p => p.PropertyType == typeof(string))
                    .Any(p => ((string)p.GetValue(item))?.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    DisplayedList.Add(item);
                }
            }
        }

        /// <summary>
        /// Assumes _origItems is set; its only caller runs it right after ConvertList.
        /// </summary>
        private void AddAllItemsToDisplay()
        {
            foreach (var item in _origItems)
            {
                DisplayedList.Add(item);
            }
        }

        /// <summary>
        /// Copies the items into a List typed by the first element's runtime type (object for an
        /// empty source, which shows an empty picker). An element of a different type throws at Add.
        /// </summary>
        private IQueryable ConvertList(IEnumerable<object> source)
        {
            var list = (IList)Activator.CreateInstance(
                typeof(List<>).MakeGenericType(source.FirstOrDefault()?.GetType() ?? typeof(object)));
            foreach (var item in source)
                list.Add(item);
            return list.AsQueryable();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Without a source, the list stays empty and _origItems stays null, so typing a search
            // key does nothing.
            if (ItemSource == null)
            {
                return;
            }
            try
            {
                IsBusy = true;
                // The cast works for sequences of reference types, such as a List of
                // SecretQuestion, through covariance. A sequence of value types throws here.
                var items = (IEnumerable<object>) ItemSource;
                _origItems = ConvertList(items);
                AddAllItemsToDisplay();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Setting SelectedItem back to null at the end re-enters this handler, which returns at
        /// the null check, so the same row can be picked again later.
        /// </summary>
        protected virtual async void OnSelectedItemChangedAsync()
        {
            if (SelectedItem == null)
            {
                return;
            }
            var navParams = new NavigationParameters
            {
                {"SelectedItem", SelectedItem},
                {"CommandName", CommandName}
            };
            // The callback runs before GoBackAsync starts, so it receives the item before this
            // page leaves.
            ItemSelectedCallback?.Invoke(SelectedItem);
            await NavigationService.GoBackAsync(navParams);
            SelectedItem = null;
        }
    }
}
