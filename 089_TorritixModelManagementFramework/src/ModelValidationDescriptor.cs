namespace Torritix.ModelManagement.Framework.PluginUtilities;

using Torritix.ModelManagement.Framework.Interfaces.StrongTypes;
using Torritix.ModelManagement.Framework.Interfaces;

using System.Diagnostics.CodeAnalysis;
using System.Reflection;

/// <summary>
/// Descriptor used in validation of onboarded models
/// </summary>
/// <param name="Name">Name of the model</param>
/// <param name="ModelId">Id of the model</param>
/// <param name="Version">Version of the model</param>
/// <param name="SupportedModelKind">Supported model kinds</param>
public sealed record ModelValidationDescriptor : IEquatable<ModelValidationDescriptor>
// Design trades-off:
// we could have just hard-coded a DataDescriptor for inputs and outputs, but we wouldn't be able to support future model types
// isntead we use generic delegates, which means we need to do a lot of casting
// we decided that supporting future model types was more important
{
    public string Name
    {
        get;
        private init;
    }
    public Interfaces.StrongTypes.ModelId ModelId
    {
        get;
        private init;
    }
    public InterfaceVersion Version
    {
        get;
        private init;
    }
    public ModelKind[] SupportedModelKind
    {
        get;
        private init;
    }
    public Dictionary<ModelKind, Delegate> InputValidationMethods
    {
        get;
        private init;
    }
    public Dictionary<ModelKind, Delegate> OutputValidationMethods
    {
        get;
        private init;
    }

    /// <summary>
    /// Name and ModelId come from the interface type, which must carry a ModelInterfaceAttribute or
    /// the constructor throws ArgumentException. Version is taken as given.
    /// </summary>
    public ModelValidationDescriptor(
        Type @interface,
        InterfaceVersion version,
        Dictionary<ModelKind, Delegate> inputValidationMethods,
        Dictionary<ModelKind, Delegate> outputValidationMethods)
    {
        ArgumentNullException.ThrowIfNull(@interface);
        Name = @interface.Name;
        // Gets the model attribute from the interface and asserts that is exists
        var modelAttribute = @interface.GetCustomAttribute<ModelInterfaceAttribute>() ?? throw new ArgumentException($"The type {@interface} does not have a {nameof(ModelInterfaceAttribute)} applied to it");

        ModelId = modelAttribute.ModelId;

        Version = version;

        // gather all model kinds
        var supportedIntfs = @interface
            .GetInterfaces()
            .Where(x => x.IsGenericType)
            .Select(x => x.GetGenericTypeDefinition())
            .Where(x => x == typeof(IRunModel<,>) || x == typeof(IStreamModel<,>)) ?? throw new ArgumentException($"The type {@interface.Name} does not implement running or streaming");
        // GetInterfaces includes inherited interfaces, and any closed IRunModel or IStreamModel
        // maps to one kind, so two IRunModel implementations with different type arguments add Run
        // twice.
        SupportedModelKind = GetModelKind(supportedIntfs);

        // do not allow supported model kinds not having a validator method
        if (!SupportedModelKind.All(s => inputValidationMethods.ContainsKey(s) && outputValidationMethods.ContainsKey(s)))
        {
            throw new ArgumentException("The param descriptors are missing one of the model kinds");
        }

        ModelKind[] GetModelKind(IEnumerable<Type> supportedIntfs)
        {
            var supportedModelKind = new List<ModelKind>();
            foreach (var intf in supportedIntfs)
            {
                supportedModelKind.Add(intf switch
                {
                    var x when x == typeof(IRunModel<,>) => ModelKind.Run,
                    var x when x == typeof(IStreamModel<,>) => ModelKind.Stream,
                    _ => ModelKind.Other
                });
            }

            return [.. supportedModelKind];
        }

        // The dictionaries are stored by reference, so later changes made by the caller show
        // through these properties.
        InputValidationMethods = inputValidationMethods;
        OutputValidationMethods = outputValidationMethods;
    }

    /// <summary>
    /// Hashes only Name, ModelId and Version; objects that are equal under Equals always share
    /// these, so the hash stays consistent with it.
    /// </summary>
    public override int GetHashCode()
    => (Name, ModelId, Version).GetHashCode();

    public bool Equals(ModelValidationDescriptor? other)
    {
        if (other == null)
            return false;
        // Validators are not compared, and SequenceEqual is order-sensitive, so the same kinds in
        // another order count as unequal.
        return
            Name == other.Name &&
            ModelId == other.ModelId &&
            Version == other.Version &&
            SupportedModelKind.SequenceEqual(other.SupportedModelKind);
    }

    public ModelDescriptor ToModelDescriptor()
    => new ModelDescriptor(Name, ModelId, Version, SupportedModelKind);
}
