// Stand-in for VideoPlayer of the Octane.Xamarin.Forms.VideoPlayer package: no video is decoded or shown.
// With AutoPlay and a Source it "plays" for PlaybackSeconds, then raises Completed, unless Pause() came first.
using System;
using Octane.Xamarin.Forms.VideoPlayer.Events;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    public class VideoPlayer : global::Xamarin.Forms.View
    {
        /// <summary>
        /// How long the stand-in playback lasts.
        /// </summary>
        public const int PlaybackSeconds = 3;

        public static readonly global::Xamarin.Forms.BindableProperty SourceProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer), null, propertyChanged: OnPlaybackChanged);

        public static readonly global::Xamarin.Forms.BindableProperty AutoPlayProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), false, propertyChanged: OnPlaybackChanged);

        public static readonly global::Xamarin.Forms.BindableProperty DisplayControlsProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(DisplayControls), typeof(bool), typeof(VideoPlayer), true);

        /// <summary>
        /// Counts the playbacks started and stopped; a pending Completed belongs to the latest one only.
        /// </summary>
        private int _playback;

        public VideoSource Source
        {
            get { return (VideoSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        /// <summary>
        /// Visual only: there are no controls to show.
        /// </summary>
        public bool DisplayControls
        {
            get { return (bool)GetValue(DisplayControlsProperty); }
            set { SetValue(DisplayControlsProperty, value); }
        }

        /// <summary>
        /// Raised when the playback reaches its end.
        /// </summary>
        public event EventHandler<VideoPlayerEventArgs> Completed;

        /// <summary>
        /// Stops the playback: its Completed is not raised.
        /// </summary>
        public void Pause()
        {
            _playback++;
        }

        private static void OnPlaybackChanged(global::Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            ((VideoPlayer)bindable).Play();
        }

        /// <summary>
        /// Starts the playback anew when AutoPlay is on and there is a Source.
        /// </summary>
        private void Play()
        {
            var playback = ++_playback;
            if (!AutoPlay || Source == null)
                return;

            global::Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(PlaybackSeconds), () =>
            {
                if (playback == _playback)
                    Completed?.Invoke(this, new VideoPlayerEventArgs());
                return false;
            });
        }
    }
}
