/*
 * Exception raised when a resource cannot be located. It keeps the looked-up identifier as an
 * object, and ToString writes that identifier before the base exception text.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceNotFoundException : ComponentException
    {
        private const string _Title = "Unable to find resource";
        public object Id { get; }

        public ResourceNotFoundException(Exception innerException, object id, string message)
            : base(innerException, _Title, message)
        {
            Id = id;
        }

        public ResourceNotFoundException(object id, string message)
            : base(_Title, message)
        {
            Id = id;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            // A Guid id prints in its standard hyphenated 36-character form after "Id: ".
            retVal.AppendLine($"Id: {Id}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
