/*
 * Passes reads and writes of system environment variables on to a repository. Every change made
 * through Add, Edit, Delete and DeleteAll then marks the device as needing a restart.
 * FactoryReset, GetAll and Get only call the repository and do not set that flag. Arguments are
 * checked before the repository is called.
 */
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SystemenvironmentVariableService : ISystemenvironmentVariableService
    {

        #region Fields
        private readonly ISystemenvironmentVariableRepository _SysEnvironmentVaariableRepository;
        private readonly IRestartRequiredService _RestartRequiredService;

        #endregion

        #region Con-/Destructors 
        public SystemenvironmentVariableService(ISystemenvironmentVariableRepository sysEnvVariableRepository, IRestartRequiredService restartRequiredService)
        {
            _SysEnvironmentVaariableRepository = sysEnvVariableRepository ?? throw new ArgumentNullException(nameof(sysEnvVariableRepository));
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
        }
        #endregion
        #region Methods
        /// <summary>
        /// Does not set the restart flag. DeleteAll calls this method and then sets the flag
        /// itself.
        /// </summary>
        public bool FactoryReset()
        {
            return _SysEnvironmentVaariableRepository.FactoryReset();
        }
        public SystemenvironmentVariableModel[] GetAll()
        {
            return _SysEnvironmentVaariableRepository.GetAll();
        }

        public SystemenvironmentVariableModel Get(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return _SysEnvironmentVaariableRepository.Get(name);
        }

        /// <summary>
        /// A null model or a blank Name throws ArgumentNullException with "Name" as the parameter
        /// name. Add and Edit both call AddOrEdit, so they differ only in name.
        /// </summary>
        public SystemenvironmentVariableModel Add(SystemenvironmentVariableModel variableModel)
        {
            if (string.IsNullOrWhiteSpace(variableModel?.Name))
            {
                throw new ArgumentNullException(nameof(variableModel.Name));
            }

            var resultModel = _SysEnvironmentVaariableRepository.AddOrEdit(variableModel);
            // The restart flag is set only after the repository call returns. If that call throws,
            // the flag stays as it was.
            _RestartRequiredService.SetRestartDeviceIsRequired();
            return resultModel;
        }

        public SystemenvironmentVariableModel Edit(SystemenvironmentVariableModel variableModel)
        {
            if (string.IsNullOrWhiteSpace(variableModel?.Name))
            {
                throw new ArgumentNullException(nameof(variableModel.Name));
            }

            var resultModel = _SysEnvironmentVaariableRepository.AddOrEdit(variableModel);
            _RestartRequiredService.SetRestartDeviceIsRequired();
            return resultModel;
        }

        public void Delete(SystemenvironmentVariableModel variableModel)
        {
            // Only checks the model for null. The Name is not checked here, unlike in Add and
            // Edit.
            if (variableModel is null)
            {
                throw new ArgumentNullException(nameof(variableModel));
            }

            _SysEnvironmentVaariableRepository.Delete(variableModel);
            _RestartRequiredService.SetRestartDeviceIsRequired();
        }

        public void DeleteAll()
        {
            // The bool returned by FactoryReset is not checked, and the restart flag is set in any
            // case once the call returns.
            FactoryReset();
            _RestartRequiredService.SetRestartDeviceIsRequired();
        }
        #endregion

    }
}
