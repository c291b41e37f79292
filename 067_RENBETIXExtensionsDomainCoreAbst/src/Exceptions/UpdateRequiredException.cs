/*
 * Exception telling the caller that the requested resource needs an update first. It keeps the
 * triggering request and prints it ahead of the base text in ToString.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class UpdateRequiredException : ComponentException
    {
        private const string _Title = "Update required for requested resource";
        public object Request { get; }

        /// <summary>
        /// Both overloads leave ErrorCode null, so the base ToString shows an empty error-code
        /// line.
        /// </summary>
        public UpdateRequiredException(Exception innerException, object request, string message)
            : base(innerException, _Title, message)
        {
            Request = request;
        }

        public UpdateRequiredException(object request, string message)
            : base(_Title, message)
        {
            Request = request;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"Request: {Request}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
