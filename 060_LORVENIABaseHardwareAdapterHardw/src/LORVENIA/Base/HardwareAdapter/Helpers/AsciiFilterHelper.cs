/*
 * Extension method that removes every character outside printable ASCII from a string; null or
 * whitespace-only input is returned as is.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using LORVENIA.Base.Service.Globals;
using log4net;

namespace LORVENIA.Base.HardwareAdapter.Helpers
{
    static class AsciiFilterHelper
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        internal static string Filter(this string input, bool disableLogging = false)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            // Keeps space through tilde only, so "Grüße\r\n" becomes "Gre".
            string patternInvalidAsciiChars = @"[^\x20-\x7E]";
            return Regex.Replace(input, patternInvalidAsciiChars, string.Empty);
        }
    }
}
