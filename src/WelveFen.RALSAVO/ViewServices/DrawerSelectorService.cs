/*
 * Packs the caller's settings into Prism navigation parameters and opens DrawerSelectorPage with
 * them. Callers set the properties first and then call Navigate. Any property left unset is sent
 * as null, except ViewType, which defaults to NameView.
 */
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;

namespace WelveFen.RALSAVO.ViewServices
{
    public class DrawerSelectorService
    {
        private INavigationService _navigationService;

        public string CommandName { get; set; }
        public object ItemSource { get; set; }
        public ViewType ViewType { get; set; } = ViewType.NameView;
        public string Title { get; set; }
        public Action<object> ItemSelectedCallback { get; set; }

        public DrawerSelectorService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public async Task<INavigationResult> Navigate()
        {
            // The keys are plain strings, so renaming one means changing it wherever the page
            // reads it as well.
            var navParams = new NavigationParameters();
            navParams.Add("ItemSource", ItemSource);
            navParams.Add("CommandName", CommandName);
            navParams.Add("ViewType", ViewType);
            navParams.Add("Title", Title);
            navParams.Add("ItemSelectedCallback", ItemSelectedCallback);
            return await _navigationService.NavigateAsync(nameof(Views.DrawerSelectorPage), navParams);
        }
    }
}
