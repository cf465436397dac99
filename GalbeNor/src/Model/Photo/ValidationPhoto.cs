/*
 * Pairs a photo Id with its Url.
 */
namespace GalbeNor.Model.Photo
{
    /// <summary>
    /// No access modifier, so the class is internal to its assembly.
    /// </summary>
    class ValidationPhoto
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }
}
