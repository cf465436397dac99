/*
 * Maps a news item from JSON keys such as "date_published" and "content_html" onto properties with
 * different names.
 */
using System;
using Newtonsoft.Json;

namespace GalbeNor.Model.News
{
    public class News
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "date_published")]
        public DateTime PublishedDate { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "content_html")]
        public string ContentHtml { get; set; }

        [JsonProperty(PropertyName = "post_image")]
        public string Image { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft binds it by its own property name.
        /// </summary>
        public string NewsBeanImage { get; set; }
    }
}
