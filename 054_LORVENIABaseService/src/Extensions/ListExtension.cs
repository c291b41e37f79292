using System;
using System.Collections.Generic;
namespace LORVENIA.Base.Service.Extensions;

/// <summary>
/// Erweiterungsklasse zur List
/// </summary>
public static class ListExtension
{
    /// <summary>
    /// Methode zum Hinzufügen eines keys, existiert er schon wird dieser geupdatet
    /// </summary>
    /// <param name="dict">Dictionary auf welchem die Methode ausgeführt wird</param>
    /// <param name="key">Key nach welchem geprüft wird</param>
    /// <param name="value">Value welcher geupdatet werden soll</param>
    /// <exception cref="ArgumentNullException"></exception>
    public static void AddOrUpdate(this List<KeyValuePair<string, string>> dict, string key, string value)
    {
        if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
        // Keys match case-insensitively; on a hit the old entry is replaced in place, so it keeps
        // its position and takes the new key's casing.
        int index = dict.FindIndex(d => d.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        if (index < 0)
        {
            dict.Add(new KeyValuePair<string, string>(key, value));
        }
        else
        {
            dict[index] = new KeyValuePair<string, string>(key, value);
        }
    }

    /// <summary>
    /// Methode zum Hinzufügen eines keys, existiert er schon wird dieser gelöscht und der neue Wert angehängt
    /// </summary>
    /// <param name="dict">Dictionary auf welchem die Methode ausgeführt wird</param>
    /// <param name="key">Key nach welchem geprüft wird</param>
    /// <param name="value">Value welcher geupdatet werden soll</param>
    /// <exception cref="ArgumentNullException"></exception>
    public static void AddLast(this List<KeyValuePair<string, string>> dict, string key, string value)
    {
        if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));

        // Every case-insensitive duplicate is removed, not just the first, so afterwards the key
        // occurs exactly once, at the end.
        dict.RemoveAll(d => d.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        dict.Add(new KeyValuePair<string, string>(key, value));
    }

    /// <summary>
    /// Methode zum Hinzufügen eines keys, existiert er schon wird dieser gelöscht und der neue Wert vorangestellt
    /// </summary>
    /// <param name="dict">Dictionary auf welchem die Methode ausgeführt wird</param>
    /// <param name="key">Key nach welchem geprüft wird</param>
    /// <param name="value">Value welcher geupdatet werden soll</param>
    /// <exception cref="ArgumentNullException"></exception>
    public static void AddFirst(this List<KeyValuePair<string, string>> dict, string key, string value)
    {
        if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));

        // As with AddLast, all duplicates are removed first; the key then comes first in the list.
        dict.RemoveAll(d => d.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        dict.Insert(0, new KeyValuePair<string, string>(key, value));
    }
}
