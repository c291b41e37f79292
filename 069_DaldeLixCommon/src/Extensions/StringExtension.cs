using System;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Class to extend string behavior
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// StringExtension to mirror the Validate method
        /// </summary>
        /// <param name="argument">string on which extension method is defined.</param>
        /// <param name="argumentName">Name of the argument reported in the exception</param>
        /// <returns>whether the string is valid</returns>
        /// <exception cref="ArgumentNullException">Thrown when the argument is null</exception>
        public static bool ValidateArgument(this string argument, string argumentName)
        {
            // Null and whitespace throw different exception types, so callers can tell them apart.
            // The method never returns false.
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
            // Empty or whitespace-only strings such as "" or "  " are rejected.
            if (string.IsNullOrWhiteSpace(argument))
            {
                throw new ArgumentException(argumentName);
            }

            return true;
        }

        /// <summary>
        /// This is a method to validate the input string as an alternative to Guards
        /// </summary>
        /// <param name="stringToValidate">The original object that the method extends</param>
        /// <returns>whether the string is valid</returns>
        public static bool Validate(this string stringToValidate)
        {
            // Throws rather than returning false. The return value is always true.
            if (stringToValidate == null)
            {
                throw new NullReferenceException();
            }
            if (string.IsNullOrWhiteSpace(stringToValidate))
            {
                throw new InvalidOperationException();
            }

            return true;
        }

        /// <summary>
        /// A method to normalize a GUID string to its lowercase hyphenated form.
        /// Method assumes a valid GUID in string format,
        /// throws <see cref="FormatException"/> if the string stance is not a valid GUID
        /// </summary>
        /// <param name="guid">
        /// source string holding the GUID to normalize
        /// </param>
        /// <returns>
        /// string representing the given GUID in lowercase without braces
        /// Example: "{123E4567-E898-12D3-A456-426655440000}" -> "123e4567-e898-12d3-a456-426655440000"
        /// </returns>
        /// <exception cref="FormatException">Thrown when the string is not a valid GUID</exception>
        public static string DdspGuidFormat(this string guid)
        {
            // Accepts any format Guid can parse, such as braces, parentheses or no hyphens. Null
            // throws ArgumentNullException and a malformed string throws FormatException.
            Guid g = new(guid);

            // The default "D" format has hyphens and no braces. ToLower is culture-sensitive, but
            // hex digits and hyphens are unaffected by it.
            return g.ToString().ToLower();
        }
    }
}
