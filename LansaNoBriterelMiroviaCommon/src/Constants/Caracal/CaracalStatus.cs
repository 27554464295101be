/*
 * Lists the device states as implicitly numbered members from Unknown = 0 upward, so inserting or
 * reordering a member shifts the value of every later one.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants.Caracal
{
    /// <summary>
    /// DNX100 の状態を表します。後ろの値ほど優先して表示されます。
    /// </summary>
    public enum CaracalStatus
    {
        Unknown,
        Normal,
        Denied,
        Scanning,
        HasData,
        ErrorFullStrageNameCard,
        ErrorNothingSavedStrage,
        ErrorOpenedCover,
        JamMissFeed,
        JamSizeError,
        JamRemaining,
        ErrorFullRomCapacity,
        ErrorAgc,
    }
}
