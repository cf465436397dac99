// Stand-in for VideoPlayerEventArgs of the Octane.Xamarin.Forms.VideoPlayer package: the arguments of
// VideoPlayer.Completed.
using System;

namespace Octane.Xamarin.Forms.VideoPlayer.Events
{
    public class VideoPlayerEventArgs : EventArgs
    {
    }
}
