using System;

namespace LORVENIA.Base.Service.Extensions;

/// <summary>
/// Extensionmethods zu String
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// gibt den übergebenen String zurück, wobei der erste Buchstabe groß geschrieben wird
    /// </summary>
    /// <param name="str">String</param>
    /// <returns>String - bspw. aus "stringtocheck" wir "Stringtocheck"</returns>
    public static string FirstLetterToUpper(this string str)
    {
        if (str is null)
        {
            // Null comes back as null rather than throwing, despite the non-nullable return type.
            return null!;
        }
        // One-character strings go through ToUpper below, and the empty string comes back empty.
        if (str.Length > 1)
        {
            char[] arr = str.ToCharArray();
            // char.ToUpper uses the current culture, so the result can depend on the machine's
            // locale.
            arr[0] = char.ToUpper(arr[0]);

            return new string(arr);
        }
        return str.ToUpper();
    }
}
