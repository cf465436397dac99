// Stand-in for LoadingResult of the FFImageLoading package (namespace FFImageLoading.Work): where a loaded
// image came from. The other sources of a real load order after MemoryCache; nothing loads here.
namespace FFImageLoading.Work
{
    public enum LoadingResult
    {
        MemoryCache
    }
}
