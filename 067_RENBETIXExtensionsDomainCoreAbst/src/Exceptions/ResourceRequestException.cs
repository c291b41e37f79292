/*
 * Exception for a failed request that keeps the request object itself on the exception for whoever
 * catches it. ToString lists the request before the base details.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceRequestException : ComponentException
    {
        private const string _Title = "Unable to request resource";
        public object Request { get; }

        public ResourceRequestException(Exception innerException, object request, string message)
            : base(innerException, _Title, message)
        {
            Request = request;
        }

        public ResourceRequestException(object request, string message)
            : base(_Title, message)
        {
            Request = request;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            // Request is printed through its own ToString; a null request yields an empty value.
            retVal.AppendLine($"Request: {Request}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
