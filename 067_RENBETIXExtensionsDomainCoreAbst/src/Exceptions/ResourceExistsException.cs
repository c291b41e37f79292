/*
 * Exception signalling that a resource with the given identifier is already present. The
 * identifier is kept as an object and printed ahead of the base details in ToString.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceExistsException : ComponentException
    {
        private const string _Title = "Resource already exists";
        public object Id { get; }

        /// <summary>
        /// Neither constructor sets ErrorCode, so it stays null for this type.
        /// </summary>
        public ResourceExistsException(Exception innerException, object id, string message)
            : base(innerException, _Title, message)
        {
            Id = id;
        }

        public ResourceExistsException(object id, string message)
            : base(_Title, message)
        {
            Id = id;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"Id: {Id}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
