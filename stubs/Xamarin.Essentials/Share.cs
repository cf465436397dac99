// Stand-in for Share of the Xamarin.Essentials package: sharing prints "device: share <uri or file path>".
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            // Only the Uri is printed. Unlike Xamarin.Essentials, this request has no Text or
            // Title to share.
            DeviceOutput.Write("share " + request.Uri);
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            DeviceOutput.Write("share " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string ContentType { get; set; }
    }
}
