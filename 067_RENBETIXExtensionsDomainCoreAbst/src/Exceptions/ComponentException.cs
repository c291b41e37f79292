/*
 * Base exception carrying a title, a detail text and an optional error code. Message is overridden
 * to return Detail. ToString puts the title and error code ahead of the standard exception text.
 * The subclasses in this namespace each fix the title and add their own context properties.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ComponentException : Exception
    {
        /// <summary>
        /// Message reads Detail, so a subclass that changes Detail through its protected setter
        /// also changes Message.
        /// </summary>
        public override string Message => Detail;

        public string Title { get; }

        public string Detail { get; protected set; }

        public string ErrorCode { get; protected set; }

        public ComponentException(Exception innerException, string title, string detail) : base(detail, innerException)
        {
            Title = title;
            Detail = detail;
        }

        public ComponentException(string title, string detail) : base(detail)
        {
            Title = title;
            Detail = detail;
        }

        /// <summary>
        /// Only this constructor sets ErrorCode; the others leave it null, so ToString prints an
        /// empty value after "Error Code:".
        /// </summary>
        public ComponentException(string title, string detail, string errorCode) : base(detail)
        {
            Title = title;
            Detail = detail;
            ErrorCode = errorCode;
        }

        #region Object's Methods

        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"Title: {Title}");
            retVal.AppendLine($"Error Code: {ErrorCode}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
