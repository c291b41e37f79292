using System.Collections.Generic;
using System.Linq;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using ModelId = Torritix.ModelManagement.Framework.Interfaces.StrongTypes.ModelId;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public abstract partial class BaseModel : IModelPluginDescription
{
    /// <interface cref="IModelPluginDescription.ModelDescriptors" />
    public Dictionary<ModelIdentifier, ModelDescriptor> ModelDescriptors => ModelValidationDescriptors.ToDictionary(
        kvp => kvp.Key,
        kvp => kvp.Value.ToModelDescriptor());
}
