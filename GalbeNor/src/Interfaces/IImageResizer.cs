using NativeMedia;
using System.Threading.Tasks;

namespace GalbeNor.Interfaces
{
    /// <summary>
    /// Platform-specific. The platform initializer registers the implementation in the container.
    /// </summary>
    public interface IImageResizer
    {
        /// <summary>
        /// Returns the photo encoded as JPEG, scaled so its longer side is at most maxSize pixels.
        /// </summary>
        Task<byte[]> ResizeImage(IMediaFile photo, int maxSize);
    }
}
