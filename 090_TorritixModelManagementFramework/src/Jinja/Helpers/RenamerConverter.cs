using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Helpers;

/// <summary>
/// Writes .NET objects to JSON with their property names renamed as the template sees them
/// (e.g. PascalCase to snake_case), so tojson shows the names the template uses.
/// </summary>
internal class RenamerConverter(IVariableRenamer renamer) : JsonConverter
{
    public override bool CanRead => false;

    /// <summary>
    /// Only plain objects are converted; primitives, strings, collections and JSON tokens are
    /// written as usual.
    /// </summary>
    public override bool CanConvert(Type objectType) =>
        !objectType.IsPrimitive && !objectType.IsEnum && objectType != typeof(string) && objectType != typeof(decimal)
        && objectType != typeof(DateTime) && !typeof(IEnumerable).IsAssignableFrom(objectType)
        && !typeof(JToken).IsAssignableFrom(objectType);

    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        writer.WriteStartObject();
        foreach (var prop in value!.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
        {
            writer.WritePropertyName(renamer.Rename(prop.Name));
            serializer.Serialize(writer, prop.GetValue(value));
        }
        writer.WriteEndObject();
    }

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer) =>
        throw new NotSupportedException();
}
