/*
 * Builds a ZTSystemInfoModel for a firmware version string; the ZEProfil schema version is the
 * only field this service sets.
 */
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.XmlSchemas;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using log4net;
using System;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZTSystemInfoService : IZTSystemInfoService
    {
        static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(),
                                                            LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
        public ZTSystemInfoService()
        {
        }

        public ZTSystemInfoModel GetSystemInfo(string firmware)
        {
            // A blank firmware string throws ArgumentNullException before any lookup.
            if (string.IsNullOrWhiteSpace(firmware))
            {
                throw new ArgumentNullException(nameof(firmware));
            }
            var model = new ZTSystemInfoModel();
            try
            {
                // Consts maps the firmware string to the matching ZEProfil XSD schema version.
                model.ZEProfilSchemaVersion = Consts.GetXsdZEProfilSchemaVersionForFirmwareVersion(firmware);
            }
            catch (Exception exc)
            {
                // A failed lookup is logged, and the model is still returned with
                // ZEProfilSchemaVersion left at its default.
                _Logger.LORVENIAFatal("ZTSystemInfoService Error while getting SysteminfoModel.", exc);
            }
            return model;
        }
    }
}
