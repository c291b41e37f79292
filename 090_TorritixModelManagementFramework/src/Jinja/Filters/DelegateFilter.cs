using System;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters
{
    /// <summary>
    /// A filter that delegates to a function.
    /// </summary>
    internal class DelegateFilter : IFilter
    {
        /// <summary>
        /// Called once per application, with the positional arguments in call order and the keyword
        /// arguments by name; the filter holds no state of its own between calls.
        /// </summary>
        private readonly Func<RenderContext, object[], Dictionary<string, object>, object> _func;
        private readonly bool _isSafe;
        private readonly bool _preservesSafety;

        /// <summary>
        /// Creates a new filter that delegates to the specified function.
        /// </summary>
        /// <param name="func">The function to delegate to.</param>
        /// <param name="isSafe">Whether the filter is safe (not subject to HTML escaping).</param>
        /// <param name="preservesSafety">Whether the filter preserves safety of the input.</param>
        public DelegateFilter(
            Func<RenderContext, object[], Dictionary<string, object>, object> func,
            bool isSafe = false,
            bool preservesSafety = false)
        {
            // A null delegate is rejected here, so Apply never has to check for one.
            _func = func ?? throw new ArgumentNullException(nameof(func));
            _isSafe = isSafe;
            _preservesSafety = preservesSafety;
        }

        /// <summary>
        /// Applies the filter with the specified arguments and keyword arguments.
        /// </summary>
        /// <param name="context">The current render context.</param>
        /// <param name="args">The positional arguments.</param>
        /// <param name="kwargs">The keyword arguments.</param>
        /// <returns>The result of applying the filter.</returns>
        public object Apply(RenderContext context, object[] args, Dictionary<string, object> kwargs)
        {
            // Exceptions from the delegate are not caught, so they reach the caller of Apply
            // unchanged.
            return _func(context, args, kwargs);
        }

        /// <summary>
        /// Whether the filter is safe (not subject to HTML escaping).
        /// </summary>
        public bool IsSafe => _isSafe;

        /// <summary>
        /// Whether the filter preserves the safety of the input.
        /// </summary>
        public bool PreservesSafety => _preservesSafety;
    }
}
