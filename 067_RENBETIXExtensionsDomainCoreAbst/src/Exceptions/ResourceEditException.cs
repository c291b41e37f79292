/*
 * Exception for a failed edit that carries both the target identifier and the submitted model.
 * ToString prints Id, then Model, then the base text with title and error code.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceEditException : ComponentException
    {
        private const string _Title = "Unable to edit resource";
        public object Id { get; }
        public object Model { get; }

        /// <summary>
        /// The argument order is inner exception, id, model, message. Because id and model are both
        /// object, swapping them still compiles.
        /// </summary>
        public ResourceEditException(Exception innerException, object id, object model, string message)
            : base(innerException, _Title, message)
        {
            Id = id;
            Model = model;
        }

        public ResourceEditException(object id, object model, string message)
            : base(_Title, message)
        {
            Id = id;
            Model = model;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"Id: {Id}");
            retVal.AppendLine($"Model: {Model}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
