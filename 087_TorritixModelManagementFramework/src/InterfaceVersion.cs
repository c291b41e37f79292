using Vogen;

namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// Version of a model interface, "major.minor" for exactly that version or "major.minor.*" for any
/// newer minor version.
/// </summary>
[ValueObject<string>(Conversions.NewtonsoftJson | Conversions.SystemTextJson | Conversions.TypeConverter)]
public readonly partial struct InterfaceVersion
{
    public static InterfaceVersion Parse(string version) => From(version);

    private static Validation Validate(string value) =>
        System.Text.RegularExpressions.Regex.IsMatch(value ?? "", @"^\d+\.(\d+|\*)$")
            ? Validation.Ok
            : Validation.Invalid($"'{value}' is not an interface version");
}
