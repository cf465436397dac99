/*
 * Builds a confirmation form in code: a background, a menu button that opens the flyout, a title
 * badge, and a scroll view shown only while the bound IsConfirming is true. Styles go into
 * Resources before any helper reads them. Each entry binds its placeholder and its text to
 * separate paths. The send button binds SendCommand, and its width comes from the layout's Width
 * through a converter with parameter 0.25.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using AiForms.Effects;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using GalbeNor.CustomControls.Skia;
using GalbeNor.Resources.Translations;
using GalbeNor.ViewModels;
using GalbeNor.Views.CustomViews;
using Newtonsoft.Json;
using P42.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Label = Forms9Patch.Label;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmInfoPage : Views.CustomViews.LoadingPage {
        private AbsoluteLayout abs;

        public ConfirmInfoPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the grandparent to FlyoutPage, so this page must sit two levels beneath one or the
        /// cast throws.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e) {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }

        private void InitializeComponent()
        {
            var entryMargin = new OnPlatform<Thickness>();
            entryMargin.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = new Thickness(15, 2, 15, 0) });
            entryMargin.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = new Thickness(10, 2, 10, 0) });

            var entryStyle = new Style(typeof(Entry));
            entryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Color.Black });
            entryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = entryMargin });
            entryStyle.Setters.Add(new Setter { Property = Entry.FontFamilyProperty, Value = Application.Current.Resources["hindiSiliguriRegular"] });
            entryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Subtitle, typeof(Entry)) });
            entryStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            entryStyle.Setters.Add(new Setter { Property = Border.OnProperty, Value = true });
            entryStyle.Setters.Add(new Setter { Property = Border.ColorProperty, Value = Color.Transparent });

            var labelStyle = new Style(typeof(Xamarin.Forms.Label));
            labelStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.TextColorProperty, Value = Color.Black });
            labelStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.FontSizeProperty, Value = 15d });
            labelStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.FontFamilyProperty, Value = Application.Current.Resources["hindiSiliguriRegular"] });

            var headerStyle = new Style(typeof(Xamarin.Forms.Label));
            headerStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.TextColorProperty, Value = Color.Black });
            headerStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.FontSizeProperty, Value = 20d });
            headerStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Label.FontFamilyProperty, Value = Application.Current.Resources["hindiSiliguriSemiBold"] });
            headerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 0, 0) });

            var imageStyle = new Style(typeof(CachedImage));
            imageStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = Xamarin.Forms.ImageSource.FromFile("tassello_bianco_tagliato") });
            imageStyle.Setters.Add(new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill });
            imageStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 55d });

            Resources = new ResourceDictionary
            {
                { "entryStyle", entryStyle },
                { "labelStyle", labelStyle },
                { "headerStyle", headerStyle },
                { "imageStyle", imageStyle }
            };
            NavigationPage.SetHasNavigationBar(this, false);

            abs = new AbsoluteLayout { StyleId = "abs" };

            var background = new CachedImage
            {
                Source = Xamarin.Forms.ImageSource.FromFile("fondoNews"),
                Aspect = Aspect.AspectFill
            };
            AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
            abs.Children.Add(background);

            var menuIcon = new CachedImage
            {
                Source = Xamarin.Forms.ImageSource.FromFile("menu_icon"),
                Aspect = Aspect.Fill,
                HeightRequest = 30,
                WidthRequest = 30
            };
            menuIcon.Transformations.Add(new TintTransformation { HexColor = "#000000" });

            var menuButton = new ContentView { Padding = new Thickness(10) };
            menuButton.SetValue(Feedback.OnProperty, true);
            menuButton.SetValue(Feedback.EffectColorProperty, Color.Black);
            menuButton.SetValue(Border.OnProperty, true);
            menuButton.SetValue(Border.RadiusProperty, 30d);
            menuButton.SetValue(Border.WidthProperty, 0d);
            var menuTap = new TapGestureRecognizer();
            menuTap.Tapped += MenuButton_Tapped;
            menuButton.GestureRecognizers.Add(menuTap);
            menuButton.Content = menuIcon;

            var menuFrame = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                CornerRadius = 30,
                Content = menuButton
            };
            abs.Children.Add(menuFrame);

            var bean = new CachedImage
            {
                Source = Xamarin.Forms.ImageSource.FromFile("fagiolo_arancione"),
                HeightRequest = 30,
                WidthRequest = 50,
                Margin = new Thickness(0, 20, 10, 0)
            };
            AbsoluteLayout.SetLayoutBounds(bean, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(bean, AbsoluteLayoutFlags.PositionProportional);
            abs.Children.Add(bean);

            var titleGrid = new Grid
            {
                Margin = new Thickness(0, 55, 15, 0),
                HeightRequest = 65,
                WidthRequest = 90
            };
            AbsoluteLayout.SetLayoutBounds(titleGrid, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(titleGrid, AbsoluteLayoutFlags.PositionProportional);
            titleGrid.Children.Add(new CachedImage { Source = Xamarin.Forms.ImageSource.FromFile("fagiolo_arancione_news") });

            var titleMargin = new OnPlatform<Thickness>();
            titleMargin.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = new Thickness(5, 0, 5, 0) });
            titleMargin.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = new Thickness(5, 5, 5, 0) });

            var titleLabel = new Label
            {
                Text = AppResources.CSE_TITLE,
                TextColor = Color.FromRgb(226, 226, 226),
                FontFamily = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriBold"],
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = (Thickness)titleMargin
            };
            titleLabel.SetValue(Label.LinesProperty, 1);
            titleLabel.SetValue(Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
            titleGrid.Children.Add(titleLabel);
            abs.Children.Add(titleGrid);

            var scroll = new ScrollView { Margin = new Thickness(0, 145, 0, 0) };
            scroll.SetBinding(VisualElement.IsVisibleProperty, "IsConfirming");
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);

            var form = new StackLayout { Padding = new Thickness(15, 0, 15, 15) };
            form.Children.Add(new Xamarin.Forms.Label { Text = AppResources.CONFIRMATION_INTRO, Style = (Style)Resources["labelStyle"] });

            form.Children.Add(CreateHeader(AppResources.CONFIRMATION_FIRSTNAME));
            form.Children.Add(CreateFieldRow(CreateEntry("CurrentFirstName", "FirstName")));

            form.Children.Add(CreateHeader(AppResources.CONFIRMATION_LASTNAME));
            form.Children.Add(CreateFieldRow(CreateEntry("CurrentLastName", "LastName")));

            form.Children.Add(CreateHeader(AppResources.TOWN));
            form.Children.Add(CreateFieldRow(CreateEntry("CurrentResidenceTown", "ResidenceTown")));

            form.Children.Add(CreateHeader(AppResources.CONFIRMATION_ZIP));
            var zipEntry = CreateEntry("CurrentResidenceZip", "ResidenceZip");
            zipEntry.Keyboard = Keyboard.Text;
            form.Children.Add(CreateFieldRow(zipEntry));

            form.Children.Add(CreateHeader(AppResources.COUNTRY));
            var countryPicker = new Picker
            {
                Title = AppResources.CSE_COUNTRY_FIELD,
                TitleColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Picker)),
                FontFamily = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriRegular"],
                Margin = new Thickness(10, 2, 10, 0)
            };
            countryPicker.SetBinding(Picker.ItemsSourceProperty, "PresentedCountries");
            countryPicker.SetBinding(Picker.SelectedItemProperty, "ResidenceCountry");
            countryPicker.SetValue(Border.OnProperty, true);
            countryPicker.SetValue(Border.ColorProperty, Color.Transparent);
            var arrow = new CachedImage
            {
                Source = Xamarin.Forms.ImageSource.FromFile("arrow"),
                HeightRequest = 15,
                WidthRequest = 15,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 10, 0)
            };
            arrow.Transformations.Add(new TintTransformation { HexColor = "#000000" });
            form.Children.Add(CreateFieldRow(countryPicker, arrow));

            form.Children.Add(CreateHeader(AppResources.CONFIRMATION_ADDRESS));
            form.Children.Add(CreateFieldRow(CreateEntry("CurrentFullAddress", "FullAddress")));

            var sendButton = new CustomButton
            {
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50
            };
            sendButton.SetValue(CustomButton.UntappedImageProperty, Xamarin.Forms.ImageSource.FromFile("tassello_azzurro"));
            sendButton.SetValue(CustomButton.TappedImageProperty, Xamarin.Forms.ImageSource.FromFile("tassello_arancione_chiaro"));
            sendButton.SetValue(CustomButton.AspectProperty, Aspect.Fill);
            sendButton.SetBinding(CustomButton.CommandProperty, "SendCommand");
            sendButton.SetBinding(VisualElement.WidthRequestProperty, new Binding(
                "Width",
                converter: (IValueConverter)Application.Current.Resources["doubleToSize"],
                converterParameter: "0.25",
                source: abs));

            var sendLabel = new Label
            {
                Text = AppResources.CSE_SEND_BUTTON,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                FontFamily = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriBold"],
                InputTransparent = true,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            sendLabel.SetValue(Label.LinesProperty, 1);
            sendLabel.SetValue(Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
            sendButton.Children.Add(sendLabel);
            form.Children.Add(sendButton);

            scroll.Content = form;
            abs.Children.Add(scroll);

            PageContent = abs;
        }

        private Xamarin.Forms.Label CreateHeader(string text)
        {
            return new Xamarin.Forms.Label { Text = text, Style = (Style)Resources["headerStyle"] };
        }

        private Entry CreateEntry(string placeholderPath, string textPath)
        {
            var entry = new Entry();
            entry.SetBinding(Entry.PlaceholderProperty, placeholderPath);
            entry.SetBinding(Entry.TextProperty, textPath);
            entry.Style = (Style)Resources["entryStyle"];
            return entry;
        }

        /// <summary>
        /// All children share one grid cell, so the tile image added first draws behind every field
        /// added after it.
        /// </summary>
        private Grid CreateFieldRow(params View[] fields)
        {
            var row = new Grid { Margin = new Thickness(0, 0, -15, 0) };
            row.Children.Add(new CachedImage { Style = (Style)Resources["imageStyle"] });
            foreach (var field in fields)
            {
                row.Children.Add(field);
            }
            return row;
        }
    }
}
