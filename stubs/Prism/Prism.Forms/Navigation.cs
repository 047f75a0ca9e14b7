// Stand-in for Prism's navigation contracts (Prism.Navigation; package not served here): the
// navigation service, its parameters and result, and the interfaces that pages and view models
// implement to hear about navigation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// "/A/B" replaces the app's main page, "A/B" goes on from this service's page: pushed onto its
        /// NavigationPage, or shown modally when asked, when it has none, or when the path starts
        /// with NavigationPage. Failures are returned, not thrown.
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null);

        /// <summary>Pops this service's page (from its NavigationPage, else its modal).</summary>
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null);
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    internal class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    public enum NavigationMode
    {
        Back,
        New,
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);
        T GetValue<T>(string key);
    }

    public class NavigationParameters : INavigationParameters
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        internal NavigationMode Mode { get; set; } = NavigationMode.New;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        /// <summary>The first value under the key, converted to T; default(T) when the key is absent.</summary>
        public T GetValue<T>(string key)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key == key)
                {
                    return Convert<T>(entry.Value);
                }
            }
            return default;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        static T Convert<T>(object value)
        {
            if (value == null)
            {
                return default;
            }
            if (value is T typed)
            {
                return typed;
            }
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum)
            {
                return (T)Enum.Parse(target, value.ToString());
            }
            return (T)System.Convert.ChangeType(value, target);
        }

        /// <summary>A copy for one navigation, so the caller's object is never changed.</summary>
        internal static NavigationParameters For(INavigationParameters source, NavigationMode mode)
        {
            var copy = new NavigationParameters { Mode = mode };
            if (source != null)
            {
                foreach (var entry in source)
                {
                    copy.Add(entry.Key, entry.Value);
                }
            }
            return copy;
        }
    }

    public static class NavigationParametersExtensions
    {
        /// <summary>New for a page being navigated to, Back for the page uncovered by going back.</summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters) =>
            parameters is NavigationParameters p ? p.Mode : NavigationMode.New;
    }

    public interface INavigationAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    public interface IDestructible
    {
        void Destroy();
    }
}

namespace Prism.AppModel
{
    /// <summary>Marker: navigation parameters are copied to the view model's properties of the same name.</summary>
    public interface IAutoInitialize
    {
    }
}

namespace Prism
{
    /// <summary>Told whether its page is the selected tab of a TabbedPage.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}
