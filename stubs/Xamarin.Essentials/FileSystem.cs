// Stand-in for FileSystem of the Xamarin.Essentials package: the app's folders, under the data folder.
namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string CacheDirectory => DataFolder.SubFolder("cache");

        public static string AppDataDirectory => DataFolder.SubFolder("files");
    }
}
