// Stand-in for the Xamarin.Essentials package: Browser and Launcher hand the address to
// Platform.OpenUriHandler (the phone stand-in), or print it when none is set.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) =>
            Platform.OpenUri("browser", uri);
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri) =>
            Platform.OpenUri("launcher", uri);
    }
}
