namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// The typed input of a model job. Its dictionary form is what travels to the model as a
/// <see cref="ModelInput"/>.
/// </summary>
public interface IInput
{
    Dictionary<string, object> ToDictionary();
}

/// <summary>
/// The typed output of a model job. Its dictionary form travels back as a <see cref="ModelOutput"/>.
/// </summary>
public interface IOutput
{
    Dictionary<string, object> ToDictionary();
}
