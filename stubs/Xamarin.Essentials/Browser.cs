// Stand-in for Browser of the Xamarin.Essentials package: opening a page prints "device: open <uri>".
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            DeviceOutput.Write("open " + uri);
            return Task.CompletedTask;
        }
    }
}
