// Part of the Xamarin.Essentials stand-in: keys and values kept in one file under the data folder, so they
// survive a restart. Each line is "key=value", both escaped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    internal sealed class KeyValueFile
    {
        private static readonly object _lock = new object();

        private readonly string _fileName;

        public KeyValueFile(string fileName)
        {
            _fileName = fileName;
        }

        private string FilePath => Path.Combine(DataFolder.Path, _fileName);

        public string Get(string key)
        {
            lock (_lock)
            {
                Read().TryGetValue(key, out var value);
                return value;
            }
        }

        public void Set(string key, string value)
        {
            lock (_lock)
            {
                var values = Read();
                values[key] = value;
                Write(values);
            }
        }

        public bool Remove(string key)
        {
            lock (_lock)
            {
                var values = Read();
                if (!values.Remove(key))
                    return false;
                Write(values);
                return true;
            }
        }

        public void RemoveAll()
        {
            lock (_lock)
            {
                // An empty store, whose folder may not exist yet, has nothing to remove.
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
            }
        }

        private Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
                return values;

            foreach (var line in File.ReadAllLines(FilePath))
            {
                var separator = line.IndexOf('=');
                if (separator > 0)
                    values[Uri.UnescapeDataString(line.Substring(0, separator))] = Uri.UnescapeDataString(line.Substring(separator + 1));
            }
            return values;
        }

        private void Write(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(DataFolder.Path);
            // Values are saved as plain escaped text, whereas Xamarin.Essentials SecureStorage
            // encrypts them with the platform's keystore.
            File.WriteAllLines(FilePath, values.Select(pair => Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value)));
        }
    }
}
