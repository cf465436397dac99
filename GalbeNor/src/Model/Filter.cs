/*
 * Plain holder of filter criteria for a user, a tag and its contents, with no logic of its own.
 */
using System.Collections.Generic;

namespace GalbeNor.Model
{
    public class Filter
    {
        public string UserId { get; set; }

        public bool ShowCustomTags { get; set; }

        public string Tag { get; set; }

        public List<string> Contents { get; set; }
    }
}
