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

        public string NameWithoutExtension => Path.GetFileNameWithoutExtension(_path);

        public string Extension => Path.GetExtension(_path).TrimStart('.');

        public string ContentType
        {
            get
            {
                var extension = Extension.ToLowerInvariant();
                return extension == "jpg" || extension == "jpeg" ? "image/jpeg" : "image/" + extension;
            }
        }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(_path));
        }

        public void Dispose()
        {
        }
    }
}
