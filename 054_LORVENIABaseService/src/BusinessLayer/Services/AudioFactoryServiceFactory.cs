/*
 * Creates the audio service for a requested type: Azure resolves IAudioFactoryService from the
 * configured container with logDirectoryPath as a constructor override, and any other type throws
 * NotSupportedException.
 */
using System;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Unity;
using Unity.Resolution;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudioFactoryServiceFactory : IAudioFactoryServiceFactory
    {
        public IAudioFactoryService Create(EnumAudioFactoryServiceTypes factoryType,
            string logDirectoryPath = null)
        {
            if (factoryType == EnumAudioFactoryServiceTypes.Azure)
            {
                // Unity matches the override by parameter name, so it depends on the constructor
                // parameter staying named logDirectoryPath.
                return UnityConfigBaseService.GetConfiguredContainer().Resolve<IAudioFactoryService>(new ParameterOverride("logDirectoryPath", logDirectoryPath));
            }

            throw new NotSupportedException("EnumAudioFactoryServiceTypes not supported");
        }
    }
}
