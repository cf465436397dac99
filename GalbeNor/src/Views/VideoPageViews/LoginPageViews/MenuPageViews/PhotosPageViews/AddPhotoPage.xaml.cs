/*
 * Builds an add-photo form page entirely in code: a background, a header with back and share
 * buttons, a title badge, and a scrolling form. The form's controls bind to view-model members
 * such as PhotoTitle, SelectedPhotoTags, the two picker lists and SendCommand. The root layout is
 * created before the item templates, because the templates bind through it to reach the page's
 * binding context.
 */
using System.Windows.Input;
using AiForms.Effects;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using GalbeNor.CustomControls;
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Prism.Navigation.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPhotoPage : LoadingPage
    {
        /// <summary>
        /// Root layout. Item templates bind to its BindingContext because inside a template the
        /// binding context is the item, not the view model.
        /// </summary>
        private AbsoluteLayout abs;
        /// <summary>
        /// Kept as fields so the tap handlers on their surrounding grids can focus them.
        /// </summary>
        private Picker firstPicker, secondPicker;

        public AddPhotoPage()
        {
            InitializeComponent();
        }

        #region private methods
        private void InitializeComponent()
        {
            var primaryColor = Color.FromHex("#00607A");
            var buttonColor = Color.FromHex("#0099A3");

            var appResources = Application.Current.Resources;
            var regularFont = (string)(OnPlatform<string>)appResources["hindiSiliguriRegular"];
            var mediumFont = (string)(OnPlatform<string>)appResources["hindiSiliguriMedium"];
            var boldFont = (string)(OnPlatform<string>)appResources["hindiSiliguriBold"];
            var byteArrayToImage = (IValueConverter)appResources["byteArrayToImage"];
            var nullToBool = (IValueConverter)appResources["nullToBool"];

            Thickness ForPlatform(Thickness iOS, Thickness android) =>
                Device.RuntimePlatform == Device.iOS ? iOS
                : Device.RuntimePlatform == Device.Android ? android
                : default(Thickness);

            // Page resources
            var arrowStyle = new Style(typeof(CachedImage))
            {
                Setters =
                {
                    new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("arrow") },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 15d },
                    new Setter { Property = VisualElement.WidthRequestProperty, Value = 15d },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 10, 0) }
                }
            };

            var entryStyle = new Style(typeof(Entry))
            {
                Setters =
                {
                    new Setter { Property = Entry.PlaceholderColorProperty, Value = primaryColor },
                    new Setter { Property = Entry.TextColorProperty, Value = Color.FromHex("#9900607A") },
                    new Setter { Property = Entry.FontFamilyProperty, Value = regularFont },
                    new Setter { Property = Entry.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Body, typeof(Entry)) },
                    new Setter { Property = Border.OnProperty, Value = true },
                    new Setter { Property = Border.ColorProperty, Value = Color.Transparent },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent },
                    new Setter { Property = View.MarginProperty, Value = ForPlatform(new Thickness(15, 2, 15, 0), new Thickness(10, 2, 10, 0)) }
                }
            };

            var corniceStyle = new Style(typeof(CachedImage))
            {
                Setters =
                {
                    new Setter { Property = CachedImage.SourceProperty, Value = ImageSource.FromFile("cornice") },
                    new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill }
                }
            };

            Resources = new ResourceDictionary
            {
                { "arrowStyle", arrowStyle },
                { "entryStyle", entryStyle },
                { "corniceStyle", corniceStyle }
            };

            NavigationPage.SetHasNavigationBar(this, false);

            CachedImage Cornice() => new CachedImage { Style = corniceStyle };
            CachedImage Arrow() => new CachedImage { Style = arrowStyle };

            void ApplyButtonEffects(ContentView button, double radius)
            {
                button.SetValue(AddCommand.OnProperty, true);
                button.SetValue(AddCommand.EffectColorProperty, Color.Black);
                button.SetValue(Border.OnProperty, true);
                button.SetValue(Border.RadiusProperty, radius);
                button.SetValue(Border.WidthProperty, 0d);
            }

            CachedImage TintedIcon(string source)
            {
                var icon = new CachedImage
                {
                    Source = ImageSource.FromFile(source),
                    Aspect = Aspect.Fill,
                    HeightRequest = 30,
                    WidthRequest = 30
                };
                icon.Transformations.Add(new TintTransformation { HexColor = "#00607A", EnableSolidColor = true });
                return icon;
            }

            Forms9Patch.Label AutoFitLabel(string text, Color textColor, NamedSize fontSize, Thickness margin)
            {
                var label = new Forms9Patch.Label();
                label.SetValue(Xamarin.Forms.Label.TextProperty, text);
                label.SetValue(Xamarin.Forms.Label.TextColorProperty, textColor);
                label.SetValue(Xamarin.Forms.Label.FontFamilyProperty, boldFont);
                label.SetValue(Xamarin.Forms.Label.FontSizeProperty, Device.GetNamedSize(fontSize, label));
                label.SetValue(Xamarin.Forms.Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                label.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                label.SetValue(View.MarginProperty, margin);
                label.SetValue(Forms9Patch.Label.LinesProperty, 1);
                label.SetValue(Forms9Patch.Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
                return label;
            }

            Xamarin.Forms.Label SectionLabel(string text)
            {
                var label = new Xamarin.Forms.Label
                {
                    Text = text,
                    TextColor = primaryColor,
                    FontFamily = mediumFont
                };
                label.FontSize = Device.GetNamedSize(NamedSize.Large, label);
                return label;
            }

            Picker FieldPicker(Thickness margin)
            {
                var picker = new Picker
                {
                    InputTransparent = true,
                    Title = AppResources.NEWPHOTO_DESCRIPTION_HINT,
                    TitleColor = primaryColor,
                    TextColor = primaryColor,
                    FontFamily = regularFont,
                    Margin = margin,
                    VerticalOptions = LayoutOptions.Center
                };
                picker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, picker);
                picker.SetValue(Border.OnProperty, true);
                picker.SetValue(Border.ColorProperty, Color.Transparent);
                return picker;
            }

            abs = new AbsoluteLayout();

            // Background
            var background = new CachedImage
            {
                Source = ImageSource.FromFile("fondoPhotos"),
                Aspect = Aspect.AspectFill
            };
            AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
            abs.Children.Add(background);

            // Header with back and share buttons
            var header = new StackLayout { Orientation = StackOrientation.Horizontal };
            header.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", source: abs));

            var backButton = new ContentView { Padding = 10, Content = TintedIcon("back_arrow_icon") };
            var backFrame = new Frame
            {
                Padding = 0,
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                CornerRadius = 30,
                Content = backButton
            };
            ApplyButtonEffects(backButton, 30);

            var goBackServices = new XamlServiceProvider();
            var goBackTarget = new SimpleValueTargetProvider(
                new object[] { backButton, backFrame, header, abs, this },
                AddCommand.CommandProperty,
                new Xamarin.Forms.Internals.NameScope());
            goBackServices.Add(typeof(IProvideValueTarget), goBackTarget);
            goBackServices.Add(typeof(IReferenceProvider), goBackTarget);
            var goBack = ((IMarkupExtension<ICommand>)new GoBackExtension()).ProvideValue(goBackServices);
            backButton.SetValue(AddCommand.CommandProperty, goBack);
            header.Children.Add(backFrame);

            var shareButton = new ContentView { Padding = 10, Content = TintedIcon("share_icon") };
            ApplyButtonEffects(shareButton, 30);
            shareButton.SetBinding(AddCommand.CommandProperty, "ShareCommand");
            header.Children.Add(new Frame
            {
                Padding = 0,
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                CornerRadius = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Content = shareButton
            });
            abs.Children.Add(header);

            // Title badge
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
            titleGrid.Children.Add(AutoFitLabel(AppResources.PHOTOS_TITLE,
                                                Color.FromHex("#E2E2E2"),
                                                NamedSize.Medium,
                                                ForPlatform(new Thickness(5, 0, 5, 5), new Thickness(5, 5, 5, 5))));
            abs.Children.Add(titleGrid);

            // Form
            var form = new StackLayout();

            var photo = new CachedImage { Aspect = Aspect.AspectFill };
            photo.SetBinding(CachedImage.SourceProperty, new Binding("PhotoPath", converter: byteArrayToImage));
            photo.SetValue(Border.RadiusProperty, 10d);
            form.Children.Add(photo);

            var titleEntry = new Entry { Placeholder = AppResources.NEWPHOTO_TITLE_FIELD, Style = entryStyle };
            titleEntry.SetBinding(Entry.TextProperty, new Binding("PhotoTitle", BindingMode.OneWayToSource));
            var titleField = new Grid { HeightRequest = 50 };
            titleField.Children.Add(Cornice());
            titleField.Children.Add(titleEntry);
            form.Children.Add(titleField);

            var addTagButton = new ContentView
            {
                BackgroundColor = buttonColor,
                Padding = 0,
                Content = AutoFitLabel(AppResources.NEWPHOTO_ADDTAG_BUTTON, Color.White, NamedSize.Subtitle, new Thickness(5, 0, 5, 0))
            };
            ApplyButtonEffects(addTagButton, 10);
            addTagButton.SetBinding(AddCommand.CommandProperty, "DisplayTagsCommand");
            form.Children.Add(new Frame
            {
                HasShadow = false,
                CornerRadius = 10,
                Padding = 0,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 55,
                WidthRequest = 115,
                Content = addTagButton
            });

            var tagsLayout = new StackLayout();
            tagsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "SelectedPhotoTags");
            BindableLayout.SetItemTemplate(tagsLayout, CreateTagTemplate());
            form.Children.Add(tagsLayout);

            // Description section
            var descriptionSection = new StackLayout();
            descriptionSection.Children.Add(SectionLabel(AppResources.NEWPHOTO_DESCRIPTION_FIELD));

            var firstPickerTap = new TapGestureRecognizer();
            firstPickerTap.Tapped += FirstPicker_Tapped;
            var firstPickerField = new Grid { HeightRequest = 50 };
            firstPickerField.GestureRecognizers.Add(firstPickerTap);
            firstPickerField.Children.Add(Cornice());
            firstPicker = FieldPicker(new Thickness(10, 2, 35, 0));
            firstPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentsPresented");
            firstPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldContentPresented");
            firstPickerField.Children.Add(firstPicker);
            firstPickerField.Children.Add(Arrow());
            descriptionSection.Children.Add(firstPickerField);

            var entryField = new Grid { HeightRequest = 50 };
            entryField.SetBinding(VisualElement.IsVisibleProperty, new Binding("EntryPlaceholder", converter: nullToBool));
            entryField.Children.Add(Cornice());
            var fieldEntry = new Entry { Style = entryStyle };
            fieldEntry.SetBinding(Entry.PlaceholderProperty, "EntryPlaceholder");
            fieldEntry.SetBinding(Entry.TextProperty, "EntryText");
            entryField.Children.Add(fieldEntry);
            descriptionSection.Children.Add(entryField);

            var secondPickerTap = new TapGestureRecognizer();
            secondPickerTap.Tapped += SecondPicker_Tapped;
            var secondPickerField = new Grid { HeightRequest = 50 };
            secondPickerField.SetBinding(VisualElement.IsVisibleProperty, new Binding("PhotoFieldsContentValuesPresented", converter: nullToBool));
            secondPickerField.GestureRecognizers.Add(secondPickerTap);
            secondPickerField.Children.Add(Cornice());
            secondPicker = FieldPicker(new Thickness(10, 0, 25, 0));
            secondPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentValuesPresented");
            secondPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldsContentValuePresented");
            secondPickerField.Children.Add(secondPicker);
            secondPickerField.Children.Add(Arrow());
            descriptionSection.Children.Add(secondPickerField);

            var valueTypesLayout = new StackLayout { Padding = new Thickness(15, 0, 2, 0) };
            valueTypesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "PhotoFieldsContentValueTypesPresented");
            BindableLayout.SetItemTemplate(valueTypesLayout, CreateFieldValueTemplate());
            descriptionSection.Children.Add(valueTypesLayout);
            form.Children.Add(descriptionSection);

            // Notes section
            var notesSection = new StackLayout();
            notesSection.Children.Add(SectionLabel(AppResources.NEWPHOTO_NOTES_FIELD));
            var notesField = new Grid { HeightRequest = 50 };
            notesField.Children.Add(Cornice());
            var notesEntry = new Entry { Placeholder = AppResources.NEWPHOTO_NOTES_HINT, Style = entryStyle };
            notesEntry.SetBinding(Entry.TextProperty, "PhotoDescription");
            notesField.Children.Add(notesEntry);
            notesSection.Children.Add(notesField);
            form.Children.Add(notesSection);

            // Send button
            var sendButton = new ContentView
            {
                BackgroundColor = buttonColor,
                Padding = new Thickness(20, 15, 20, 15),
                Content = AutoFitLabel(AppResources.REGISTRATION_SEND_BUTTON, Color.White, NamedSize.Subtitle, new Thickness(5, 0, 5, 0))
            };
            ApplyButtonEffects(sendButton, 10);
            sendButton.SetBinding(AddCommand.CommandProperty, "SendCommand");
            form.Children.Add(new Frame
            {
                HasShadow = true,
                CornerRadius = 10,
                Padding = 0,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 55,
                WidthRequest = 95,
                Content = sendButton
            });

            var scroll = new ScrollView
            {
                Padding = new Thickness(20, 0, 20, 20),
                Margin = new Thickness(0, 145, 0, 0),
                Content = form
            };
            AbsoluteLayout.SetLayoutBounds(scroll, new Rectangle(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);
            abs.Children.Add(scroll);

            PageContent = abs;
        }

        private void FirstPicker_Tapped(object sender, System.EventArgs e)
        {
            // The picker is InputTransparent, so taps land on its grid and reach this handler, and
            // Focus opens the picker's selection.
            firstPicker.Focus();
        }

        private void SecondPicker_Tapped(object sender, System.EventArgs e)
        {
            secondPicker.Focus();
        }

        private DataTemplate CreateTagTemplate()
        {
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // Each tag binds to the page-level DeleteTagCommand through abs and passes the tag
                // itself as the parameter, so tapping a tag removes it.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeleteTagCommand", source: abs));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var tagLabel = new Label();
                tagLabel.SetBinding(Label.TextProperty, new Binding("."));
                // Page resources hold only the three styles, so this font key is found in the
                // application resources.
                tagLabel.FontFamily = (string)(OnPlatform<string>)FindStaticResource("hindiSiliguriRegular");

                var removeFrame = new Frame
                {
                    BackgroundColor = Color.FromHex("#005E77"),
                    HasShadow = false,
                    CornerRadius = 10,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(5, 1, 5, 1),
                    Content = new Label
                    {
                        Text = "X",
                        TextColor = Color.White,
                        VerticalTextAlignment = TextAlignment.Center,
                        VerticalOptions = LayoutOptions.Center
                    }
                };

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(10, 5, 10, 5)
                };
                stack.SetValue(Feedback.OnProperty, true);
                stack.SetValue(Feedback.EffectColorProperty, Color.Black);
                stack.SetValue(Border.RadiusProperty, 15d);
                stack.GestureRecognizers.Add(tapGesture);
                stack.Children.Add(tagLabel);
                stack.Children.Add(removeFrame);

                return new Frame
                {
                    BorderColor = Color.FromHex("#0099A3"),
                    HasShadow = false,
                    CornerRadius = 15,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Center,
                    Content = stack
                };
            });
        }

        private DataTemplate CreateFieldValueTemplate()
        {
            return new DataTemplate(() =>
            {
                var checkBox = new CustomCheckBox();
                checkBox.SetBinding(CustomCheckBox.AssociatedTextProperty, new Binding("."));
                // Every checkbox shares one selected-values list from the view model, reached
                // through abs.
                checkBox.SetBinding(CustomCheckBox.AssociatedListProperty, new Binding("BindingContext.SelectedPhotoFieldsContentValueTypesPresented", source: abs));
                return checkBox;
            });
        }

        private object FindStaticResource(string key)
        {
            // Page resources are checked first. A key missing from both dictionaries makes the
            // application indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
        #endregion
    }
}
