// Stands in for Prism (Prism.Forms): the keyed values handed to the pages' view models on navigation.
using System.Collections;
using System.Collections.Generic;

namespace Prism.Navigation
{
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        /// <summary>The value under key, or default(T) when there is none.</summary>
        T GetValue<T>(string key);

        /// <summary>True when key is present and its value is a T or null.</summary>
        bool TryGetValue<T>(string key, out T value);
    }

    public class NavigationParameters : INavigationParameters
    {
        // Values may be null.
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool ContainsKey(string key)
        {
            return _entries.Exists(entry => entry.Key == key);
        }

        public T GetValue<T>(string key)
        {
            var index = _entries.FindIndex(entry => entry.Key == key);
            return index < 0 || _entries[index].Value == null ? default : (T)_entries[index].Value;
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            value = default;
            var index = _entries.FindIndex(entry => entry.Key == key);
            if (index < 0)
                return false;

            var found = _entries[index].Value;
            if (found == null)
                return true;
            if (!(found is T typed))
                return false;

            value = typed;
            return true;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
