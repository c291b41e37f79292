using Microsoft.Data.Sqlite;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown;
using LORVENIA.Base.Service.Extensions;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.SystemShutdown
{
	/// <summary>
	/// Database flush logic on application exit to ensure all pending operations are completed and connections are closed.
	/// </summary>
	public class SystemShutdownDatabasesFlushHandler : ISystemShutdownDatabasesFlushHandler
	{
		#region private const, static, vars

		/// <summary>
		/// The static trace logger variable
		/// </summary>
		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

		#endregion

		#region ISystemShutdownDatabasesFlushHandler

		/// <summary>
		/// Never throws: failures are logged as fatal so that shutdown can go on.
		/// </summary>
		public void FlushDatabases()
		{
			_logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(SystemShutdownDatabasesFlushHandler), nameof(FlushDatabases));

			try
			{
				InternalFlushDatabases();
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("System shutdown preparation database flush failed.", ex);
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(SystemShutdownDatabasesFlushHandler), nameof(FlushDatabases));
			}
		}

		#endregion

		#region private methods

		private void InternalFlushDatabases()
		{
			// SQLite connection pooling must be cleared to force SqliteDataSource to release file handles.
			try
			{
				// Clears every SQLite pool in the process so that pooled connections close and
				// release their database file handles before exit.
				SqliteConnection.ClearAllPools();
				_logger.LORVENIAInfo("System shutdown preparation SQLite connection pools cleared.");
			}
			catch (Exception ex)
			{
				// Caught here so a failure still gets its own log message, and FlushDatabases
				// never sees it.
				_logger.LORVENIAFatal("System shutdown preparation SQLite clear connection pools failed.", ex);
			}
		}
		#endregion
	}
}
