// Stand-in for the IEnumerable extensions of the P42.Utils package: only IsNullOrEmpty.
using System.Collections.Generic;
using System.Linq;

namespace P42.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when source is null or has no items.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
