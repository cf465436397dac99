// Stand-in for the pick result of the Xamarin.MediaGallery package (namespace NativeMedia): the files picked.
using System.Collections.Generic;

namespace NativeMedia
{
    public class MediaPickResult
    {
        public MediaPickResult(IEnumerable<IMediaFile> files)
        {
            Files = files;
        }

        public IEnumerable<IMediaFile> Files { get; }
    }
}
