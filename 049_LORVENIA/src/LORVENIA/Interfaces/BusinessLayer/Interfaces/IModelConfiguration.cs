using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using System.IO;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// The central source for directory, database and marker file paths, plus the TC and ZT
    /// configuration sections.
    /// </summary>
    public interface IModelConfiguration
    {
        /// <summary>
        /// TC and ZT are settable while every path is read-only. The path layout is fixed by the
        /// implementation, and only these two sections can be replaced.
        /// </summary>
        TCModelConfiguration TC { get; set; }
        ZTModelConfiguration ZT { get; set; }

        // Pfade                                        // wird im ModelConfiguration.config der Pfad angegeben, ist dieser immer absolut -> Path.IsPathFullyQualified
        string HomeDirPath { get; }                     // Datenverzeichnis (Konfiguration, Logging, Captures, Updates, ...)
        string AppDirPath { get; }                      // die .NET Kernanwendung (•Name beginnt im Programmverzeichnis mit dem Ordner DCFp01_APP•)
        string UpdateDirPath { get; }                   // das Verzeichnis was die Aktualisierung des DCFp01 als .NET Anwendung enthält
        string NetcoreAppUpdateDirPath { get; }         // temporäres Verzeichnis für ein Update der .NET Kernanwendung
        string CaptureDirPath { get; }                  // das Verzeichnis mit Wireshark-Aufzeichnungen
        string DataDirPath { get; }                     // das Datenverzeichnis (\data)
        string VpnConfigDirPath { get; }                // das Verzeichnis mit der aktuellen Konfigurationen
        string VpnSystemConfigDirPath { get; }          // das System-Verzeichnis (kann auch verwendet werden, wenn man abgesichert wird)
        string IconDirPath { get; }                     // das Verzeichnis mit Profil-Icons
        string SoundDirPath { get; }                    // das Verzeichnis mit Sound-Dateien
        string FactoryDefaultDataDirPath { get; }        // das Verzeichnis mit vordefinierten Dateien beim Werksreset (standardmäßig direkt unterhalb von DataDirPath)

        string SystemConfigFilesPath { get; }
        string DefaultSystemConfigFilesPath { get; }
        string CustomCACertificatesDirPath { get; }

        // Ereignisdatenbank
        string EreignisDatabaseConnectionString { get; }

        // eigene Datenbank
        string LORVENIAConfigDatabaseFilePath { get; }
        string LORVENIAConfigDatabaseConnectionString { get; }

        // Datenbanken
        bool ExistsEreignisDatabase();
        /// <summary>
        /// The existence checks take no path argument, so they test the locations given by the
        /// properties above.
        /// </summary>
        bool ExistsLORVENIAConfigDatabase();

        // Dateien
        string NetAppUeberwachungFilePath { get; }
        string NetAppStartedFilePath { get; }

        /// <summary>
        /// das Verzeichnis der .NET-Anwendung
        /// </summary>
        static string AppDirName => Path.GetFileName(Path.GetFullPath("DCFp-app"));
    }
}
