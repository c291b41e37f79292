using System;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;

/// <summary>
/// Interface for the DataHubZEMessageBusinessService.
/// </summary>
public interface IDataHubZEMessageBusinessService
{
    /// <summary>
    /// Starts the service which continuously polls for new minirechner config
    /// if not started already.
    /// </summary>
    void Start();

    /// <summary>
    /// Stops the service from polling for minirechner config if it was active.
    /// </summary>
    void Stop();

    /// <summary>
    /// Synchronize the ZEProfil with the LORVENIA DataHub. Retrieves the device configuration from the DataHub and persists it in the database.
    /// For startup and syncPlannedCommand.
    /// </summary>
    /// <param name="forceSync">True; Ignore lastmodified in database. Sync all.</param>
    /// <param name="throwException">True; throws a WorkerServiceException when error occours, otherwise false.</param>
    /// <param name="source">Synchronization source.</param>
    /// <returns>Worker service result.</returns>
    /// <exception cref="WorkerServiceException">
    ///
    /// When forceSync is true and UpdateZEProfilAsync hasn't been called before.
    ///
    /// errors in HTTPNotFound or HTTP other than success.
    ///
    /// </exception>
    EnumWorkerServiceResult SyncZEProfil(string source, bool forceSync = false, bool throwException = true);

    /// <summary>
    /// Time of last successful run.
    /// </summary>
    DateTimeOffset LastRun { get; }
}
