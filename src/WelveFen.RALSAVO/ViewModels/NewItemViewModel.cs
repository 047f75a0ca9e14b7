/*
 * Lets the user fill in a new Item, then either saves it to the injected data store and returns,
 * or returns without saving. Both commands are created on first access and reused after that.
 */
using System;
using Prism.Commands;
using Prism.Navigation;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Interfaces;

namespace WelveFen.RALSAVO.ViewModels
{
    public class NewItemViewModel : BaseViewModel
    {
        private Item _item;

        public DelegateCommand AddCmd => _addCmd ?? (_addCmd = new DelegateCommand(ExecuteAddCmd));

        IDataStore<Item> _itemDataStore;

        private DelegateCommand _addCmd;
        private DelegateCommand _cancelCmd;

        public DelegateCommand CancelCmd => _cancelCmd ?? (_cancelCmd = new DelegateCommand(ExecuteCancelCmd));

        public Item Item
        {
            get => _item;

            set
            {
                SetProperty(ref _item, value);
            }
        }
        public NewItemViewModel(INavigationService navigationService, IDataStore<Item> itemDataStore)
         : base(navigationService)
        {
            Title = "New Item";
            _itemDataStore = itemDataStore;
            Item = new Item();
        }

        /// <summary>
        /// GoBackAsync runs only after AddItemAsync completes, and there is no catch, so if the
        /// store throws, the page is not popped.
        /// </summary>
        public async void ExecuteAddCmd()
        {
            await _itemDataStore.AddItemAsync(Item);
            await NavigationService.GoBackAsync();
        }
        public async void ExecuteCancelCmd()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
