/*
 * Builds a photo filter screen entirely in code: an only-user-photos checkbox, a tag picker, a
 * content picker followed by an optional text entry, value picker and value-type checkboxes, then
 * reset and apply buttons. Every control binds by property name to the page's binding context,
 * which holds the selections, lists and commands.
 */
using AiForms.Effects;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using GalbeNor.CustomControls;
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AutoSizeLabel = Forms9Patch.Label;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPhotosPage : LoadingPage
    {
        private AbsoluteLayout abs;
        private StackLayout stack;
        private Label label;
        private Picker firstPicker, secondPicker;

        public FilterPhotosPage ()
        {
            InitializeComponent ();
        }

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "arrowStyle", new Style(typeof(CachedImage))
                    {
                        Setters =
                        {
                            new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("arrow") },
                            new Setter { Property = CachedImage.HeightRequestProperty, Value = 15d },
                            new Setter { Property = CachedImage.WidthRequestProperty, Value = 15d },
                            new Setter { Property = CachedImage.HorizontalOptionsProperty, Value = LayoutOptions.End },
                            new Setter { Property = CachedImage.VerticalOptionsProperty, Value = LayoutOptions.Center },
                            new Setter { Property = CachedImage.MarginProperty, Value = new Thickness(0, 0, 10, 0) }
                        }
                    }
                },
                {"corniceStyle", new Style(typeof(CachedImage))
                    {
                        Setters =
                        {
                            new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("cornice") },
                            new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill }
                        }
                    }
                },
                {
                    "buttonStyle", new Style(typeof(AutoSizeLabel))
                    {
                        Setters =
                        {
                            new Setter { Property = Label.TextColorProperty, Value = Color.White },
                            new Setter { Property = Label.FontFamilyProperty, Value = Application.Current.Resources["hindiSiliguriBold"] },
                            new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(AutoSizeLabel)) },
                            new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center},
                            new Setter { Property = Label.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                            new Setter { Property = Label.VerticalOptionsProperty, Value = LayoutOptions.Center },
                            new Setter
                            {
                                Property = Label.MarginProperty,
                                Value = new OnPlatform<Thickness>
                                {
                                    Platforms =
                                    {
                                        new On { Platform = new[] { Device.iOS }, Value = new Thickness(10, 0, 10, 0) },
                                        new On { Platform = new[] { Device.Android }, Value = new Thickness(10, 5, 10, 0) },
                                    }
                                }
                            },
                            new Setter { Property = AutoSizeLabel.LinesProperty, Value = 1 },
                            new Setter { Property = AutoSizeLabel.AutoFitProperty, Value = Forms9Patch.AutoFit.Width },
                        }
                    }
                }
            };
            NavigationPage.SetHasNavigationBar(this, false);

            var mainColor = Color.FromHex("#00607A");

            abs = new AbsoluteLayout();

            var background = new CachedImage { Source = "fondoPhotos", Aspect = Aspect.AspectFill };
            AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
            abs.Children.Add(background);

            var backIcon = new CachedImage { Source = "back_arrow_icon", Aspect = Aspect.Fill, HeightRequest = 30, WidthRequest = 30 };
            backIcon.Transformations.Add(new TintTransformation { HexColor = "#00607A", EnableSolidColor = true });
            var backButton = new ContentView { Padding = 10, Content = backIcon };
            backButton.SetValue(AddCommand.OnProperty, true);
            backButton.SetValue(AddCommand.EffectColorProperty, Color.Black);
            backButton.SetValue(AddCommand.CommandProperty, new Command(async () => await Prism.Navigation.Xaml.Navigation.GetNavigationService(this).GoBackAsync()));
            backButton.SetValue(Border.OnProperty, true);
            backButton.SetValue(Border.RadiusProperty, 30d);
            backButton.SetValue(Border.WidthProperty, 0d);
            abs.Children.Add(new Frame { Padding = 0, HasShadow = false, BackgroundColor = Color.Transparent, CornerRadius = 30, Content = backButton });

            var title = new Label { Text = AppResources.PHOTOSF_TITLE, TextColor = Color.FromHex("#BF00607A"), Margin = new Thickness(0, 10, 0, 0) };
            title.SetValue(Label.FontFamilyProperty, Application.Current.Resources["hindiSiliguriBold"]);
            title.FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label));
            AbsoluteLayout.SetLayoutBounds(title, new Rectangle(0.5, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(title, AbsoluteLayoutFlags.PositionProportional);
            abs.Children.Add(title);

            var badge = new Grid { Margin = new Thickness(0, 60, 15, 0), HeightRequest = 65, WidthRequest = 90 };
            AbsoluteLayout.SetLayoutBounds(badge, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(badge, AbsoluteLayoutFlags.PositionProportional);
            badge.Children.Add(new CachedImage { Source = "fagiolo_azzurro_registration", Rotation = 15 });
            var badgeLabel = new AutoSizeLabel
            {
                Text = AppResources.PHOTOS_TITLE,
                TextColor = Color.FromHex("#E2E2E2"),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Lines = 1,
                AutoFit = Forms9Patch.AutoFit.Width,
                Margin = new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new[] { Device.iOS }, Value = new Thickness(5, 0, 5, 5) },
                        new On { Platform = new[] { Device.Android }, Value = new Thickness(5, 5, 5, 5) },
                    }
                }
            };
            badgeLabel.SetValue(Label.FontFamilyProperty, Application.Current.Resources["hindiSiliguriBold"]);
            badgeLabel.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Medium, typeof(AutoSizeLabel)));
            badge.Children.Add(badgeLabel);
            abs.Children.Add(badge);

            var scroll = new ScrollView { Padding = new Thickness(20, 0, 20, 20), Margin = new Thickness(0, 140, 0, 0) };
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);

            stack = new StackLayout { Spacing = 40 };

            var onlyUserPhotosGrid = new Grid { HorizontalOptions = LayoutOptions.Start };
            onlyUserPhotosGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            onlyUserPhotosGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var onlyUserPhotosTap = new TapGestureRecognizer();
            onlyUserPhotosTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeIsOnlyUserPhotos");
            onlyUserPhotosGrid.GestureRecognizers.Add(onlyUserPhotosTap);
            label = new Label
            {
                Text = AppResources.PHOTOSF_CHECKBOX,
                TextColor = mainColor,
                FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(label, 0);
            onlyUserPhotosGrid.Children.Add(label);
            var onlyUserPhotosCheckBox = new CheckBox { Color = Color.FromHex("#0099A3") };
            onlyUserPhotosCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsOnlyUserPhotos");
            Grid.SetColumn(onlyUserPhotosCheckBox, 1);
            onlyUserPhotosGrid.Children.Add(onlyUserPhotosCheckBox);
            stack.Children.Add(onlyUserPhotosGrid);

            var filtersStack = new StackLayout { Spacing = 30 };

            var tagSection = new StackLayout();
            var tagLabel = new Label { Text = AppResources.PHOTOSF_TAG_DROPDOWN, TextColor = mainColor };
            tagLabel.SetValue(Label.FontFamilyProperty, Application.Current.Resources["hindiSiliguriMedium"]);
            tagLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            tagSection.Children.Add(tagLabel);
            var tagGrid = new Grid { HeightRequest = 50 };
            var tagTap = new TapGestureRecognizer();
            tagTap.Tapped += FirstPicker_Tapped;
            tagGrid.GestureRecognizers.Add(tagTap);
            tagGrid.Children.Add(new CachedImage { Style = (Style)Resources["corniceStyle"] });
            firstPicker = new Picker
            {
                InputTransparent = true,
                Title = AppResources.PHOTOSF_CHOOSE,
                TitleColor = mainColor,
                TextColor = mainColor,
                Margin = new Thickness(10, 2, 25, 0),
                VerticalOptions = LayoutOptions.Center
            };
            firstPicker.SetValue(Picker.FontFamilyProperty, Application.Current.Resources["hindiSiliguriRegular"]);
            firstPicker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Picker));
            firstPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoTags");
            firstPicker.SetBinding(Picker.SelectedItemProperty, "SelectedTag");
            firstPicker.SetValue(Border.OnProperty, true);
            firstPicker.SetValue(Border.ColorProperty, Color.Transparent);
            tagGrid.Children.Add(firstPicker);
            tagGrid.Children.Add(new CachedImage { Style = (Style)Resources["arrowStyle"] });
            tagSection.Children.Add(tagGrid);
            filtersStack.Children.Add(tagSection);

            var contentSection = new StackLayout();
            var contentLabel = new Label { Text = AppResources.PHOTOSF_CONTENT_DROPDOWN, TextColor = mainColor };
            contentLabel.SetValue(Label.FontFamilyProperty, Application.Current.Resources["hindiSiliguriMedium"]);
            contentLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            contentSection.Children.Add(contentLabel);

            var contentGrid = new Grid { HeightRequest = 50 };
            var contentTap = new TapGestureRecognizer();
            contentTap.Tapped += SecondPicker_Tapped;
            contentGrid.GestureRecognizers.Add(contentTap);
            contentGrid.Children.Add(new CachedImage { Style = (Style)Resources["corniceStyle"] });
            secondPicker = new Picker
            {
                InputTransparent = true,
                Title = AppResources.PHOTOSF_CHOOSE,
                TitleColor = mainColor,
                TextColor = mainColor,
                Margin = new Thickness(10, 2, 25, 0),
                VerticalOptions = LayoutOptions.Center
            };
            secondPicker.SetValue(Picker.FontFamilyProperty, Application.Current.Resources["hindiSiliguriRegular"]);
            secondPicker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Picker));
            secondPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentsPresented");
            secondPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldContentPresented");
            secondPicker.SetValue(Border.OnProperty, true);
            secondPicker.SetValue(Border.ColorProperty, Color.Transparent);
            contentGrid.Children.Add(secondPicker);
            contentGrid.Children.Add(new CachedImage { Style = (Style)Resources["arrowStyle"] });
            contentSection.Children.Add(contentGrid);

            var entryGrid = new Grid { HeightRequest = 50 };
            entryGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("EntryPlaceholder", converter: (IValueConverter)Application.Current.Resources["nullToBool"]));
            entryGrid.Children.Add(new CachedImage { Style = (Style)Resources["corniceStyle"] });
            var valueEntry = new Entry
            {
                PlaceholderColor = mainColor,
                TextColor = Color.FromHex("#9900607A"),
                Margin = new OnPlatform<Thickness>
                {
                    Platforms =
                    {
                        new On { Platform = new[] { Device.iOS }, Value = new Thickness(15, 2, 15, 0) },
                        new On { Platform = new[] { Device.Android }, Value = new Thickness(10, 2, 10, 0) },
                    }
                }
            };
            valueEntry.SetBinding(Entry.PlaceholderProperty, "EntryPlaceholder");
            valueEntry.SetBinding(Entry.TextProperty, "EntryText");
            valueEntry.SetValue(Entry.FontFamilyProperty, Application.Current.Resources["hindiSiliguriRegular"]);
            valueEntry.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Entry));
            valueEntry.SetValue(Border.OnProperty, true);
            valueEntry.SetValue(Border.ColorProperty, Color.Transparent);
            entryGrid.Children.Add(valueEntry);
            contentSection.Children.Add(entryGrid);

            var valuesGrid = new Grid { HeightRequest = 50 };
            valuesGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("PhotoFieldsContentValuesPresented", converter: (IValueConverter)Application.Current.Resources["nullToBool"]));
            valuesGrid.Children.Add(new CachedImage { Style = (Style)Resources["corniceStyle"] });
            var valuesPicker = new Picker
            {
                Title = AppResources.PHOTOSF_CHOOSE,
                TitleColor = mainColor,
                TextColor = mainColor,
                Margin = new Thickness(10, 2, 25, 0),
                VerticalOptions = LayoutOptions.Center
            };
            valuesPicker.SetValue(Picker.FontFamilyProperty, Application.Current.Resources["hindiSiliguriRegular"]);
            valuesPicker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Picker));
            valuesPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentValuesPresented");
            valuesPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldsContentValuePresented");
            valuesPicker.SetValue(Border.OnProperty, true);
            valuesPicker.SetValue(Border.ColorProperty, Color.Transparent);
            valuesGrid.Children.Add(valuesPicker);
            valuesGrid.Children.Add(new CachedImage { Style = (Style)Resources["arrowStyle"] });
            contentSection.Children.Add(valuesGrid);

            var valueTypesStack = new StackLayout { Padding = new Thickness(15, 0, 2, 0) };
            valueTypesStack.SetBinding(BindableLayout.ItemsSourceProperty, "PhotoFieldsContentValueTypesPresented");
            var valueTypesTemplate = CreateContentValueTypeTemplate();
            BindableLayout.SetItemTemplate(valueTypesStack, valueTypesTemplate);
            contentSection.Children.Add(valueTypesStack);
            filtersStack.Children.Add(contentSection);

            var buttonsStack = new StackLayout { HorizontalOptions = LayoutOptions.Start, Spacing = 30 };
            buttonsStack.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", converter: (IValueConverter)Application.Current.Resources["doubleToSize"], converterParameter: "0.35", source: stack));

            var resetGrid = new Grid();
            resetGrid.SetValue(AddCommand.OnProperty, true);
            resetGrid.SetValue(AddCommand.EffectColorProperty, Color.Black);
            resetGrid.SetBinding(AddCommand.CommandProperty, "ResetFiltersCommand");
            resetGrid.Children.Add(new Image { Source = "rettangolo_grigio", Aspect = Aspect.Fill });
            resetGrid.Children.Add(new AutoSizeLabel { Text = AppResources.PHOTOSF_RESET_BUTTON, Style = (Style)Resources["buttonStyle"] });
            buttonsStack.Children.Add(new Frame { Padding = 0, HasShadow = false, CornerRadius = 5, BackgroundColor = Color.Transparent, HeightRequest = 50, Content = resetGrid });

            var applyGrid = new Grid();
            applyGrid.SetValue(AddCommand.OnProperty, true);
            applyGrid.SetValue(AddCommand.EffectColorProperty, Color.Black);
            applyGrid.SetBinding(AddCommand.CommandProperty, "ApplyFiltersCommand");
            applyGrid.Children.Add(new Image { Source = "rettangolo_grigio", Aspect = Aspect.Fill });
            applyGrid.Children.Add(new AutoSizeLabel { Text = AppResources.PHOTOSF_APPLY_BUTTON, Style = (Style)Resources["buttonStyle"] });
            buttonsStack.Children.Add(new Frame { Padding = 0, HasShadow = false, CornerRadius = 5, BackgroundColor = Color.Transparent, HeightRequest = 50, Content = applyGrid });

            filtersStack.Children.Add(buttonsStack);
            stack.Children.Add(filtersStack);
            scroll.Content = stack;
            abs.Children.Add(scroll);

            PageContent = abs;
        }

        private void FirstPicker_Tapped(object sender, System.EventArgs e)
        {
            // Both pickers are input-transparent, so the tap lands on the surrounding grid and
            // this handler opens the picker.
            firstPicker.Focus();
        }

        private void SecondPicker_Tapped(object sender, System.EventArgs e)
        {
            secondPicker.Focus();
        }

        private DataTemplate CreateContentValueTypeTemplate ()
        {
            return new DataTemplate (() =>
            {
                var checkBox = new CustomCheckBox ();
                checkBox.SetBinding (CustomCheckBox.AssociatedTextProperty, new Binding ("."));
                // Bound through abs because each item's context is only its own value, while abs
                // reaches the page's context.
                checkBox.SetBinding (CustomCheckBox.AssociatedListProperty,
                    new Binding ("BindingContext.SelectedPhotoFieldsContentValueTypesPresented", source: abs));
                return checkBox;
            });
        }
    }
}
