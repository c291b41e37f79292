namespace DaldeLix.UX.WPF.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using Microsoft.Win32;

    /// <summary>
    /// The blend functions of the window background layers (BlendFunction).
    /// </summary>
    internal static class BlendFunctions
    {
        /// <summary>
        /// The source colour over the background with the given opacity.
        /// </summary>
        public static RgbFpColor NormalBlend(RgbFpColor src, double alpha, RgbFpColor bg)
        {
            return new RgbFpColor
            {
                R = src.R * alpha + bg.R * (1 - alpha),
                G = src.G * alpha + bg.G * (1 - alpha),
                B = src.B * alpha + bg.B * (1 - alpha)
            };
        }
    }

    /// <summary>
    /// The automation peer of the window header: it leaves out the children that lie off screen (the hidden
    /// maximize or restore button), so screen readers list only what is shown.
    /// </summary>
    internal sealed class NoOffscreenChildrenAutomationPeer : FrameworkElementAutomationPeer
    {
        public NoOffscreenChildrenAutomationPeer(FrameworkElement owner) : base(owner)
        {
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var children = base.GetChildrenCore();
            children?.RemoveAll(child => child.IsOffscreen());
            return children;
        }
    }

    /// <summary>
    /// The system settings the UX controls follow: high contrast (and whether its theme is black or white), the
    /// light or dark theme of Windows and of applications, and transparency effects. Changes are read when the
    /// user's preferences change and reported by ParameterChangedEvent with the property's name.
    /// </summary>
    public sealed class UXSystemParameters : IUXSystemParameters
    {
        private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        private static readonly Lazy<UXSystemParameters> LazyInstance = new Lazy<UXSystemParameters>(() => new UXSystemParameters());
        private bool highContrast;
        private HighContrastThemeEnum highContrastTheme;
        private OSThemeEnum osTheme;
        private AppThemeEnum appTheme;
        private OSTransparencyEnum osTransparency;

        private UXSystemParameters()
        {
            Read(false);
            SystemEvents.UserPreferenceChanged += (s, e) => Read(true);
        }

        public event PropertyChangedEventHandler ParameterChangedEvent;

        public static UXSystemParameters Instance => LazyInstance.Value;

        public bool HighContrast
        {
            get => highContrast;
            set => Set(ref highContrast, value, nameof(HighContrast));
        }

        public HighContrastThemeEnum HighContrastTheme
        {
            get => highContrastTheme;
            set => Set(ref highContrastTheme, value, nameof(HighContrastTheme));
        }

        public OSThemeEnum OSTheme
        {
            get => osTheme;
            set => Set(ref osTheme, value, nameof(OSTheme));
        }

        public AppThemeEnum AppTheme
        {
            get => appTheme;
            set => Set(ref appTheme, value, nameof(AppTheme));
        }

        /// <summary>
        /// Changing it raises no event (the window reads it when it redraws its background).
        /// </summary>
        public OSTransparencyEnum OSTransparency
        {
            get => osTransparency;
            set => osTransparency = value;
        }

        private void Read(bool notify)
        {
            bool contrast = SystemParameters.HighContrast;
            var contrastTheme = !contrast ? HighContrastThemeEnum.None
                : SystemColors.WindowColor.R + SystemColors.WindowColor.G + SystemColors.WindowColor.B < 384 ? HighContrastThemeEnum.Black : HighContrastThemeEnum.White;
            using (var key = Registry.CurrentUser.OpenSubKey(PersonalizeKey))
            {
                var os = (key?.GetValue("SystemUsesLightTheme") as int?) == 0 ? OSThemeEnum.Dark : OSThemeEnum.Light;
                var app = (key?.GetValue("AppsUseLightTheme") as int?) == 0 ? AppThemeEnum.Dark : AppThemeEnum.Light;
                osTransparency = (key?.GetValue("EnableTransparency") as int?) == 0 ? OSTransparencyEnum.Disabled : OSTransparencyEnum.Enabled;
                if (notify)
                {
                    HighContrast = contrast;
                    HighContrastTheme = contrastTheme;
                    OSTheme = os;
                    AppTheme = app;
                }
                else
                {
                    highContrast = contrast;
                    highContrastTheme = contrastTheme;
                    osTheme = os;
                    appTheme = app;
                }
            }
        }

        private void Set<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                ParameterChangedEvent?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
