/*
 * Exception for a resource whose state does not permit the operation. It holds the whole resource
 * rather than an identifier and prints it first in ToString.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceInvalidStateException : ComponentException
    {
        private const string _Title = "Resource has Invalid State";
        public object Resource { get; }

        /// <summary>
        /// In both overloads the resource argument comes before the message. When an inner
        /// exception is given, it is the first argument.
        /// </summary>
        public ResourceInvalidStateException(object resource, string message)
            : base(_Title, message)
        {
            Resource = resource;
        }

        public ResourceInvalidStateException(Exception innerException, object resource, string message)
            : base(innerException, _Title, message)
        {
            Resource = resource;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"Resource: {Resource}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
