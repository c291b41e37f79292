/*
 * Declares the lifecycle of an entrance module that works through a base adapter. Init hands it
 * the base adapter and services, and Deinit is its counterpart. ProcessEreignis feeds it device
 * events together with their port action. OnTimedEvent has the signature of a System.Timers
 * Elapsed handler, for periodic checks.
 */
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using System.Timers;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public interface IEingangAdapterModul
    {
        void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService);
        void Deinit();

        void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion);

        void OnTimedEvent(object source, ElapsedEventArgs e);

        bool IsModulAlarm();
        void DisableModul();
        void EnableModul();
    }
}
