// Part of the Xamarin.MediaGallery stand-in (namespace NativeMedia): an IMediaFile over a file on disk.
using System.IO;
using System.Threading.Tasks;

namespace NativeMedia
{
    internal sealed class PhotoFile : IMediaFile
    {
        private readonly string _path;

        public PhotoFile(string path)
        {
            _path = path;
        }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(_path));
        }
    }
}
