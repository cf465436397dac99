using AiForms.Effects;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPhotoPage : LoadingPage
    {
        private DataTemplate CreateTagTemplate()
        {
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // Each chip's own binding context is the tag string, so the command is read
                // through the element named abs to reach the page view model.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeleteTagCommand", source: abs));
                // The tag string itself is passed, so the delete command knows which tag to
                // remove.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var tagLabel = new Label();
                tagLabel.SetBinding(Label.TextProperty, new Binding("."));
                tagLabel.FontFamily = (string)FindStaticResource("hindiSiliguriRegular");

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
                // The touch feedback and corner radius sit on the inner stack, where the tap
                // lands; the radius of 15 matches the outer frame so the ripple stays inside the
                // rounded chip.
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
                // Every check box shares the one selected-values list from the page view model,
                // reached through abs, while its own text is the field value it represents.
                checkBox.SetBinding(CustomCheckBox.AssociatedListProperty, new Binding("BindingContext.SelectedPhotoFieldsContentValueTypesPresented", source: abs));
                return checkBox;
            });
        }

        /// <summary>
        /// Page resources are checked first so a page-level key overrides the application one; a
        /// key found in neither makes the indexer on the application resources throw.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
