// Stand-in for ITransformation of the FFImageLoading package (namespace FFImageLoading.Work): the type of the
// items in CachedImage.Transformations. Nothing is drawn, so it has no members.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
