/*
 * Holds the caller's authentication token data as an IPrincipal. The constructor throws
 * ArgumentNullException for a null, empty or whitespace token, even though that value is not null.
 * It then stores the JWT flag, the token and both Mandant values as given. A GenericIdentity is
 * built only when a user name is passed.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;
using System.Security.Principal;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public class AuthPrincipalModel : IPrincipal
    {
        #region Public Constructors

        public AuthPrincipalModel(string authToken, bool isJwt, string? userName = null, string? mandantToken = null, string? mandantName = null)
        {
            if (string.IsNullOrWhiteSpace(authToken))
                throw new ArgumentNullException(nameof(authToken));

            IsJWT = isJwt;
            AuthToken = authToken;
            MandantToken = mandantToken;
            MandantName = mandantName;

            // Without a user name, Identity stays null, so code that reads Identity.Name has to
            // check for null first.
            if (userName != null)
                Identity = new GenericIdentity(userName);
        }

        #endregion Public Constructors

        #region Public Properties

        public bool IsJWT { get; private set; }

        public string? AuthToken { get; private set; }

        public string? MandantToken { get; private set; }

        public string? MandantName { get; private set; }

        public IIdentity? Identity { get; private set; }

        #endregion Public Properties

        #region Public Methods

        public bool IsInRole(string role)
        {
            return true;
        }

        #endregion Public Methods
    }
}
