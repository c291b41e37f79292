/*
 * Reclaims space in the Tuercontroller configuration database by running VACUUM through a fresh
 * context. A lock serializes the work, and a flag lets a call that finds the vacuum already
 * running log this and return.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
using log4net;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
	public class TuercontrollerCleanupService : ITuercontrollerCleanupService
	{
		#region Members
		private readonly ITuercontrollerConfigurationDBContextFactory _TCDBConfigurationContextFactory;
		/// <summary>
		/// The lock object and the flag are instance fields, so they coordinate only callers that
		/// share this service instance.
		/// </summary>
		private readonly object _CleanupDBLockObject = new object();
		private bool _IsCleanupRunning;

		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
		#endregion Members

		#region ctor
		public TuercontrollerCleanupService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory) : base()
		{
			_TCDBConfigurationContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
			_IsCleanupRunning = false;
		}
		#endregion ctor

		#region IDeviceCleanupService
		public void Execute()
		{
		}

		public void CleanupAllDatabases()
		{
			VacuumTCConfigurationDatabase();
		}

		private void VacuumTCConfigurationDatabase()
		{
			// The flag is read before taking the lock. A caller that passes this check while
			// another vacuum holds the lock waits on the lock and then vacuums again.
			if (_IsCleanupRunning)
			{
				_logger.LORVENIAInfo("TuercontrollerCleanupService.VacuumTCConfigurationDatabase already running.");
				return;
			}
			_logger.LORVENIAInfo("TuercontrollerCleanupService.VacuumTCConfigurationDatabase started ...");
			try
			{
				// The context is created and disposed inside the lock, so the connection is closed
				// before the next waiter starts.
				lock (_CleanupDBLockObject)
				{
					_IsCleanupRunning = true;

					// Fragmentierung verringern ... Freigewordenen Speicherplatz zurückgeben
					using (TuercontrollerConfigurationDBContext ctx = _TCDBConfigurationContextFactory.CreateDbContext())
					{
						ctx.Database.ExecuteSqlRaw("VACUUM;");
					}
				}

				_logger.LORVENIAInfo("TuercontrollerCleanupService.VacuumTCConfigurationDatabase succeeded.");
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("TuercontrollerCleanupService.VacuumTCConfigurationDatabase", ex);
			}
			finally
			{
				// The finally block resets the flag after both success and failure. A failed
				// vacuum is only logged, so a later call can try again.
				_IsCleanupRunning = false;
			}
		}
		#endregion IDeviceCleanupService
	}
}
