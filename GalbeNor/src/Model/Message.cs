/*
 * Carries a subject, body text and sender email as JSON; the body travels under the "message" key,
 * not "text".
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class Message
    {
        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "userEmail")]
        public string Email { get; set; }
    }
}
