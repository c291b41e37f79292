namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Progress button states: normal, running, paused and completed.
    /// </summary>
    public enum UXProgressButtonState
    {
        Normal,
        Running,
        Paused,
        Completed
    }
}
