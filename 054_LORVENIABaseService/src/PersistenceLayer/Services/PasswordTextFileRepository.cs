/*
 * Stores user accounts as "login:hash:role" lines split across two text files in the data
 * directory: entries with role "Experte" live in the admin file and all other entries live in the
 * main file. A static list caches the entries read from both files on first use and is shared by
 * every instance. Lookups and edits work on that cache, and every change rewrites both files from
 * it. Factory reset copies the default files over the live ones and clears the cache so the next
 * access re-reads them. Two migration methods rewrite files: one moves Experte entries out of the
 * main file and out of the factory default copy, and the other replaces the default "Standard"
 * entry with a new entry whose role is "BerechtigungsManager".
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Services.Security;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Base.Service.Extensions;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// Passwort Datenbankzugriff für Textdatei
    /// </summary>
    public class PasswordTextFileRepository : IPasswordRepository
    {
        /// <summary>Instanz der Logausgabe</summary>
        static private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>Alle bisher verwendeten User Accounts seit Ausführung des Service</summary>
        static private List<UserEntry> _accounts = null;
        /// <summary>Lock object für File Zugriff</summary>
        private static readonly object _FileLock = new object();

        /// <summary>Pfad der TC Passwort-Datei</summary>
        private readonly string _TextFilePath;
        /// <summary>Pfad der Admin Passwort-Datei</summary>
        private readonly string _AdminFilePath;
        /// <summary>Dateiname für TC Passwort</summary>
        private static readonly string _PasswordFileName = "TC.Password.txt";
        /// <summary>Dateiname für Admin Passwort</summary>
        private static readonly string _PasswordAdminFileName = "admin.password.txt";

        /// <summary>
        /// IModelConfiguration,
        /// </summary>
        private readonly IModelConfiguration _ModelConfiguration;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="configuration">Konfigurationsobjekt</param>
        public PasswordTextFileRepository(IModelConfiguration configuration)
        {
            // Both file paths are worked out once here from DataDirPath, so every later read and
            // write of this instance uses these two paths.
            _ModelConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _TextFilePath = Path.Combine(_ModelConfiguration.DataDirPath, _PasswordFileName);
            _AdminFilePath = Path.Combine(_ModelConfiguration.DataDirPath, _PasswordAdminFileName);
        }

        /// <inheritdoc />
        public bool FactoryReset(bool resetGALSALIX = true, bool resetAdmin = true)
        {
            try
            {
                lock (_FileLock)
                {
                    // Each flag copies its default file over the live file, overwriting it because
                    // of the third argument. A missing default file throws, and the catch below
                    // turns that into false.
                    if (resetGALSALIX)
                        File.Copy(Path.Combine(_ModelConfiguration.FactoryDefaultDataDirPath, _PasswordFileName), Path.Combine(_ModelConfiguration.DataDirPath, _PasswordFileName), true);
                    if (resetAdmin)
                        File.Copy(Path.Combine(_ModelConfiguration.FactoryDefaultDataDirPath, _PasswordAdminFileName), Path.Combine(_ModelConfiguration.DataDirPath, _PasswordAdminFileName), true);
                    // Clears the shared cache even if only one file was copied, so the next Init
                    // re-reads both files from disk.
                    _accounts = null;
                    return true;
                }
            }
            catch (Exception e)
            {
                // If the second copy fails after the first succeeded, the first file stays
                // replaced and the cache is not cleared.
                _logger.LORVENIAError("Error while factory reset password file", e);
                return false;
            }
        }

        /// <summary>
        /// Liefert alle Passwort-Hashs from Account-Datei
        /// </summary>
        public UserEntry[] GetAll()
        {
            Init();
            // Init logs read failures instead of throwing and leaves the cache null, so a null
            // cache becomes an empty array here.
            if (_accounts == null)
                return new UserEntry[] { };
            // Callers get a new array, so adding or removing items in it does not change the
            // cache.
            return _accounts.ToArray();
        }

        /// <summary>
        /// Reads the main file first and then the admin file into one list, so main-file entries
        /// come first. If either file is missing, ReadAllLines throws and the whole read is
        /// abandoned, and Init catches that.
        /// </summary>
        private List<UserEntry> ReadUsers()
        {
            var accounts = new List<UserEntry>();

            foreach (var file in new[] { _TextFilePath, _AdminFilePath })
            {
                string[] lines;
                // The lock covers only the read of a single file, so the two files are read under
                // separate locks.
                lock (_FileLock)
                {
                    lines = File.ReadAllLines(file);
                }

                for (var i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];

                    if (string.IsNullOrWhiteSpace(line))
                        continue;

                    // The line must split into exactly three parts. For example, "anna:abc:User"
                    // becomes login "anna", hash "abc" and role "User". A field that contains ':'
                    // produces more parts, and the line is logged and dropped. The logged index is
                    // zero-based.
                    var lineContent = line.Split(':');
                    if (lineContent.Length != 3)
                    {
                        _logger.LORVENIAError("PasswordRepository.ReadUsers - Can't read PasswordFile content at line {0}", null, i.ToString());
                        continue;
                    }
                    // Login names are not checked for uniqueness, so duplicates from either file
                    // are all kept.
                    accounts.Add(new UserEntry { LoginName = lineContent[0], PasswordHash = lineContent[1], Role = lineContent[2] });
                }
            }
            return accounts;
        }
        /// <summary>
        /// Setzen eines Passwort-Hashes für einen bestimmten Rol-Name in Account-Datei
        /// </summary>
        public void SetPasswordHash(UserEntry userEntry)
        {
            Init();

            // Prüft ob das Passwort doppelt verwendet wird
            if (_accounts.Any(u => u.PasswordHash == userEntry.PasswordHash && u.LoginName != userEntry.LoginName))
                throw new BusinessLayerException(ModelTextBaseService.PasswortAendern_PasswordUsed);

            // The duplicate check above rejects a hash only when a different login already uses
            // it, so setting the same hash again for the same user passes. The first entry with a
            // matching login is updated in the cache, and that change is persisted only by the
            // write below.
            var account = _accounts.FirstOrDefault(a => a.LoginName == userEntry.LoginName);
            if (account != null)
                account.PasswordHash = userEntry.PasswordHash;
            else
                throw new BusinessLayerException(ModelTextBaseService.PasswortAendern_AccountNotFound);

            // Rewrites both files from the cache, even though only one entry changed.
            WriteAccountsToFile();
        }

        /// <summary>
        /// Hinzufügen eines Nutzers
        /// </summary>
        public void AddUser(UserEntry newUser)
        {
            Init();
            // Prüft ob das Passwort doppelt verwendet wird
            if (_accounts.Any(a => a.PasswordHash == newUser.PasswordHash))
                throw new BusinessLayerException(ModelTextBaseService.PasswortAendern_PasswordUsed);
            // The entry goes into the cache before the write, so if WriteAccountsToFile throws,
            // the cache still holds the new user.
            _accounts.Add(newUser);

            WriteAccountsToFile();
        }

        /// <summary>
        /// Entfernen eines Nutzers mit Role
        /// </summary>
        public void RemoveUserByRole(string role)
        {
            Init();

            // The files are rewritten only when at least one entry has the role. Otherwise nothing
            // is written.
            if (_accounts.Any(a => a.Role == role))
            {
                // Liste kopieren ohne Rolle
                _accounts = _accounts.Where(u => u.Role != role).ToList();

                WriteAccountsToFile();
            }
        }

        /// <summary>
        /// Einlesen der UserAccounts aus allen Quelldateien
        /// </summary>
        private void Init()
        {
            try
            {
                // The cache is static, so it loads once per process. After that, changes made to
                // the files on disk go unseen until FactoryReset clears the cache. If the read
                // throws, the cache stays null and the next call tries again.
                if (_accounts == null)
                    _accounts = ReadUsers();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("PasswordRepository.GetAll - Can´t read users.", e);
            }
        }

        /// <summary>
        /// Splits the cache between the files: the role "Experte", matched case-sensitively, goes
        /// only to the file whose path contains the admin file name, and every other role goes only
        /// to the main file. For example, an Experte entry is skipped while the main file is
        /// written.
        /// </summary>
        private void WriteAccountsToFile()
        {
            foreach (var file in new[] { _TextFilePath, _AdminFilePath })
            {
                var lines = new List<string>();
                foreach (var account in _accounts)
                {
                    if (account.Role.Equals("Experte") && !file.Contains(_PasswordAdminFileName))
                        continue;
                    if (!account.Role.Equals("Experte") && file.Contains(_PasswordAdminFileName))
                        continue;
                    lines.Add($"{account.LoginName}:{account.PasswordHash}:{account.Role}");
                }

                try
                {
                    lock (_FileLock)
                    {
                        // WriteAllLines replaces the whole file. The main file is written first,
                        // so a failure on the admin file leaves the main file already updated.
                        // Callers see only the ApplicationException, and the original exception is
                        // logged.
                        File.WriteAllLines(file, lines);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("PasswordRepository.SetPasswordHash - Can't write PasswordFile.", ex);
                    throw new ApplicationException("Can't write PasswordFile");
                }
            }
        }

        /// <summary>
        /// Reads only the main file. The migration runs only if that file still holds an entry with
        /// role "Experte". Otherwise it returns true without changing anything, so running it again
        /// does nothing.
        /// </summary>
        public bool MigrationStep_20211129_AdminPasswordFile()
        {
            List<UserEntry> allAccounts = new List<UserEntry>();
            bool adminEntryInCorrectFile = false;

            _logger.Debug("MigrationStep_20211129_AdminPasswordFile ...");

            string[] pwdLines;
            lock (_FileLock)
            {
                pwdLines = File.ReadAllLines(_TextFilePath);
            }

            for (var i = 0; i < pwdLines.Length; i++)
            {
                var line = pwdLines[i];

                if (string.IsNullOrWhiteSpace(line))
                    continue;

                var lineContent = line.Split(':');
                if (lineContent.Length != 3)
                {
                    _logger.LORVENIAError("PasswordRepository.ReadUsers - Can't read PasswordFile content at line {0}", null, i.ToString());
                    continue;
                }
                UserEntry entry = new UserEntry { LoginName = lineContent[0], PasswordHash = lineContent[1], Role = lineContent[2] };
                allAccounts.Add(entry);
                if (entry.Role.Equals("Experte"))
                    adminEntryInCorrectFile = true;
            }

            if (!adminEntryInCorrectFile)
                return true;

            // Replaces the cache with the main-file entries alone. The write then puts the Experte
            // entries into the admin file, overwriting what it held before, and puts the rest back
            // into the main file.
            _accounts = null;
            _accounts = allAccounts;
            WriteAccountsToFile();

            List<string> availableNonAdminAccounts = new List<string>();
            var factoryDefaultPwdPath = Path.Combine(_ModelConfiguration.FactoryDefaultDataDirPath, _PasswordFileName);
            // By this point the live files are already rewritten, so a missing default file
            // returns false after that change.
            if (!File.Exists(factoryDefaultPwdPath))
            {
                _logger.LORVENIAError("MigrationStep_20211129_AdminPasswordFile File '{0}' not found", null, factoryDefaultPwdPath);
                return false;
            }

            foreach (var line in File.ReadAllLines(factoryDefaultPwdPath))
            {
                // Keeps non-blank lines whose text does not begin with "Experte". This test checks
                // the start of the whole line, which is the login field, not the role field.
                if (!string.IsNullOrWhiteSpace(line) && !line.StartsWith("Experte"))
                    availableNonAdminAccounts.Add(line);
            }
            // Deleting first and then writing leaves a new file that holds only the kept lines.
            File.Delete(factoryDefaultPwdPath);
            File.WriteAllLines(factoryDefaultPwdPath, availableNonAdminAccounts);
            _logger.Info("MigrationStep_20211129_AdminPasswordFile executed.");
            return true;
        }

        /// <summary>
        /// Migration Step __20211129 Passwort for Berechtgungsvergabe fix
        /// </summary>
        public bool MigrationStep_20211129_BugfixFactoryPwdBerechtigungManager()
        {
            // Changes only the factory default main file. The live files and the cache stay as
            // they are.
            _logger.Debug("MigrationStep_20211129_BugfixFactoryPwdBerechtigungManager ...");

            string factoryDefaultPwdPath = Path.Combine(_ModelConfiguration.FactoryDefaultDataDirPath, _PasswordFileName);

            if (!File.Exists(factoryDefaultPwdPath))
            {
                _logger.LORVENIAError("MigrationStep_20211129_BugfixFactoryPwdBerechtigungManager File '{0}' not found", null, factoryDefaultPwdPath);
                return false;
            }

            var pwdEntries = File.ReadAllLines(factoryDefaultPwdPath);         

            //Check Pwd lines for Configuration role
            string blCfgIface = pwdEntries.FirstOrDefault(l => l.StartsWith("Standard"));

            // If no line begins with "Standard", the method returns true without writing, so
            // repeated runs are harmless.
            if (string.IsNullOrWhiteSpace(blCfgIface))
                return true; //KeineKonfiguration zum UpdapdateKonfigurationsPasswort gefunden

            // Drops blank lines and every line beginning with "Standard", then appends the new
            // entry in the same "login:hash:role" format that ReadUsers expects.
            List<string> availableNonAdminAccounts = pwdEntries.Where(l => !string.IsNullOrWhiteSpace(l) && !l.StartsWith("Standard")).ToList();

            // The hash is computed at run time by CryptoHelper.CreateHash, so the written value
            // depends on that helper.
            var newPwdEntryBerechtigungsManager = new UserEntry { LoginName = "Berechtigungs-Manager", PasswordHash = CryptoHelper.CreateHash("galsalix.pwd"), Role = "BerechtigungsManager" };
            availableNonAdminAccounts.Add($"{newPwdEntryBerechtigungsManager.LoginName}:{newPwdEntryBerechtigungsManager.PasswordHash}:{newPwdEntryBerechtigungsManager.Role}");

            File.Delete(factoryDefaultPwdPath);
            File.WriteAllLines(factoryDefaultPwdPath, availableNonAdminAccounts);
            _logger.Info("MigrationStep_20211129_BugfixFactoryPwdBerechtigungManager executed.");
            return true;
        }

    }
}
