// Stand-in for Prism's page navigation service (Prism.Navigation; package not served here): builds
// pages by their registered names, puts them in place with Xamarin.Forms' own navigation, and tells
// the pages and view models (INavigationAware, IInitialize, IInitializeAsync, IAutoInitialize,
// IDestructible, IActiveAware).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Common;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal class PageNavigationService : INavigationService
    {
        // Pages being popped by GoBackAsync, so the Popped handler leaves them to it.
        static readonly HashSet<Page> PoppingPages = new HashSet<Page>();

        readonly PrismApplicationBase _app;
        readonly Page _page;

        /// <summary>page: the page this service works from; null: whatever page is on top when called.</summary>
        public PageNavigationService(PrismApplicationBase app, Page page)
        {
            _app = app;
            _page = page;
        }

        Page SourcePage => _page ?? PageUtilities.GetCurrentPage(_app.MainPage);

        // The last modal page, else the main page.
        Page TopPage => _app.MainPage?.Navigation.ModalStack.LastOrDefault() ?? _app.MainPage;

        /// <summary>
        /// The path is split only on '/', so a query string such as 'Page?id=1' stays in the page
        /// name and fails the lookup here, unlike Prism, which moves it into the parameters. Pages
        /// are also always moved without animation, where Prism animates unless told not to.
        /// </summary>
        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null)
        {
            try
            {
                var navigationParameters = NavigationParameters.For(parameters, NavigationMode.New);
                string[] segments = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (segments.Length == 0)
                {
                    throw new ArgumentException("No page named in the navigation path.", nameof(name));
                }
                Page source = SourcePage;
                if (name.StartsWith("/") || source == null)
                {
                    await ReplaceMainPageAsync(segments, navigationParameters);
                    return new NavigationResult { Success = true };
                }
                NavigationPage navigationPage = useModalNavigation == true ? null : FindNavigationPage(source, 0);
                if (navigationPage == null || typeof(NavigationPage).IsAssignableFrom(GetPageType(segments[0])))
                {
                    await PushModalAsync(segments, navigationParameters);
                }
                else
                {
                    await PushAsync(navigationPage, segments, navigationParameters);
                }
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                // Prism returns failures rather than throwing; the app never reads them, so say it here.
                Console.Error.WriteLine($"Navigation to '{name}' failed: {ex}");
                return new NavigationResult { Exception = ex };
            }
        }

        /// <summary>
        /// No page or view model is asked first here: Prism checks IConfirmNavigation and
        /// IConfirmNavigationAsync before leaving a page, and this stub does not, whether going
        /// back or navigating.
        /// </summary>
        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null)
        {
            try
            {
                var navigationParameters = NavigationParameters.For(parameters, NavigationMode.Back);
                Page source = SourcePage ?? throw new InvalidOperationException("There is no page to go back from.");
                NavigationPage navigationPage = FindNavigationPage(source, 2);
                if (navigationPage != null)
                {
                    Page leaving = navigationPage.CurrentPage;
                    PoppingPages.Add(leaving);
                    try
                    {
                        await navigationPage.PopAsync(false);
                    }
                    finally
                    {
                        PoppingPages.Remove(leaving);
                    }
                    NavigatedFrom(leaving, navigationParameters);
                    NavigatedTo(navigationPage.CurrentPage, navigationParameters);
                    Destroy(leaving);
                }
                else
                {
                    Page modal = _app.MainPage?.Navigation.ModalStack.LastOrDefault();
                    if (modal == null || !IsWithin(source, modal))
                    {
                        throw new InvalidOperationException("There is no page to go back to.");
                    }
                    await _app.MainPage.Navigation.PopModalAsync(false);
                    NavigatedFrom(modal, navigationParameters);
                    NavigatedTo(TopPage, navigationParameters);
                    Destroy(modal);
                }
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Going back failed: {ex}");
                return new NavigationResult { Exception = ex };
            }
        }

        async Task ReplaceMainPageAsync(string[] segments, INavigationParameters parameters)
        {
            Page page = await BuildPageAsync(segments);
            await InitializeAsync(page, parameters);
            Page oldMainPage = _app.MainPage;
            Page oldTop = TopPage;
            var oldModals = new List<Page>();
            while (oldMainPage != null && oldMainPage.Navigation.ModalStack.Count > 0)
            {
                oldModals.Add(await oldMainPage.Navigation.PopModalAsync(false));
            }
            _app.MainPage = page;
            if (oldTop != null)
            {
                NavigatedFrom(oldTop, parameters);
            }
            NavigatedTo(page, parameters);
            oldModals.ForEach(Destroy);
            if (oldMainPage != null)
            {
                Destroy(oldMainPage);
            }
        }

        async Task PushModalAsync(string[] segments, INavigationParameters parameters)
        {
            Page page = await BuildPageAsync(segments);
            await InitializeAsync(page, parameters);
            Page covered = TopPage;
            await _app.MainPage.Navigation.PushModalAsync(page, false);
            NavigatedFrom(covered, parameters);
            NavigatedTo(page, parameters);
        }

        async Task PushAsync(NavigationPage navigationPage, string[] segments, INavigationParameters parameters)
        {
            Page covered = navigationPage.CurrentPage;
            var pages = new List<Page>();
            foreach (string segment in segments)
            {
                Page page = CreatePage(segment);
                await InitializeAsync(page, parameters);
                await navigationPage.PushAsync(page, false);
                pages.Add(page);
            }
            NavigatedFrom(covered, parameters);
            pages.ForEach(page => NavigatedTo(page, parameters));
        }

        /// <summary>One page, or a NavigationPage holding the pages named after it (first at the bottom).</summary>
        async Task<Page> BuildPageAsync(string[] segments)
        {
            Page page = CreatePage(segments[0]);
            if (segments.Length > 1)
            {
                if (!(page is NavigationPage navigationPage))
                {
                    throw new NotSupportedException($"Only a NavigationPage can hold the pages after '{segments[0]}'.");
                }
                foreach (string segment in segments.Skip(1))
                {
                    await navigationPage.PushAsync(CreatePage(segment), false);
                }
            }
            return page;
        }

        Type GetPageType(string name) =>
            _app.GetPageType(name) ?? throw new ArgumentException($"No page is registered for navigation as '{name}'.");

        Page CreatePage(string name)
        {
            Page page = _app.CreatePage(GetPageType(name));
            Prepare(page);
            return page;
        }

        /// <summary>
        /// Gives the page (and the pages it holds, such as a TabbedPage's tabs) a view model unless its
        /// XAML already said whether to, and starts watching NavigationPage pops and tab changes.
        /// </summary>
        static void Prepare(Page page)
        {
            if (!page.IsSet(ViewModelLocator.AutowireViewModelProperty))
            {
                ViewModelLocator.SetAutowireViewModel(page, true);
            }
            foreach (Page child in ChildPages(page))
            {
                Prepare(child);
            }
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Popped += OnPopped;
            }
            if (page is TabbedPage tabbedPage)
            {
                tabbedPage.CurrentPageChanged += (sender, e) => UpdateActiveTab(tabbedPage);
                UpdateActiveTab(tabbedPage);
            }
        }

        /// <summary>A pop not made by GoBackAsync (the page's own code, the back button): told as a Back.</summary>
        static void OnPopped(object sender, NavigationEventArgs e)
        {
            if (PoppingPages.Contains(e.Page))
            {
                return;
            }
            var parameters = NavigationParameters.For(null, NavigationMode.Back);
            NavigatedFrom(e.Page, parameters);
            NavigatedTo(((NavigationPage)sender).CurrentPage, parameters);
            Destroy(e.Page);
        }

        static void UpdateActiveTab(TabbedPage tabbedPage)
        {
            foreach (Page child in tabbedPage.Children)
            {
                SetActive(child, child == tabbedPage.CurrentPage);
            }
        }

        static void SetActive(Page page, bool isActive)
        {
            foreach (IActiveAware target in Targets<IActiveAware>(page))
            {
                target.IsActive = isActive;
            }
            if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
            {
                SetActive(navigationPage.CurrentPage, isActive);
            }
        }

        /// <summary>IAutoInitialize, IInitialize, IInitializeAsync: the page first, then the pages it holds.</summary>
        static async Task InitializeAsync(Page page, INavigationParameters parameters)
        {
            foreach (object target in Targets<object>(page))
            {
                if (target is IAutoInitialize)
                {
                    AutoInitialize(target, parameters);
                }
                (target as IInitialize)?.Initialize(parameters);
                if (target is IInitializeAsync initializeAsync)
                {
                    await initializeAsync.InitializeAsync(parameters);
                }
            }
            foreach (Page child in ChildPages(page))
            {
                await InitializeAsync(child, parameters);
            }
        }

        /// <summary>Each parameter goes to the public settable property of the same name (any case) that can hold it.</summary>
        static void AutoInitialize(object target, INavigationParameters parameters)
        {
            PropertyInfo[] properties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var parameter in parameters)
            {
                PropertyInfo property = properties.FirstOrDefault(p =>
                    string.Equals(p.Name, parameter.Key, StringComparison.OrdinalIgnoreCase) && p.GetSetMethod() != null);
                if (property == null)
                {
                    continue;
                }
                bool fits = parameter.Value == null
                    ? !property.PropertyType.IsValueType || Nullable.GetUnderlyingType(property.PropertyType) != null
                    : property.PropertyType.IsInstanceOfType(parameter.Value);
                if (fits)
                {
                    property.SetValue(target, parameter.Value);
                }
            }
        }

        /// <summary>The page, then the page it shows (a NavigationPage's or TabbedPage's current page).</summary>
        static void NavigatedTo(Page page, INavigationParameters parameters)
        {
            foreach (INavigationAware target in Targets<INavigationAware>(page))
            {
                target.OnNavigatedTo(parameters);
            }
            Page current = CurrentChild(page);
            if (current != null)
            {
                NavigatedTo(current, parameters);
            }
        }

        static void NavigatedFrom(Page page, INavigationParameters parameters)
        {
            foreach (INavigationAware target in Targets<INavigationAware>(page))
            {
                target.OnNavigatedFrom(parameters);
            }
            Page current = CurrentChild(page);
            if (current != null)
            {
                NavigatedFrom(current, parameters);
            }
        }

        /// <summary>A page that left for good: the pages it holds, then the page and its view model.</summary>
        static void Destroy(Page page)
        {
            foreach (Page child in ChildPages(page))
            {
                Destroy(child);
            }
            foreach (IDestructible target in Targets<IDestructible>(page))
            {
                target.Destroy();
            }
        }

        /// <summary>The page and its own view model (not one it only inherits from its parent).</summary>
        static IEnumerable<T> Targets<T>(Page page) where T : class
        {
            if (page is T view)
            {
                yield return view;
            }
            object viewModel = page.BindingContext;
            if (viewModel is T target && viewModel != page
                && !(page.Parent is BindableObject parent && ReferenceEquals(parent.BindingContext, viewModel)))
            {
                yield return target;
            }
        }

        static IEnumerable<Page> ChildPages(Page page)
        {
            if (page is NavigationPage navigationPage)
            {
                return navigationPage.Navigation.NavigationStack.ToList();
            }
            if (page is TabbedPage tabbedPage)
            {
                return tabbedPage.Children.ToList();
            }
            return Enumerable.Empty<Page>();
        }

        static Page CurrentChild(Page page) =>
            (page as NavigationPage)?.CurrentPage ?? (page as TabbedPage)?.CurrentPage;

        /// <summary>The nearest NavigationPage holding the page whose stack has at least minDepth pages.</summary>
        static NavigationPage FindNavigationPage(Page page, int minDepth)
        {
            for (Element element = page; element != null; element = element.Parent)
            {
                if (element is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count >= minDepth)
                {
                    return navigationPage;
                }
            }
            return null;
        }

        static bool IsWithin(Page page, Page container)
        {
            for (Element element = page; element != null; element = element.Parent)
            {
                if (element == container)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
