/*
 * Exception for a failed creation that keeps the model being created. ToString writes that model
 * first, using the model's own ToString, then the base details.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ResourceCreateException : ComponentException
    {
        private const string _Title = "Unable to create resource";
        public object Model { get; }

        public ResourceCreateException(Exception innerException, object model, string message)
            : base(innerException, _Title, message)
        {
            Model = model;
        }

        public ResourceCreateException(object model, string message)
            : base(_Title, message)
        {
            Model = model;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            // A null Model interpolates as an empty string, and a type without a ToString override
            // prints its type name.
            retVal.AppendLine($"Model: {Model}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
