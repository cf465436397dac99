// Stand-in for SecureStorage of the Xamarin.Essentials package: values kept in a file under the data folder.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly KeyValueFile _file = new KeyValueFile("securestorage.txt");

        /// <summary>
        /// The value stored under key, or null.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(_file.Get(key));
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            _file.Set(key, value);
            return Task.CompletedTask;
        }

        public static void RemoveAll()
        {
            _file.RemoveAll();
        }
    }
}
