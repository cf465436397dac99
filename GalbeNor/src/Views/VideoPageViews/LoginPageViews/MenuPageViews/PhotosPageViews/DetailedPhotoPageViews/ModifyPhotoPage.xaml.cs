/*
 * Builds the photo-editing page entirely in code: a photo preview, a title field, a tag list, a
 * two-level description chooser, a notes field and a send button. The constructor runs the local
 * InitializeComponent. That method reads fonts and a converter from the application resources,
 * defines page styles, and assembles an AbsoluteLayout holding a background, a back button, a
 * title badge and a scrolling form, which it finally assigns to PageContent. Photo and form data
 * reach the controls only through bindings by property name on the page's BindingContext, so the
 * view model must expose those names. Both pickers ignore input themselves; taps on their
 * surrounding grids go to the two handlers, which focus the pickers to open them.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NativeMedia;
using Xamarin.Essentials;
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using AiForms.Effects;
using Prism.Navigation.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews.DetailedPhotoPageViews
{
    public partial class ModifyPhotoPage : LoadingPage
    {
		/// <summary>
		/// Root layout of the page, created in InitializeComponent and handed to PageContent at the
		/// end of that method.
		/// </summary>
		private AbsoluteLayout abs;
		/// <summary>
		/// Kept as fields so the tap handlers can reach the pickers after construction.
		/// </summary>
		private Picker firstPicker, secondPicker;

		public ModifyPhotoPage ()
		{
			// Builds the whole visual tree; PageContent is set only at the end of this call.
			InitializeComponent ();
		}

		/// <summary>
		/// Works in a fixed order: resources and helpers, then styles, then the layout tree top to
		/// bottom. Each control is added to its parent as soon as it is configured.
		/// </summary>
		private void InitializeComponent ()
		{
			// Each lookup casts the resource to OnPlatform<string> and then to string, which
			// yields the current platform's value; a missing key or a value of another type makes
			// construction fail.
			var regularFont = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriRegular"];
			var mediumFont = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriMedium"];
			var boldFont = (string)(OnPlatform<string>)Application.Current.Resources["hindiSiliguriBold"];
			// Used only for the IsVisible bindings of the placeholder row and the second picker
			// row.
			var nullToBool = (IValueConverter)Application.Current.Resources["nullToBool"];
			var darkTeal = Color.FromHex("#00607A");
			var buttonColor = Color.FromHex("#0099A3");
			var imageSourceConverter = new FFImageLoading.Forms.ImageSourceConverter();

			// Turns an image name into an ImageSource through FFImageLoading's converter, the same
			// conversion a string Source gets in markup.
			ImageSource FromName(string name) => (ImageSource)imageSourceConverter.ConvertFromInvariantString(name);

			// Returns the iOS or Android thickness for the running platform, and a zero thickness
			// on any other platform.
			Thickness ForPlatform(Thickness iOS, Thickness android) =>
				Device.RuntimePlatform == Device.iOS ? iOS
				: Device.RuntimePlatform == Device.Android ? android
				: default(Thickness);

			// Single-line bold label whose AutoFit.Width setting shrinks the text to fit the
			// available width. The font size is resolved from the named size against this label.
			Forms9Patch.Label FittedLabel(string text, Color textColor, NamedSize fontSize, Thickness margin)
			{
				var label = new Forms9Patch.Label();
				label.SetValue(Label.TextProperty, text);
				label.SetValue(Label.TextColorProperty, textColor);
				label.SetValue(Label.FontFamilyProperty, boldFont);
				label.SetValue(Label.FontSizeProperty, Device.GetNamedSize(fontSize, label));
				label.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
				label.HorizontalOptions = LayoutOptions.Center;
				label.VerticalOptions = LayoutOptions.Center;
				label.SetValue(Forms9Patch.Label.LinesProperty, 1);
				label.SetValue(Forms9Patch.Label.AutoFitProperty, Forms9Patch.AutoFit.Width);
				label.Margin = margin;
				return label;
			}

			// Attaches the AiForms tap-command effect with a black tap colour and binds its
			// command. It also gives the view a border of radius 10 and width 0, so the corners
			// are rounded without a visible outline.
			void AddButtonEffects(ContentView button, BindingBase command)
			{
				button.SetValue(AddCommand.OnProperty, (bool?)true);
				button.SetValue(AddCommand.EffectColorProperty, Color.Black);
				button.SetBinding(AddCommand.CommandProperty, command);
				button.SetValue(Border.OnProperty, (bool?)true);
				button.SetValue(Border.RadiusProperty, 10d);
				button.SetValue(Border.WidthProperty, (double?)0d);
			}

			// Small arrow pinned to the right edge, 10 units in, drawn over the picker rows to
			// mark them as drop-downs.
			var arrowStyle = new Style(typeof(CachedImage));
			arrowStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = FromName("arrow") });
			arrowStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 15d });
			arrowStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 15d });
			arrowStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			arrowStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			arrowStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 10, 0) });

			var entryStyle = new Style(typeof(Entry));
			entryStyle.Setters.Add(new Setter { Property = Entry.PlaceholderColorProperty, Value = darkTeal });
			// ARGB hex: alpha 0x99 is 153 of 255, about 60 % opacity, over the same teal as
			// darkTeal. Typed text is therefore lighter than the placeholder.
			entryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Color.FromHex("#9900607A") });
			entryStyle.Setters.Add(new Setter { Property = Entry.FontFamilyProperty, Value = regularFont });
			entryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Body, typeof(Entry)) });
			entryStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
			entryStyle.Setters.Add(new Setter { Property = Border.OnProperty, Value = (bool?)true });
			entryStyle.Setters.Add(new Setter { Property = Border.ColorProperty, Value = Color.Transparent });
			// Horizontal inset of 15 on iOS and 10 on Android keeps the text inside the cornice
			// artwork.
			entryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = ForPlatform(new Thickness(15, 2, 15, 0), new Thickness(10, 2, 10, 0)) });

			// Stretched frame image placed behind every entry and picker; each one shares a grid
			// cell with the control it frames.
			var corniceStyle = new Style(typeof(CachedImage));
			corniceStyle.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = FromName("cornice") });
			corniceStyle.Setters.Add(new Setter { Property = CachedImage.AspectProperty, Value = Aspect.Fill });

			var resources = new ResourceDictionary();
			resources.Add("arrowStyle", arrowStyle);
			resources.Add("entryStyle", entryStyle);
			resources.Add("corniceStyle", corniceStyle);

			// The navigation bar is hidden; the back button below provides the way back.
			NavigationPage.SetHasNavigationBar(this, false);
			Resources = resources;

			abs = new AbsoluteLayout();

			var background = new CachedImage { Source = FromName("fondoPhotos"), Aspect = Aspect.AspectFill };
			// Proportional bounds of 0,0,1,1 with all flags stretch the background over the whole
			// page.
			AbsoluteLayout.SetLayoutBounds(background, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(background, AbsoluteLayoutFlags.All);
			abs.Children.Add(background);

			var backArrow = new CachedImage { Source = FromName("back_arrow_icon"), Aspect = Aspect.Fill, HeightRequest = 30, WidthRequest = 30 };
			backArrow.Transformations.Add(new TintTransformation { HexColor = "#00607A", EnableSolidColor = true });
			var backButton = new ContentView { Padding = new Thickness(10), Content = backArrow };
			backButton.SetValue(AddCommand.OnProperty, (bool?)true);
			backButton.SetValue(AddCommand.EffectColorProperty, Color.Black);
			// Prism's GoBackExtension serves as the command, with SourcePage set so navigation
			// goes back from this page.
			backButton.SetValue(AddCommand.CommandProperty, new GoBackExtension { SourcePage = this });
			backButton.SetValue(Border.OnProperty, (bool?)true);
			backButton.SetValue(Border.RadiusProperty, 30d);
			backButton.SetValue(Border.WidthProperty, (double?)0d);
			var backFrame = new Frame { Padding = new Thickness(0), HasShadow = false, BackgroundColor = Color.Transparent, CornerRadius = 30, Content = backButton };
			// No layout bounds are set, so the frame sits at the layout's top-left origin at its
			// own size.
			abs.Children.Add(backFrame);

			var titleGrid = new Grid { Margin = new Thickness(0, 25, 15, 0), HeightRequest = 65, WidthRequest = 90 };
			// With PositionProportional, an X of 1 right-aligns the auto-sized grid, and a Y of 0
			// keeps it at the top.
			AbsoluteLayout.SetLayoutBounds(titleGrid, new Rectangle(1, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
			AbsoluteLayout.SetLayoutFlags(titleGrid, AbsoluteLayoutFlags.PositionProportional);
			// The rotated badge and the title label occupy the same grid cell, so the label is
			// drawn on top of the badge.
			titleGrid.Children.Add(new CachedImage { Source = FromName("fagiolo_azzurro_registration"), Rotation = 15 });
			titleGrid.Children.Add(FittedLabel(AppResources.PHOTOS_TITLE, Color.FromHex("#E2E2E2"), NamedSize.Medium,
				ForPlatform(new Thickness(5, 0, 5, 5), new Thickness(5, 5, 5, 5))));
			abs.Children.Add(titleGrid);

			// The top margin of 120 starts the form below the back button and the title badge. The
			// full-size bounds let it scroll over the rest of the page.
			var scrollView = new ScrollView { Padding = new Thickness(20, 0, 20, 20), Margin = new Thickness(0, 120, 0, 0) };
			AbsoluteLayout.SetLayoutBounds(scrollView, new Rectangle(0, 1, 1, 1));
			AbsoluteLayout.SetLayoutFlags(scrollView, AbsoluteLayoutFlags.All);

			var contentLayout = new StackLayout();

			var photoImage = new CachedImage { Aspect = Aspect.AspectFill };
			// The image source follows the nested path Photo.Url on the binding context.
			photoImage.SetBinding(CachedImage.SourceProperty, "Photo.Url");
			photoImage.SetValue(Border.RadiusProperty, 10d);
			contentLayout.Children.Add(photoImage);

			var titleEntryGrid = new Grid { HeightRequest = 50 };
			titleEntryGrid.Children.Add(new CachedImage { Style = corniceStyle });
			var titleEntry = new Entry { Placeholder = AppResources.NEWPHOTO_TITLE_FIELD, Style = entryStyle };
			titleEntry.SetBinding(Entry.TextProperty, "PhotoTitle");
			titleEntryGrid.Children.Add(titleEntry);
			contentLayout.Children.Add(titleEntryGrid);

			var addTagButton = new ContentView
			{
				BackgroundColor = buttonColor,
				Padding = new Thickness(0),
				Content = FittedLabel(AppResources.NEWPHOTO_ADDTAG_BUTTON, Color.White, NamedSize.Subtitle,
					ForPlatform(new Thickness(5, 0, 5, 0), new Thickness(5, 0, 5, 0)))
			};
			// Tapping runs the view model's DisplayTagsCommand.
			AddButtonEffects(addTagButton, new Binding("DisplayTagsCommand"));
			var addTagFrame = new Frame
			{
				HasShadow = false,
				CornerRadius = 10,
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 55,
				WidthRequest = 115,
				Content = addTagButton
			};
			contentLayout.Children.Add(addTagFrame);

			var tagsLayout = new StackLayout();
			// One row per item of SelectedPhotoTags, each built from TagTemplate.
			tagsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "SelectedPhotoTags");
			var tagTemplate = TagTemplate;
			BindableLayout.SetItemTemplate(tagsLayout, tagTemplate);
			contentLayout.Children.Add(tagsLayout);

			var descriptionLayout = new StackLayout();

			var descriptionLabel = new Label { Text = AppResources.NEWPHOTO_DESCRIPTION_FIELD, TextColor = darkTeal, FontFamily = mediumFont };
			descriptionLabel.FontSize = Device.GetNamedSize(NamedSize.Large, descriptionLabel);
			descriptionLayout.Children.Add(descriptionLabel);

			var firstPickerGrid = new Grid { HeightRequest = 50 };
			// Taps are caught on the grid because the picker itself is InputTransparent; the
			// handler then focuses the picker.
			var firstPickerTap = new TapGestureRecognizer();
			firstPickerTap.Tapped += FirstPicker_Tapped;
			firstPickerGrid.GestureRecognizers.Add(firstPickerTap);
			firstPickerGrid.Children.Add(new CachedImage { Style = corniceStyle });
			firstPicker = new Picker
			{
				Title = AppResources.NEWPHOTO_DESCRIPTION_HINT,
				TitleColor = darkTeal,
				TextColor = darkTeal,
				FontFamily = regularFont,
				Margin = new Thickness(10, 2, 35, 0),
				VerticalOptions = LayoutOptions.Center,
				InputTransparent = true
			};
			firstPicker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, firstPicker);
			firstPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentsPresented");
			// A picker's SelectedItem binds two-way by default, so a choice here is written back
			// to SelectedPhotoFieldContentPresented.
			firstPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldContentPresented");
			firstPicker.SetValue(Border.OnProperty, (bool?)true);
			firstPicker.SetValue(Border.ColorProperty, Color.Transparent);
			firstPickerGrid.Children.Add(firstPicker);
			firstPickerGrid.Children.Add(new CachedImage { Style = arrowStyle });
			descriptionLayout.Children.Add(firstPickerGrid);

			var placeholderGrid = new Grid { HeightRequest = 50 };
			// Visibility comes from EntryPlaceholder passed through the nullToBool converter.
			placeholderGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("EntryPlaceholder", converter: nullToBool));
			placeholderGrid.Children.Add(new CachedImage { Style = corniceStyle });
			var placeholderEntry = new Entry { Style = entryStyle };
			placeholderEntry.SetBinding(Entry.PlaceholderProperty, "EntryPlaceholder");
			placeholderEntry.SetBinding(Entry.TextProperty, "EntryText");
			placeholderGrid.Children.Add(placeholderEntry);
			descriptionLayout.Children.Add(placeholderGrid);

			var secondPickerGrid = new Grid { HeightRequest = 50 };
			// The second level appears according to the nullToBool conversion of its own item
			// list, PhotoFieldsContentValuesPresented.
			secondPickerGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("PhotoFieldsContentValuesPresented", converter: nullToBool));
			var secondPickerTap = new TapGestureRecognizer();
			secondPickerTap.Tapped += SecondPicker_Tapped;
			secondPickerGrid.GestureRecognizers.Add(secondPickerTap);
			secondPickerGrid.Children.Add(new CachedImage { Style = corniceStyle });
			secondPicker = new Picker
			{
				Title = AppResources.NEWPHOTO_DESCRIPTION_HINT,
				TitleColor = darkTeal,
				TextColor = darkTeal,
				FontFamily = regularFont,
				Margin = new Thickness(10, 2, 25, 0),
				VerticalOptions = LayoutOptions.Center,
				InputTransparent = true
			};
			secondPicker.FontSize = Device.GetNamedSize(NamedSize.Subtitle, secondPicker);
			secondPicker.SetBinding(Picker.ItemsSourceProperty, "PhotoFieldsContentValuesPresented");
			// A choice made here writes back to SelectedPhotoFieldsContentValuePresented.
			secondPicker.SetBinding(Picker.SelectedItemProperty, "SelectedPhotoFieldsContentValuePresented");
			secondPicker.SetValue(Border.OnProperty, (bool?)true);
			secondPicker.SetValue(Border.ColorProperty, Color.Transparent);
			secondPickerGrid.Children.Add(secondPicker);
			secondPickerGrid.Children.Add(new CachedImage { Style = arrowStyle });
			descriptionLayout.Children.Add(secondPickerGrid);

			var valueTypesLayout = new StackLayout { Padding = new Thickness(15, 0, 2, 0) };
			// Lists PhotoFieldsContentValueTypesPresented with ContentValueTypeTemplate, indented
			// by the left padding of 15.
			valueTypesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "PhotoFieldsContentValueTypesPresented");
			var valueTypeTemplate = ContentValueTypeTemplate;
			BindableLayout.SetItemTemplate(valueTypesLayout, valueTypeTemplate);
			descriptionLayout.Children.Add(valueTypesLayout);

			contentLayout.Children.Add(descriptionLayout);

			var notesLayout = new StackLayout();

			var notesLabel = new Label { Text = AppResources.NEWPHOTO_NOTES_FIELD, TextColor = darkTeal, FontFamily = mediumFont };
			notesLabel.FontSize = Device.GetNamedSize(NamedSize.Large, notesLabel);
			notesLayout.Children.Add(notesLabel);

			var notesGrid = new Grid { HeightRequest = 50 };
			notesGrid.Children.Add(new CachedImage { Style = corniceStyle });
			var notesEntry = new Entry { Placeholder = AppResources.NEWPHOTO_NOTES_HINT, Style = entryStyle };
			// Notes text is bound to PhotoDescription, while the section labelled as description
			// is made of the pickers above.
			notesEntry.SetBinding(Entry.TextProperty, "PhotoDescription");
			notesGrid.Children.Add(notesEntry);
			notesLayout.Children.Add(notesGrid);

			contentLayout.Children.Add(notesLayout);

			var sendButton = new ContentView
			{
				BackgroundColor = buttonColor,
				Padding = new Thickness(20, 15, 20, 15),
				Content = FittedLabel(AppResources.REGISTRATION_SEND_BUTTON, Color.White, NamedSize.Subtitle,
					ForPlatform(new Thickness(5, 0, 5, 0), new Thickness(5, 0, 5, 0)))
			};
			// Tapping runs the view model's SendCommand.
			AddButtonEffects(sendButton, new Binding("SendCommand"));
			var sendFrame = new Frame
			{
				HasShadow = false,
				CornerRadius = 10,
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 55,
				WidthRequest = 95,
				Content = sendButton
			};
			contentLayout.Children.Add(sendFrame);

			scrollView.Content = contentLayout;
			abs.Children.Add(scrollView);

			// Hands the finished tree to the base page's PageContent.
			PageContent = abs;
		}

		/// <summary>
		/// Programmatic focus opens the picker, which cannot be tapped directly because it is
		/// InputTransparent.
		/// </summary>
		private void FirstPicker_Tapped (object sender, System.EventArgs e)
		{
			firstPicker.Focus ();
		}

		/// <summary>
		/// Same routing for the second picker, reachable only while its grid is visible.
		/// </summary>
		private void SecondPicker_Tapped (object sender, System.EventArgs e)
		{
			secondPicker.Focus ();
		}
	}
}
