// Stand-in for Preferences of the Xamarin.Essentials package: values kept in a file under the data folder.
namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly KeyValueFile _file = new KeyValueFile("preferences.txt");

        public static void Remove(string key)
        {
            _file.Remove(key);
        }
    }
}
