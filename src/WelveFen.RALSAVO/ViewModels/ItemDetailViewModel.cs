/*
 * Shows one item's details, and takes the page title from the item's text when the page
 * initializes.
 */
using WelveFen.RALSAVO.Services.Models;
using Prism.Navigation;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        private Item _item;
        public Item Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }

        public ItemDetailViewModel(INavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Item must already be set when Initialize runs; otherwise reading its text throws.
            Title = Item.Text;
        }
    }
}
