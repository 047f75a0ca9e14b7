// Part of the phone stand-in: a person using the app. Starts the app as a phone does, runs
// commands (type, enter, tap, pick, scroll, back, go, wait, show, quit), and after each one, once
// the app is idle, prints the current page and answers the alerts the app raised.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Phone
{
    public sealed class PhoneSession
    {
        public const string Help = "commands: type N text | enter N | tap N | pick N [K] | scroll N | back | go PageName | wait [seconds] | show | quit";

        readonly bool _echo;
        readonly object _gate = new object();
        StringBuilder _transcript = new StringBuilder();
        Task<INavigationResult> _navigation;
        bool _ended;

        PhoneSession(bool echo)
        {
            _echo = echo;
        }

        public Application App { get; private set; }

        /// <summary>The page as last printed; command numbers refer to it.</summary>
        public Screen Screen { get; private set; }

        /// <summary>What was printed while the app started.</summary>
        public string StartText { get; private set; }

        /// <summary>Set by quit.</summary>
        public bool Ended => _ended;

        /// <summary>
        /// Installs the platform (once per process), creates the app on the main thread as a phone's
        /// head project does, sends it Start, and prints its first page. echo: also write every line
        /// to the console as it comes.
        /// </summary>
        public static async Task<PhoneSession> StartAsync(Func<Application> createApp, bool echo = false)
        {
            PhonePlatform.Install();
            var session = new PhoneSession(echo);
            PhonePlatform.Output = session.Write;
            session.App = await PhonePlatform.MainThread.InvokeAsync(() =>
            {
                Application app = createApp();
                Application.Current = app;
                return app;
            });
            await PhonePlatform.MainThread.InvokeAsync(() => session.App.SendStart());
            await session.SettleAsync();
            session.StartText = session.TakeTranscript();
            return session;
        }

        /// <summary>Runs one command line and returns what was printed for it.</summary>
        public async Task<string> RunAsync(string line)
        {
            PhonePlatform.Output = Write;
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return TakeTranscript();
            }
            Write("> " + line);
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = words[0].ToLowerInvariant();
            string error;
            if (verb == "quit" || verb == "exit")
            {
                // Quit only marks the session as ended. The app is never sent Sleep, whereas a
                // phone sends it when the user leaves the app.
                _ended = true;
                return TakeTranscript();
            }
            if (verb == "wait")
            {
                double seconds = 1;
                error = words.Length > 1 && !double.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)
                    ? "wait takes a number of seconds" : null;
                if (error == null)
                {
                    await Task.Delay(TimeSpan.FromSeconds(seconds));
                }
            }
            else if (verb == "show")
            {
                error = null;
            }
            else
            {
                _navigation = null;
                error = await PhonePlatform.MainThread.InvokeAsync(() =>
                {
                    try
                    {
                        return Perform(verb, words);
                    }
                    catch (Exception ex)
                    {
                        // An exception from a command's handlers is printed here and the command
                        // counts as carried out, so the session goes on. On a device, an exception
                        // left unhandled on the main thread would end the app instead.
                        PhonePlatform.ReportError(ex);
                        return null;
                    }
                });
            }
            if (error != null)
            {
                Write("? " + error);
                return TakeTranscript();
            }
            await SettleAsync();
            return TakeTranscript();
        }

        /// <summary>Waits for the app to be idle, then prints the page (again after each alert answered, when it changed).</summary>
        public async Task<string> ShowAsync()
        {
            await SettleAsync();
            return TakeTranscript();
        }

        async Task SettleAsync()
        {
            string printed = null;
            while (true)
            {
                if (!await PhonePlatform.WaitIdleAsync())
                {
                    Write("(the app is still busy)");
                }
                ReportNavigation();
                if (await PhonePlatform.MainThread.InvokeAsync(() => Screen.ShowRows(App)))
                {
                    continue;
                }
                Screen = await PhonePlatform.MainThread.InvokeAsync(() => Screen.Read(App));
                string text = await Screen.RenderAsync();
                if (text != printed)
                {
                    Write(text);
                    printed = text;
                }
                List<Dialog> dialogs = PhonePlatform.TakeDialogs();
                if (dialogs.Count == 0 || Ended)
                {
                    return;
                }
                foreach (Dialog dialog in dialogs)
                {
                    Write(dialog + " -> " + dialog.DismissButton);
                    await PhonePlatform.MainThread.InvokeAsync(() => dialog.Dismiss());
                }
            }
        }

        void ReportNavigation()
        {
            Task<INavigationResult> navigation = _navigation;
            if (navigation == null || !navigation.IsCompleted)
            {
                return;
            }
            _navigation = null;
            Exception failure = navigation.IsFaulted ? navigation.Exception : navigation.Result.Exception;
            if (failure != null)
            {
                failure = PhonePlatform.Unwrap(failure);
                Write("! navigation failed: " + failure.GetType().Name + ": " + failure.Message);
            }
        }

        /// <summary>On the main thread: checks the command and starts it; returns an error and does nothing when it is wrong.</summary>
        string Perform(string verb, string[] words)
        {
            switch (verb)
            {
                case "type":
                    return WithItem(words, item => Type(item, words.Length > 2 ? words[2] : ""));
                case "tap":
                    return WithItem(words, Tap);
                case "pick":
                    return WithItem(words, item => Pick(item, words.Length > 2 ? words[2] : null));
                case "enter":
                    return WithItem(words, Enter);
                case "scroll":
                    return WithItem(words, Scroll);
                case "back":
                    return Navigate(navigation => navigation.GoBackAsync());
                case "go":
                    if (words.Length < 2)
                    {
                        return "go needs a page name";
                    }
                    string name = string.Join(" ", words.Skip(1));
                    return Navigate(navigation => navigation.NavigateAsync(name));
                default:
                    return "unknown command '" + verb + "'; " + Help;
            }
        }

        string WithItem(string[] words, Func<ScreenItem, string> action)
        {
            if (words.Length < 2 || !int.TryParse(words[1], out int number))
            {
                return words[0] + " needs an item number";
            }
            ScreenItem item = Screen?[number];
            return item == null ? "there is no item " + number : action(item);
        }

        static string Type(ScreenItem item, string text)
        {
            switch (item.Element)
            {
                case InputView input:
                    if (!input.IsEnabled || input.IsReadOnly)
                    {
                        return item.Kind + " " + item.Number + " does not take text now";
                    }
                    input.Text = input.MaxLength >= 0 && text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
                    return null;
                case DatePicker datePicker:
                    if (!DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date))
                    {
                        return "not a date: " + text;
                    }
                    datePicker.Date = date;
                    return null;
                default:
                    return item.Kind + " " + item.Number + " does not take text";
            }
        }

        static string Tap(ScreenItem item)
        {
            switch (item.Element)
            {
                case Button button:
                    if (!button.IsEnabled)
                    {
                        return "button " + item.Number + " is disabled";
                    }
                    button.SendClicked();
                    return null;
                case ImageButton imageButton:
                    if (!imageButton.IsEnabled)
                    {
                        return "button " + item.Number + " is disabled";
                    }
                    imageButton.SendClicked();
                    return null;
                case CheckBox checkBox:
                    if (!checkBox.IsEnabled)
                    {
                        return "checkbox " + item.Number + " is disabled";
                    }
                    checkBox.IsChecked = !checkBox.IsChecked;
                    return null;
                case ToolbarItem toolbarItem:
                    if (!toolbarItem.IsEnabled)
                    {
                        return "toolbar item " + item.Number + " is disabled";
                    }
                    ((IMenuItemController)toolbarItem).Activate();
                    return null;
                case Page tab when item.Kind == "tab":
                    ((TabbedPage)tab.Parent).CurrentPage = tab;
                    return null;
            }
            if (item.Kind == "item")
            {
                // A tap on an item whose view handles taps itself goes to that view; else it selects the item.
                return item.ItemView != null && FireTap(item.ItemView) ? null : Select(item);
            }
            if (item.Kind == "tap")
            {
                return FireTap((View)item.Element) ? null : "item " + item.Number + " did not take the tap";
            }
            return item.Kind + " " + item.Number + " does nothing when tapped" + (item.Element is InputView ? " (type into it)" : "");
        }

        static bool FireTap(View view)
        {
            if (!view.IsEnabled)
            {
                return false;
            }
            List<TapGestureRecognizer> recognizers = view.GestureRecognizers.OfType<TapGestureRecognizer>()
                .Where(recognizer => recognizer.NumberOfTapsRequired <= 1).ToList();
            recognizers.ForEach(recognizer => recognizer.SendTapped(view));
            return recognizers.Count > 0;
        }

        /// <summary>The keyboard's enter (search) key in an entry, editor or search bar.</summary>
        static string Enter(ScreenItem item)
        {
            switch (item.Element)
            {
                case Entry entry when entry.IsEnabled:
                    entry.SendCompleted();
                    return null;
                case Editor editor when editor.IsEnabled:
                    editor.SendCompleted();
                    return null;
                case SearchBar searchBar when searchBar.IsEnabled:
                    searchBar.OnSearchButtonPressed();
                    return null;
                default:
                    return item.Kind + " " + item.Number + " has no keyboard to press enter on";
            }
        }

        /// <summary>Brings a list row into view, as a finger scrolling the list would.</summary>
        static string Scroll(ScreenItem item)
        {
            if (!(item.Element is ListView listView) || item.Kind != "item")
            {
                return "scroll takes the number of a row in a list";
            }
            Screen.ScrollTo(listView, item.ListIndex);
            return null;
        }

        static string Pick(ScreenItem item, string choice)
        {
            if (item.Kind == "item")
            {
                return Select(item);
            }
            if (item.Element is Picker picker)
            {
                if (!picker.IsEnabled)
                {
                    return "picker " + item.Number + " is disabled";
                }
                if (choice == null || !int.TryParse(choice, out int index) || index < 0 || index >= picker.Items.Count)
                {
                    return "pick " + item.Number + " K needs an option number K from 0 to " + (picker.Items.Count - 1);
                }
                picker.SelectedIndex = index;
                return null;
            }
            return item.Kind + " " + item.Number + " cannot be picked";
        }

        /// <summary>Selects a list item as a finger on it would.</summary>
        static string Select(ScreenItem item)
        {
            switch (item.Element)
            {
                case ListView listView:
                    if (!listView.IsEnabled)
                    {
                        return "list of item " + item.Number + " is disabled";
                    }
                    Cell cell = ((ITemplatedItemsView<Cell>)listView).TemplatedItems[item.ListIndex];
                    listView.NotifyRowTapped(item.ListIndex, cell);
                    return null;
                case CarouselView carousel:
                    // Selecting a carousel item jumps straight to its position. A finger on a real
                    // carousel swipes there instead, and the swipe animates through the items in
                    // between.
                    carousel.Position = item.ListIndex;
                    return null;
                case SelectableItemsView selectable:
                    if (selectable.SelectionMode == SelectionMode.None)
                    {
                        return "the list of item " + item.Number + " does not select items";
                    }
                    selectable.SelectedItem = item.ListItem;
                    return null;
                default:
                    return "item " + item.Number + " cannot be selected";
            }
        }

        /// <summary>Through the app's navigation service (Prism), which works from the page on top.</summary>
        string Navigate(Func<INavigationService, Task<INavigationResult>> navigate)
        {
            _navigation = navigate(((PrismApplicationBase)App).Container.Resolve<INavigationService>());
            return null;
        }

        /// <summary>Prints a line: kept for the command's result, and written to the console at once when echoing.</summary>
        public void Write(string line)
        {
            lock (_gate)
            {
                _transcript.AppendLine(line);
                if (_echo)
                {
                    Console.WriteLine(line);
                }
            }
        }

        string TakeTranscript()
        {
            lock (_gate)
            {
                string text = _transcript.ToString();
                _transcript = new StringBuilder();
                return text;
            }
        }
    }
}
