/*
 * Implements IIdentityManagementService around an injected IClientFactoryService, which the
 * constructor requires to be non-null.
 */
using System;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class IdentityManagementService : IIdentityManagementService
    {
        private readonly IClientFactoryService _ClientFactoryService;

        public IdentityManagementService(IClientFactoryService clientFactoryService)
        {
            _ClientFactoryService = clientFactoryService ?? throw new ArgumentNullException(nameof(clientFactoryService));
        }
    }
}
