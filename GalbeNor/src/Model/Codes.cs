using System.Collections.Generic;

namespace GalbeNor.Model
{
    /// <summary>
    /// A list of identifier strings. With no JsonProperty attribute, Newtonsoft.Json uses the
    /// member name "IDs" as the JSON key.
    /// </summary>
    public class Codes
    {
        public List<string> IDs { get; set; }

        /// <summary>
        /// True once the package these IDs came in has been validated.
        /// </summary>
        public bool Validated { get; set; }

    }
}
