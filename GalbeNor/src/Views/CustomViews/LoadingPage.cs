/*
 * Page base that stacks its own content, a translucent overlay and a centered spinner. The overlay
 * and spinner show only while the bound view model's IsLoading is true.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace GalbeNor.Views.CustomViews
{
    /// <summary>
    /// Content written inside the page in XAML goes to PageContent, which places it in the inner
    /// view below the overlay.
    /// </summary>
    [ContentProperty(nameof(PageContent))]
    public class LoadingPage : ContentPage
    {
        readonly ContentView _content;
        protected readonly AbsoluteLayout _absoluteLayout;
        readonly BoxView _overlay;
        readonly ActivityIndicator _spinner;

        public View PageContent
        {
            get { return _content.Content; }
            set { _content.Content = value; }
        }

        public LoadingPage()
        {
            // Keeps the layout inside the iOS safe area.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            _content = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };

            _absoluteLayout = new AbsoluteLayout();

            _overlay = new BoxView
            {
                BackgroundColor = Color.White,
                Opacity = .35
            };

            _spinner = new ActivityIndicator
            {
                HeightRequest = 50,
                WidthRequest = 50,
                Color = Color.Gray
            };

            // Databind the overlay visibility to IsLoading.
            _overlay.SetBinding(IsVisibleProperty, "IsLoading");
            // These bindings resolve against the page's binding context, so the view model's
            // IsLoading drives the overlay and spinner.
            _overlay.SetBinding(IsEnabledProperty, "IsLoading");

            // Databind the spinner visibility to IsLoading.
            _spinner.SetBinding(IsVisibleProperty, "IsLoading");
            _spinner.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
            _spinner.SetBinding(IsEnabledProperty, "IsLoading");

            // Put the content and overlay on top of each other.
            _absoluteLayout.Children.Add(
                _content,
                new Rectangle(0f, 0f, 1f, 1f),
                AbsoluteLayoutFlags.All);
            // Children added later draw on top, so the order is content, then overlay, then
            // spinner. Bounds of 0,0,1,1 with all-proportional flags fill the page.
            _absoluteLayout.Children.Add(
                _overlay,
                new Rectangle(0f, 0f, 1f, 1f),
                AbsoluteLayoutFlags.All);

            // Position 0.5,0.5 in proportional mode centers the spinner, and a width and height of
            // -1 keep its requested 50 by 50 size.
            _absoluteLayout.Children.Add(
                _spinner,
                new Rectangle(.5, .5, -1, -1),
                AbsoluteLayoutFlags.PositionProportional);

            // Configure the base ContentPage to display the _absoluteLayout.
            this.Content = _absoluteLayout;
        }
    }
}
