// Stand-in for MediaGallery of the Xamarin.MediaGallery package (namespace NativeMedia): the photo a person
// takes or picks is the file named by the environment variable GALBENOR_PHOTO; unset or empty means they
// cancelled.
using System;
using System.Threading.Tasks;

namespace NativeMedia
{
    public static class MediaGallery
    {
        public static bool CheckCapturePhotoSupport()
        {
            return true;
        }

        /// <summary>
        /// The photo taken, or null when the person cancelled.
        /// </summary>
        public static Task<IMediaFile> CapturePhotoAsync()
        {
            var path = PhotoPath();
            return Task.FromResult<IMediaFile>(path == null ? null : new PhotoFile(path));
        }

        /// <summary>
        /// The photo picked; Files is empty when the person cancelled.
        /// </summary>
        public static Task<MediaPickResult> PickAsync(int selectionLimit, params MediaFileType[] types)
        {
            var path = PhotoPath();
            var files = path == null ? Array.Empty<IMediaFile>() : new IMediaFile[] { new PhotoFile(path) };
            return Task.FromResult(new MediaPickResult(files));
        }

        /// <summary>
        /// Read at each call, so a run can change the photo between steps.
        /// </summary>
        private static string PhotoPath()
        {
            var path = Environment.GetEnvironmentVariable("GALBENOR_PHOTO");
            return string.IsNullOrEmpty(path) ? null : path;
        }
    }
}
