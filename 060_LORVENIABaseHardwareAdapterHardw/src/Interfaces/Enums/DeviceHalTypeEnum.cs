using System.ComponentModel;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// Liste von möglichen Gerätearten der HAL-Lib
/// </summary>
[DefaultValue(DeviceHalTypeEnum.Unknown)]
public enum DeviceHalTypeEnum
    {
        /// <summary>
        /// These numbers are exchanged with the HAL as integers, so existing values must never be
        /// renumbered. Unknown (0) is the default and also covers device types the enum does not
        /// list.
        /// </summary>
        Unknown = 0,                    //Jede Art von zukünftigen Leser wie z.B. mit folgur Library-Versionen
        BusleserVoxio = 1,              // BusleserVoxio308
        Oris = 2,                       // BusmodulOris
        EinbaumodulAdmitto = 3,         // EinbaumodulAdmitto
        BusleserRelino = 4,             // BusleserRelino
        Motorleser = 5,                 // Motorleser
        FingerprintSagem = 6,           // Fingerprint Sagem
        BusleserSiedle = 7,             // BusleserSiedle HSA 4200-F
        EinbaumodulVoxio = 8,           // EinbaumodulVoxio
        ScrambleLeser = 9,              // Scramblele
        EinbaumodulPrimo340Desfire = 10,// EinbaumodulPrimo340Desfire
        EinbaumodulPrimo350Desfire = 11,// EinbaumodulPrimo350Desfire
        RS485IOBox = 12,                // RS485 IO-Box
        Displayleser = 13,              // Displayleser (allgemein)
        Kartenspender = 14,             // Kartenspender (allgemein)
        FingerprintMBFingermetrica = 15,// Fingerprint MB Fingermetrica
        ControllerARM7 = 16,            // Controller auf Basis der ARM7 Architekture
        Primo1210Advant4000 = 17,       // Einbaumodul Primo 1210 für Legic Advant 4000
        Primo1211Advant4000 = 18,       // Einbaumodul Primo 1211 für Legic Advant 4000
        VoxioEDesfire = 19,             // Einbaumodul V-OxIO-E für Mifare Desfire
        VoxioELegicAdvant4200 = 20,     // Einbaumodul V-OxIO-E für Legic Advant
        VoxioE125kHz = 21,              // Einbaumodul V-OxIO-E für 125 KHz
        MotoleserDisplay = 22,          // Motorleser mit neuem Display-Protokoll
        Fellerleser = 23,               // Fellerleser HCA 2122 R|G
        Micromodul125kHz = 24,          // Micromodul 125 kHz
        ZEDisplayleser = 25,            // ZE Displayleser
        RS485IOController = 26,         // RS485 IO-Controller
        VoxioTouch = 27,                // Voxio Touch
        SubTerminal = 28,               // SubTerminal
        TSE201 = 29,                    // TSE201
        VoxioTouchDisplay = 30,         // Voxio Touch mit Display
        VoxioT1570ZAdvant6300 = 31,     // Academy VoxIO-T1570-Z Legic Advant 6300

        /// <summary>
        /// The values from 240 up sit in a separate block, apart from the contiguous range 1 to 31.
        /// Growth of the lower range must stay below 240 to avoid collisions.
        /// </summary>
        UZFSM = 240,
        BusmodulRENBETIX485 = 241,           // BusleserRENBETIX485
        EinbaumodulCTIEM = 242,
        Custom = 249,                   // CustomReader
        OnboardIO = 250
    }
