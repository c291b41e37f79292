using System;
using RENBETIX.Extensions.ClientCore.ApiClients;
using RENBETIX.Extensions.DomainCore.Abstracts.Exceptions;

namespace RENBETIX.Extensions.ClientCore.Extensions
{
    public static class ExceptionExtensions
    {
        public static Exception HandleClientException(this Exception exception)
        {
            return exception.HandleClientException(null, null);
        }

        /// <summary>
        /// Turns a service error into the client error it stands for: 401/403 into
        /// <see cref="UserUnauthorizedAccessException"/>, 404 into <see cref="ResourceNotFoundException"/>
        /// (with <paramref name="resourceId"/>); any other exception is returned as it is.
        /// </summary>
        public static Exception HandleClientException(this Exception exception, object resourceId, string message)
        {
            if (exception is not ApiClientException apiException)
                return exception;

            message ??= apiException.Response ?? apiException.Message;
            return apiException.StatusCode switch
            {
                401 or 403 => new UserUnauthorizedAccessException(apiException, message),
                404 => new ResourceNotFoundException(apiException, resourceId, message),
                _ => exception
            };
        }
    }
}
