// Stand-in for MediaFileType of the Xamarin.MediaGallery package (namespace NativeMedia): what may be picked.
namespace NativeMedia
{
    public enum MediaFileType
    {
        Image
    }
}
