/*
 * Describes a tree of photo fields four levels deep: each level holds a name (the root holds a
 * title), an integer type, and a list of children under the JSON key "values".
 */
using System.Collections.Generic;

using Newtonsoft.Json;


namespace GalbeNor.Model.Photo
{
    public class PhotoFields
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "type")]
        public int Type { get; set; }

        [JsonProperty(PropertyName = "values")]
        public List<PhotoFieldsContent> PhotoFieldsContents { get; set; }
    }

    /// <summary>
    /// Second level of the tree; its children are PhotoFieldsContentValue items.
    /// </summary>
    public class PhotoFieldsContent
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public int Type { get; set; }
        [JsonProperty(PropertyName = "values")]
        public List<PhotoFieldsContentValue> PhotoFieldsContentValues { get; set; }
    }

    /// <summary>
    /// Third level, whose "values" list holds the leaf items.
    /// </summary>
    public class PhotoFieldsContentValue
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "type")]
        public int Type { get; set; }
        [JsonProperty(PropertyName = "values")]
        public List<PhotoFieldsContentValueType> PhotoFieldsContentValueTypes { get; set; }
    }

    /// <summary>
    /// Leaf level, with a name only and no type or children.
    /// </summary>
    public class PhotoFieldsContentValueType
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
