/*
 * Covers the pickers, the sample items list, the device services and the loading overlay. Picker
 * tests type into the search box, read the filtered rows back through Rows, then pick one and
 * check that the page that opened the picker shows the choice. Device-service tests resolve
 * services from the app's Prism container and change static CrossMedia settings, always restoring
 * them in finally blocks because those values outlive the test. The loading tests record modal
 * pushes and slow every HTTP response through SlowNetwork, a DiagnosticListener observer, so the
 * overlay has time to appear.
 */
using System.Diagnostics;
using Phone;
using Plugin.Media;
using Prism.DryIoc;
using Prism.Ioc;
using WelveFen.DeviceServices.Exceptions;
using WelveFen.DeviceServices.Interfaces;
using WelveFen.DeviceServices.Models;
using WelveFen.RALSAVO.ViewModels;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// The pickers (job 28), the items sample (30), the device services (32) and the loading overlay (33).
    /// </summary>
    [Collection("App")]
    public class ToolsJobsTests
    {
        readonly AppFixture _fixture;

        public ToolsJobsTests(AppFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Only list rows count; labels, buttons and the search box are left out.
        /// </summary>
        static IEnumerable<string> Rows(PhoneSession phone) => phone.Screen.Items.Where(i => i.Kind == "item").Select(i => i.Text);

        [Fact]
        public async Task QuestionPickerFiltersAsYouTypeAndReturnsThePick()
        {
            var phone = await Person.StartAppAsync();
            await phone.TapAsync("button", "Log In");
            await phone.TypeAsync("Username", "juan.buyer");
            await phone.TapAsync("button", "Forgot?");
            // "[Select]" is the still-empty question picker on the forgot-password page, and its
            // selector starts with two questions.
            await phone.TapAsync("tap", "[Select]");
            Assert.Equal("DrawerSelectorPage", phone.PageName());
            Assert.Equal(2, Rows(phone).Count());

            await phone.TypeAsync("Search", "CITY");
            // Filtering ignores case, so "CITY" matches the lower-case word in the question.
            Assert.Equal(new[] { "In what city were you born?" }, Rows(phone));
            // A number is also looked for in the text of the items (the question's id here).
            Assert.DoesNotContain("the app threw", await phone.TypeAsync("Search", "3"));
            Assert.Equal(new[] { "In what city were you born?" }, Rows(phone));
            // Clearing the search restores the full list of two.
            await phone.TypeAsync("Search", "");
            Assert.Equal(2, Rows(phone).Count());
            await phone.TypeAsync("Search", "pet");
            // A fragment is enough to pick the row, and the full question then appears back on the
            // page.
            await phone.PickAsync("first pet");

            Assert.Equal("ForgotPasswordPage", phone.PageName());
            phone.Find("tap", "What is the name of your first pet?");
        }

        [Fact]
        public async Task EachSecurityQuestionPickGoesToItsOwnSelectorAndIsLeftOutOfTheOther()
        {
            var phone = await Person.StartAppAsync();
            await phone.SignInWithCodeAsync("juan.buyer", "Buyer#123");
            await phone.SettledAsync("go SecurityPage");
            // Each selector is the item after its label.
            int question1 = phone.Find("label", "Security Question 1") + 1, question2 = phone.Find("label", "Security Question 2") + 1;

            await phone.SettledAsync($"tap {question1}");
            // Five questions at first; once one is taken by the first selector, the second lists
            // only the other four, so both answers can never be the same question.
            Assert.Equal(5, Rows(phone).Count());
            await phone.PickAsync("first pet");
            await phone.SettledAsync($"tap {question2}");
            Assert.Equal(4, Rows(phone).Count());
            Assert.DoesNotContain(Rows(phone), row => row.Contains("first pet"));
            await phone.PickAsync("city");

            Assert.Equal("SecurityPage", phone.PageName());
            // Each selector's item now shows the full question it received.
            Assert.Equal("What is the name of your first pet?", phone.Screen[question1].Text);
            Assert.Equal("In what city were you born?", phone.Screen[question2].Text);
        }

        [Fact]
        public async Task UnitSearchPickerFiltersOnAnyTextOfItsItems()
        {
            var phone = await Person.StartAppAsync();
            await phone.SettledAsync("go FilteredSearchPage");
            await phone.TapAsync("button", "Select project");
            Assert.Equal("ItemFilteredSearchPage", phone.PageName());
            // Without signing in, the project picker still lists four projects.
            Assert.Equal(4, Rows(phone).Count());

            await phone.TypeAsync("Search", "zzz");
            // A search with no match leaves the list empty instead of showing everything.
            Assert.Empty(Rows(phone));
            await phone.TypeAsync("Search", "HEIGHTS");
            // Matching ignores case here too, so "HEIGHTS" finds the single project containing
            // that word.
            Assert.Equal(new[] { "Verde Heights" }, Rows(phone));
            await phone.PickAsync("Verde Heights");

            Assert.Equal("FilteredSearchPage", phone.PageName());
            phone.Find("button", "Verde Heights");
        }

        [Fact]
        public async Task ItemsPageListsOpensAndAddsItems()
        {
            var phone = await Person.StartAppAsync();

            await phone.SettledAsync("go ItemsPage");
            // The sample list starts with six items.
            Assert.Equal(6, phone.Screen.Items.Count(i => i.Kind == "item"));
            await phone.PickAsync("Second item");
            Assert.Equal("ItemDetailPage", phone.PageName());
            Assert.Contains("label: Second item", await phone.ShowAsync());
            await phone.RunAsync("back");

            await phone.TapAsync("button", "Add");
            Assert.Equal("NewItemPage", phone.PageName());
            // The new-item page is pushed as a modal, so Save has to pop it to get back to the
            // list.
            Assert.True(phone.Screen.IsModal);
            // The fields are reached by the Number of the first entry and the first editor on
            // screen, then filled through raw "type" steps.
            await phone.RunAsync($"type {phone.Screen.Items.First(i => i.Kind == "entry").Number} Seventh item");
            await phone.RunAsync($"type {phone.Screen.Items.First(i => i.Kind == "editor").Number} Added on the phone");
            // The toolbar Save returns the rendered list, which must include the new item's text
            // and description joined by " | ".
            string list = await phone.TapAsync("toolbar", "Save");

            Assert.Equal("ItemsPage", phone.PageName());
            Assert.Contains("item: Seventh item | Added on the phone", list);
        }

        static async Task<(PhoneSession Phone, IContainerProvider Container)> StartAsync()
        {
            var phone = await Person.StartAppAsync();
            // The cast to PrismApplication exposes the container from which the device services
            // are resolved.
            return (phone, ((PrismApplication)phone.App).Container);
        }

        [Fact]
        public async Task DeviceServicesTakePickAndAskThroughTheDevice()
        {
            var (_, container) = await StartAsync();
            // A gallery folder under the fixture's data directory holds two images and one video,
            // each a single distinct byte so their contents can be told apart.
            string gallery = Path.Combine(_fixture.DataDirectory, "e4-gallery");
            Directory.CreateDirectory(gallery);
            File.WriteAllBytes(Path.Combine(gallery, "a.png"), new byte[] { 1 });
            File.WriteAllBytes(Path.Combine(gallery, "b.jpg"), new byte[] { 2 });
            File.WriteAllBytes(Path.Combine(gallery, "c.mp4"), new byte[] { 3 });
            // Pointing CrossMedia at this folder makes picks read these files; it is set back to
            // null in finally because the setting is static.
            CrossMedia.GalleryDirectory = gallery;
            try
            {
                var camera = container.Resolve<ICameraService>();
                var photo = await camera.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "e4", Name = "front.jpg" });
                // The photo is saved under the camera directory in the requested subfolder, and
                // its file name begins with the requested name.
                Assert.Equal(Path.Combine(CrossMedia.CameraDirectory, "e4"), Path.GetDirectoryName(photo.Path));
                Assert.StartsWith("front", Path.GetFileName(photo.Path));
                Assert.True(File.Exists(photo.Path));
                var video = await camera.TakeVideoAsync(new StoreVideoOptions { Directory = "e4", SaveToAlbum = true });
                Assert.EndsWith(".mp4", video.Path);
                Assert.True(File.Exists(video.Path));
                // With SaveToAlbum set, the video also gets an album path inside the gallery
                // folder.
                Assert.Equal(gallery, Path.GetDirectoryName(video.AlbumPath));

                var photos = (await container.Resolve<IGalleryService>().PickPhotosAsync(new PickMediaOptions(), new MultiPickerOptions())).ToList();
                // Picking photos returns only the two images, a.png then b.jpg, and leaves the
                // .mp4 out.
                Assert.Equal(new[] { "a.png", "b.jpg" }, photos.Select(p => Path.GetFileName(p.AlbumPath)));
                // The second pick's Path holds byte 2, the content of b.jpg, so the returned file
                // is readable and matches its source.
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(photos[1].Path));

                var permissions = container.Resolve<IPermissionService>();
                // Storage starts Unknown, becomes Granted on request, and stays Granted on the
                // next check.
                Assert.Equal(PermissionStatus.Unknown, await permissions.CheckPermissionStatusAsync(Permission.Storage));
                Assert.Equal(PermissionStatus.Granted, await permissions.RequestPermissionAsync(Permission.Storage));
                Assert.Equal(PermissionStatus.Granted, await permissions.CheckPermissionStatusAsync(Permission.Storage));
            }
            finally
            {
                CrossMedia.GalleryDirectory = null;
            }
        }

        [Fact]
        public async Task DeviceWithoutCameraOrGalleryGetsTheServicesErrors()
        {
            var (_, container) = await StartAsync();
            // Both flags are static, so the finally block sets them back to true for later tests.
            CrossMedia.HasCamera = false;
            CrossMedia.HasGallery = false;
            try
            {
                var camera = container.Resolve<ICameraService>();
                Assert.False(camera.IsCameraAvailable);
                // Without a camera, photo and video both throw CameraException, and the photo
                // message is checked exactly.
                var noPhoto = await Assert.ThrowsAsync<CameraException>(() => camera.TakePhotoAsync(new StoreCameraMediaOptions()));
                Assert.Equal("No camera available.", noPhoto.Message);
                await Assert.ThrowsAsync<CameraException>(() => camera.TakeVideoAsync(new StoreVideoOptions()));

                var gallery = container.Resolve<IGalleryService>();
                // Without a gallery every pick throws PermissionException even with null options,
                // so the permission check must come before the options are used.
                var noPick = await Assert.ThrowsAsync<PermissionException>(() => gallery.PickPhotoAsync(null));
                Assert.Equal("Permission not granted to photos.", noPick.Message);
                await Assert.ThrowsAsync<PermissionException>(() => gallery.PickPhotosAsync(null, null));
                await Assert.ThrowsAsync<PermissionException>(() => gallery.PickVideoAsync());
            }
            finally
            {
                CrossMedia.HasCamera = true;
                CrossMedia.HasGallery = true;
            }
        }

        [Fact]
        public async Task LoadingPageShowsWhileSigningInAndGoesWhenDone()
        {
            var phone = await Person.StartAppAsync();
            var modals = new List<string>();
            // Records every modal push and pop by page type, so the overlay's appearance and
            // removal can be checked in order.
            phone.App.ModalPushed += (sender, e) => modals.Add("+" + e.Modal.GetType().Name);
            phone.App.ModalPopped += (sender, e) => modals.Add("-" + e.Modal.GetType().Name);

            // Slowing each response gives sign-in time for the overlay to appear; Delay is reset
            // in finally because it is static and shared.
            SlowNetwork.Delay = TimeSpan.FromMilliseconds(200);
            try
            {
                await phone.SignInAsync("juan.buyer", "Buyer#123");
            }
            finally
            {
                SlowNetwork.Delay = TimeSpan.Zero;
            }

            // Exactly one push and one pop of LoadingPage: the overlay appears once during sign-in
            // and is gone afterwards.
            Assert.Equal(new[] { "+LoadingPage", "-LoadingPage" }, modals);
            Assert.Equal("OTPValidationPage", phone.PageName());
        }

        [Fact]
        public async Task LoadingPageWaitsAQuarterSecondAndShowsOverTheBusyPage()
        {
            var phone = await Person.StartAppAsync();
            var login = (BaseViewModel)phone.Screen.Page.BindingContext;

            // Busy for only 100 ms, less than the overlay's quarter-second wait, so no LoadingPage
            // may appear and the page stays LoginPage.
            await PhonePlatform.MainThread.InvokeAsync(() => login.IsBusy = true);
            await Task.Delay(100);
            await PhonePlatform.MainThread.InvokeAsync(() => login.IsBusy = false);
            await phone.ShowAsync();
            Assert.Equal("LoginPage", phone.PageName());

            await PhonePlatform.MainThread.InvokeAsync(() => login.IsBusy = true);
            // Left busy, the overlay shows as a modal with the loading image served from the
            // fixture's base address.
            string busy = await phone.ShowAsync();
            Assert.Contains("== LoadingPage (modal)", busy);
            Assert.Contains("image: " + _fixture.BaseUrl + "Asset/image?filename=RALSAVO/Loading/loading.gif", busy);
            await PhonePlatform.MainThread.InvokeAsync(() => login.IsBusy = false);
            await phone.ShowAsync();
            Assert.Equal("LoginPage", phone.PageName());
            // Clearing IsBusy must pop the overlay and leave the modal stack empty.
            Assert.Empty(phone.App.MainPage.Navigation.ModalStack);
        }

        /// <summary>A slow connection: each HTTP response reaches the app this much later (on the network's thread, not the main one).</summary>
        sealed class SlowNetwork : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            /// <summary>
            /// The static constructor runs on first use of Delay and subscribes once to every
            /// DiagnosticListener created in the process.
            /// </summary>
            static SlowNetwork()
            {
                DiagnosticListener.AllListeners.Subscribe(new SlowNetwork());
            }

            /// <summary>
            /// Zero turns the slowdown off; the value is shared by every request in the process.
            /// </summary>
            public static TimeSpan Delay { get; set; }

            public void OnNext(DiagnosticListener listener)
            {
                // Only the HTTP handler's listener is observed; other diagnostic sources are
                // ignored.
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                // Sleeping on the Stop event holds up the thread that raised it, which adds the
                // delay without touching the app's HTTP code.
                if (value.Key == "System.Net.Http.HttpRequestOut.Stop" && Delay > TimeSpan.Zero)
                    Thread.Sleep(Delay);
            }

            /// <summary>
            /// Completion and errors from the listeners need no handling.
            /// </summary>
            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
