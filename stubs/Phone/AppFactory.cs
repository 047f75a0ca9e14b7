// Stand-in for the app's phone head project (MainActivity / AppDelegate): creates the app with the
// platform's initializer.
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace Phone
{
    public static class AppFactory
    {
        /// <summary>The real app, as a head project creates it. Call on the main thread (PhoneSession.StartAsync does).</summary>
        public static Application Create() => new WelveFen.RALSAVO.App(new PhoneInitializer());
    }

    /// <summary>The platform's registrations: the app's own RegisterTypes covers all it uses, so none here.</summary>
    public class PhoneInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }
    }
}
