/*
 * Builds a snapshot of the terminal state from the employee business service and the event
 * service. The snapshot holds the employee count, the number of bookings not yet sent, the time of
 * the last send and of the last booking, and the last employee sync time. Get collects every value
 * in a single object initializer. If any of those calls throws, the exception is logged as fatal
 * and null is returned instead of a partly filled model.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Business service, provides the terminal state
    /// </summary>
    public class TerminalStateService : ITerminalStateService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IZWMBusinessService _ZwmBusinessService;
        private readonly IEventService _EventService;

        public TerminalStateService(IZWMBusinessService zwmBusinessService, IEventService eventService)
        {
            _ZwmBusinessService = zwmBusinessService ?? throw new ArgumentNullException(nameof(zwmBusinessService));
            _EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
        }

        public TerminalStateModel? Get()
        {
            _logger.LORVENIATraceFormat("TerminalStateService.Get ...");
            // The variable is assigned only after the whole initializer has completed, so it stays
            // null if any source call throws.
            TerminalStateModel? model = null;
            try
            {
                model = new TerminalStateModel
                {
                    AnzahlMitarbeiter = _ZwmBusinessService.GetAnzahlMitarbeiter(),
                    AnzahlBuchungenNichtGesendet = _EventService.GetNotDeletedCount(),
                    LetztesSendenDataHub = _EventService.GetLastDeletedtime(),
                    LetzteBuchung = _EventService.GetLastSavedEventtime(),
                    LetztesSyncMitarbeiter = _ZwmBusinessService.LastSyncMitarbeiter,
                };
            }
            catch (Exception ex)
            {
                // The exception is swallowed here; callers must treat a null result as a failed
                // read.
                _logger.LORVENIAFatal("Get TerminalState", ex);
            }

            return model;
        }
    }
}
