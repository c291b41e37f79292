/*
 * User-level authorization failure carrying only a message and an optional inner exception under a
 * fixed title. Unlike the MAT variant, it has no state flags.
 */
using System;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class UserUnauthorizedAccessException : ComponentException
    {
        private static readonly string _Title = "User is not Authorized";

        public UserUnauthorizedAccessException(string message)
            : base(_Title, message)
        {
        }

        public UserUnauthorizedAccessException(Exception innerException, string message)
            : base(innerException, _Title, message)
        {
        }
    }
}
