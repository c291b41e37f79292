/*
 * Catch-all component exception with a fixed title and an arbitrary list of context values.
 */
using System;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class UnexpectedComponentException : ComponentException
    {
        private const string _Title = "Unable to execute action";
        public object[] Values { get; }

        /// <summary>
        /// Values are only stored, never printed, because this type does not override ToString.
        /// Called with no extra arguments, the params array is empty rather than null.
        /// </summary>
        public UnexpectedComponentException(string message, params object[] values)
            : base(_Title, message)
        {
            Values = values;
        }

        public UnexpectedComponentException(Exception innerException, string message, params object[] values)
            : base(innerException, _Title, message)
        {
            Values = values;
        }
    }
}
