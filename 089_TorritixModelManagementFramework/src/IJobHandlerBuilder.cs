/*
 * IJobHandlerBuilder assembles an IJobHandler fluently. Each Register call pairs a typed handler
 * with validators for its input and output, converters between the raw ModelInput and ModelOutput
 * and the typed values, and an optional log. Each Register call returns a builder so calls can be
 * chained before Build.
 */
using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public interface IJobHandlerBuilder
{
    IJobHandlerBuilder RegisterRunHandler<TInterface, TIn, TOut>(AsyncRunHandler<TIn, TOut> handler,
        Validator<TIn> inputValidator,
        Validator<TOut> outputValidator,
        InputConverter<TIn> inputConverter,
        OutputConverter<TOut> outputConverter,
        ILog? log = null)
        where TInterface : class, IRunModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput;

    /// <summary>
    /// Same parameters as the run registration, but TInterface must be a stream model, and the
    /// handler streams results.
    /// </summary>
    IJobHandlerBuilder RegisterStreamHandler<TInterface, TIn, TOut>(AsyncStreamHandler<TIn, TOut> handler,
        Validator<TIn> inputValidator,
        Validator<TOut> outputValidator,
        InputConverter<TIn> inputConverter,
        OutputConverter<TOut> outputConverter,
        ILog? log = null)
        where TInterface : class, IStreamModel<TIn, TOut>
        where TIn : class, IInput
        where TOut : class, IOutput;

    /// <summary>
    /// Produces the handler from the registrations made before this call.
    /// </summary>
    IJobHandler Build();
}
