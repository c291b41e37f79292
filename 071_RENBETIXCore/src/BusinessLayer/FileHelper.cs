/*
 * Replaces the characters the current platform forbids in file names, using one regex built once
 * from Path.GetInvalidFileNameChars as a character class.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;

namespace RENBETIX.Core.BusinessLayer
{
    public static class FileHelper
    {
        private static readonly Regex _InvalidFileNameChars = new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        
        public static string SanitizeFilename(string filename, string replacement = "_")
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (replacement == null)
            {
                throw new ArgumentNullException(nameof(replacement));
            }

            // Each forbidden character is replaced on its own, so "a:b?" on Windows gives "a_b_".
            // An empty replacement is allowed and strips them.
            return _InvalidFileNameChars.Replace(filename, replacement);
        }
    }
}
