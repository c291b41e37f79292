/*
 * Serves System.Text.Json converters from a static map keyed by type. It accepts only mapped
 * types, and each converter is created lazily once and then shared.
 */
using Torritix.ModelManagement.Framework.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TalvoTec;

public class VogenTypesFactory : JsonConverterFactory
{
    private readonly static Dictionary<Type, Lazy<JsonConverter>> _lookup = [];

    public override bool CanConvert(Type typeToConvert) =>
        _lookup.ContainsKey(typeToConvert);

    public override JsonConverter CreateConverter(
        Type typeToConvert,
        JsonSerializerOptions options) =>
        _lookup[typeToConvert].Value;
}
