/*
 * Video player that runs its bindable Command, with a null parameter, on the main thread both when
 * playback completes and when SkipVideo is called.
 */
using Octane.Xamarin.Forms.VideoPlayer;
using System.Windows.Input;
using Xamarin.Forms;

namespace GalbeNor.CustomControls
{
    public class CustomVideoPlayer : VideoPlayer
    {
        public CustomVideoPlayer() 
        {
            Completed += CustomVideoPlayer_Completed;
        }

        public void SkipVideo()
        {
            // Pausing first stops playback before the command runs; the command is queued, so
            // SkipVideo returns before it executes.
            Pause();

            Device.BeginInvokeOnMainThread(() =>
            {
                Command?.Execute(null);
            });
        }

        private void CustomVideoPlayer_Completed(object sender, Octane.Xamarin.Forms.VideoPlayer.Events.VideoPlayerEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Command?.Execute(null);
            });
        }

        public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CustomVideoPlayer));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
