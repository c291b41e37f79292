using System.Collections.Generic;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for ZT Last Event service.
/// </summary>
public interface IZTLastEventService
{
    /// <summary>
    /// Adds a new last event if it does not exist, otherwise edits the existing.
    /// </summary>
    /// <param name="lastEventModel">The last event.</param>
    /// <returns>The added or edited last event.</returns>
    ZTLastEventModel AddOrEdit(ZTLastEventModel lastEventModel);

    /// <summary>
    /// Get all last events.
    /// </summary>
    List<ZTLastEventModel> GetAll();

    /// <summary>
    /// Deletes all Last events.
    /// </summary>
    void DeleteAll();
}
