using System;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Console
{
    /// <summary>
    /// A place to store all the string constants for multiple classes within the Console.  
    /// This avoids duplicate constants and eases the process of changing the value of the constant globally.
    /// </summary>
    internal static class ConsoleWindowConstants
    {
        // Constants used when parsing startupArgs in PluginParameterParser
        public const string StartingPlugin = "StartingPlugin";
        /// <summary>
        /// These names are matched both as command-line keys and as PLUGIN_PARAMETER_DATA names in
        /// WM_COPYDATA messages, so renaming one breaks both paths.
        /// </summary>
        public const string StartingPluginParameter = "StartingPluginParameter";
        public const string StartingPluginPriority = "StartingPluginPriority";

        // Constants used when deserializeing a StartingPluginParameterModel
        public const int StartingPluginParameterModelVersion1 = 1;

        // Constants used when setting geometry for the ConsoleWindow
        public static readonly int ConsoleWindowMinWidth = 640;
        /// <summary>
        /// Minimum and default window sizes are in device-independent pixels.
        /// </summary>
        public static readonly int ConsoleWindowMinHeight = 590;
        public static readonly int ConsoleWindowDefaultWidth = 1180;
        public static readonly int ConsoleWindowDefaultHeight = 700;
        public static readonly int ConsoleWindowFooterRightPad = 50;
        public static readonly int ConsoleWindowFooterBottomPad = 22;

        // Constants used when assigning color/font to the ConsoleWindow footer
        public static readonly Color ConsoleWindowFooterColor = Color.FromRgb(170, 170, 170);
        public static readonly FontFamily ConsoleWindowFooterFontFamily = new FontFamily("Segoe UI");
        public static readonly string DefaultLogPrefixName = "Console";
    }
}
