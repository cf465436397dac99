// The stand-in phone (a stand-in for the Android head and device): the text screen, i.e. which page
// is shown and the numbered list of what a person sees and can touch on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Input;
using AiForms.Effects;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Host
{
    /// <summary>One numbered line of the screen.</summary>
    public sealed class Item
    {
        internal Action Tap;
        internal Action<string> Type;
        internal Action<int> Pick;
        internal Action<DateTime> Date;

        internal Item(int number, string kind, string text)
        {
            Number = number;
            Kind = kind;
            Text = text;
        }

        public int Number { get; }

        public string Kind { get; }

        public string Text { get; }

        public override string ToString() => $"{Number}. [{Kind}] {Text}".TrimEnd();
    }

    static class Screen
    {
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static readonly Regex Link = new Regex("<a\\b[^>]*?\\bhref\\s*=\\s*([\"'])(.*?)\\1[^>]*>(.*?)</a\\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex Tag = new Regex("<[^>]*>");
        static readonly Regex Space = new Regex("\\s+");

        /// <summary>The page on top: a modal page, else the main page; inside it the flyout when shown, else the detail's current page.</summary>
        public static Page Shown(Application app)
        {
            var main = app?.MainPage;
            return main == null ? null : Leaf(main.Navigation.ModalStack.LastOrDefault() ?? main);
        }

        static Page Leaf(Page page)
        {
            switch (page)
            {
                case FlyoutPage flyout:
                    var inner = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                    return inner == null ? page : Leaf(inner);
                case NavigationPage navigation:
                    return navigation.CurrentPage == null ? page : Leaf(navigation.CurrentPage);
                default:
                    return page;
            }
        }

        /// <summary>Every page the app holds: the main page, its flyout, detail and navigation stacks, and the modal pages.</summary>
        public static IEnumerable<Page> AllPages(Application app)
        {
            var main = app?.MainPage;
            if (main == null)
                return Enumerable.Empty<Page>();
            return new[] { main }.Concat(main.Navigation.ModalStack).SelectMany(Tree);
        }

        static IEnumerable<Page> Tree(Page page)
        {
            var children = page is FlyoutPage flyout ? new[] { flyout.Flyout, flyout.Detail }
                : page is NavigationPage navigation ? navigation.Pages
                : Enumerable.Empty<Page>();
            return new[] { page }.Concat(children.Where(p => p != null).SelectMany(Tree));
        }

        public static List<Item> Items(Page page)
        {
            var walker = new Walker();
            if (page != null)
                walker.Walk(page, false);
            return walker.Items;
        }

        sealed class Walker
        {
            public readonly List<Item> Items = new List<Item>();

            Item Add(string kind, string text)
            {
                var item = new Item(Items.Count + 1, kind, text);
                Items.Add(item);
                return item;
            }

            /// <summary>inner: inside a tappable container or row, whose text already holds the labels.</summary>
            public void Walk(Element element, bool inner)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                if (element is View view && AddTappable(view))
                {
                    WalkChildren(view, true);
                    return;
                }
                switch (element)
                {
                    case Label label:
                        if (!inner && LabelText(label).Length > 0)
                            Add("label", LabelText(label));
                        if (label is Forms9Patch.Label html && !string.IsNullOrEmpty(html.HtmlText))
                        {
                            foreach (Match link in Link.Matches(html.HtmlText))
                            {
                                var href = WebUtility.HtmlDecode(link.Groups[2].Value);
                                Add("link", HtmlText(link.Groups[3].Value) + " -> " + href).Tap = () => html.SendActionTagTapped(href);
                            }
                        }
                        return;
                    case Button button:
                        // A tap calls SendClicked only, which runs the button's Command and raises
                        // Clicked, but, unlike a touch on an Android button, raises no Pressed or
                        // Released.
                        Add("button", Flat(button.Text).Length > 0 ? Flat(button.Text) : ImageName(button.ImageSource)).Tap = button.SendClicked;
                        return;
                    case Entry entry:
                        // Typing sets the whole Text at once, so TextChanged fires once with the
                        // full value, not once per key as on a device, and Completed is not
                        // raised; a password entry shows one asterisk per character.
                        Add("entry", Quoted(entry.Placeholder, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)).Type = text => entry.Text = text;
                        return;
                    case Editor editor:
                        Add("editor", Quoted(editor.Placeholder, editor.Text)).Type = text => editor.Text = text;
                        return;
                    case Picker picker:
                        var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                        Add("picker", Quoted(picker.Title, selected) + " (" + string.Join(" | ", picker.Items.Select(Flat)) + ")").Pick = index =>
                        {
                            if (index < 0 || index >= picker.Items.Count)
                                throw new ArgumentException($"the picker has items 0..{picker.Items.Count - 1}");
                            // Picking sets SelectedIndex directly, with none of the list dialog an
                            // Android picker opens; an index outside the items throws before
                            // anything changes.
                            picker.SelectedIndex = index;
                        };
                        return;
                    case DatePicker date:
                        Add("date", date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)).Date = value => date.Date = value;
                        return;
                    case CheckBox check:
                        Add("check", check.IsChecked ? "on" : "off").Tap = () => check.IsChecked = !check.IsChecked;
                        return;
                    case Switch toggle:
                        Add("switch", toggle.IsToggled ? "on" : "off").Tap = () => toggle.IsToggled = !toggle.IsToggled;
                        return;
                    case ActivityIndicator spinner:
                        if (spinner.IsRunning)
                            Add("busy", "");
                        return;
                    case WebView web:
                        Add("web", web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource ? "(html)" : "");
                        return;
                    case ListView list:
                        AddRows(list);
                        return;
                    case ItemsView items:
                        AddItems(items);
                        return;
                }
                WalkChildren(element, inner);
            }

            void WalkChildren(Element element, bool inner)
            {
                foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                    Walk(child, inner);
            }

            /// <summary>Adds view as one item when a touch on it does something; false when it does nothing.</summary>
            bool AddTappable(View view)
            {
                if (Untouchable(view))
                    return false;
                if (Equals(view.GetValue(AddDatePicker.OnProperty), true))
                {
                    // The date goes straight to the effect's Command, with none of the date dialog
                    // the AiForms effect opens on a device; the Command runs only when CanExecute
                    // allows it.
                    Add("datepick", TextOf(view)).Date = date => Execute(view.GetValue(AddDatePicker.CommandProperty) as ICommand, date);
                    return true;
                }
                if (Equals(view.GetValue(AddNumberPicker.OnProperty), true))
                {
                    var min = (int)view.GetValue(AddNumberPicker.MinProperty);
                    var max = (int)view.GetValue(AddNumberPicker.MaxProperty);
                    // The picked index counts from min, with no number dialog as on a device: with
                    // min 5 and max 9, index 2 runs the Command with 7, and index 5 throws.
                    Add("numberpick", $"{TextOf(view)} ({min}..{max})".TrimStart()).Pick = index =>
                    {
                        if (index < 0 || min + index > max)
                            throw new ArgumentException($"the number picker has items 0..{max - min}");
                        Execute(view.GetValue(AddNumberPicker.CommandProperty) as ICommand, min + index);
                    };
                    return true;
                }
                var taps = new List<Action>();
                if (Equals(view.GetValue(AddCommand.OnProperty), true) && view.GetValue(AddCommand.CommandProperty) is ICommand command)
                    taps.Add(() => Execute(command, view.GetValue(AddCommand.CommandParameterProperty)));
                // A view with a Command of its own whose tap is drawn natively; one that has a
                // TapGestureRecognizer runs its Command through that.
                var recognizers = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                var commandField = view is Button || recognizers.Count > 0 ? null : view.GetType().GetField("CommandProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                if (commandField?.GetValue(null) is BindableProperty commandProperty && view.GetValue(commandProperty) is ICommand own)
                {
                    var parameterProperty = view.GetType().GetField("CommandParameterProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;
                    taps.Add(() => Execute(own, parameterProperty == null ? null : view.GetValue(parameterProperty)));
                }
                foreach (var recognizer in recognizers)
                    taps.Add(() => recognizer.SendTapped(view));
                if (taps.Count == 0)
                    return false;
                Add("tap", TextOf(view)).Tap = () => taps.ForEach(tap => tap());
                return true;
            }

            // ListView rows: a tap is the row tap, so ItemTapped fires.
            void AddRows(ListView list)
            {
                var cells = list.TemplatedItems;
                for (var i = 0; i < cells.Count; i++)
                {
                    var index = i;
                    var cell = cells[i];
                    var view = (cell as ViewCell)?.View;
                    var text = cell is TextCell textCell ? Flat(textCell.Text + " " + textCell.Detail) : view == null ? "" : TextOf(view);
                    Add("item", text).Tap = () => list.NotifyRowTapped(index, cell);
                    if (view != null)
                        Walk(view, true);
                }
            }

            // CollectionView items: views made from the ItemTemplate, kept per item; a tap selects the item.
            void AddItems(ItemsView items)
            {
                // Each item's view is built once and kept, keyed by the items view, for as long as
                // that view lives; every item in ItemsSource gets one, unlike a CollectionView on
                // Android, which builds views only for the visible rows and recycles them.
                var views = ItemViews.GetOrCreateValue(items);
                foreach (var item in items.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                {
                    if (item == null)
                        continue;
                    if (!views.TryGetValue(item, out var view))
                    {
                        var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                        view = template?.CreateContent() as View ?? new Label { Text = item.ToString() };
                        view.BindingContext = item;
                        view.Parent = items;
                        views[item] = view;
                    }
                    if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    {
                        Add("item", TextOf(view)).Tap = () =>
                        {
                            if (selectable.SelectionMode == SelectionMode.Single)
                                selectable.SelectedItem = item;
                            else if (!selectable.SelectedItems.Remove(item))
                                selectable.SelectedItems.Add(item);
                        };
                        Walk(view, true);
                    }
                    else
                        Walk(view, false);
                }
            }
        }

        /// <summary>As on a device: an InputTransparent view, or one inside a layout that is InputTransparent and cascades it (a greyed row), takes no touch.</summary>
        static bool Untouchable(View view)
        {
            for (Element element = view; element is VisualElement visual; element = element.Parent)
                if (visual.InputTransparent && (element == view || !(visual is Layout layout) || layout.CascadeInputTransparent))
                    return true;
            return false;
        }

        static void Execute(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        /// <summary>The joined text of the visible labels inside element; with none, the names of its images.</summary>
        static string TextOf(Element element)
        {
            var texts = new List<string>();
            var images = new List<string>();
            Collect(element, texts, images);
            return texts.Count > 0 ? string.Join(" ", texts) : string.Join(" ", images);
        }

        static void Collect(Element element, List<string> texts, List<string> images)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is Label label && LabelText(label).Length > 0)
                texts.Add(LabelText(label));
            else if (element is Image image && ImageName(image.Source).Length > 0)
                images.Add(ImageName(image.Source));
            else if (element is CachedImage cached && ImageName(cached.Source).Length > 0)
                images.Add(ImageName(cached.Source));
            foreach (var child in ((IElementController)element).LogicalChildren)
                Collect(child, texts, images);
        }

        static string LabelText(Label label)
        {
            if (label is Forms9Patch.Label html && !string.IsNullOrEmpty(html.HtmlText))
                return HtmlText(html.HtmlText);
            if (label.FormattedText != null)
                return Flat(string.Concat(label.FormattedText.Spans.Select(span => span.Text)));
            return Flat(label.Text);
        }

        static string HtmlText(string html) => Flat(WebUtility.HtmlDecode(Tag.Replace(html, " ")));

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return "(" + file.File + ")";
                case UriImageSource uri: return "(" + uri.Uri + ")";
                case StreamImageSource _: return "(stream)";
                default: return "";
            }
        }

        static string Quoted(string label, string value) => (Flat(label) + " \"" + value + "\"").TrimStart();

        public static string Flat(string text) => Space.Replace(text ?? "", " ").Trim();
    }
}
