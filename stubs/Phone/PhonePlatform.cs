// Stand-in for the phone's Xamarin.Forms platform (what Forms.Init and a renderer provide on a
// device): Device.PlatformServices, system resources, the main thread, timers, animation frames,
// alerts and opened addresses. Pages are "shown" as a renderer would show them: IsPlatformEnabled
// is set and Appearing is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class PhonePlatform
    {
        static readonly object Gate = new object();
        static readonly List<Dialog> PendingDialogs = new List<Dialog>();
        static readonly HashSet<Page> ShownPages = new HashSet<Page>();
        static int _pendingOpens;

        /// <summary>The phone's main thread; everything app-related runs on it.</summary>
        public static MainLoop MainThread { get; private set; }

        /// <summary>Where the phone prints what happens outside a page (addresses opened, errors). Default: the console.</summary>
        public static Action<string> Output { get; set; } = Console.WriteLine;

        /// <summary>Installs the platform once per process; later calls do nothing.</summary>
        public static void Install()
        {
            lock (Gate)
            {
                if (MainThread != null)
                {
                    return;
                }
                HttpWatch.Start();
                var loop = new MainLoop();
                loop.Error += ReportError;
                loop.AfterWork += Render;
                Device.PlatformServices = new PlatformServices(loop);
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlags(new List<string>());
                Device.SetFlowDirection(FlowDirection.LeftToRight);
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                MessagingCenter.Subscribe<Page, AlertArguments>(Gate, Page.AlertSignalName, (page, args) => AddDialog(new Dialog(args)));
                Xamarin.Essentials.Platform.OpenUriHandler = uri => OpenUriAsync(uri);
                MainThread = loop;
            }
        }

        /// <summary>Prints what the app threw on the main thread (on a phone the app would crash).</summary>
        public static void ReportError(Exception ex)
        {
            ex = Unwrap(ex);
            string where = ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Output("! the app threw " + ex.GetType().Name + ": " + ex.Message + (where == null ? "" : Environment.NewLine + "    " + where));
        }

        /// <summary>The exception inside reflection's and tasks' wrappers.</summary>
        public static Exception Unwrap(Exception ex)
        {
            while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            return ex;
        }

        /// <summary>
        /// Waits until the app is idle: the main thread has had nothing to do for the quiet time
        /// (300 ms), no timer but a repeating one is due within 2 s, and no HTTP request or opened
        /// address is in flight. False when still busy after the timeout.
        /// </summary>
        public static async Task<bool> WaitIdleAsync(TimeSpan? timeout = null)
        {
            var quiet = TimeSpan.FromMilliseconds(300);
            var horizon = TimeSpan.FromSeconds(2);
            DateTime end = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(30));
            while (true)
            {
                if (MainThread.IsQuiet(quiet, horizon) && HttpWatch.InFlight == 0 && Volatile.Read(ref _pendingOpens) == 0)
                {
                    return true;
                }
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                await Task.Delay(25);
            }
        }

        /// <summary>The alerts raised and not yet answered, oldest first; they stay pending until answered.</summary>
        public static List<Dialog> TakeDialogs()
        {
            lock (PendingDialogs)
            {
                var dialogs = PendingDialogs.ToList();
                PendingDialogs.Clear();
                return dialogs;
            }
        }

        static void AddDialog(Dialog dialog)
        {
            lock (PendingDialogs)
            {
                PendingDialogs.Add(dialog);
            }
        }

        /// <summary>
        /// Opens an address as the phone's browser would: prints it and, for a loopback address, the
        /// text of the page fetched from it.
        /// </summary>
        public static async Task OpenUriAsync(Uri uri)
        {
            Interlocked.Increment(ref _pendingOpens);
            try
            {
                var lines = new List<string> { "opened: " + uri.AbsoluteUri };
                lines.AddRange(await WebText.FetchAsync(uri));
                Output(string.Join(Environment.NewLine, lines));
            }
            finally
            {
                Interlocked.Decrement(ref _pendingOpens);
            }
        }

        /// <summary>
        /// The renderer's part, after each main-thread work item: the main page and the modal pages
        /// (with the pages they hold) are platform-enabled, which also delivers queued alerts; the
        /// pages that came into sight (the top page and the pages it shows) get Appearing, the ones
        /// gone from sight Disappearing.
        /// </summary>
        static void Render()
        {
            Page mainPage = Application.Current?.MainPage;
            var roots = new List<Page>();
            if (mainPage != null)
            {
                roots.Add(mainPage);
                roots.AddRange(mainPage.Navigation.ModalStack);
            }
            roots.ForEach(Enable);
            var inSight = new List<Page>();
            for (Page page = roots.LastOrDefault(); page != null; page = Screen.InnerPage(page))
            {
                inSight.Add(page);
            }
            foreach (Page gone in ShownPages.Where(page => !inSight.Contains(page)).ToList())
            {
                ShownPages.Remove(gone);
                gone.SendDisappearing();
            }
            foreach (Page page in inSight)
            {
                if (ShownPages.Add(page))
                {
                    page.SendAppearing();
                }
            }
        }

        static void Enable(Page page)
        {
            if (!page.IsPlatformEnabled)
            {
                page.IsPlatformEnabled = true;
            }
            IEnumerable<Page> children = page is NavigationPage navigationPage ? navigationPage.Navigation.NavigationStack
                : page is MultiPage<Page> multiPage ? multiPage.Children
                : Enumerable.Empty<Page>();
            foreach (Page child in children.Where(child => child != null).ToList())
            {
                Enable(child);
            }
        }

        class PlatformServices : IPlatformServices
        {
            readonly MainLoop _loop;

            public PlatformServices(MainLoop loop)
            {
                _loop = loop;
            }

            public bool IsInvokeRequired => !_loop.IsMainThread;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => _loop.Post(action);

            public void StartTimer(TimeSpan interval, Func<bool> callback) => _loop.StartTimer(interval, callback);

            public Ticker CreateTicker() => new LoopTicker(_loop);

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                    return string.Concat(hash.Select(b => b.ToString("x2")));
                }
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => NamedSizes.Get(size);

            public Color GetNamedColor(string name) => Color.Default;

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
                WebText.Http.GetStreamAsync(uri, cancellationToken);

            public IIsolatedStorageFile GetUserStoreForApplication() => FolderStore.ForThisRun;

            public void OpenUriAction(Uri uri) => _ = OpenUriAsync(uri);

            public void QuitApplication() => Output("(the app quit)");

            /// <summary>No renderer measures here: a view asks for its requested size, else a plain one.</summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                double width = view.WidthRequest >= 0 ? view.WidthRequest : 100;
                double height = view.HeightRequest >= 0 ? view.HeightRequest : 40;
                return new SizeRequest(new Size(width, height));
            }
        }

        /// <summary>Animation frames every 16 ms on the main thread while animations run.</summary>
        class LoopTicker : Ticker
        {
            readonly MainLoop _loop;
            int _generation;
            bool _on;

            public LoopTicker(MainLoop loop)
            {
                _loop = loop;
            }

            protected override void EnableTimer()
            {
                if (_on)
                {
                    return;
                }
                _on = true;
                int generation = ++_generation;
                _loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (!_on || generation != _generation)
                    {
                        return false;
                    }
                    SendSignals();
                    return _on && generation == _generation;
                }, repeatsAreWork: true);
            }

            protected override void DisableTimer()
            {
                _on = false;
            }
        }

        class PhoneDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        /// <summary>The platform's own styles (Device.Styles keys), as a phone theme provides them.</summary>
        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var resources = new ResourceDictionary();
                resources[Device.Styles.TitleStyleKey] = LabelStyle(NamedSize.Title);
                resources[Device.Styles.SubtitleStyleKey] = LabelStyle(NamedSize.Subtitle);
                resources[Device.Styles.BodyStyleKey] = LabelStyle(NamedSize.Body);
                resources[Device.Styles.CaptionStyleKey] = LabelStyle(NamedSize.Caption);
                resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Default);
                resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small);
                return resources;
            }

            static Style LabelStyle(NamedSize size) =>
                new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = NamedSizes.Get(size) } } };
        }

        static class NamedSizes
        {
            public static double Get(NamedSize size)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Header: return 14;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Caption: return 12;
                    default: return 14;
                }
            }
        }
    }
}
