/*
 * Supplies a JWT for a registered device: it returns the caller's current token when it still
 * validates, refreshes it through the auth client when validation reports it expired, and
 * otherwise obtains a new one with AuthenticateMATV3 from the device's auth secret and
 * MandantToken. Get checks arguments and wraps InternalGet with logging. InternalGet picks the
 * path, and each path ends in EnsureValidJwt, so any returned token has passed validation and the
 * version check. Rejections surface as UnauthorizedAccessException or
 * MATUnauthorizedAccessException, and an HTTP 401 from the client becomes
 * UnauthorizedAccessException carrying the response text.
 */
using System;
using RENBETIX.Extensions.Authentication.Abstracts.Enums;
using RENBETIX.Extensions.Authentication.Abstracts.Interfaces;
using RENBETIX.Extensions.Authentication.Extensions;
using RENBETIX.Extensions.DomainCore.Abstracts.Exceptions;
using Authentication.Service.NSwag;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers;

public class IdmAuthenticationTokenGetHandler : IIdmAuthenticationTokenGetHandler
{
    /// <summary>
    /// Static, so one logger resolved from the entry assembly is shared by every instance.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IJWTTokenValidateHandler _JwtTokenValidateHandler;

    public IdmAuthenticationTokenGetHandler(IJWTTokenValidateHandler jwtTokenValidateHandler)
    {
        _JwtTokenValidateHandler = jwtTokenValidateHandler ?? throw new ArgumentNullException(nameof(jwtTokenValidateHandler));

    }

    /// <summary>
    /// Returns currentJwt, a refreshed token or a newly authenticated one. An empty or whitespace
    /// currentJwt, or forceAuthentication set to true, always leads to a new authentication.
    /// </summary>
    public string Get(RegisterDeviceModel registerDeviceModel, IIdmAuthClientService authClientService, string currentJwt, bool forceAuthentication = false)
    {
        _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(IdmAuthenticationTokenGetHandler), nameof(Get));
        if (registerDeviceModel == null)
        {
            throw new ArgumentNullException(nameof(registerDeviceModel));
        }
        if (authClientService == null)
        {
            throw new ArgumentNullException(nameof(authClientService));
        }
        // The device secret and MandantToken are only required when a new authentication will
        // follow, because refresh and reuse do not use them. For example, a non-empty currentJwt
        // with forceAuthentication false passes even if both are empty.
        if (string.IsNullOrWhiteSpace(currentJwt) || forceAuthentication)
        {
            if (string.IsNullOrWhiteSpace(registerDeviceModel.DeviceAuthSecret))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.DeviceAuthSecret));
            }
            if (string.IsNullOrWhiteSpace(registerDeviceModel.MandantToken))
            {
                throw new ArgumentNullException(nameof(registerDeviceModel.MandantToken));
            }
        }

        // Any exception is logged here and rethrown with throw;, so callers see the original
        // exception type and stack trace.
        try
        {
            return InternalGet(registerDeviceModel, authClientService, currentJwt, forceAuthentication);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAError("Error while getting IDM authentication token", ex);
            throw;
        }
        finally
        {
            _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(IdmAuthenticationTokenGetHandler), nameof(Get));
        }
    }

    private string InternalGet(RegisterDeviceModel registerDeviceModel, IIdmAuthClientService authClientService, string currentJwt, bool forceAuthentication)
    {
        // Same condition as in Get, so the secret and MandantToken checked there are present on
        // this path.
        if (string.IsNullOrWhiteSpace(currentJwt) || forceAuthentication)
        {
            return AuthenticateMat(authClientService, registerDeviceModel);
        }

        RENBETIX.Extensions.Authentication.Abstracts.Models.JWTValidationResult jwtValidationResult =
            _JwtTokenValidateHandler.Validate(currentJwt);
        if( jwtValidationResult == null)
        {
            throw new UnauthorizedAccessException("jwtValidationResult null");
        }

        // An invalid token is not recovered by authenticating anew here. A new authentication only
        // happens on a call with an empty currentJwt or with forceAuthentication set.
        if (jwtValidationResult.ValidationResult == JWTValidationResultEnum.TokenIsInvalid)
        {
            _logger.LORVENIAError("JWT invalid");
            throw new UnauthorizedAccessException("JWT invalid");
        }

        // Only expiry leads to a refresh, which sends the expired token itself to the auth client.
        if (jwtValidationResult.ValidationResult == JWTValidationResultEnum.TokenIsExpired)
        {
            return RefreshJwt(authClientService, currentJwt);
        }

        // EnsureValidJwt rejects any remaining status other than Successful, as well as a token
        // that fails the version check. A token that still validates but has the wrong version is
        // therefore not reused.
        EnsureValidJwt(jwtValidationResult);

        return currentJwt;
    }

    private string AuthenticateMat(IIdmAuthClientService authClientService, RegisterDeviceModel registerDeviceModel)
    {
        string jwt;

        try
        {
            AuthenticationResponseAuthenticateMAT? responseAuthenticateMAT = authClientService.AuthenticateMATV3(registerDeviceModel.DeviceAuthSecret, registerDeviceModel.MandantToken);
            if (responseAuthenticateMAT == null)
            {
                throw new MATUnauthorizedAccessException("MAT unauthorized. responseAuthenticateMAT null");
            }
            // A response without a token counts as a rejection. Its message and the MATExists,
            // MATIsActive and IsMaintenance flags are carried in the exception.
            if (string.IsNullOrWhiteSpace(responseAuthenticateMAT.Jwt))
            {
                // Logs only whether MandantToken is set, never its value or the device secret.
                _logger.LORVENIADebug($"MAT unauthorized. {responseAuthenticateMAT.Message} MATExists '{responseAuthenticateMAT.MATExists}' " +
                                 $"MATIsActive '{responseAuthenticateMAT.MATIsActive}' IsMaintenance '{responseAuthenticateMAT.IsMaintenance}' MandantToken set: '{!string.IsNullOrWhiteSpace(registerDeviceModel.MandantToken)}'");
                throw new MATUnauthorizedAccessException(responseAuthenticateMAT.Message,
                    responseAuthenticateMAT.MATExists, responseAuthenticateMAT.MATIsActive,
                    responseAuthenticateMAT.IsMaintenance);
            }
            jwt = responseAuthenticateMAT.Jwt;
        }
        catch (ApiException ex)
        {
            // Only a 401 from the client becomes UnauthorizedAccessException, with the response
            // body as its message. Other status codes rethrow the ApiException unchanged.
            if (ex.StatusCode == 401)
            {
                throw new UnauthorizedAccessException(ex.Response);
            }
            throw;
        }

        // A newly issued token must pass the same checks as a reused one, including the version
        // check.
        RENBETIX.Extensions.Authentication.Abstracts.Models.JWTValidationResult jwtValidationResult =
            _JwtTokenValidateHandler.Validate(jwt);

        EnsureValidJwt(jwtValidationResult);

        return jwt;
    }

    private string RefreshJwt(IIdmAuthClientService authClientService, string currentJwt)
    {
        _logger.LORVENIAInfo("JWT expired");

        string refreshedJwt;

        try
        {
            refreshedJwt = authClientService.RefreshJWTTokenV2(currentJwt);
            if (string.IsNullOrWhiteSpace(refreshedJwt))
            {
                _logger.LORVENIAError("Refreshed JWT is null");
                throw new UnauthorizedAccessException("JWT invalid");
            }
        }
        catch (ApiException ex)
        {
            if (ex.StatusCode == 401)
            {
                throw new UnauthorizedAccessException(ex.Response);
            }
            throw;
        }

        RENBETIX.Extensions.Authentication.Abstracts.Models.JWTValidationResult jwtValidationResult =
            _JwtTokenValidateHandler.Validate(refreshedJwt);

        EnsureValidJwt(jwtValidationResult);

        // ValidatedToken is non-null here, because EnsureValidJwt would have thrown otherwise.
        _logger.LORVENIADebug("JWT refreshed. New-Expires: {0} UTC", jwtValidationResult.ValidatedToken.ValidTo.ToString());

        return refreshedJwt;
    }

    /// <summary>
    /// Rejects a validation result unless it is present, is Successful, carries a validated token
    /// and passes CheckJWTVersion. The checks run in this order so the token is known to be
    /// non-null before its version is read.
    /// </summary>
    private void EnsureValidJwt(RENBETIX.Extensions.Authentication.Abstracts.Models.JWTValidationResult jwtValidationResult)
    {
        if (jwtValidationResult == null)
        {
            throw new UnauthorizedAccessException("jwtValidationResult null");
        }
        // JWT ist nicht mehr gültig - Neue Anmeldung erforderlich
        if (jwtValidationResult.ValidationResult != JWTValidationResultEnum.Successful)
        {
            throw new UnauthorizedAccessException("JWT invalid");
        }
        if (jwtValidationResult.ValidatedToken == null)
        {
            throw new UnauthorizedAccessException("ValidatedToken null");
        }
        // Neuer JWT muss auch die gleiche Version haben
        if (!jwtValidationResult.ValidatedToken.CheckJWTVersion())
        {
            throw new UnauthorizedAccessException("JWT invalid. jwt version not correct.");
        }
    }
}
