using System;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Extensions
{
    /// <summary>
    /// A global function that delegates to a function.
    /// </summary>
    internal class DelegateFunction : IGlobalFunction
    {
        /// <summary>
        /// Receives the render context, the positional arguments in order and the keyword arguments
        /// by name.
        /// </summary>
        private readonly Func<RenderContext, object[], Dictionary<string, object>, object> _func;

        /// <summary>
        /// Creates a new global function that delegates to the specified function.
        /// </summary>
        /// <param name="func">The function to delegate to.</param>
        public DelegateFunction(Func<RenderContext, object[], Dictionary<string, object>, object> func)
        {
            // A null delegate is rejected at construction, so Call never has to check for one.
            _func = func ?? throw new ArgumentNullException(nameof(func));
        }

        /// <summary>
        /// Calls the function with the specified arguments and keyword arguments.
        /// </summary>
        /// <param name="context">The current render context.</param>
        /// <param name="args">The positional arguments.</param>
        /// <param name="kwargs">The keyword arguments.</param>
        /// <returns>The result of calling the function.</returns>
        public object Call(RenderContext context, object[] args, Dictionary<string, object> kwargs)
        {
            // Exceptions thrown by the delegate are not caught here, so they reach the caller of
            // Call.
            return _func(context, args, kwargs);
        }
    }
}
