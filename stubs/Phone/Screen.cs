// Part of the phone stand-in: what a person sees of the app's current page, as numbered lines.
// Read it on the main thread (Screen.Read), then turn it into text (RenderAsync), which also
// fetches the text of the web pages shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Phone
{
    public sealed class ScreenItem
    {
        public int Number { get; internal set; }

        /// <summary>label, entry, editor, search, button, checkbox, picker, date, image, tap, item, tab, toolbar, web, busy.</summary>
        public string Kind { get; internal set; }

        public string Text { get; internal set; }

        /// <summary>The element shown (for an item: its list view; for a tab: the tab's page).</summary>
        public Element Element { get; internal set; }

        /// <summary>For a list item: the item, its index and the view built from the item template (if any).</summary>
        public object ListItem { get; internal set; }

        public int ListIndex { get; internal set; }

        public View ItemView { get; internal set; }

        /// <summary>For a web view: the address shown.</summary>
        public Uri Address { get; internal set; }

        public override string ToString() => "[" + Number + "] " + Kind + (string.IsNullOrEmpty(Text) ? "" : ": " + Text);
    }

    public sealed class Screen
    {
        // Views built from a CollectionView's or CarouselView's item template, kept as a renderer keeps them.
        static readonly ConditionalWeakTable<ItemsView, List<RealizedItem>> RealizedItems = new ConditionalWeakTable<ItemsView, List<RealizedItem>>();

        // The rows of each ListView in view, as its renderer would show them on a phone screen.
        static readonly ConditionalWeakTable<ListView, ListViewport> Viewports = new ConditionalWeakTable<ListView, ListViewport>();

        /// <summary>How many rows of a list a phone screen shows at once.</summary>
        public const int RowsOnScreen = 8;

        readonly HashSet<Element> _visited = new HashSet<Element>();

        Screen(Page page, bool modal)
        {
            Page = page;
            IsModal = modal;
        }

        /// <summary>The page shown: the top modal page, else the main page, followed through NavigationPages and TabbedPages.</summary>
        public Page Page { get; }

        public bool IsModal { get; }

        public List<ScreenItem> Items { get; } = new List<ScreenItem>();

        public ScreenItem this[int number] => Items.FirstOrDefault(item => item.Number == number);

        /// <summary>Reads the app's current page. Call on the main thread.</summary>
        public static Screen Read(Application app)
        {
            Page root = app?.MainPage;
            Page modal = root?.Navigation.ModalStack.LastOrDefault();
            var screen = new Screen(CurrentPage(modal ?? root), modal != null);
            if (screen.Page != null)
            {
                screen.ReadPage();
            }
            return screen;
        }

        /// <summary>Follows NavigationPages and TabbedPages to the page they show.</summary>
        public static Page CurrentPage(Page page)
        {
            while (InnerPage(page) != null)
            {
                page = InnerPage(page);
            }
            return page;
        }

        /// <summary>The page a NavigationPage or TabbedPage shows; null for other pages.</summary>
        public static Page InnerPage(Page page) =>
            (page as NavigationPage)?.CurrentPage ?? (page as MultiPage<Page>)?.CurrentPage;

        /// <summary>The screen as text: a header line, then one line per item (web views with their page's text).</summary>
        public async Task<string> RenderAsync()
        {
            var text = new StringBuilder();
            if (Page == null)
            {
                text.Append("== (no page)");
                return text.ToString();
            }
            text.Append("== ").Append(Page.GetType().Name);
            if (!string.IsNullOrEmpty(Page.Title))
            {
                text.Append(": ").Append(Page.Title);
            }
            if (IsModal)
            {
                text.Append(" (modal)");
            }
            foreach (ScreenItem item in Items)
            {
                text.AppendLine().Append(item);
                IEnumerable<string> lines = item.Address != null ? await WebText.FetchAsync(item.Address)
                    : Enumerable.Empty<string>();
                foreach (string line in lines)
                {
                    text.AppendLine().Append(line);
                }
            }
            return text.ToString();
        }

        void ReadPage()
        {
            if (NavigationPage.GetTitleView(Page) is View titleView)
            {
                Walk(titleView, false);
            }
            Walk(Page, false);
            var pages = new List<Page>();
            for (Element element = Page; element is Page page; element = element.Parent)
            {
                pages.Add(page);
            }
            foreach (ToolbarItem toolbarItem in pages.SelectMany(page => page.ToolbarItems))
            {
                Add("toolbar", toolbarItem.Text + Disabled(toolbarItem.IsEnabled), toolbarItem);
            }
            TabbedPage tabbedPage = pages.OfType<TabbedPage>().FirstOrDefault();
            if (tabbedPage != null)
            {
                foreach (Page tab in tabbedPage.Children)
                {
                    Add("tab", tab.Title + (tab == tabbedPage.CurrentPage ? " (current)" : ""), tab);
                }
            }
        }

        ScreenItem Add(string kind, string text, Element element)
        {
            var item = new ScreenItem { Number = Items.Count + 1, Kind = kind, Text = text, Element = element };
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Adds the element's line and its children's. Inside a tappable view, labels and images are
        /// part of the tappable's line and are not listed again.
        /// </summary>
        void Walk(Element element, bool inTappable)
        {
            if (!_visited.Add(element) || (element is VisualElement visual && !IsShown(visual)))
            {
                return;
            }
            if (element is View view && IsTappable(view))
            {
                Add("tap", Summary(view), view);
                WalkChildren(view, true);
                return;
            }
            switch (element)
            {
                case Label label:
                    string labelText = LabelText(label);
                    if (!inTappable && !string.IsNullOrWhiteSpace(labelText))
                    {
                        Add("label", labelText, label);
                    }
                    return;
                case Image image:
                    if (!inTappable && image.Source != null)
                    {
                        Add("image", SourceText(image.Source), image);
                    }
                    return;
                case Entry entry:
                    Add("entry", InputText(entry.Placeholder, entry.Text, entry.IsPassword, entry.IsEnabled && !entry.IsReadOnly), entry);
                    return;
                case Editor editor:
                    Add("editor", InputText(editor.Placeholder, editor.Text, false, editor.IsEnabled && !editor.IsReadOnly), editor);
                    return;
                case SearchBar searchBar:
                    Add("search", InputText(searchBar.Placeholder, searchBar.Text, false, searchBar.IsEnabled && !searchBar.IsReadOnly), searchBar);
                    return;
                case Button button:
                    Add("button", button.Text + Disabled(button.IsEnabled), button);
                    return;
                case ImageButton imageButton:
                    Add("button", "(image " + SourceText(imageButton.Source) + ")" + Disabled(imageButton.IsEnabled), imageButton);
                    return;
                case CheckBox checkBox:
                    Add("checkbox", Check(checkBox.IsChecked) + NearbyText(checkBox) + Disabled(checkBox.IsEnabled), checkBox);
                    return;
                case Picker picker:
                    string options = string.Join(" | ", picker.Items.Select((option, index) => index + ":" + option));
                    Add("picker", Quote(picker.Title) + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "(none)")
                        + "  (options " + options + ")" + Disabled(picker.IsEnabled), picker);
                    return;
                case DatePicker datePicker:
                    Add("date", datePicker.Date.ToString("yyyy-MM-dd") + Disabled(datePicker.IsEnabled), datePicker);
                    return;
                case WebView webView:
                    ScreenItem webItem = Add("web", "", webView);
                    if (webView.Source is UrlWebViewSource urlSource && Uri.TryCreate(urlSource.Url, UriKind.Absolute, out Uri address))
                    {
                        webItem.Text = address.AbsoluteUri;
                        webItem.Address = address;
                    }
                    else
                    {
                        webItem.Text = (webView.Source as UrlWebViewSource)?.Url ?? "(nothing)";
                    }
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Add("busy", "", indicator);
                    }
                    return;
                case ListView listView:
                    ReadListView(listView);
                    return;
                case ItemsView itemsView:
                    ReadItemsView(itemsView);
                    return;
            }
            WalkChildren(element, inTappable);
        }

        void WalkChildren(Element element, bool inTappable)
        {
            foreach (Element child in element.LogicalChildren.ToList())
            {
                if (child is VisualElement)
                {
                    Walk(child, inTappable);
                }
            }
        }

        void ReadListView(ListView listView)
        {
            if (listView.Header is View header)
            {
                Walk(header, false);
            }
            var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            for (int index = 0; index < cells.Count; index++)
            {
                Cell cell = cells[index];
                object item = cell.BindingContext;
                View view = (cell as ViewCell)?.View;
                // Any cell other than a ViewCell is shown by its item's ToString() in this stub,
                // unlike a device, where a TextCell or ImageCell shows its own Text and Detail.
                string text = view != null ? Summary(view) : item?.ToString();
                if (view != null && !IsShown(view))
                {
                    continue;
                }
                bool selected = listView.SelectedItem != null && Equals(listView.SelectedItem, item);
                AddListItem(listView, item, index, view, text + (selected ? " (selected)" : ""));
            }
            if (listView.Footer is View footer)
            {
                Walk(footer, false);
            }
        }

        void ReadItemsView(ItemsView itemsView)
        {
            List<object> items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            List<RealizedItem> realized = Realize(itemsView, items);
            for (int index = 0; index < items.Count; index++)
            {
                object item = items[index];
                View view = realized[index].View;
                if (view != null && !IsShown(view))
                {
                    continue;
                }
                string text = view != null ? Summary(view) : item?.ToString();
                string mark = itemsView is CarouselView carousel ? (carousel.Position == index ? " (current)" : "")
                    : itemsView is SelectableItemsView selectable && Equals(selectable.SelectedItem, item) ? " (selected)"
                    : "";
                AddListItem(itemsView, item, index, view, text + mark);
            }
        }

        void AddListItem(Element owner, object item, int index, View view, string text)
        {
            ScreenItem screenItem = Add("item", text, owner);
            screenItem.ListItem = item;
            screenItem.ListIndex = index;
            screenItem.ItemView = view;
            if (view != null)
            {
                // Buttons, entries and the like inside the item get lines of their own.
                _visited.Add(view);
                WalkChildren(view, true);
            }
        }

        /// <summary>
        /// The views for the items, as a renderer builds them: from the item template (or the one its
        /// DataTemplateSelector picks), with the item as binding context, as logical children of the
        /// items view. Views already built for the same item and template are kept.
        /// </summary>
        static List<RealizedItem> Realize(ItemsView itemsView, List<object> items)
        {
            // Every item in ItemsSource gets its view built on each read. On a device,
            // CollectionView and CarouselView build views only for the items near the visible
            // area.
            List<RealizedItem> old = RealizedItems.GetValue(itemsView, _ =>
            {
                if (itemsView is CarouselView carousel)
                {
                    carousel.ScrollToRequested += (sender, e) => ScrollCarousel(carousel, e);
                }
                return new List<RealizedItem>();
            });
            var current = new List<RealizedItem>();
            foreach (object item in items)
            {
                DataTemplate template = itemsView.ItemTemplate is DataTemplateSelector selector
                    ? selector.SelectTemplate(item, itemsView)
                    : itemsView.ItemTemplate;
                RealizedItem kept = old.FirstOrDefault(r => Equals(r.Item, item) && r.Template == template);
                if (kept != null)
                {
                    old.Remove(kept);
                    current.Add(kept);
                    continue;
                }
                object content = template?.CreateContent();
                View view = content as View ?? (content as ViewCell)?.View;
                if (view != null)
                {
                    view.BindingContext = item;
                    itemsView.AddLogicalChild(view);
                }
                current.Add(new RealizedItem { Item = item, Template = template, View = view });
            }
            foreach (RealizedItem gone in old.Where(r => r.View != null))
            {
                itemsView.RemoveLogicalChild(gone.View);
            }
            old.Clear();
            old.AddRange(current);
            return current;
        }

        /// <summary>What a carousel's renderer does with CarouselView.ScrollTo: shows that item.</summary>
        static void ScrollCarousel(CarouselView carousel, ScrollToRequestEventArgs e)
        {
            // Only Position changes here. The requested ScrollToPosition and the Animate flag are
            // ignored, while a device's carousel would honour them when it scrolls.
            int index = e.Mode == ScrollToMode.Position ? e.Index
                : carousel.ItemsSource?.Cast<object>().ToList().IndexOf(e.Item) ?? -1;
            if (index >= 0)
            {
                carousel.Position = index;
            }
        }

        class RealizedItem
        {
            public object Item;
            public DataTemplate Template;
            public View View;
        }

        /// <summary>
        /// The renderer's part for lists on the current page: the rows in view (RowsOnScreen rows from
        /// the list's scroll position) that were not in view before get ItemAppearing, the ones that
        /// left it ItemDisappearing. Returns whether any row came into view. Call on the main thread.
        /// </summary>
        public static bool ShowRows(Application app)
        {
            Page root = app?.MainPage;
            Page page = CurrentPage(root?.Navigation.ModalStack.LastOrDefault() ?? root);
            var listViews = new List<ListView>();
            if (page != null)
            {
                FindListViews(page, listViews);
            }
            bool appeared = false;
            foreach (ListView listView in listViews)
            {
                ListViewport viewport = Viewports.GetValue(listView, _ => new ListViewport());
                if (viewport.Source != listView.ItemsSource)
                {
                    viewport.Source = listView.ItemsSource;
                    viewport.First = 0;
                }
                var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
                List<object> items = Enumerable.Range(0, cells.Count).Select(index => cells[index].BindingContext).ToList();
                // The window is kept inside the list. For example, with 5 rows First becomes 0 and
                // all 5 rows are in view; with 30 rows and First 25 it becomes 22, showing rows 22
                // to 29.
                viewport.First = Math.Max(0, Math.Min(viewport.First, items.Count - RowsOnScreen));
                var inView = new HashSet<object>(items.Skip(viewport.First).Take(RowsOnScreen), ReferenceEqualityComparer.Instance);
                foreach (object gone in viewport.InView.Where(item => !inView.Contains(item)).ToList())
                {
                    viewport.InView.Remove(gone);
                    int index = items.FindIndex(item => ReferenceEquals(item, gone));
                    if (index >= 0)
                    {
                        listView.SendCellDisappearing(cells[index]);
                    }
                }
                for (int index = viewport.First; index < Math.Min(items.Count, viewport.First + RowsOnScreen); index++)
                {
                    if (viewport.InView.Add(items[index]))
                    {
                        listView.SendCellAppearing(cells[index]);
                        appeared = true;
                    }
                }
            }
            return appeared;
        }

        /// <summary>Scrolls the list so that the row is the last one in view (ItemAppearing follows with ShowRows).</summary>
        public static void ScrollTo(ListView listView, int index)
        {
            // This always puts the row at the bottom of the 8-row window, so index 20 gives rows
            // 13 to 20 and index 3 gives rows 0 to 7. On a device, ListView.ScrollTo places the
            // row by its ScrollToPosition argument: start, center, end or just visible.
            Viewports.GetValue(listView, _ => new ListViewport()).First = Math.Max(0, index - RowsOnScreen + 1);
        }

        static void FindListViews(Element element, List<ListView> listViews)
        {
            if (element is VisualElement visual && !IsShown(visual))
            {
                return;
            }
            if (element is ListView listView)
            {
                listViews.Add(listView);
                return;
            }
            foreach (Element child in element.LogicalChildren)
            {
                FindListViews(child, listViews);
            }
        }

        class ListViewport
        {
            public object Source;
            public int First;
            public HashSet<object> InView = new HashSet<object>(ReferenceEqualityComparer.Instance);
        }

        /// <summary>Shown: visible, not fully transparent, and not moved out of its own place.</summary>
        static bool IsShown(VisualElement element)
        {
            if (!element.IsVisible || element.Opacity <= 0)
            {
                return false;
            }
            double height = element.Height > 0 ? element.Height : element.HeightRequest;
            double width = element.Width > 0 ? element.Width : element.WidthRequest;
            // In this stub an element moved by at least its own width or height counts as hidden.
            // On a device a translated element stays visible wherever it still lands on screen,
            // and parent clipping decides the rest.
            return !(height > 0 && Math.Abs(element.TranslationY) >= height) && !(width > 0 && Math.Abs(element.TranslationX) >= width);
        }

        static bool IsTappable(View view) =>
            !(view is Button || view is ImageButton || view is InputView || view is Picker || view is CheckBox)
            && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        /// <summary>What a person sees of a view: its labels' texts, else its images.</summary>
        static string Summary(View view)
        {
            var texts = new List<string>();
            var images = new List<string>();
            Collect(view, texts, images);
            return texts.Count > 0 ? string.Join(" | ", texts)
                : images.Count > 0 ? "(image " + string.Join(", ", images) + ")"
                : "(" + view.GetType().Name + ")";
        }

        static void Collect(Element element, List<string> texts, List<string> images)
        {
            if (element is VisualElement visual && !IsShown(visual))
            {
                return;
            }
            if (element is Label label)
            {
                string text = LabelText(label);
                if (!string.IsNullOrWhiteSpace(text))
                {
                    texts.Add(text);
                }
                return;
            }
            if (element is Image image && image.Source != null)
            {
                images.Add(SourceText(image.Source));
                return;
            }
            foreach (Element child in element.LogicalChildren)
            {
                Collect(child, texts, images);
            }
        }

        /// <summary>The text of the first label after the control among its parent's children.</summary>
        static string NearbyText(View view)
        {
            if (!(view.Parent is Element parent))
            {
                return "";
            }
            List<Element> siblings = parent.LogicalChildren.ToList();
            Label label = siblings.Skip(siblings.IndexOf(view) + 1).OfType<Label>().FirstOrDefault(IsShown);
            string text = label == null ? null : LabelText(label);
            return string.IsNullOrWhiteSpace(text) ? "" : " " + text;
        }

        static string LabelText(Label label)
        {
            string text = label.FormattedText != null
                ? string.Concat(label.FormattedText.Spans.Select(span => span.Text))
                : label.Text;
            return text?.Replace("\r\n", " / ").Replace("\n", " / ").Trim();
        }

        static string InputText(string placeholder, string text, bool isPassword, bool enabled) =>
            (Quote(placeholder) + (isPassword ? new string('*', (text ?? "").Length) : text ?? "")).Trim() + Disabled(enabled);

        static string Quote(string text) => string.IsNullOrEmpty(text) ? "" : "\"" + text + "\" ";

        static string Check(bool isChecked) => isChecked ? "[x]" : "[ ]";

        static string Disabled(bool enabled) => enabled ? "" : " (disabled)";

        static string SourceText(ImageSource source)
        {
            switch (source)
            {
                case UriImageSource uri: return uri.Uri?.ToString() ?? "(no address)";
                case FileImageSource file: return file.File;
                default: return source?.GetType().Name ?? "(none)";
            }
        }
    }
}
