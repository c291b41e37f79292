/*
 * Exception types the business layer throws. The two derived types add a constructor that takes
 * another exception and puts its full ToString text, stack trace included, into the message
 * instead of keeping it as InnerException.
 */
using System;

namespace RENBETIX.Core.BusinessLayer
{
    public class BusinessLayerException : Exception
    {
        public BusinessLayerException(string message)
            : base(message)
        { }
    }

    public class DatabaseMigrationBusinessLayerException : BusinessLayerException
    {
        public DatabaseMigrationBusinessLayerException(string message)
            : base(message)
        { }
        public DatabaseMigrationBusinessLayerException(Exception exception)
            : base(exception?.ToString())
        { }
    }
    public class UpdateRequiredBusinessLayerException : BusinessLayerException
    {
        public UpdateRequiredBusinessLayerException(string message)
            : base(message)
        { }
        public UpdateRequiredBusinessLayerException(Exception exception)
            : base(exception?.ToString())
        { }
    }
}
