#pragma warning disable CS1591
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.Middleware;
using ModelId = Torritix.ModelManagement.Framework.Interfaces.StrongTypes.ModelId;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

/// <summary>
/// Defines input and output validation attributes and methods that can be used in model implementations.
/// Validation is called whenever the input or output are received from/dispatched to the model
/// </summary>
/// <remarks>
/// This class should be extended by the model implementations where validation is required.
/// The attribute <see cref="InputValidationMethodAttribute{TInterface}"/> or <see cref="OutputValidationMethodAttribute{TInterface}"/> 
/// should be used for methods with matching signatures
/// The validation methods are discovered through Reflection, and the delegates are stored
/// in the model validation descriptors.
/// </remarks>
public abstract partial class BaseModel
{
    /// <summary>
    /// An attribute used to indicate a capability contract input validation method
    /// </summary>
    /// <typeparam name="TInterface">The target capability contract interface that defines the input</typeparam>
    /// <remarks>
    /// Automatically sets the matching <see cref="ModelKind"/>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class InputValidationMethodAttribute<TInterface> : InputValidationMethodAttribute where TInterface : IModelInterface
    {
        /// <param name="modelKind">The kind of model the validation method applies to</param>
        public InputValidationMethodAttribute(ModelKind modelKind) : base(typeof(TInterface), modelKind)
        {
        }
    }

    /// <summary>
    /// An attribute used to indicate a capability contract input validation method, where the interface is defined at runtime
    /// (e.g. for proxy models)
    /// </summary>
    /// <remarks>
    /// It requires the specification of the model kind: <see cref="ModelKind"/>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class InputValidationMethodAttribute : IoValidationMethodAttribute
    {
        /// <param name="interfaceType">The target capability contract interface type that defines the input</param>
        /// <param name="modelKind">The kind of model the validation method applies to</param>
        public InputValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : base(interfaceType, modelKind)
        {
        }
    }

    /// <summary>
    /// An attribute used to indicate a capability contract output validation method
    /// </summary>
    /// <typeparam name="TInterface">The target capability contract interface that defines the output</typeparam>
    /// <remarks>
    /// Automatically sets the matching <see cref="ModelKind"/>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class OutputValidationMethodAttribute<TInterface> : OutputValidationMethodAttribute where TInterface : IModelInterface
    {
        /// <param name="modelKind">The kind of model the validation method applies to</param>
        public OutputValidationMethodAttribute(ModelKind modelKind) : base(typeof(TInterface), modelKind)
        {
        }
    }

    /// <summary>
    /// An attribute used to indicate a capability contract output validation method, where the interface is defined at runtime
    /// (e.g. for proxy models)
    /// </summary>
    /// <remarks>
    /// It requires the specification of the model kind: <see cref="ModelKind"/>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    protected class OutputValidationMethodAttribute : IoValidationMethodAttribute
    {
        /// <param name="interfaceType">The target capability contract interface type that defines the output</param>
        /// <param name="modelKind">The kind of model the validation method applies to</param>
        public OutputValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : base(interfaceType, modelKind)
        {
        }
    }

    /// <summary>
    /// An attribute used to indicate a capability contract validation method
    /// </summary>
    protected abstract class IoValidationMethodAttribute : Attribute
    {
        /// <summary>
        /// The id of the model interface the validation applies to
        /// </summary>
        public ModelId ModelId { get; }
        /// <summary>
        /// The version of the model interface the validation applies to
        /// </summary>
        public InterfaceVersion ModelVersion { get; }
        /// <summary>
        /// The kind of model the validation applies to
        /// </summary>
        public ModelKind ModelKind { get; }
        /// <summary>
        /// The type of the interface the validation applies to
        /// </summary>
        public Type InterfaceType { get; }

        /// <summary>
        /// The private constructors let the public one resolve the id and version once, inside a
        /// constructor initializer.
        /// </summary>
        private IoValidationMethodAttribute(ModelId modelId, InterfaceVersion modelVersion, ModelKind modelKind, Type interfaceType)
        {
            ModelId = modelId;
            ModelVersion = modelVersion;
            ModelKind = modelKind;
            InterfaceType = interfaceType;
        }

        /// <summary>
        /// Unpacks the tuple from GetInterfaceInfo, because a constructor initializer cannot
        /// declare locals.
        /// </summary>
        private IoValidationMethodAttribute((ModelId, InterfaceVersion) modelInfo, ModelKind modelKind, Type interfaceType) :
            this(modelInfo.Item1, modelInfo.Item2, modelKind, interfaceType) {}

        /// <param name="interfaceType">The type of the interface the validation applies to</param>
        /// <param name="modelKind">The kind of model the validation applies to</param>
        public IoValidationMethodAttribute(Type interfaceType, ModelKind modelKind) : this(GetInterfaceInfo(interfaceType), modelKind, interfaceType) {}

        /// <summary>
        /// Throws InvalidModelInterfaceException when the interface lacks ModelInterfaceAttribute.
        /// That happens when reflection first reads the validation attribute, during BaseModel
        /// construction.
        /// </summary>
        private static (ModelId, InterfaceVersion) GetInterfaceInfo(Type interfaceType)
        {
            var attr = interfaceType.GetCustomAttribute<ModelInterfaceAttribute>()
                ?? throw new InvalidModelInterfaceException("The type " + interfaceType.Name + " is missing a ModelInterfaceAttribute");
            return (attr.ModelId, attr.Version);
        }
    }

    /// <summary>
    /// Registers a job handler for the given interface
    /// </summary>
    /// <typeparam name="TInterface">The target run model interface</typeparam>
    /// <typeparam name="TIn">The interface input type</typeparam>
    /// <typeparam name="TOut">The interface output type</typeparam>
    /// <param name="handler">The job handler</param>
    /// <param name="log">The log that should be used for this job. Defaults to the plugin log</param>
    /// <returns>The updated job handler builder</returns>
    protected IJobHandlerBuilder RegisterDefaultRunHandler<TInterface, TIn, TOut>(AsyncRunHandler<TIn, TOut> handler, ILog log = null)
        where TInterface : class, IRunModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput
    {
        // Validation and conversion are wrapped in lambdas closed over TInterface and
        // ModelKind.Run. Overrides of the virtual methods below therefore apply for each job.
        return JobHandlerBuilder.RegisterRunHandler<TInterface, TIn, TOut>(handler,
            async (TIn inp, CancellationToken ct) => await ValidateInputsAsync<TInterface, TIn>(inp, ModelKind.Run, ct),
            async (TOut o, CancellationToken ct) => await ValidateOutputsAsync<TInterface, TOut>(o, ModelKind.Run, ct),
            async (ModelInput inp, CancellationToken ct) => await ConvertInputAsync<TInterface, TIn>(inp, ModelKind.Run, ct),
            async (TOut o, CancellationToken ct) => await ConvertOutputAsync<TInterface, TOut>(o, ModelKind.Run, ct),
            log);
    }

    /// <summary>
    /// Registers a job handler for the given interface
    /// </summary>
    /// <typeparam name="TInterface">The target stream model interface</typeparam>
    /// <typeparam name="TIn">The interface input type</typeparam>
    /// <typeparam name="TOut">The interface output type</typeparam>
    /// <param name="handler">The job handler</param>
    /// <param name="log">The log that should be used for this job. Defaults to the plugin log</param>
    /// <returns>The updated job handler builder</returns>
    protected IJobHandlerBuilder RegisterDefaultStreamHandler<TInterface, TIn, TOut>(AsyncStreamHandler<TIn, TOut> handler, ILog log = null)
        where TInterface : class, IStreamModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput
    {
        // Same wiring as the run handler, with ModelKind.Stream.
        return JobHandlerBuilder.RegisterStreamHandler<TInterface, TIn, TOut>(handler,
            async (TIn inp, CancellationToken ct) => await ValidateInputsAsync<TInterface, TIn>(inp, ModelKind.Stream, ct),
            async (TOut o, CancellationToken ct) => await ValidateOutputsAsync<TInterface, TOut>(o, ModelKind.Stream, ct),
            async (ModelInput inp, CancellationToken ct) => await ConvertInputAsync<TInterface, TIn>(inp, ModelKind.Stream, ct),
            async (TOut o, CancellationToken ct) => await ConvertOutputAsync<TInterface, TOut>(o, ModelKind.Stream, ct),
            log);
    }

    /// <summary>
    /// Converts a specific model output into a <see cref="ModelOutput"/>
    /// </summary>
    /// <typeparam name="TOutput">The output type</typeparam>
    /// <typeparam name="TInterface">The interface type implemented by the model</typeparam>
    /// <param name="output">The output to convert</param>
    /// <param name="modelKind">The model kind</param>
    /// <param name="ct">A cancellation token</param>
    protected virtual async ValueTask<ModelOutput> ConvertOutputAsync<TInterface, TOutput>(TOutput output, ModelKind modelKind, CancellationToken ct) where TOutput : class, IOutput where TInterface : IModelInterface
    {
        // By default the output is wrapped with ModelOutput.FromOutput and ModelKind is ignored.
        return await ValueTask.FromResult(ModelOutput.FromOutput(output));
    }

    /// <summary>
    /// Validates the specific model inputs with the <see cref="InputValidationMethodAttribute{TInterface}"/> provided for the interface
    /// </summary>
    /// <typeparam name="TInterface">The interface type</typeparam>
    /// <typeparam name="TInput">The input type</typeparam>
    /// <param name="input">The input argument to validate</param>
    /// <param name="modelKind">The kind of the model the input validation applies to</param>
    /// <param name="ct">A cancellation token</param>
    /// <exception cref="InvalidInputException">If the input validation returned with an error</exception>
    protected virtual async ValueTask ValidateInputsAsync<TInterface, TInput>(TInput input, ModelKind modelKind, CancellationToken ct) where TInterface : IModelInterface where TInput : class, IInput
    {
        // TInterface must carry ModelInterfaceAttribute; the null-forgiving operator means a
        // missing one throws NullReferenceException.
        var interfaceAttribute = typeof(TInterface).GetCustomAttribute<ModelInterfaceAttribute>()!;
        var (modelId, modelVersion) = (interfaceAttribute.ModelId, interfaceAttribute.Version);
        // Throws KeyNotFoundException if TInterface was not declared by a ModelAttribute. The cast
        // works because the delegate was built for exactly the interface's input type.
        var method = (InputValidationMethod<TInput>?)ModelValidationDescriptors[new (modelId, modelVersion)].InputValidationMethods[modelKind];
        // The token is not passed on, so validation itself cannot be cancelled.
        var result = await method!(input);
        if (!result.Success)
        {
            throw new InvalidInputException($"Input validation failed with error: {result.Error}");
        }
    }

    /// <summary>
    /// Validates the model outputs with the <see cref="OutputValidationMethodAttribute{TInterface}"/> provided for the interface
    /// </summary>
    /// <typeparam name="TInterface">The interface type</typeparam>
    /// <typeparam name="TOutput">The output type</typeparam>
    /// <param name="output">The output argument to validate</param>
    /// <param name="modelKind">The kind of the model the input validation applies to</param>
    /// <param name="ct">A cancellation token</param>
    /// <exception cref="InvalidOutputException">If the output validation returned with an error</exception>
    protected virtual async ValueTask ValidateOutputsAsync<TInterface, TOutput>(TOutput output, ModelKind modelKind, CancellationToken ct) where TInterface : IModelInterface where TOutput : class, IOutput
    {
        var interfaceAttribute = typeof(TInterface).GetCustomAttribute<ModelInterfaceAttribute>()!;
        var (modelId, modelVersion) = (interfaceAttribute.ModelId, interfaceAttribute.Version);
        // Same lookup as for inputs, against the output delegates built for the interface's output
        // type.
        var method = (OutputValidationMethod<TOutput>?)ModelValidationDescriptors[new(modelId, modelVersion)].OutputValidationMethods[modelKind];
        var result = await method!(output);
        if (!result.Success)
        {
            throw new InvalidOutputException($"Output validation failed with error: {result.Error}");
        }
    }

    /// <summary>
    /// Converts <see cref="ModelInput"/> into a specific model input type
    /// </summary>
    /// <typeparam name="TInterface">The interface type implemented by the model</typeparam>
    /// <typeparam name="TInput">The input type</typeparam>
    /// <param name="args">The input arguments</param>
    /// <param name="modelKind">The kind of model for which to convert the input</param>
    /// <param name="ct">A cancellation token</param>
    protected virtual ValueTask<TInput> ConvertInputAsync<TInterface, TInput>(ModelInput args, ModelKind modelKind, CancellationToken ct) where TInput : class, IInput where TInterface : IModelInterface
    {
        // By default the input is converted with ModelInput.ToInput and ModelKind is ignored.
        return ValueTask.FromResult(args.ToInput<TInput>());
    }
}
