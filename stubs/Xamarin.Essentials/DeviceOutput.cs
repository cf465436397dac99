// Part of the Xamarin.Essentials stand-in: what the phone does outside the app (open a link, share), told as a
// line "device: ..." on standard output.
using System;

namespace Xamarin.Essentials
{
    internal static class DeviceOutput
    {
        public static void Write(string action)
        {
            Console.Out.WriteLine("device: " + action);
        }
    }
}
