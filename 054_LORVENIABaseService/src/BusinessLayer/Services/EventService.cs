/*
 * Combines the event stores of three sources (ZT, TC and enroll-finger) behind one service. Each
 * query asks the three get handlers in turn and merges their answers: pending counts are summed,
 * and for timestamps the latest of the three is kept. Each delete call forwards the same arguments
 * to the three delete handlers in the order ZT, TC, enroll-finger. The handlers are injected once
 * and held read-only, and the service keeps no other state of its own.
 */
using LORVENIA.Base.Service.Extensions;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;

using log4net;

using System;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
	public class EventService : IEventService
	{
		#region Properties

		/// <summary>
		/// Shared by all instances; the logger is resolved from the entry assembly's repository
		/// under the service-wide logger name.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

		private readonly IZTEventGetHandler _ZTEventGetHandler;
		private readonly ITCEventGetHandler _TCEventGetHandler;
		private readonly IZTEventDeleteHandler _ZTEventDeleteHandler;
		private readonly ITCEventDeleteHandler _TCEventDeleteHandler;
		private readonly IEnrollFingerEventDeleteHandler _EnrollFingerEventDeleteHandler;
		private readonly IEnrollFingerEventGetHandler _EnrollFingerEventGetHandler;

		#endregion
		#region Constructors

		/// <summary>
		/// All six handlers are mandatory. A null argument throws ArgumentNullException naming that
		/// parameter, so every method below calls its handlers without null checks.
		/// </summary>
		public EventService(IZTEventGetHandler zTEventGetHandler, IZTEventDeleteHandler zTEventDeleteHandler, ITCEventGetHandler tCEventGetHandler, ITCEventDeleteHandler tCEventDeleteHandler, IEnrollFingerEventDeleteHandler enrollFingerEventDeleteHandler, IEnrollFingerEventGetHandler enrollFingerEventGetHandler)
		{
			_ZTEventGetHandler = zTEventGetHandler ?? throw new ArgumentNullException(nameof(zTEventGetHandler));
			_ZTEventDeleteHandler = zTEventDeleteHandler ?? throw new ArgumentNullException(nameof(zTEventDeleteHandler));
			_TCEventGetHandler = tCEventGetHandler ?? throw new ArgumentNullException(nameof(tCEventGetHandler));
			_TCEventDeleteHandler = tCEventDeleteHandler ?? throw new ArgumentNullException(nameof(tCEventDeleteHandler));
			_EnrollFingerEventDeleteHandler = enrollFingerEventDeleteHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventDeleteHandler));
			_EnrollFingerEventGetHandler = enrollFingerEventGetHandler ?? throw new ArgumentNullException(nameof(enrollFingerEventGetHandler));
		}

		#endregion
		#region Methods

		/// <summary>
		/// Sums the pending rows of the ZT, TC and enroll-finger sources. FactoryDefaultService
		/// requires this total to be zero before a reset, unless GALSALIX is active.
		/// </summary>
		public int GetNotDeletedCount()
		{
			_logger.LORVENIATraceFormat($"{nameof(EventService)} {nameof(GetNotDeletedCount)}. ...");

			// An exception from any handler propagates at once and skips the debug log below.
			int count = _ZTEventGetHandler.GetNotDeletedCount();
			count += _TCEventGetHandler.GetNotDeletedCount();
			count += _EnrollFingerEventGetHandler.GetNotDeletedCount();

			_logger.LORVENIADebug($"{nameof(EventService)} {nameof(GetNotDeletedCount)}. Rows {count}");

			return count;
		}

		public DateTimeOffset? GetLastDeletedtime()
		{
			_logger.LORVENIATraceFormat($"{nameof(EventService)} {nameof(GetLastDeletedtime)}. ...");

			DateTimeOffset? lastDeleted = _ZTEventGetHandler.GetLastDeletedtime();
			DateTimeOffset? lastDeletedTC = _TCEventGetHandler.GetLastDeletedtime();

			// A null running value reads as DateTimeOffset.MinValue through GetValueOrDefault, so
			// any later non-null candidate after it replaces it, and ties keep the earlier source.
			// Example: ZT null, TC 10:00 and enroll-finger 09:00 give TC's 10:00, while all three
			// null returns null.
			if (lastDeletedTC != null && lastDeletedTC.Value.CompareTo(lastDeleted.GetValueOrDefault()) > 0)
			{
				lastDeleted = lastDeletedTC;
			}

			DateTimeOffset? lastDeletedEF = _EnrollFingerEventGetHandler.GetLastDeletedtime();

			if (lastDeletedEF != null && lastDeletedEF.Value.CompareTo(lastDeleted.GetValueOrDefault()) > 0)
			{
				lastDeleted = lastDeletedEF;
			}

			_logger.LORVENIADebug($"{nameof(EventService)} {nameof(GetLastDeletedtime)}. LastDeletedOverall {lastDeleted}");

			return lastDeleted;
		}

		public DateTimeOffset? GetLastSavedEventtime()
		{
			_logger.LORVENIATraceFormat($"{nameof(EventService)} {nameof(GetLastSavedEventtime)}. ...");

			DateTimeOffset? lastSaved = _ZTEventGetHandler.GetLastSavedEventtime();
			DateTimeOffset? lastSavedTC = _TCEventGetHandler.GetLastSavedEventtime();

			// Uses the same maximum selection as GetLastDeletedtime, over the last saved times.
			// DateTimeOffset.CompareTo orders by UTC instant, so values with different offsets are
			// compared by their actual moment.
			if (lastSavedTC != null && lastSavedTC.Value.CompareTo(lastSaved.GetValueOrDefault()) > 0)
			{
				lastSaved = lastSavedTC;
			}

			DateTimeOffset? lastSavedEF = _EnrollFingerEventGetHandler.GetLastSavedEventtime();

			if (lastSavedEF != null && lastSavedEF.Value.CompareTo(lastSaved.GetValueOrDefault()) > 0)
			{
				lastSaved = lastSavedEF;
			}

			_logger.LORVENIADebug($"{nameof(EventService)} {nameof(GetLastSavedEventtime)}. LastSavedOverall {lastSaved}");

			return lastSaved;
		}

		/// <summary>
		/// Each source receives the same countKeepLatestEvents value unchanged. There is no
		/// try/catch, so a throwing handler leaves the sources after it untouched.
		/// </summary>
		public void DeleteAll(int? countKeepLatestEvents = null, EnumDeviceIdentityBaseType? deviceIdentityBaseType = null)
		{
			_ZTEventDeleteHandler.DeleteAll(countKeepLatestEvents);
			_TCEventDeleteHandler.DeleteAll(countKeepLatestEvents);
			_EnrollFingerEventDeleteHandler.DeleteAll(countKeepLatestEvents);
		}

		/// <summary>
		/// Each handler receives the same limit and olderThanDays, and the limit is not divided
		/// among the three sources. As in DeleteAll, an exception stops the remaining handlers.
		/// </summary>
		public void DeleteAllDeleted(int limit, int olderThanDays)
		{
			_ZTEventDeleteHandler.DeleteAllDeleted(limit, olderThanDays);
			_TCEventDeleteHandler.DeleteAllDeleted(limit, olderThanDays);
			_EnrollFingerEventDeleteHandler.DeleteAllDeleted(limit, olderThanDays);
		}

		#endregion
	}
}
