namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int, in lifecycle order: IsAtLeastOnStatus and MyCSEPageViewModel compare with
    /// >=, so a later status must have a higher value.
    /// </summary>
    public enum AcceptedUserStatus
    {
        NotStarted,
        Accepted,
        Confirmed,
        FirstYear,
        Assigned,
        Done,
        LayoutConfirmed
    }
}
