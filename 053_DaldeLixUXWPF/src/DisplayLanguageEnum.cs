namespace DaldeLix.UX.WPF
{
    /// <summary>
    /// Display language for current culture
    /// </summary>
    public enum DisplayLanguageEnum
    {
        // Display the Default Language of .Net(If not default chosen)
        DotNetDefault = 0,
        // Display the Current Display Language of Microsoft Windows OS Default (If not default chosen)
        GlobalizationPreferences,
    }
}
