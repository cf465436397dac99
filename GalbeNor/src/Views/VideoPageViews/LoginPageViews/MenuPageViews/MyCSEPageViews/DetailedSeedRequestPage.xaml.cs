/*****************************************/
/*  NAMESPACES                           */
/*****************************************/
#region Namespaces
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

using Prism.Navigation;
using Prism.Navigation.Xaml;

using P42.Utils;

using AiForms.Effects;
using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;

using GalbeNor.Enumerations;
using GalbeNor.Resources.Translations;

using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;

using GalbeNor.Views.CustomViews;
#endregion
/*****************************************/
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedSeedRequestPage : LoadingPage
    {
        /// <summary>
        /// Root layout built by InitializeComponent and assigned to PageContent.
        /// CreateGoBackCommand passes it to the go-back extension, so it must be set before that
        /// command is created.
        /// </summary>
        private AbsoluteLayout abs;

        public DetailedSeedRequestPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole page in code: a full-screen background, a back button, the user id
        /// label and icon pinned top-right, and a scrolling body whose text binds to view model
        /// properties. The status texts, the tutorial button and the contact section are shown or
        /// hidden from bound values, using converters looked up in the application resources.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            abs = new AbsoluteLayout();

            var background = new CachedImage { Source = "fondoNews", Aspect = Aspect.AspectFill };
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
            backButton.SetValue(AddCommand.CommandProperty, CreateGoBackCommand(backButton, backFrame));
            backButton.SetValue(Border.OnProperty, true);
            backButton.SetValue(Border.RadiusProperty, 30d);
            backButton.SetValue(Border.WidthProperty, 0d);
            backButton.Content = new CachedImage
            {
                Source = "back_arrow_icon",
                Aspect = Aspect.Fill,
                HeightRequest = 30,
                WidthRequest = 30
            };
            backFrame.Content = backButton;
            abs.Children.Add(backFrame);

            var userIdText = new FormattedString();
            userIdText.Spans.Add(new Span
            {
                Text = AppResources.MY_ID,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15
            });
            userIdText.Spans.Add(new Span { Text = "  ", TextColor = Color.Black, FontSize = 15 });
            var userIdSpan = new Span { TextColor = Color.Black, FontSize = 15 };
            userIdSpan.SetBinding(Span.TextProperty, "UserId");
            userIdText.Spans.Add(userIdSpan);

            var userIdLabel = new Label
            {
                Margin = new Thickness(70, 25, 70, 0),
                InputTransparent = true,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                FormattedText = userIdText
            };
            AbsoluteLayout.SetLayoutBounds(userIdLabel, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(userIdLabel, AbsoluteLayoutFlags.PositionProportional);
            abs.Children.Add(userIdLabel);

            var beanIcon = new CachedImage
            {
                Source = "fagiolo_verde",
                HeightRequest = 30,
                WidthRequest = 50,
                Margin = new Thickness(0, 20, 10, 0)
            };
            AbsoluteLayout.SetLayoutBounds(beanIcon, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(beanIcon, AbsoluteLayoutFlags.PositionProportional);
            abs.Children.Add(beanIcon);

            var body = new StackLayout
            {
                Margin = new Thickness(0, 120, 0, 0),
                Padding = new Thickness(20, 0)
            };
            AbsoluteLayout.SetLayoutBounds(body, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(body, AbsoluteLayoutFlags.All);

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20, 0, 0, 0)
            };
            header.Children.Add(new Frame
            {
                Padding = new Thickness(20, 5),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.FromHex("#ED7D31"),
                Content = new Label
                {
                    Text = AppResources.SEED_REQUEST,
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 20
                }
            });

            var tutorialFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = Color.FromHex("#70AD47")
            };
            Grid.SetColumn(tutorialFrame, 1);
            tutorialFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "RequestDetails.Status",
                converter: GetConverter("equalExchangeStatusToBool"),
                converterParameter: SeedExchangeStatus.SMTAAccepted));

            var tutorialButton = new ContentView { Padding = new Thickness(20, 5) };
            tutorialButton.SetValue(AddCommand.OnProperty, true);
            tutorialButton.SetValue(AddCommand.EffectColorProperty, Color.Black);
            tutorialButton.SetBinding(AddCommand.CommandProperty, "TutorialCommand");
            tutorialButton.Content = new Label
            {
                Text = AppResources.TUTORIAL,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = 20
            };
            tutorialFrame.Content = tutorialButton;
            header.Children.Add(tutorialFrame);
            body.Children.Add(header);

            var scroll = new ScrollView { Padding = new Thickness(0, 0, 0, 20) };
            var content = new StackLayout { Padding = new Thickness(20, 10, 20, 10) };

            var statusSection = new StackLayout { Padding = new Thickness(0, 20, 0, 20) };
            statusSection.Children.Add(new Label
            {
                Text = AppResources.SEED_REQUEST_STATUS,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 30
            });
            statusSection.Children.Add(CreateStatusLabel(AppResources.SEED_REQUEST_STATUS_WAITING_SMTA_TEXT, SeedExchangeStatus.Accepted));
            statusSection.Children.Add(CreateStatusLabel(AppResources.SEED_REQUEST_STATUS_SMTA_ACCEPTED_TEXT, SeedExchangeStatus.SMTAAccepted));
            statusSection.Children.Add(CreateStatusLabel(AppResources.SEED_REQUEST_STATUS_DONE_SENDER_TEXT, SeedExchangeStatus.Received));
            content.Children.Add(statusSection);

            var requesterSection = new StackLayout { Margin = new Thickness(0), Padding = new Thickness(0) };
            requesterSection.Children.Add(CreateDetailRow(AppResources.ID, new Binding("RequestDetails.Pid")));
            requesterSection.Children.Add(CreateDetailRow(AppResources.COUNTRY, new Binding("RequestDetails.Country", converter: GetConverter("countryCnv"))));
            requesterSection.Children.Add(CreateDetailRow(AppResources.LANGUAGE, new Binding("RequestDetails.Language"), TextTransform.Uppercase));
            requesterSection.Children.Add(CreateDetailRow(AppResources.TOWN, new Binding("RequestDetails.Town")));
            requesterSection.Children.Add(new Label
            {
                Text = AppResources.BEANS_SENDER,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 0)
            });
            content.Children.Add(requesterSection);

            var materials = new StackLayout { Padding = new Thickness(0) };
            materials.SetBinding(BindableLayout.ItemsSourceProperty, "RequestDetails.Materials");
            var materialTemplate = CreateBeanIdTemplate();
            BindableLayout.SetItemTemplate(materials, materialTemplate);
            content.Children.Add(materials);

            content.Children.Add(new BoxView { Color = Color.Transparent, HeightRequest = 30 });

            var contactSection = new StackLayout();
            contactSection.SetBinding(VisualElement.IsVisibleProperty, "ContactInformationPresent");
            contactSection.Children.Add(new Label
            {
                Text = AppResources.SEED_REQUEST_STATUS_CONTACT_INFORMATION,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 30
            });
            var contactDetails = new StackLayout { Padding = new Thickness(0, 20, 0, 0) };
            contactDetails.Children.Add(CreateDetailRow(AppResources.SEED_EXCHANGE_NAME, new Binding("RequestDetails.Name")));
            contactDetails.Children.Add(CreateDetailRow(AppResources.SEED_EXCHANGE_EMAIL, new Binding("RequestDetails.Email")));
            contactSection.Children.Add(contactDetails);
            contactSection.Children.Add(CreateStatusLabel(AppResources.SEED_REQUEST_STATUS_CONTACT_INFORMATION_TEXT, SeedExchangeStatus.SMTAAccepted));
            content.Children.Add(contactSection);

            scroll.Content = content;
            body.Children.Add(scroll);
            abs.Children.Add(body);

            PageContent = abs;
        }

        /// <summary>
        /// Creates the back command by running the GoBack markup extension by hand, as XAML would.
        /// Its service provider reports the button's CommandProperty as the target property.
        /// </summary>
        private ICommand CreateGoBackCommand(ContentView button, Frame frame)
        {
            var serviceProvider = new XamlServiceProvider();
            // The array lists the button first, then the frame, the root layout and the page, from
            // innermost to outermost, in the order of a XAML parent chain.
            serviceProvider.Add(typeof(IProvideValueTarget),
                new SimpleValueTargetProvider(new object[] { button, frame, abs, this }, AddCommand.CommandProperty, null));
            return ((IMarkupExtension<ICommand>)new GoBackExtension()).ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Looks up a converter by key in the application-wide resources. A missing key, or a value
        /// that is not an IValueConverter, makes this throw.
        /// </summary>
        private static IValueConverter GetConverter(string key)
        {
            return (IValueConverter)Application.Current.Resources[key];
        }

        /// <summary>
        /// Makes a label that is visible only while equalExchangeStatusToBool returns true for the
        /// bound Status compared with visibleStatus. Labels with different statuses stack together,
        /// so the status section shows the text for whichever status matches.
        /// </summary>
        private static Label CreateStatusLabel(string text, SeedExchangeStatus visibleStatus)
        {
            var label = new Label { Text = text, TextColor = Color.Black, FontSize = 15 };
            label.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "Status",
                converter: GetConverter("equalExchangeStatusToBool"),
                converterParameter: visibleStatus));
            return label;
        }

        /// <summary>
        /// Makes a caption-and-value row. Only the value label gets valueTransform; for example,
        /// the language row passes Uppercase while the other rows keep the default.
        /// </summary>
        private static StackLayout CreateDetailRow(string caption, Binding valueBinding, TextTransform valueTransform = TextTransform.Default)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0) };
            row.Children.Add(new Label
            {
                Text = caption,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            });

            var value = new Label
            {
                TextColor = Color.Black,
                FontSize = 15,
                TextTransform = valueTransform,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // The caller supplies the whole binding, so a path and any converter, such as
            // countryCnv for the country row, go straight to the value text.
            value.SetBinding(Label.TextProperty, valueBinding);
            row.Children.Add(value);
            return row;
        }

        /// <summary>
        /// Builds the item template for RequestDetails.Materials. The delegate runs once for each
        /// item and returns a new set of views every time.
        /// </summary>
        private Xamarin.Forms.DataTemplate CreateBeanIdTemplate()
        {
            return new Xamarin.Forms.DataTemplate(() =>
            {
                var titleLabel = new Xamarin.Forms.Label
                {
                    Text = AppResources.BEAN_ID,
                    TextColor = Xamarin.Forms.Color.Black,
                    FontAttributes = Xamarin.Forms.FontAttributes.Bold,
                    FontSize = 15,
                    HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center
                };

                var valueLabel = new Xamarin.Forms.Label
                {
                    TextColor = Xamarin.Forms.Color.Black,
                    FontSize = 14,
                    HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center
                };
                // The "." path binds to the item itself, so each material shows its own text after
                // the bold title.
                valueLabel.SetBinding(Xamarin.Forms.Label.TextProperty, ".");
                Xamarin.Forms.Grid.SetColumn(valueLabel, 1);

                var rowLayout = new Xamarin.Forms.StackLayout
                {
                    Orientation = Xamarin.Forms.StackOrientation.Horizontal
                };
                rowLayout.Children.Add(titleLabel);
                rowLayout.Children.Add(valueLabel);

                // Wraps the row in another horizontal stack, which becomes the root view for each
                // item.
                var outerLayout = new Xamarin.Forms.StackLayout
                {
                    Orientation = Xamarin.Forms.StackOrientation.Horizontal
                };
                outerLayout.Children.Add(rowLayout);

                return outerLayout;
            });
        }
    }
}
