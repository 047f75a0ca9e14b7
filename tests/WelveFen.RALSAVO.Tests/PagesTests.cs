using Prism.Ioc;
using WelveFen.RALSAVO.Core;
using Xamarin.Forms;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    [Collection("App")]
    public class PagesTests
    {
        /// <summary>Records the pages the app registers for navigation, with their view models.</summary>
        class PageList : IContainerRegistry
        {
            public Dictionary<string, Type> Pages { get; } = new Dictionary<string, Type>();

            public void Register(Type from, Type to) { }

            public void RegisterSingleton(Type from, Type to) { }

            public void RegisterInstance(Type type, object instance) { }

            public void RegisterForNavigation(Type viewType, Type viewModelType, string name) => Pages[name] = viewModelType;
        }

        [Fact]
        public async Task EveryRegisteredPageOpensByNameWithItsViewModel()
        {
            var registered = new PageList();
            registered.RegisterViews();
            var phone = await Person.StartAppAsync();
            await phone.SignInWithCodeAsync("juan.buyer", "Buyer#123");
            await phone.TapAsync("tap", "My Properties");
            await phone.PickAsync("Sunrise");
            Assert.Equal("PropertyDetailsPage", phone.PageName());

            // Left out: the navigation frame itself, the start that signs another user in, and the
            // pages that show what their caller hands them (their own tests open them that way).
            var handedIn = new[] { "NavigationPage", "DevInitPage", "ItemDetailPage", "DrawerSelectorPage", "ItemFilteredSearchPage" };
            foreach (var page in registered.Pages.Where(p => !handedIn.Contains(p.Key)))
            {
                string printed = await phone.SettledAsync("go " + page.Key);
                Element shown = phone.Screen.Page;
                while (shown.GetType().Name != page.Key && shown.Parent is Page)
                    shown = shown.Parent;
                Assert.True(page.Key == shown.GetType().Name, printed);
                if (page.Value != null)
                    Assert.IsType(page.Value, shown.BindingContext);
                else
                    Assert.All(((shown as TabbedPage)?.Children ?? new List<Page> { (Page)shown }).Where(tab => tab.BindingContext != null), tab => Assert.EndsWith("ViewModel", tab.BindingContext.GetType().Name));
                await phone.SettledAsync("back");
            }
        }
    }
}
