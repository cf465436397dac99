using GalbeNor.Enumerations;
using System.Threading.Tasks;

namespace GalbeNor.Interfaces
{
    /// <summary>
    /// Contract for getting a photo from the camera or the gallery.
    /// </summary>
    public interface IPhotoManager
    {
        /// <summary>
        /// Returns the path of the saved photo, or null when there is none.
        /// </summary>
        Task<string> TakePhotoAsync(PhotoEnum place);
    }
}
