/*
 * Builds a senders filter page entirely in code: a full-screen background, a round back button, a
 * rotated title badge, and a scrolling list of titled fields (two text entries and two pickers)
 * followed by reset and apply buttons. InitializeComponent first creates the named layouts and
 * pickers and registers them in the page's name scope. It then fills a page ResourceDictionary
 * with three styles before any view uses them, because FindStaticResource checks that dictionary
 * before the application's. Field values and button commands bind by path to the page's
 * BindingContext, which is not set here. The pickers ignore touches themselves; tap recognizers on
 * their containers give them focus instead.
 */
using System;
using System.Windows.Input;
using AiForms.Effects;
using FFImageLoading.Forms;
using GalbeNor.Resources.Translations;
using Prism.Navigation.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class FilterSendersPage : Views.CustomViews.LoadingPage
    {
        /// <summary>
        /// fieldColor colors titles, placeholders and picker text; fieldTextColor uses the same hex
        /// digits with an alpha prefix, so typed entry text draws as a translucent version of that
        /// color.
        /// </summary>
        private static readonly Color fieldColor = Color.FromHex("#00607A");
        private static readonly Color fieldTextColor = Color.FromHex("#9900607A");
        private static readonly Color titleColor = Color.FromHex("#E2E2E2");

        /// <summary>
        /// Kept as fields because later code needs the same instances: stack is the binding source
        /// for the button column's width, abs is in the back command's parent chain, and the
        /// pickers are focused from the tap handlers.
        /// </summary>
        private AbsoluteLayout abs;
        private StackLayout stack;
        private Picker firstPicker, secondPicker;

        public FilterSendersPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name scope is reused if the page already has one, so registering here adds to it
        /// rather than replacing it.
        /// </summary>
        private void InitializeComponent()
        {
            abs = new AbsoluteLayout();
            stack = new StackLayout { Spacing = 40 };
            firstPicker = new Picker();
            secondPicker = new Picker();

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            RegisterElement(nameScope, "abs", abs);
            RegisterElement(nameScope, "stack", stack);
            RegisterElement(nameScope, "firstPicker", firstPicker);
            RegisterElement(nameScope, "secondPicker", secondPicker);

            var resources = new ResourceDictionary();
            Resources = resources;

            var arrowStyle = new Style(typeof(CachedImage));
            arrowStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("arrow") });
            arrowStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 15d });
            arrowStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 15d });
            arrowStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
            arrowStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            arrowStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 10, 0) });
            resources.Add("arrowStyle", arrowStyle);

            var corniceStyle = new Style(typeof(CachedImage));
            corniceStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("cornice") });
            corniceStyle.Setters.Add(new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill });
            resources.Add("corniceStyle", corniceStyle);

            var buttonStyle = new Style(typeof(Forms9Patch.Label));
            buttonStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            buttonStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("hindiSiliguriBold") });
            buttonStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Forms9Patch.Label)) });
            buttonStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            buttonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            buttonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            buttonStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = PlatformThickness(new Thickness(10, 0, 10, 0), new Thickness(10, 5, 10, 0)) });
            buttonStyle.Setters.Add(new Setter { Property = Forms9Patch.Label.LinesProperty, Value = 1 });
            buttonStyle.Setters.Add(new Setter { Property = Forms9Patch.Label.AutoFitProperty, Value = Forms9Patch.AutoFit.Width });
            resources.Add("buttonStyle", buttonStyle);

            NavigationPage.SetHasNavigationBar(this, false);

            var background = new CachedImage
            {
                Source = ImageSource.FromFile("fondoNews"),
                Aspect = Aspect.AspectFill
            };
            AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
            abs.Children.Add(background);

            var backFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                CornerRadius = 30f
            };
            var backButton = new ContentView { Padding = new Thickness(10) };
            backButton.SetValue(AddCommand.OnProperty, true);
            backButton.SetValue(AddCommand.EffectColorProperty, Color.Black);
            backButton.SetValue(AddCommand.CommandProperty, CreateGoBackCommand(nameScope, backButton, backFrame));
            backButton.SetValue(Border.OnProperty, true);
            backButton.SetValue(Border.RadiusProperty, 30d);
            backButton.SetValue(Border.WidthProperty, 0d);
            backButton.Content = new CachedImage
            {
                Source = ImageSource.FromFile("back_arrow_icon"),
                Aspect = Aspect.Fill,
                HeightRequest = 30,
                WidthRequest = 30
            };
            backFrame.Content = backButton;
            abs.Children.Add(backFrame);

            var titleGrid = new Grid
            {
                Margin = new Thickness(0, 60, 15, 0),
                HeightRequest = 65,
                WidthRequest = 90
            };
            AbsoluteLayout.SetLayoutBounds(titleGrid, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(titleGrid, AbsoluteLayoutFlags.PositionProportional);
            titleGrid.Children.Add(new CachedImage
            {
                Source = ImageSource.FromFile("fagiolo_azzurro_registration"),
                Rotation = 15
            });
            var titleLabel = new Forms9Patch.Label
            {
                Text = AppResources.SENDERS_FILTER_TITLE,
                TextColor = titleColor
            };
            titleLabel.FontFamily = (string)(OnPlatform<string>)FindStaticResource("hindiSiliguriBold");
            titleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Forms9Patch.Label));
            titleLabel.HorizontalTextAlignment = TextAlignment.Center;
            titleLabel.HorizontalOptions = LayoutOptions.Center;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.SetValue(Forms9Patch.Label.LinesProperty, 1);
            titleLabel.SetValue(Forms9Patch.Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
            titleLabel.Margin = PlatformThickness(new Thickness(5, 0, 5, 5), new Thickness(5, 5, 5, 5));
            titleGrid.Children.Add(titleLabel);
            abs.Children.Add(titleGrid);

            var scroll = new ScrollView
            {
                Padding = new Thickness(20, 0, 20, 20),
                Margin = new Thickness(0, 140, 0, 0)
            };
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);

            var fields = new StackLayout { Spacing = 30 };

            var pidEntry = CreateEntry(AppResources.PID, "UserPid");
            fields.Children.Add(CreateSection(AppResources.SENDERS_FILTER_PID, CreateEntryField(pidEntry, corniceStyle)));

            SetUpPicker(firstPicker, AppResources.CSE_COUNTRY_FIELD, "CountryIndex", "PresentedCountries", "Country");
            fields.Children.Add(CreateSection(AppResources.SENDER_FILTER_COUNTRY, CreatePickerField(firstPicker, FirstPicker_Tapped, corniceStyle, arrowStyle)));

            SetUpPicker(secondPicker, AppResources.SENDER_FILTER_GROWTH_TYPE_CHOOSE, "GrowthTypeIndex", "PresentedGrowthTypes", "Type");
            fields.Children.Add(CreateSection(AppResources.SENDER_FILTER_GROWTH_TYPE, CreatePickerField(secondPicker, SecondPicker_Tapped, corniceStyle, arrowStyle)));

            var seedsEntry = CreateEntry(AppResources.BEANS_NUMBER, "NumberOfSeeds");
            seedsEntry.Keyboard = Keyboard.Numeric;
            fields.Children.Add(CreateSection(AppResources.SENDERS_FILTER_NUMBER_OF_SEEDS, CreateEntryField(seedsEntry, corniceStyle)));

            var buttons = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 30
            };
            buttons.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width",
                converter: (IValueConverter)FindStaticResource("doubleToSize"),
                converterParameter: "0.35",
                source: stack));
            buttons.Children.Add(CreateButton(AppResources.PHOTOSF_RESET_BUTTON, "ResetFiltersCommand", buttonStyle));
            buttons.Children.Add(CreateButton(AppResources.PHOTOSF_APPLY_BUTTON, "ApplyFiltersCommand", buttonStyle));
            fields.Children.Add(buttons);

            stack.Children.Add(fields);
            scroll.Content = stack;
            abs.Children.Add(scroll);

            PageContent = abs;
        }

        private static void RegisterElement(Xamarin.Forms.Internals.INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            // An existing StyleId is kept; only elements without one take their registered name.
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Font and converter keys such as hindiSiliguriBold, nullToBool and doubleToSize are
            // not in the page dictionary, which holds only the three styles, so they always come
            // from the application resources.
            return Application.Current.Resources[key];
        }

        private static Thickness PlatformThickness(Thickness iOS, Thickness android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    // Any platform other than iOS or Android gets default(Thickness), which is
                    // zero on all sides. For example, the button label margin is 10,5,10,0 on
                    // Android.
                    return default(Thickness);
            }
        }

        private ICommand CreateGoBackCommand(Xamarin.Forms.Internals.INameScope nameScope, ContentView backButton, Frame backFrame)
        {
            // Mimics the context a XAML markup extension receives: the parent chain backButton,
            // backFrame, abs, page, the target property AddCommand.CommandProperty, and the name
            // scope. This lets GoBackExtension be asked for its ICommand from code.
            var serviceProvider = new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            var valueTarget = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(
                new object[] { backButton, backFrame, abs, this },
                AddCommand.CommandProperty,
                nameScope);
            serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
            serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
            return ((IMarkupExtension<ICommand>)new GoBackExtension()).ProvideValue(serviceProvider);
        }

        private static void SetTransparentBorder(View view)
        {
            view.SetValue(Border.OnProperty, true);
            view.SetValue(Border.ColorProperty, Color.Transparent);
        }

        private StackLayout CreateSection(string title, View field)
        {
            var label = new Label
            {
                Text = title,
                TextColor = fieldColor
            };
            // The resource is an OnPlatform<string>, and its string conversion picks the value for
            // the current platform.
            label.FontFamily = (string)(OnPlatform<string>)FindStaticResource("hindiSiliguriMedium");
            label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

            var section = new StackLayout();
            section.Children.Add(label);
            section.Children.Add(field);
            return section;
        }

        private Entry CreateEntry(string placeholder, string textPath)
        {
            var entry = new Entry
            {
                Placeholder = placeholder,
                PlaceholderColor = fieldColor
            };
            entry.SetBinding(Entry.TextProperty, textPath);
            entry.TextColor = fieldTextColor;
            entry.FontFamily = (string)(OnPlatform<string>)FindStaticResource("hindiSiliguriRegular");
            entry.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Entry));
            SetTransparentBorder(entry);
            entry.Margin = PlatformThickness(new Thickness(15, 2, 15, 0), new Thickness(10, 2, 10, 0));
            return entry;
        }

        private Grid CreateEntryField(Entry entry, Style corniceStyle)
        {
            var grid = new Grid();
            // Both entry containers bind the same EntryPlaceholder path through nullToBool, so
            // they are shown or hidden together.
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("EntryPlaceholder",
                converter: (IValueConverter)FindStaticResource("nullToBool")));
            grid.HeightRequest = 50;
            // Children added in order stack in one grid cell: the frame image sits under the
            // entry.
            grid.Children.Add(new CachedImage { Style = corniceStyle });
            grid.Children.Add(entry);
            return grid;
        }

        private void SetUpPicker(Picker picker, string title, string indexPath, string itemsPath, string itemPath)
        {
            // Input-transparent so a touch reaches the surrounding grid's TapGestureRecognizer.
            // The handler then focuses the picker to open it.
            picker.InputTransparent = true;
            picker.Title = title;
            picker.TitleColor = fieldColor;
            picker.TextColor = fieldColor;
            picker.FontFamily = (string)(OnPlatform<string>)FindStaticResource("hindiSiliguriRegular");
            picker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Picker));
            picker.Margin = new Thickness(10, 2, 25, 0);
            picker.VerticalOptions = LayoutOptions.Center;
            picker.SetBinding(Picker.SelectedIndexProperty, indexPath);
            picker.SetBinding(Picker.ItemsSourceProperty, itemsPath);
            picker.SetBinding(Picker.SelectedItemProperty, itemPath);
            SetTransparentBorder(picker);
        }

        private static Grid CreatePickerField(Picker picker, EventHandler tapped, Style corniceStyle, Style arrowStyle)
        {
            var grid = new Grid { HeightRequest = 50 };
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            grid.GestureRecognizers.Add(tap);
            grid.Children.Add(new CachedImage { Style = corniceStyle });
            grid.Children.Add(picker);
            // Added last so the arrow draws on top of the picker at the right edge.
            grid.Children.Add(new CachedImage { Style = arrowStyle });
            return grid;
        }

        private static Frame CreateButton(string text, string commandPath, Style buttonStyle)
        {
            var frame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                CornerRadius = 5f,
                BackgroundColor = Color.Transparent,
                HeightRequest = 50
            };

            var grid = new Grid();
            grid.SetValue(AddCommand.OnProperty, true);
            grid.SetValue(AddCommand.EffectColorProperty, Color.Black);
            // The command comes from the BindingContext at commandPath, so each button runs
            // whichever command the bound object exposes under that name.
            grid.SetBinding(AddCommand.CommandProperty, commandPath);
            grid.Children.Add(new Image
            {
                Source = ImageSource.FromFile("rettangolo_grigio"),
                Aspect = Aspect.Fill
            });
            grid.Children.Add(new Forms9Patch.Label
            {
                Text = text,
                Style = buttonStyle
            });

            frame.Content = grid;
            return frame;
        }

        private void FirstPicker_Tapped(object sender, EventArgs e)
        {
            // Needed because the picker is input-transparent and cannot be opened by touching it
            // directly.
            firstPicker.Focus();
        }

        private void SecondPicker_Tapped(object sender, EventArgs e)
        {
            secondPicker.Focus();
        }
    }
}
