/*
 * Deletes syslog files matching "messages.*" in the top level of the home directory, but only when
 * their combined size reaches the threshold below. In that case every matching file is deleted,
 * not just the oldest. A file that fails to delete is logged and skipped, and the loop carries on
 * with the rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class SyslogLinuxRepository : ISyslogRepository
    {
        /// <summary>Instanz der Logausgabe</summary>
        static private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// IModelConfiguration,
        /// </summary>
        private readonly IModelConfiguration _Configuration;
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SyslogLinuxRepository(IModelConfiguration modelConfiguration)
        {
            _Configuration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
        }

        public void Delete()
        {
            string mask = "messages.*";
            // Path.Combine with a single argument returns it unchanged, so this is simply the home
            // directory.
            var dir = new DirectoryInfo(System.IO.Path.Combine(_Configuration.HomeDirPath));

            _logger.LORVENIADebug("SyslogLinuxRepository.Delete messages in '{0}' ...", dir.FullName);
            var files = dir.GetFiles(mask, SearchOption.TopDirectoryOnly);

            // Adds up the lengths of all matching files. For example, three files of 100,000,000
            // bytes total 300,000,000, which is at least 262,144,000, so all three are deleted.
            long size = files.Sum(m => m.Length);

            _logger.LORVENIADebug("DeleteSysLogPermanent Found {0} files with summarized size {1} byte.", files.Length.ToString(), size.ToString());
            if (size < 262144000) //~ 250MB
            {
                return; // keinen Grund zu löschen
            }
            foreach (var file in files)
            {
                try
                {
                    // Each deletion is tried on its own, so one locked or missing file does not
                    // stop the others.
                    file.Delete();
                    _logger.LORVENIADebug("DeleteSysLogPermanent file '{0}' deleted", file.Name);
                }
                catch (Exception e)
                {
                    _logger.LORVENIAError("DeleteSysLogPermanent file '{0}'", e, file.FullName);
                }
            }
        }
    }
}
