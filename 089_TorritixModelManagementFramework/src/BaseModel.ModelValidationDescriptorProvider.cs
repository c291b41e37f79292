/*
 * Builds one ModelValidationDescriptor per declared model interface from methods tagged with input
 * or output validation attributes. The constructor collects the candidates and calls
 * GetModelValidationDescriptor once per ModelAttribute. That method finds which of IRunModel<,>
 * and IStreamModel<,> the interface extends and checks each matching candidate's signature against
 * that kind's input or output type. It then binds one input delegate and one output delegate per
 * kind. ValidateInputsAsync and ValidateOutputsAsync later look these delegates up by identifier
 * and kind.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

/// <summary>
/// Contains the validation descriptors for all models, indexed by <see cref="ModelIdentifier"/>
/// </summary>
public abstract partial class BaseModel
{
    /// <summary>
    /// A dictionary of all the validation descriptors for the model typed with a combination of interface type and version
    /// </summary>
    public Dictionary<ModelIdentifier, ModelValidationDescriptor> ModelValidationDescriptors { get; private init; } = new();

    /// <summary>
    /// Gets the model validation descriptor
    /// </summary>
    /// <param name="modelIdentifier">The model's identifier</param>
    /// <param name="interfaceType">The model's interface type</param>
    /// <param name="methodCandidates">A list of all possibly validation methods and their attributes</param>
    private ModelValidationDescriptor GetModelValidationDescriptor(ModelIdentifier modelIdentifier, Type interfaceType, 
        List<(IoValidationMethodAttribute?, MethodInfo)> methodCandidates)
    {
        // Extract inputs and outputs
        var ioTypes = interfaceType.GetInterfaces()
            .Where(i => i.IsGenericType)
            .Select(i => (i.GetGenericArguments(), i.GetGenericTypeDefinition() switch
            {
                var Def when Def == typeof(IRunModel<,>) => ModelKind.Run,
                var Def when Def == typeof(IStreamModel<,>) => ModelKind.Stream,
                _ => (ModelKind?)null
            }))
            .Where(x => x.Item2 is not null)
            .ToDictionary(x => x.Item2!.Value, x => x.Item1);
        
        // Look for input and output validation method candidates
        var defaultDelegates = new Dictionary<ModelKind, Delegate>();
        // Holds the output validation delegates by kind; passed as the fourth constructor
        // argument, after the input delegates.
        var ctsDelegates = new Dictionary<ModelKind, Delegate>();
        // Only candidates whose attribute names this exact model id and version are kept;
        // candidates for other declared interfaces are handled by their own call.
        var methods = methodCandidates.Where(x => x.Item1 is not null).Where(x => x.Item1!.ModelId == modelIdentifier.ModelId && x.Item1!.ModelVersion == modelIdentifier.Version).ToList();
        // An interface with no tagged validators at all aborts construction of the model.
        if (methods.Count == 0)
        {
            throw new InvalidOperationException("There are no validation methods for " + interfaceType.Name);
        }

        foreach (var (attr, method) in methods)
        {
            if (method.ReturnType != typeof(ValueTask<ValidationResult>))
            {
                throw new InvalidOperationException("The validation method " + method.Name + " does not return ValueTask");
            }

            var parameters = method.GetParameters();
            // A validator receives only the input or output object, with no cancellation token.
            if (parameters.Length != 1)
            {
                throw new InvalidOperationException("The validation method " + method.Name + " does not have exactly one parameter");
            }

            var paramType = parameters[0].ParameterType;
            // Takes the first generic argument (input) or the second (output) of the kind named by
            // the attribute. For example, for IRunModel<MyIn, MyOut>, a Run output validator must
            // take MyOut. A kind the interface does not extend makes the dictionary lookup throw
            // KeyNotFoundException.
            var ioType = attr switch
            {
                InputValidationMethodAttribute => ioTypes[attr.ModelKind][0],
                OutputValidationMethodAttribute => ioTypes[attr.ModelKind][1],
                _ => throw new InvalidOperationException("Unknown attribute type " + attr.GetType().FullName)
            };

            if (paramType != ioType)
            {
                throw new InvalidOperationException("The validation method " + method.Name + " does not take a single parameter of type " + ioType.FullName);
            }
        }

        // Create the delegates
        foreach (var modelKind in ioTypes.Keys)
        {
            // If several methods match a kind, only the first found is bound; a kind with no input
            // validator throws.
            var inputMethodInfo = methods.FirstOrDefault(x => x.Item1 is InputValidationMethodAttribute m && m.ModelKind == modelKind).Item2 ??
                                  throw new InvalidOperationException($"Cannot find a method for {modelIdentifier}:{modelKind} input validation");
            var inputDelegateType = typeof(InputValidationMethod<>).MakeGenericType(inputMethodInfo.GetParameters()[0].ParameterType);
            // Static methods are bound without a target, and instance methods are bound to this
            // model.
            defaultDelegates[modelKind] = inputMethodInfo.IsStatic ? inputMethodInfo.CreateDelegate(inputDelegateType) : inputMethodInfo.CreateDelegate(inputDelegateType, this);

            var outputMethodInfo = methods.FirstOrDefault(x => x.Item1 is OutputValidationMethodAttribute m && m.ModelKind == modelKind).Item2 ??
                                   throw new InvalidOperationException($"Cannot find a method for {modelIdentifier}:{modelKind} output validation");
            var outputDelegateType = typeof(OutputValidationMethod<>).MakeGenericType(outputMethodInfo.GetParameters()[0].ParameterType);
            ctsDelegates[modelKind] = outputMethodInfo.IsStatic ? outputMethodInfo.CreateDelegate(outputDelegateType) : outputMethodInfo.CreateDelegate(outputDelegateType, this);
        }

        return new ModelValidationDescriptor(interfaceType, modelIdentifier.Version, defaultDelegates, ctsDelegates);
    }
}
