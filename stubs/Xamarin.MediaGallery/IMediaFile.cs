// Stand-in for IMediaFile of the Xamarin.MediaGallery package (namespace NativeMedia): a taken or picked file.
using System;
using System.IO;
using System.Threading.Tasks;

namespace NativeMedia
{
    public interface IMediaFile : IDisposable
    {
        string NameWithoutExtension { get; }

        /// <summary>
        /// The file name's extension without its dot, e.g. "jpg".
        /// </summary>
        string Extension { get; }

        string ContentType { get; }

        Task<Stream> OpenReadAsync();
    }
}
