/*
 * Copies a source directory to a destination through DirectoryCopyHelper after checking both
 * paths, and logs the result through the shared service logger. Errors from the copy itself are
 * logged as fatal and turned into a -1 return value rather than rethrown.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using log4net;
using System;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.Helpers;

public static class CopyDirectoryZTHelper
{
	#region Member

	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

	#endregion

	public static int CopyDirectory(string srcDirectoryPath, string destDirectoryPath, bool keepDirectoryStructure = true)
	{
		// Empty and whitespace-only paths are rejected as well as null. These checks sit outside
		// the try block, so the ArgumentNullException reaches the caller instead of becoming -1.
		if (string.IsNullOrWhiteSpace(srcDirectoryPath))
		{
			throw new ArgumentNullException(nameof(srcDirectoryPath));
		}

		if (string.IsNullOrWhiteSpace(destDirectoryPath))
		{
			throw new ArgumentNullException(nameof(destDirectoryPath));
		}

		try
		{
			var result = DirectoryCopyHelper.DirectoryCopy(srcDirectoryPath, destDirectoryPath, true, keepDirectoryStructure, true);
			_logger.LORVENIATraceFormat("CopyDirectory '{0}' to '{1}': {2} files copied.", srcDirectoryPath, destDirectoryPath, result.ToString());
			return result;
		}
		catch (Exception ex)
		{
			_logger.LORVENIAFatal("CopyDirectory '{0}' to '{1}'", ex, srcDirectoryPath, destDirectoryPath);
		}

		// This line is reached only after the copy threw, so callers see -1 as a failure rather
		// than as a count.
		return -1;
	}
}
