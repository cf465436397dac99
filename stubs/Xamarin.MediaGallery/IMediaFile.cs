// Stand-in for IMediaFile of the Xamarin.MediaGallery package (namespace NativeMedia): a taken or picked file.
using System.IO;
using System.Threading.Tasks;

namespace NativeMedia
{
    public interface IMediaFile
    {
        Task<Stream> OpenReadAsync();
    }
}
