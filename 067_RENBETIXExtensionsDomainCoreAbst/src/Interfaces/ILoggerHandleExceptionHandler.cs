/*
 * Contract for a handler that receives an exception and returns a boolean outcome.
 */
using System;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Interfaces
{
    public interface ILoggerHandleExceptionHandler
    {
        bool HandleException(Exception exception);
    }
}
