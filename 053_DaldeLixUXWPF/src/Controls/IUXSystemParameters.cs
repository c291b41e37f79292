namespace DaldeLix.UX.WPF.Controls
{
    using System.ComponentModel;
    /// <summary>
    /// Provides access to the current state of the operating system.
    /// </summary>
    public interface IUXSystemParameters
    {
        bool HighContrast { get; set; }

        HighContrastThemeEnum HighContrastTheme { get; set; }

        OSThemeEnum OSTheme { get; set; }

        AppThemeEnum AppTheme { get; set; }

        OSTransparencyEnum OSTransparency { get; set; }

        /// <summary>Occurs when an operating system parameter changes.</summary>
        /// <remarks>This event is not raised when the value of <see cref="IUXSystemParameters.OSTransparency"/> changes.</remarks>
        event PropertyChangedEventHandler ParameterChangedEvent;
    }
}
