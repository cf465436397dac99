// Stand-in for ImageInformation of the FFImageLoading package (namespace FFImageLoading.Work): the size of a
// loaded image.
namespace FFImageLoading.Work
{
    public class ImageInformation
    {
        public int OriginalWidth { get; set; }

        public int OriginalHeight { get; set; }
    }
}
