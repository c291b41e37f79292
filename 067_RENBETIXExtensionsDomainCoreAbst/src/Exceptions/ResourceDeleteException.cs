/*
 * Exception for a failed deletion that carries the target's identifier as an untyped object, so
 * any key type fits. ToString puts the identifier line before the base exception text.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceDeleteException : ComponentException
    {
        private const string _Title = "Unable to delete resource";
        /// <summary>
        /// Typed as object, so value-type keys such as Guid are boxed when passed in.
        /// </summary>
        public object Id { get; }

        public ResourceDeleteException(Exception innerException, object id, string message)
            : base(innerException, _Title, message)
        {
            Id = id;
        }

        public ResourceDeleteException(object id, string message)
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
