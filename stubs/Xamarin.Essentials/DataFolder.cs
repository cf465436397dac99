// Part of the Xamarin.Essentials stand-in: the device's storage folder.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    internal static class DataFolder
    {
        /// <summary>
        /// The folder named by GALBENOR_DATA, read at each call; by default a folder GalbeNor under the
        /// user's local application data.
        /// </summary>
        public static string Path
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("GALBENOR_DATA");
                return string.IsNullOrEmpty(folder)
                    ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalbeNor")
                    : folder;
            }
        }

        /// <summary>
        /// A folder under the data folder, created when missing.
        /// </summary>
        public static string SubFolder(string name)
        {
            var folder = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
