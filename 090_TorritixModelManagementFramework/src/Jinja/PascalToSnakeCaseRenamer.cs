using System.Text;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// Implements a standard PascalCase to snake_case renaming transformation.
/// </summary>
/// <remarks>
/// <para>
/// This implementation provides conversion from C#-style PascalCase names
/// (used in most C# code) to snake_case names (commonly used in Jinja templates and
/// many other template systems). The transformation handles common patterns including:
/// </para>
/// <para>
/// - Basic PascalCase conversion: PascalCase → pascal_case
/// - Acronym handling: XMLParser → xml_parser
/// - Number boundary handling: Version1Spec → version1_spec
/// - Underscore preservation: already_snake_case → already_snake_case
/// </para>
/// </remarks>
internal class PascalToSnakeCaseRenamer : IVariableRenamer
{
    /// <summary>
    /// Renames a name from PascalCase to snake_case format.
    /// </summary>
    /// <param name="name">The PascalCase name to rename.</param>
    /// <returns>The name converted to snake_case format.</returns>
    /// <exception cref="ArgumentNullException">Thrown when name is null.</exception>
    /// <remarks>
    /// <para>
    /// The conversion algorithm properly handles the following cases:
    /// </para>
    /// <para>
    /// Basic PascalCase conversion:
    /// - FirstName → first_name
    /// - UserAccount → user_account  
    /// - MaxValue → max_value
    /// - TotalCount → total_count
    /// </para>
    /// <para>
    /// Acronym handling (consecutive capitals):
    /// - XMLParser → xml_parser
    /// - HTTPSConnection → https_connection
    /// - APIKey → api_key
    /// - URLPath → url_path
    /// </para>
    /// <para>
    /// Number boundary handling:
    /// - Version1 → version1 (no underscore before single digits)
    /// - Version2Beta → version2_beta
    /// - User123Name → user123_name
    /// - Test2A → test2_a (single digit followed by letter)
    /// </para>
    /// <para>
    /// Edge cases:
    /// - Empty strings return the input unchanged
    /// - Names already in snake_case remain unchanged
    /// - Names with mixed case continue to be processed appropriately
    /// </para>
    /// </remarks>
    public string Rename(string name)
    {
        // Null input throws; an empty string is returned as is, without allocating.
        ArgumentNullException.ThrowIfNull(name);
        if (name.Length == 0) return name;

        var result = new StringBuilder();
        
        for (int i = 0; i < name.Length; i++)
        {
            char current = name[i];
            
            // Digits, underscores and lowercase letters are never preceded by an inserted
            // underscore; only uppercase letters can be.
            if (char.IsUpper(current))
            {
                // if not first character and (previous character is not uppercase or next character is lowercase)
                if (i > 0 && (!char.IsUpper(name[i - 1]) || 
                    (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    // An underscore goes before an uppercase letter that follows a non-uppercase
                    // character, or that starts a new word after an acronym. "XMLParser": X, M and
                    // L are followed by capitals and get none, then P is followed by 'a' and gets
                    // one, giving "xml_parser". "Version1Spec": S follows '1', giving
                    // "version1_spec".
                    result.Append('_');
                }
                result.Append(char.ToLower(current));
            }
            else
            {
                result.Append(current);
            }
        }
        
        return result.ToString();
    }
}
