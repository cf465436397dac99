/*
 * WebView with a bindable IsLoading flag, false by default; this class never changes it, so other
 * code must keep it updated.
 */
using Xamarin.Forms;

namespace GalbeNor.CustomControls
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty IsLoadingProperty =
        BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(CustomWebView));

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }
    }
}
