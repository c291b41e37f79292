/*
 * Resets the time recording part of the device to factory defaults by removing custom content: the
 * uploaded icon library, the ZEProfil XML file and the custom logos. The reset is guarded by a
 * precondition list that callers can also fetch on its own to show what blocks a reset.
 * SetDeviceToFactoryDefault re-evaluates that list at call time and refuses to act unless every
 * entry is complied. All four collaborators are required and are null-checked in the constructor.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZeiterfassungscontrollerFactoryDefaultService : IZeiterfassungscontrollerFactoryDefaultService, IFactoryDefaultService
    {
        private readonly IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;
        private readonly IZeiterfassungscontrollerIconLibService _ZeiterfassungscontrollerIconLibService;
        private readonly IZEProfilXmlFileService _ZEProfilXmlFileService;
        private readonly IZTCorporateIdentityLogoDeleteHandler _ZTCorporateIdentityLogoDeleteHandler;

        public ZeiterfassungscontrollerFactoryDefaultService(IZeiterfassungscontrollerService zeiterfassungscontrollerService,
            IZeiterfassungscontrollerIconLibService zeiterfassungscontrollerIconLibService,
            IZEProfilXmlFileService zEProfilXmlFileService, IZTCorporateIdentityLogoDeleteHandler zTCorporateIdentityLogoDeleteHandler)
        {
            _ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));
            _ZeiterfassungscontrollerIconLibService = zeiterfassungscontrollerIconLibService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerIconLibService));
            _ZEProfilXmlFileService = zEProfilXmlFileService ?? throw new ArgumentNullException(nameof(zEProfilXmlFileService));
            _ZTCorporateIdentityLogoDeleteHandler = zTCorporateIdentityLogoDeleteHandler ?? throw new ArgumentNullException(nameof(zTCorporateIdentityLogoDeleteHandler));
        }

        /// <summary>
        /// The list holds a single condition, that time recording is not running. IsRunning is read
        /// live on each call, so the result can differ between this call and a later reset.
        /// </summary>
        public List<FactoryDefaultResetPreconditionModel> GetFactoryDefaultResetPreconditions()
        {
            var list = new List<FactoryDefaultResetPreconditionModel>() {
                new FactoryDefaultResetPreconditionModel(){
                    Name=ServiceText.ZeiterfassungscontrollerFactoryDefaultService_Text_IsZeiterfassungStopped,
                    IsConditionComplied = !_ZeiterfassungscontrollerService.IsRunning(),
                }
            };

            return list;
        }

        public void SetDeviceToFactoryDefault()
        {
            // The check comes before any deletion, so a blocked reset leaves all files in place.
            if (!AreFactoryDefaultResetPreconditionsComplied())
            {
                throw new System.InvalidOperationException("ZT.FactoryDefaultResetPreconditions are not complied");
            }

            // Icon library deletion logs file errors instead of throwing. When its directory
            // exists, it also resets the UI icon collection and flags a device restart.
            _ZeiterfassungscontrollerIconLibService.DeleteFile();
            _ZEProfilXmlFileService.DeleteFile();
            _ZTCorporateIdentityLogoDeleteHandler.DeleteCustomCILogo(false);
            _ZTCorporateIdentityLogoDeleteHandler.DeleteCustomDeviceUploadLogo(false);
        }

        private bool AreFactoryDefaultResetPreconditionsComplied()
        {
            // True when no entry has IsConditionComplied false, so an empty list passes.
            return GetFactoryDefaultResetPreconditions().FindAll(fa => !fa.IsConditionComplied).Count <= 0;
        }
    }
}
