namespace Velnovik.Netlicious
{
    /// <summary>
    /// Values of Settings.CheckForNetliciousUpdates: -1 when checks are off, otherwise the index
    /// of the item chosen in Preferences' frequency list.
    /// </summary>
    internal enum UpdateNetliciousFrequency
    {
        Never = -1,
        Weekly = 0,
        Daily = 1,
        Monthly = 2
    }
}
