/*
 * Authenticates users by password and issues and checks auth tokens. Authenticate hashes the
 * password with the newer scheme and, if that fails, with the older one. GetPrincipal looks up the
 * user whose stored hash matches, applies extra device checks for the Traffic role and builds a
 * token from the login name and hash. Authorize decrypts a token and repeats the lookup with the
 * hash inside it, so a token matches only while a stored hash equals that hash. SetPassword stores
 * the hash from the newer scheme.
 */
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AuthorizationService : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAuthorizationService
    {
        private readonly IMapper _Mapper;
        private readonly LORVENIA.Base.Service.PersistenceLayer.Interfaces.IPasswordRepository _PasswordRepository;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IDeviceIdentityService _DeviceIdentityService;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IDeviceRegisterService _DeviceRegisterService;

        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

        public AuthorizationService(
            LORVENIA.Base.Service.PersistenceLayer.Interfaces.IPasswordRepository passwordRepository,
            IMapper mapper,
            LORVENIA.Interfaces.BusinessLayer.Interfaces.IDeviceIdentityService deviceIdentityService,
            LORVENIA.Interfaces.BusinessLayer.Interfaces.IDeviceRegisterService deviceRegisterService)
        {
            _PasswordRepository = passwordRepository ?? throw new ArgumentNullException(nameof(passwordRepository));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException(nameof(deviceRegisterService));
        }

        /// <summary>
        /// Asks the repository to reset the admin entry, passing false for resetGALSALIX.
        /// </summary>
        public bool FactoryResetPasswordSettings()
        {
            return _PasswordRepository.FactoryReset(resetGALSALIX: false, resetAdmin: true);
        }

        /// <summary>
        /// Uses exact string equality against every user from GetAll, and the first match wins.
        /// Returns null when no user matches. For a Traffic user it throws BusinessLayerException
        /// when IsTCAvailable is false or the device registration state is not Ok.
        /// </summary>
        private PrincipalModel? GetPrincipal(string pwdHash)
        {
            LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.UserModel? userModel = GetAll().FirstOrDefault(acc => acc.PasswordHash == pwdHash);
            if (userModel is null)
            {
                return null;
            }

            if (userModel.Role == LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRole.Traffic)
            {
                if (_DeviceIdentityService.IsTCAvailable() == false)
                {
                    throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(LORVENIA.Base.Service.Resources.ModelTextBaseService.Login_TCOnly);
                }
                if (_DeviceRegisterService.GetRegisterDeviceModel().RegisterDeviceState != LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.Ok)
                {
                    throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(LORVENIA.Base.Service.Resources.ModelTextBaseService.Login_UnregisteredDeviceOnly);
                }
            }

            // The token carries the login name and password hash and is built by CryptoUser.Crypt;
            // Authorize reverses it with Decrypt.
            var authUser = new LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoUser()
            {
                UserName = userModel.LoginName,
                UserPwdHash = pwdHash,
            };

            PrincipalModel principalModel = new PrincipalModel()
            {
                User = userModel,
                AuthToken = authUser.Crypt()
            };
            return principalModel;
        }

        public PrincipalModel Authenticate(string Password)
        {
            if (string.IsNullOrEmpty(Password))
            {
                throw new ArgumentNullException(nameof(Password));
            }

            // Prüfung Neuer gehashter Verfahren
            var pwdHash = LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoHelper.CreateHashV2(Password);
            // The newer hash is tried first; users whose stored hash is still in the old scheme
            // are matched only by the second lookup. A BusinessLayerException from the Traffic
            // checks reaches the caller.
            PrincipalModel? principal = GetPrincipal(pwdHash);
            if (principal is null)
            {
                // Prüfung über alten Hash
                pwdHash = LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoHelper.CreateHash(Password);
                principal = GetPrincipal(pwdHash);
            }
            // Both lookups failed, and the caller gets a single login error message.
            if (principal is null)
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(LORVENIA.Base.Service.Resources.ModelTextBaseService.Login_ErrorMsg);
            }
            return principal;
        }

        /// <summary>
        /// Equality is checked before emptiness. So ("a", "b") reports the mismatch message, and
        /// ("", "") reports the empty-password message.
        /// </summary>
        public void SetPassword(string LoginName, string Password, string RepeatPassword)
        {
            if (Password != RepeatPassword)
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(LORVENIA.Base.Service.Resources.ModelTextBaseService.PasswortAendern_ErrorMsg_PasswordsUnequal);
            }

            if (string.IsNullOrEmpty(Password))
            {
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(LORVENIA.Base.Service.Resources.ModelTextBaseService.PasswortAendern_ErrorMsg_PasswordsEmpty);
            }

            _logger.LORVENIADebug("{0} Set password ...", nameof(AuthorizationService));

            // The login name is passed on unchecked; the repository decides which entry it
            // updates.
            var userEntry = new LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models.UserEntry()
            {
                LoginName = LoginName,
                PasswordHash = LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoHelper.CreateHashV2(Password)
            };
            _PasswordRepository.SetPasswordHash(userEntry);

            _logger.LORVENIAInfo("{0} Set password successful", nameof(AuthorizationService));
        }

        /// <summary>
        /// Any decryption or lookup failure is logged and returns null instead of throwing,
        /// including the Traffic-role exceptions from GetPrincipal.
        /// </summary>
        public PrincipalModel? Authorize(string AuthorizeToken)
        {
            if (string.IsNullOrEmpty(AuthorizeToken))
            {
                throw new ArgumentNullException(nameof(AuthorizeToken));
            }

            try
            {
                var authTokenObj = LORVENIA.Base.Service.BusinessLayer.Services.Security.CryptoUser.Decrypt(AuthorizeToken);
                return GetPrincipal(authTokenObj.UserPwdHash);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal(nameof(Authorize), e);
                return null;
            }
        }

        /// <summary>
        /// Maps each repository entry through AutoMapper on every call. GetPrincipal calls this on
        /// each lookup, so Authenticate may read the repository twice.
        /// </summary>
        public UserModel[] GetAll()
        {
            var userEntries = _PasswordRepository.GetAll();
            List<UserModel> userModels = new List<UserModel>();
            foreach (var userEntry in userEntries)
            {
                UserModel userModel = _Mapper.Map<LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models.UserEntry, UserModel>(userEntry);
                userModels.Add(userModel);
            }
            return userModels.ToArray();
        }
    }
}
