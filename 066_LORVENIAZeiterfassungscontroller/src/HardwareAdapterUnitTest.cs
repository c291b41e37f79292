/*
 * Provides a hardware adapter with no device behind it, for tests. Every override returns fixed
 * values or does nothing, and shown pages are kept in PageContent so a test can inspect what
 * ShowPage passed on. It reports a 480 by 272 display, a fixed library name and version, no bus
 * devices and no hardware devices, and it accepts any configuration.
 */
using AutoMapper;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

/// <summary>
/// Implements the base library's IHardwareAdapter in addition to the time-recording one declared on
/// HardwareAdapterBase.
/// </summary>
public class HardwareAdapterUnitTest : HardwareAdapterBase, Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.IHardwareAdapter
{
    #region Constructor(s)

    public HardwareAdapterUnitTest(IModelConfiguration configuration,
                                   ITransponderEinstellungenService transponderEinstellungenService,
                                   IDeviceIdentityService deviceIdentityService,
                                   IEreignisModelFactory ereignisModelFactory,
                                   IDordalixMifareDesfireService dordalixMifareDesfireService,
                                   IEinstellungService einstellungService,
                                   IHardwareParameterService hardwareParameterService,
                                   IMapper mapper,
                                   ISystemconfigGetHandler systemconfigGetHandler) : base(configuration,
                                                                                          transponderEinstellungenService,
                                                                                          deviceIdentityService,
                                                                                          ereignisModelFactory,
                                                                                          einstellungService,
                                                                                          hardwareParameterService,
                                                                                          systemconfigGetHandler)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Holds the list from the last ShowPage call, which is the copy ShowPage made and not the
    /// caller's list; it is null until a page is shown.
    /// </summary>
    public List<KeyValuePair<string, string>> PageContent { get; private set; }

    #endregion

    #region Methods

    public override Size GetDisplayResolution()
    {
        return new Size(480, 272);
    }

    public override HardwareAdapterLibVersionModel GetLibVersion()
    {
        return new HardwareAdapterLibVersionModel()
        {
            Name = "HardwareAdapterUnitTest",
            Version = "Test"
        };
    }

    /// <summary>
    /// Accepts any configuration type and value without storing it, so configuration steps always
    /// succeed in tests.
    /// </summary>
    public override bool SetKonfiguration<T>(KonfigurationTypeEnum configurationTypeEnum, T configurationModel)
    {
        return true;
    }

    protected override bool OnShowPage(List<KeyValuePair<string, string>> contentValues, string formName)
    {
        // Each new page replaces the earlier one; only the last page is kept.
        PageContent = contentValues;
        return true;
    }

    /// <summary>
    /// There is nothing to register with, so event callbacks are neither set up nor removed.
    /// </summary>
    protected override void DeinitEreignisCallback()
    {
    }

    protected override void InitEreignisCallback()
    {
    }

    protected override ControllerInfoHalModel GetControllerHardwareInfo()
    {
        // Describes a controller with zero buses and an unknown display type.
        return new ControllerInfoHalModel
        {
            BusMaxCount = 0,
            DisplayType = DisplayHalTypeEnum.Unknown,
        };
    }

    protected override BusInfoHalModel GetHWInfoBusDevices(int busNo)
    {
        // Echoes the requested bus number as the address and reports no devices on it, whatever
        // number is asked for.
        return new BusInfoHalModel
        {
            Address = busNo,
            Devices = []
        };
    }

    public override HardwareDeviceParameterDeviceModel[] GetAllHardwareDevices()
    {
        // Returns an empty array rather than null, so callers can enumerate the result without a
        // null check.
        return [];
    }

    #endregion
}
