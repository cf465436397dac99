namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Where a photo comes from: the camera for the photo with or without flower, or the gallery.
    /// </summary>
    public enum PhotoEnum
    {
        WITH_FLOWER,
        WITHOUT_FLOWER,
        GALLERY
    }
}
