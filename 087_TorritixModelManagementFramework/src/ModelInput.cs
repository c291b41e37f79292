using Newtonsoft.Json;

namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// An input in the untyped form that crosses the RPC boundary: the JSON of the input's
/// dictionary, turned back into the model's own input type on the other side.
/// </summary>
public record ModelInput(string Data)
{
    public static ModelInput FromInput<T>(T input) where T : class, IInput =>
        new(JsonConvert.SerializeObject(input.ToDictionary()));

    /// <summary>
    /// Throws JsonSerializationException when the data does not fit <typeparamref name="T"/>.
    /// </summary>
    public T ToInput<T>() where T : class, IInput =>
        JsonConvert.DeserializeObject<T>(Data)
        ?? throw new JsonSerializationException($"The input is not a {typeof(T).Name}");
}

/// <summary>
/// An output in the untyped form that crosses the RPC boundary.
/// </summary>
public record ModelOutput(string Data)
{
    public static ModelOutput FromOutput<T>(T output) where T : class, IOutput =>
        new(JsonConvert.SerializeObject(output.ToDictionary()));

    public T ToOutput<T>() where T : class, IOutput =>
        JsonConvert.DeserializeObject<T>(Data)
        ?? throw new JsonSerializationException($"The output is not a {typeof(T).Name}");
}
