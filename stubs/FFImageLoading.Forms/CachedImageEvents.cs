// Stand-in for CachedImageEvents of the FFImageLoading.Forms package: the arguments of CachedImage.Success.
using System;
using FFImageLoading.Work;

namespace FFImageLoading.Forms
{
    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            public ImageInformation ImageInformation { get; }

            public LoadingResult LoadingResult { get; }
        }
    }
}
