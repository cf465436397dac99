/*
 * Builds a registration form in code and sets it as the page content: a background, a back button,
 * a title badge and a scrollable stack of fields. Text entries push typed values into the binding
 * context's FirstName, LastName, Country, Email, Password and ConfPassword. Tapping the birth-date
 * row opens a hidden DatePicker bound to BirthDate. Fonts and converters are looked up in the page
 * resources first, then in the application resources.
 */
using GalbeNor.Views.CustomViews;
using GalbeNor.CustomControls.Skia;
using GalbeNor.Resources.Translations;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Prism.Navigation.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationAppPage : LoadingPage
    {
        static readonly Color FieldTextColor = Color.FromHex("#02617B");

        AbsoluteLayout abs;
        ScrollView scroll;
        Grid grid;
        DatePicker picker;

        public RegistrationAppPage()
        {
            InitializeComponent();
            // The picker exists only after InitializeComponent builds it, so this subscription
            // must follow that call; clearing the flag on unfocus lets the next tap open the
            // picker again.
            picker.Unfocused += (s, args) => isPickerOpen = false;
        }

        bool isPickerOpen;
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The flag stops repeated taps from calling Focus while the picker is already open.
            if (isPickerOpen == false) {
                isPickerOpen = true;
                picker.Focus();
            }
            
        }

        /// <summary>
        /// The first-name row is kept in grid because the send button's height and width bind to
        /// that row's size through the doubleToSize converter, with parameters 0.9 and 0.35.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();

            var entryStyle = new Style(typeof(Entry));
            entryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = PlatformValue(new Thickness(10, 0, 10, 0), new Thickness(5, 0, 5, 0)) });
            entryStyle.Setters.Add(new Setter { Property = Entry.FontFamilyProperty, Value = FindResource("hindiSiliguriRegular") });
            entryStyle.Setters.Add(new Setter { Property = Entry.PlaceholderColorProperty, Value = FieldTextColor });
            entryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = FieldTextColor });
            entryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Subtitle, typeof(Entry)) });
            entryStyle.Setters.Add(new Setter { Property = AiForms.Effects.Border.OnProperty, Value = true });
            entryStyle.Setters.Add(new Setter { Property = AiForms.Effects.Border.ColorProperty, Value = Color.Transparent });
            Resources.Add("entryStyle", entryStyle);

            var imageStyle = new Style(typeof(CachedImage));
            imageStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("tassello_bianco_bordi_azzurro") });
            imageStyle.Setters.Add(new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill });
            Resources.Add("imageStyle", imageStyle);

            NavigationPage.SetHasNavigationBar(this, false);

            abs = new AbsoluteLayout();

            var background = new CachedImage { Source = "fondoRegistration", Aspect = Aspect.AspectFill };
            AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
            abs.Children.Add(background);

            var backArrow = new CachedImage
            {
                Source = "back_arrow_icon",
                Aspect = Aspect.Fill,
                HeightRequest = 30,
                WidthRequest = 30
            };
            backArrow.Transformations.Add(new TintTransformation { HexColor = "#0099A3", EnableSolidColor = true });

            var backContent = new ContentView { Padding = new Thickness(10) };
            backContent.SetValue(AiForms.Effects.AddCommand.OnProperty, true);
            backContent.SetValue(AiForms.Effects.AddCommand.EffectColorProperty, Color.Black);
            backContent.SetValue(AiForms.Effects.AddCommand.CommandProperty, new GoBackExtension { SourcePage = this });
            backContent.SetValue(AiForms.Effects.Border.OnProperty, true);
            backContent.SetValue(AiForms.Effects.Border.RadiusProperty, 30d);
            backContent.SetValue(AiForms.Effects.Border.WidthProperty, 0d);
            backContent.Content = backArrow;

            var backFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                CornerRadius = 30,
                Content = backContent
            };
            abs.Children.Add(backFrame);

            var topImage = new CachedImage
            {
                Source = "fagiolo_azzurro",
                Margin = new Thickness(0, 15, 90, 0),
                HeightRequest = 30,
                WidthRequest = 50
            };
            AbsoluteLayout.SetLayoutBounds(topImage, new Rectangle(1, 0, -1, -1));
            AbsoluteLayout.SetLayoutFlags(topImage, AbsoluteLayoutFlags.PositionProportional);
            abs.Children.Add(topImage);

            var titleGrid = new Grid
            {
                Margin = new Thickness(0, 50, 20, 0),
                HeightRequest = 75,
                WidthRequest = 120
            };
            AbsoluteLayout.SetLayoutBounds(titleGrid, new Rectangle(1, 0, -1, -1));
            AbsoluteLayout.SetLayoutFlags(titleGrid, AbsoluteLayoutFlags.PositionProportional);
            titleGrid.Children.Add(new CachedImage { Source = "fagiolo_azzurro_registration" });

            var titleLabel = CreateFittedLabel(
                AppResources.REGISTRATION_TITLE,
                Color.FromHex("#E2E2E2"),
                "hindiSiliguriBold",
                Device.GetNamedSize(NamedSize.Medium, typeof(Forms9Patch.Label)),
                PlatformValue(new Thickness(5, 0, 5, 10), new Thickness(5, 5, 5, 10)));
            titleLabel.SetValue(Xamarin.Forms.Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            titleLabel.HorizontalOptions = LayoutOptions.Center;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleGrid.Children.Add(titleLabel);
            abs.Children.Add(titleGrid);

            var formStack = new StackLayout { Spacing = 35 };

            var personalStack = new StackLayout { Spacing = 5 };

            var firstNameEntry = CreateField(AppResources.REGISTRATION_FIRSTNAME_FIELD, "FirstName", entryStyle);
            firstNameEntry.Keyboard = Keyboard.Text;
            grid = CreateFieldRow(firstNameEntry, imageStyle);
            personalStack.Children.Add(grid);

            var lastNameEntry = CreateField(AppResources.REGISTRATION_LASTNAME_FIELD, "LastName", entryStyle);
            lastNameEntry.Keyboard = Keyboard.Text;
            personalStack.Children.Add(CreateFieldRow(lastNameEntry, imageStyle));

            var countryRow = new Grid { HeightRequest = 45 };
            countryRow.Children.Add(new CachedImage { Style = imageStyle });
            var countryStack = new StackLayout { Spacing = PlatformValue(-15d, -15d) };
            countryStack.Children.Add(CreateOptionalLabel());
            var countryEntry = new Entry
            {
                Placeholder = AppResources.REGISTRATION_COUNTRY_FIELD,
                PlaceholderColor = FieldTextColor,
                TextColor = FieldTextColor,
                FontFamily = (string)(OnPlatform<string>)FindResource("hindiSiliguriRegular"),
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Entry)),
                Keyboard = Keyboard.Text,
                Margin = PlatformValue(new Thickness(10, 0, 10, 0), new Thickness(5, 0, 5, 0))
            };
            countryEntry.SetBinding(Entry.TextProperty, "Country", BindingMode.OneWayToSource);
            countryEntry.SetValue(AiForms.Effects.Border.OnProperty, true);
            countryEntry.SetValue(AiForms.Effects.Border.ColorProperty, Color.Transparent);
            countryStack.Children.Add(countryEntry);
            countryRow.Children.Add(countryStack);
            personalStack.Children.Add(countryRow);

            var birthDateRow = new Grid { HeightRequest = 45 };
            birthDateRow.Children.Add(new CachedImage { Style = imageStyle });
            var birthDateGrid = new Grid();
            birthDateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            birthDateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var birthDateTap = new TapGestureRecognizer();
            birthDateTap.Tapped += TapGestureRecognizer_Tapped;
            birthDateGrid.GestureRecognizers.Add(birthDateTap);
            birthDateGrid.Children.Add(CreateOptionalLabel());

            var birthDateLabel = CreateFittedLabel(
                AppResources.REGISTRATION_BIRTHDATE_FIELD,
                FieldTextColor,
                "hindiSiliguriRegular",
                Device.GetNamedSize(NamedSize.Subtitle, typeof(Forms9Patch.Label)),
                PlatformValue(new Thickness(10, 5, 0, 0), new Thickness(10, 5, 0, 0)));
            birthDateLabel.VerticalOptions = LayoutOptions.Center;
            birthDateGrid.Children.Add(birthDateLabel);

            var birthDateValue = new Label
            {
                TextColor = FieldTextColor,
                Margin = new Thickness(0, 5, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            birthDateValue.SetBinding(Label.TextProperty, "BirthDate", stringFormat: "{0:dd/MM/yyyy}");
            Grid.SetColumn(birthDateValue, 2);
            birthDateGrid.Children.Add(birthDateValue);

            picker = new DatePicker { IsVisible = false };
            picker.SetBinding(DatePicker.DateProperty, "BirthDate");
            birthDateGrid.Children.Add(picker);
            birthDateRow.Children.Add(birthDateGrid);
            personalStack.Children.Add(birthDateRow);

            formStack.Children.Add(personalStack);

            var accountStack = new StackLayout { Spacing = 5 };

            var emailEntry = CreateField(AppResources.REGISTRATION_EMAIL_FIELD, "Email", entryStyle);
            emailEntry.Keyboard = Keyboard.Email;
            accountStack.Children.Add(CreateFieldRow(emailEntry, imageStyle));

            var passwordEntry = CreateField(AppResources.REGISTRATION_PASSWORD_FIELD, "Password", entryStyle);
            passwordEntry.IsPassword = true;
            accountStack.Children.Add(CreateFieldRow(passwordEntry, imageStyle));

            var confirmPasswordEntry = CreateField(AppResources.REGISTRATION_CONFIRMP_FIELD, "ConfPassword", entryStyle);
            confirmPasswordEntry.IsPassword = true;
            accountStack.Children.Add(CreateFieldRow(confirmPasswordEntry, imageStyle));

            formStack.Children.Add(accountStack);

            var sendButton = new CustomButton { HorizontalOptions = LayoutOptions.End };
            sendButton.SetValue(CustomButton.UntappedImageProperty, ImageSource.FromFile("tassello_azzurro"));
            sendButton.SetValue(CustomButton.TappedImageProperty, ImageSource.FromFile("tassello_arancione_chiaro"));
            sendButton.SetValue(CustomButton.AspectProperty, Aspect.Fill);
            sendButton.SetBinding(CustomButton.CommandProperty, "SendCommand");
            var doubleToSize = (IValueConverter)FindResource("doubleToSize");
            sendButton.SetBinding(VisualElement.HeightRequestProperty, new Binding("Height", converter: doubleToSize, converterParameter: "0.9", source: grid));
            sendButton.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", converter: doubleToSize, converterParameter: "0.35", source: grid));

            var sendLabel = CreateFittedLabel(
                AppResources.REGISTRATION_SEND_BUTTON,
                Color.White,
                "hindiSiliguriBold",
                16d,
                PlatformValue(new Thickness(5, 0, 5, 0), new Thickness(5, 0, 5, 0)));
            sendLabel.SetValue(Xamarin.Forms.Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            sendLabel.HorizontalOptions = LayoutOptions.Center;
            sendLabel.VerticalOptions = LayoutOptions.Center;
            sendLabel.InputTransparent = true;
            sendButton.Children.Add(sendLabel);
            formStack.Children.Add(sendButton);

            scroll = new ScrollView
            {
                Padding = new Thickness(0, 0, 20, 20),
                Margin = new Thickness(0, 145, 0, 0),
                Content = formStack
            };
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(1, 0, 0.8, 1));
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);
            abs.Children.Add(scroll);

            PageContent = abs;
        }

        private Entry CreateField(string placeholder, string path, Style entryStyle)
        {
            var entry = new Entry { Placeholder = placeholder };
            // OneWayToSource sends typed text to the bound property but never writes the property
            // back into the entry.
            entry.SetBinding(Entry.TextProperty, path, BindingMode.OneWayToSource);
            entry.Style = entryStyle;
            return entry;
        }

        private Grid CreateFieldRow(Entry entry, Style imageStyle)
        {
            var row = new Grid { HeightRequest = 45 };
            row.Children.Add(new CachedImage { Style = imageStyle });
            row.Children.Add(entry);
            return row;
        }

        private Label CreateOptionalLabel()
        {
            return new Label
            {
                Text = AppResources.REGISTRATION_OPTIONAL_HINT,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Margin = new Thickness(20, 0, 0, 0),
                FontFamily = (string)(OnPlatform<string>)FindResource("hindiSiliguriSemiBold")
            };
        }

        private Forms9Patch.Label CreateFittedLabel(string text, Color textColor, string fontKey, double fontSize, Thickness margin)
        {
            var label = new Forms9Patch.Label();
            label.SetValue(Xamarin.Forms.Label.TextProperty, text);
            label.SetValue(Xamarin.Forms.Label.TextColorProperty, textColor);
            label.SetValue(Xamarin.Forms.Label.FontFamilyProperty, FindResource(fontKey));
            label.SetValue(Xamarin.Forms.Label.FontSizeProperty, fontSize);
            label.SetValue(Forms9Patch.Label.LinesProperty, 1);
            label.SetValue(Forms9Patch.Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
            label.Margin = margin;
            return label;
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Platforms other than iOS and Android get default(T), such as a zero Thickness or 0d
        /// spacing.
        /// </summary>
        private static T PlatformValue<T>(T iOS, T android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    return default(T);
            }
        }

    }
}
