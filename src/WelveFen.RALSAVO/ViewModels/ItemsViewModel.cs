/*
 * Lists items from a data store and routes to the detail and new-item pages. Every arrival on the
 * page reloads the list through LoadItemsCommand, which clears Items and refills it, while IsBusy
 * keeps loads from overlapping. Selecting an item navigates to ItemDetailPage with the item as the
 * "Item" parameter, then resets the selection. Changes to IsActive are raised again as
 * IsActiveChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using Xamarin.Forms;
using Prism.Navigation;
using Prism.Commands;
using Prism;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ItemsViewModel : BaseViewModel, IActiveAware
    {
        private IDataStore<Item> _itemDataStore;
        private bool _isActive;
        public Item _selectedItem;
        private DelegateCommand _addNewCmd;

        public event EventHandler IsActiveChanged;

        public ObservableCollection<Item> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public DelegateCommand AddNewCmd
        {
            get
            {
                return _addNewCmd ?? (_addNewCmd = new DelegateCommand(ExecuteAddNewCmd));
            }
        }

        async void ExecuteAddNewCmd()
        {
            // Opens the new-item page modally inside its own navigation page.
            await NavigationService.NavigateAsync("NavigationPage/NewItemPage", useModalNavigation: true);
        }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value, OnIsActiveChanged);
        }

        public Item SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value, OnSelectedItemChangedAsync);
        }

        public ItemsViewModel(INavigationService navigationService, IDataStore<Item> itemDataStore) : base(navigationService)
        {
            Title = "Home";

            Items = new ObservableCollection<Item>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            _itemDataStore = itemDataStore;
        }

        protected virtual void OnIsActiveChanged() => IsActiveChanged?.Invoke(this, EventArgs.Empty);

        protected virtual async void OnSelectedItemChangedAsync()
        {
            if (SelectedItem == null)
            {
                return;
            }
            var navParams = new NavigationParameters { { "Item", SelectedItem } };
            await NavigationService.NavigateAsync("ItemDetailPage", navParams);
            // Clearing the selection re-enters OnSelectedItemChangedAsync, which returns at the
            // null check, so the same item can be tapped again.
            SelectedItem = null;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            LoadItemsCommand.Execute(null);
        }

        private async Task ExecuteLoadItemsCommand()
        {
            // If a load is already running, this call returns at once, so repeated arrivals never
            // interleave clears and adds.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            try
            {
                Items.Clear();
                // Items is cleared before the fetch, so a fetch that throws leaves the list empty,
                // and the exception goes no further.
                var items = await _itemDataStore.GetItemsAsync(true);
                foreach (var item in items)
                {
                    Items.Add(item);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
