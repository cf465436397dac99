/*
 * Lets the user skip the playing video by tapping the abs view, which sends each tap to the
 * player's SkipVideo.
 */
using GalbeNor.Views.CustomViews;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPage : LoadingPage
    {
        readonly TapGestureRecognizer _tapGesture = new TapGestureRecognizer();
        public VideoPage()
        {
            InitializeComponent();

            _tapGesture.Tapped += TapGesture_Tapped;
            // abs is created by InitializeComponent, so this must run after that call.
            abs.GestureRecognizers.Add(_tapGesture);
        }

        void TapGesture_Tapped(object sender, EventArgs e)
        {
            player.SkipVideo();
        }
    }
}
