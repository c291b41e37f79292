using System;
using System.Collections.Generic;
namespace LORVENIA.Base.Service.Extensions;

/// <summary>
/// Erweiterungsklasse zum Dictionary
/// </summary>
public static class DictionaryExtension
{
    /// <summary>
    /// Methode zum Hinzufügen eines keys, existiert er schon wird dieser geupdatet
    /// </summary>
    /// <param name="dict">Dictionary auf welchem die Methode ausgeführt wird</param>
    /// <param name="key">Key nach welchem geprüft wird</param>
    /// <param name="value">Value welcher geupdatet werden soll</param>
    /// <exception cref="ArgumentNullException"></exception>
    public static void AddOrUpdate(this Dictionary<string, string> dict, string key, string value)
    {
        // Blank or whitespace keys are refused before any lookup. Keys are compared by the
        // dictionary's own comparer.
        if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
        if (dict.ContainsKey(key))
        {
            dict[key] = value;
        }
        else
        {
            dict.Add(key, value);
        }
    }
}
