/*
 * Reports whether the Tuercontroller may be reset to factory defaults and enforces that check. Its
 * single precondition is that the start service is not running; SetDeviceToFactoryDefault
 * re-evaluates the list and throws when any entry fails.
 */
using System;
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services;

public class TuercontrollerFactoryDefaultService : ITuercontrollerFactoryDefaultService, IFactoryDefaultService
{
    private readonly ITuercontrollerStartService _TuercontrollerStartService;

    public TuercontrollerFactoryDefaultService(ITuercontrollerStartService tuercontrollerStartService)
    {
        _TuercontrollerStartService = tuercontrollerStartService
            ?? throw new ArgumentNullException(nameof(tuercontrollerStartService));
    }

    /// <summary>
    /// A new list is built on each call, so IsRunning is queried at that moment and its result is
    /// never cached.
    /// </summary>
    public List<FactoryDefaultResetPreconditionModel> GetFactoryDefaultResetPreconditions()
    {
        return new List<FactoryDefaultResetPreconditionModel>
        {
            new()
            {
                Name = ModelText.TuercontrollerFactoryDefaultService_Text_IsHardwareprofilStopped,
                IsConditionComplied = !_TuercontrollerStartService.IsRunning()
            }
        };
    }

    public void SetDeviceToFactoryDefault()
    {
        if (!AreFactoryDefaultResetPreconditionsComplied())
        {
            throw new InvalidOperationException("TC.FactoryDefaultResetPreconditions are not complied");
        }
    }

    private bool AreFactoryDefaultResetPreconditionsComplied()
    {
        // This counts the failed entries; with the one current entry, a running start service
        // gives a count of 1 and so a result of false.
        var countNotComplied = GetFactoryDefaultResetPreconditions().FindAll(fa => !fa.IsConditionComplied).Count;
        return countNotComplied <= 0;
    }
}
