using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalbeNor.Manager.Server.Adapters
{
    /// <summary>
    /// The news feed: its entries are under "items", each with the keys of Model.News.News.
    /// </summary>
    public class NewsAdapter
    {
        [JsonProperty(PropertyName = "items")]
        public List<Model.News.News> News { get; set; }
    }
}
