// Stand-in for AppInfo of the Xamarin.Essentials package: the installed app's version.
namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString => "1.0";
    }
}
