// The stand-in phone (a stand-in for the Android head and device): starts the app as the device
// does, runs the screen commands on the UI thread, shows and answers the app's dialogs, and opens a
// date dialog for a date picker that the app focuses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public sealed class Phone : IDisposable
    {
        readonly UiThread _ui;
        readonly Thread _thread;
        readonly object _subscriber = new object();
        readonly List<Popup> _dialogs = new List<Popup>();
        readonly HashSet<DatePicker> _datePickers = new HashSet<DatePicker>();
        Page _shown;
        bool _disposed;

        internal Phone(UiThread ui, Thread thread)
        {
            _ui = ui;
            _thread = thread;
            _ui.DialogOpen = () => { lock (_dialogs) return _dialogs.Count > 0; };
        }

        /// <summary>Starts the app on a UI thread of its own and waits until it is idle.</summary>
        public static Phone Start()
        {
            var ui = new UiThread();
            var thread = new Thread(ui.Run) { IsBackground = true, Name = "UI" };
            thread.Start();
            var phone = new Phone(ui, thread);
            var message = phone.Boot();
            if (message.Length > 0)
                Console.Write(message);
            return phone;
        }

        public IReadOnlyList<Item> Items { get; private set; } = new List<Item>();

        /// <summary>The class name of the shown page.</summary>
        public string PageName { get; private set; }

        /// <summary>The open dialog's line (see Screen), or null.</summary>
        public string Dialog { get; private set; }

        /// <summary>The last screen: page, numbered items, open dialog.</summary>
        public string Screen { get; private set; } = "";

        /// <summary>
        /// The start, as the Android head does it: the platform services, then new App(initializer)
        /// (whose OnInitialized navigates) and SendStart. Returns the lines to print before the screen.
        /// </summary>
        internal string Boot()
        {
            _ui.Invoke(() =>
            {
                Platform.Init(_ui);
                MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, alert) => Open(new Popup(
                    $"alert {Q(alert.Title)} {Q(alert.Message)}", new[] { alert.Accept, alert.Cancel }, answer => alert.SetResult(answer == alert.Accept))));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(_subscriber, Page.ActionSheetSignalName, (page, sheet) => Open(new Popup(
                    $"sheet {Q(sheet.Title)}", new[] { sheet.Destruction }.Concat(sheet.Buttons).Concat(new[] { sheet.Cancel }).ToArray(), sheet.SetResult)));
                MessagingCenter.Subscribe<Page, PromptArguments>(_subscriber, Page.PromptSignalName, (page, prompt) => Open(new Popup(
                    $"prompt {Q(prompt.Title)} {Q(prompt.Message)}", new[] { prompt.Accept, prompt.Cancel }, answer => prompt.SetResult(answer == prompt.Cancel ? null : answer), text => true)));
                var app = new GalbeNor.App(new PlatformInitializer());
                Application.SetCurrentApplication(app);
                app.SendStart();
            });
            return Settle();
        }

        /// <summary>Runs one command, waits until the app is idle; returns what was printed meanwhile and the screen.</summary>
        public string Do(string command)
        {
            var real = Console.Out;
            var captured = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(new Tee(real, captured)));
            string message;
            try
            {
                message = Run(command);
            }
            finally
            {
                Console.SetOut(real);
            }
            return captured + message + Screen;
        }

        public string Tap(string text) => Do($"tap {Find(text, "tap", "button", "link", "item", "check", "switch").Number}");

        public string Type(string entry, string value) => Do($"type {Find(entry, "entry", "editor").Number} {value}");

        public string Pick(string text, int index) => Do($"pick {Find(text, "picker", "numberpick").Number} {index}");

        public string Answer(string text) => Do("answer " + text);

        public string Back() => Do("back");

        /// <summary>Runs work on the UI thread, where the app's own code runs (for tests that look inside the app).</summary>
        public T OnUiThread<T>(Func<T> work) => _ui.Invoke(work);

        /// <summary>Waits until the app is idle and returns the screen, as a person looking at it.</summary>
        public string Look() => Settle() + Screen;

        /// <summary>The first item of one of the kinds whose text is text, else the first that contains it.</summary>
        public Item Find(string text, params string[] kinds)
        {
            var candidates = Items.Where(item => kinds.Length == 0 || kinds.Contains(item.Kind)).ToList();
            return candidates.FirstOrDefault(item => item.Text == text)
                ?? candidates.FirstOrDefault(item => item.Text.Contains(text))
                ?? throw new InvalidOperationException($"No {string.Join("/", kinds)} item with \"{text}\" on the screen:\n{Screen}");
        }

        /// <summary>Runs one command; returns the error or timeout lines (or ""), the new screen is in Screen.</summary>
        internal string Run(string command)
        {
            command = command.Trim();
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            string error;
            try
            {
                error = _ui.Invoke(() => Execute(verb, rest));
            }
            catch (InvalidOperationException ex) when (ex.InnerException != null)
            {
                Console.Error.WriteLine($"the app threw on \"{command}\": {ex.InnerException}");
                error = $"error: the app threw {ex.InnerException.GetType().Name}: {ex.InnerException.Message}";
            }
            var message = error == null ? "" : error + "\n";
            return message + Settle();
        }

        // On the UI thread; returns an error line or null.
        string Execute(string verb, string rest)
        {
            var dialog = OpenDialog();
            switch (verb)
            {
                case "answer":
                    if (dialog == null)
                        return "error: no dialog is open";
                    if (!dialog.Buttons.Contains(rest) && dialog.Typed?.Invoke(rest) != true)
                        return $"error: the dialog has no button \"{rest}\"";
                    lock (_dialogs)
                        _dialogs.Remove(dialog);
                    dialog.Answer(rest);
                    return null;
                case "back":
                    if (dialog != null)
                        return "error: a dialog is open; answer it";
                    var main = Application.Current?.MainPage;
                    (main?.Navigation.ModalStack.LastOrDefault() ?? main)?.SendBackButtonPressed();
                    return null;
                case "tap":
                case "type":
                case "pick":
                case "date":
                    break;
                default:
                    return $"error: unknown command \"{verb}\" (tap N, type N TEXT, pick N INDEX, date N YYYY-MM-DD, back, answer TEXT, quit)";
            }
            if (dialog != null)
                return "error: a dialog is open; answer it";
            var space = rest.IndexOf(' ');
            var number = space < 0 ? rest : rest.Substring(0, space);
            var argument = space < 0 ? "" : rest.Substring(space + 1);
            if (!int.TryParse(number, out var n) || n < 1 || n > Items.Count)
                return $"error: no item \"{number}\" on the screen";
            var item = Items[n - 1];
            switch (verb)
            {
                case "tap" when item.Tap != null:
                    item.Tap();
                    return null;
                case "type" when item.Type != null:
                    item.Type(argument);
                    return null;
                case "pick" when item.Pick != null:
                    if (!int.TryParse(argument, out var index))
                        return "error: pick N INDEX takes a number";
                    try
                    {
                        item.Pick(index);
                    }
                    catch (ArgumentException ex)
                    {
                        return "error: " + ex.Message;
                    }
                    return null;
                case "date" when item.Date != null:
                    if (!ParseDate(argument, out var date))
                        return "error: date N YYYY-MM-DD";
                    item.Date(date);
                    return null;
                default:
                    return $"error: {verb} does not apply to item {n} [{item.Kind}]";
            }
        }

        string Settle()
        {
            var settled = _ui.WaitIdle(Observe);
            _ui.Invoke(Render);
            return settled ? "" : "host: gave up waiting after 30 s; the app is still working\n";
        }

        // On the UI thread: pages become platform enabled (so their dialogs are sent) and the shown page
        // gets Appearing/Disappearing. True when something changed.
        bool Observe()
        {
            var changed = false;
            foreach (var page in Host.Screen.AllPages(Application.Current).Where(page => !page.IsPlatformEnabled).ToList())
            {
                page.IsPlatformEnabled = true;
                // As Android's flyout renderer: back closes an open flyout.
                if (page is FlyoutPage flyout)
                    ((IFlyoutPageController)flyout).BackButtonPressed += (sender, args) =>
                    {
                        if (flyout.IsPresented)
                        {
                            flyout.IsPresented = false;
                            args.Handled = true;
                        }
                    };
                changed = true;
            }
            // As Android's date picker renderer: focusing the picker opens its date dialog.
            foreach (var picker in Host.Screen.AllPages(Application.Current).SelectMany(page => page.Descendants()).OfType<DatePicker>().ToList())
                if (_datePickers.Add(picker))
                    picker.FocusChangeRequested += (sender, request) =>
                    {
                        request.Result = true;
                        if (request.Focus && !picker.IsFocused)
                            OpenDate(picker);
                    };
            var shown = Host.Screen.Shown(Application.Current);
            if (shown != _shown)
            {
                _shown?.SendDisappearing();
                _shown = shown;
                shown?.SendAppearing();
                changed = true;
            }
            return changed;
        }

        void Render()
        {
            var page = Host.Screen.Shown(Application.Current);
            var items = Host.Screen.Items(page);
            var dialog = OpenDialog();
            var text = new StringBuilder();
            text.Append(page == null ? "== (no page)" : $"== {page.GetType().Name} {Q(page.Title)}").Append('\n');
            foreach (var item in items)
                text.Append(item).Append('\n');
            if (dialog != null)
                text.Append(dialog).Append('\n');
            Items = items;
            PageName = page?.GetType().Name;
            Dialog = dialog?.ToString();
            Screen = text.ToString();
        }

        /// <summary>
        /// The date dialog: a date YYYY-MM-DD picks that date, OK keeps the shown one, Cancel changes
        /// nothing; closing it unfocuses the picker.
        /// </summary>
        void OpenDate(DatePicker picker)
        {
            var controller = (IElementController)picker;
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            Open(new Popup($"date {Q(picker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))}", new[] { "OK", "Cancel" }, answer =>
            {
                if (ParseDate(answer, out var date))
                    picker.Date = date;
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            }, text => ParseDate(text, out _)));
        }

        /// <summary>A date as the screen commands and the date dialog take it: YYYY-MM-DD.</summary>
        static bool ParseDate(string text, out DateTime date) =>
            DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

        void Open(Popup dialog)
        {
            lock (_dialogs)
                _dialogs.Add(dialog);
        }

        // The newest dialog is on top.
        Popup OpenDialog()
        {
            lock (_dialogs)
                return _dialogs.LastOrDefault();
        }

        static string Q(string text) => "\"" + Host.Screen.Flat(text) + "\"";

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _ui.Invoke(() =>
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName);
                MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(_subscriber, Page.ActionSheetSignalName);
                MessagingCenter.Unsubscribe<Page, PromptArguments>(_subscriber, Page.PromptSignalName);
                Application.ClearCurrent();
            });
            _ui.Stop();
            _thread?.Join();
        }

        sealed class Popup
        {
            readonly string _line;

            public Popup(string line, string[] buttons, Action<string> answer, Func<string, bool> typed = null)
            {
                Buttons = buttons.Where(button => button != null).ToArray();
                Answer = answer;
                Typed = typed;
                _line = "!! " + line + string.Concat(Buttons.Select(button => " [" + button + "]"));
            }

            public string[] Buttons { get; }

            public Action<string> Answer { get; }

            // Whether a typed answer that is no button is taken: a prompt takes any text, a date dialog a date.
            public Func<string, bool> Typed { get; }

            public override string ToString() => _line;
        }

        /// <summary>Writes to the real console and to the capture of the running command.</summary>
        sealed class Tee : TextWriter
        {
            readonly TextWriter _real;
            readonly TextWriter _copy;

            public Tee(TextWriter real, TextWriter copy)
            {
                _real = real;
                _copy = copy;
            }

            public override Encoding Encoding => _real.Encoding;

            public override void Write(char value)
            {
                _real.Write(value);
                _copy.Write(value);
            }

            public override void Write(string value)
            {
                _real.Write(value);
                _copy.Write(value);
            }

            public override void Flush() => _real.Flush();
        }
    }
}
