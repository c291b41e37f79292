using System;
using System.Linq;
using LORVENIA.Base.Service.BusinessLayer.Services.Security;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers
{
    /// <summary>
    /// Admits functions reserved to the administrator (memory dump, hardware parameters): the secret
    /// is the password of the administrator account ("Experte").
    /// </summary>
    public class AdministratorSecretCheckHandler : IAdministratorSecretCheckHandler
    {
        private readonly IPasswordRepository _PasswordRepository;

        public AdministratorSecretCheckHandler(IPasswordRepository passwordRepository)
        {
            _PasswordRepository = passwordRepository ?? throw new ArgumentNullException(nameof(passwordRepository));
        }

        public bool Check(string secret)
        {
            if (string.IsNullOrEmpty(secret))
            {
                return false;
            }

            var hash = CryptoHelper.CreateHashV2(secret);
            return _PasswordRepository.GetAll().Any(u => u.Role == "Experte" && u.PasswordHash == hash);
        }
    }
}
