/*
 * Cached image that, after a successful load not served from the memory cache, sets its
 * HeightRequest so the picture keeps its aspect ratio at full screen width.
 */
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalbeNor.CustomControls
{
    public class AutosizeableCachedImage : CachedImage
    {
        public AutosizeableCachedImage()
        {
            Success += AutosizeableCachedImage_Success;
        }

        private void AutosizeableCachedImage_Success(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            if (e.LoadingResult > FFImageLoading.Work.LoadingResult.MemoryCache)
            {
                SetImageHeight(e.ImageInformation);
            }
        }

        private void SetImageHeight(ImageInformation information)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // E.g. an 800x600 image on a 1080-pixel-wide display at density 2.7: 600 * (1080 /
                // 2.7 = 400 units) / 800 = 300.
                HeightRequest = (information.OriginalHeight * (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density)) / information.OriginalWidth;
            });
        }
    }
}
