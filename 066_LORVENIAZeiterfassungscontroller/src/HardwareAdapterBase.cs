/*
 * Declares the time-recording hardware adapter base. It is built on the general hardware adapter,
 * stores the services its partial parts and derived adapters use, and requires each subclass to
 * report its display resolution. The constructor passes three services to the base class and
 * checks the other four for null before storing them.
 */
using AutoMapper;
using LORVENIA.Base.HardwareAdapter.Adapters;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces;
using System;
using System.Drawing;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using IHardwareAdapter = LORVENIA.Zeiterfassungscontroller.Service.HardwareAbstractionLayer.Interfaces.IHardwareAdapter;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using static LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums.InformationTypeEnum;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Collections.Concurrent;

namespace LORVENIA.Zeiterfassungscontroller.HardwareAdapter.Adapter;

public abstract partial class HardwareAdapterBase : Base.HardwareAdapter.Adapters.HardwareAdapter, IHardwareAdapter
{
    #region Properties

    /// <summary>
    /// Overrides the base adapter's address prefix with "ZT" for this adapter family.
    /// </summary>
    protected override string AddressPrefix => "ZT";

    #endregion

    #region Attributes

    /// <summary>
    /// Static, so each new adapter instance overwrites the configuration and device identity
    /// service shared by every instance of every subclass.
    /// </summary>
    protected static IModelConfiguration _Configuration;

    protected static IDeviceIdentityService _DeviceIdentityService;
    /// <summary>
    /// Per-instance services that are set once in the constructor and cannot be replaced
    /// afterwards.
    /// </summary>
    protected readonly IEinstellungService _EinstellungService;
    protected readonly IHardwareParameterService _HardwareParameterService;

    #endregion

    #region Constructor(s)

    public HardwareAdapterBase(IModelConfiguration configuration,
                               ITransponderEinstellungenService transponderEinstellungenService,
                               IDeviceIdentityService deviceIdentityService,
                               IEreignisModelFactory ereignisModelFactory,
                               IEinstellungService einstellungService,
                               IHardwareParameterService hardwareParameterService,
                               ISystemconfigGetHandler systemconfigGetHandler)
        : base(transponderEinstellungenService, ereignisModelFactory, systemconfigGetHandler)
    {
        // The assignments run in order, so if a later argument is null, the static fields set
        // above have already been replaced before the exception is thrown.
        _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
        _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));
        _HardwareParameterService = hardwareParameterService ?? throw new ArgumentNullException(nameof(hardwareParameterService));
    }

    #endregion

    #region Public Method(s)

    /// <summary>
    /// Concrete adapters report their display size; the unit-test adapter returns 480 by 272.
    /// </summary>
    public abstract Size GetDisplayResolution();

    #endregion
}
