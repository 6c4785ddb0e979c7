namespace Elneto.InsiteStudio
{
    /// <summary>
    /// The states of an activity that ProgressEnumToStatusColorConverter shows as a status brush.
    /// </summary>
    public enum ActivityProgressAndError
    {
        NoProgress,
        Started,
        Complete,
        Error,
        Disabled,
        Stopped,
        UpdateAvailable
    }
}
