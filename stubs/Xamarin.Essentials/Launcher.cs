// Stand-in for Launcher of the Xamarin.Essentials package: opening a link prints "device: open <uri>".
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            DeviceOutput.Write("open " + uri);
            return Task.CompletedTask;
        }

        /// <summary>
        /// True: the phone always has an app for the link.
        /// </summary>
        public static Task<bool> TryOpenAsync(string uri)
        {
            DeviceOutput.Write("open " + uri);
            return Task.FromResult(true);
        }
    }
}
