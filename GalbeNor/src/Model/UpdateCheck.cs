/*
 * Has no JSON attributes, so both properties bind by their own names.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class UpdateCheck
    {
        public bool NeedsUpdate { get; set; }
        public string UpdateUrl { get; set; }
    }
}
