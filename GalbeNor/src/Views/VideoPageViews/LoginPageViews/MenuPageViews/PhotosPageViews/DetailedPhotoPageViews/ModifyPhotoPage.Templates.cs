/*
 * Builds the two item templates ModifyPhotoPage uses: a rounded tag chip that deletes its tag when
 * tapped, and a checkbox for a content value type. Each item's binding context is the item value
 * itself, bound with ".", while the delete command and the shared list are read from abs's
 * BindingContext.
 */
using AiForms.Effects;
using GalbeNor.CustomControls;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews.DetailedPhotoPageViews
{
    public partial class ModifyPhotoPage
    {
        /// <summary>
        /// Each access returns a new DataTemplate, and its factory method runs once for each item
        /// view that is created.
        /// </summary>
        internal DataTemplate TagTemplate => new DataTemplate(CreateTagView);

        internal DataTemplate ContentValueTypeTemplate => new DataTemplate(CreateContentValueTypeView);

        private View CreateTagView()
        {
            var deleteTap = new TapGestureRecognizer();
            // The item is a bare tag value with no command of its own, so the command comes from
            // abs's BindingContext and receives the tag itself as its parameter.
            deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeleteTagCommand", source: abs));
            deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            var tagLabel = new Label();
            tagLabel.SetBinding(Label.TextProperty, new Binding("."));
            tagLabel.SetDynamicResource(Label.FontFamilyProperty, "hindiSiliguriRegular");

            var removeLabel = new Label
            {
                Text = "X",
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };

            var removeFrame = new Frame
            {
                BackgroundColor = Color.FromHex("#005E77"),
                HasShadow = false,
                CornerRadius = 10f,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(5, 1, 5, 1),
                Content = removeLabel
            };

            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 5, 10, 5)
            };
            // The whole row, not only the X frame, carries the tap and the touch feedback, so
            // tapping the tag text also deletes the tag.
            row.SetValue(Feedback.OnProperty, (bool?)true);
            row.SetValue(Feedback.EffectColorProperty, Color.Black);
            row.SetValue(Border.RadiusProperty, 15d);
            row.GestureRecognizers.Add(deleteTap);
            row.Children.Add(tagLabel);
            row.Children.Add(removeFrame);

            return new Frame
            {
                BorderColor = Color.FromHex("#0099A3"),
                HasShadow = false,
                CornerRadius = 15f,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                Content = row
            };
        }

        private View CreateContentValueTypeView()
        {
            var checkBox = new CustomCheckBox();
            checkBox.SetBinding(CustomCheckBox.AssociatedTextProperty, new Binding("."));
            // Every checkbox binds to the same list from abs's BindingContext, while its
            // AssociatedText is the item value.
            checkBox.SetBinding(CustomCheckBox.AssociatedListProperty, new Binding("BindingContext.SelectedPhotoFieldsContentValueTypesPresented", source: abs));
            return checkBox;
        }
    }
}
