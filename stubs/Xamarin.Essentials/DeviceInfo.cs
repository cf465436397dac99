// Stand-in for DeviceInfo and DevicePlatform of the Xamarin.Essentials package: the stand-in phone runs
// Android 11.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static Version Version => new Version(11, 0);
    }

    public sealed class DevicePlatform
    {
        private DevicePlatform()
        {
        }

        public static DevicePlatform Android { get; } = new DevicePlatform();

        public static DevicePlatform iOS { get; } = new DevicePlatform();
    }
}
