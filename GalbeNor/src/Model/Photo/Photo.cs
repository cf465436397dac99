/*
 * Maps a photo record from JSON; the "user" key fills UserId and "creationTime" fills
 * PublishedDate.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace GalbeNor.Model.Photo
{
    public class Photo
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

        [JsonProperty(PropertyName = "creationTime")]
        public DateTime PublishedDate { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string UserId { get; set; }

        /// <summary>
        /// Tags and Meta stay null when their keys are absent, so check them before enumerating.
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        public List<string> Tags { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        
        [JsonProperty(PropertyName = "meta")]
        public List<string> Meta { get; set; }
    }
}
