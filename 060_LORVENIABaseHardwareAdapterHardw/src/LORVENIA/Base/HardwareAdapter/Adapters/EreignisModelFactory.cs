/*
 * Turns raw hardware-layer events into typed business event models. The main entry point takes an
 * EventHalModel and checks its numeric event type against EventHalTypeEnum. It then maps type plus
 * subtype to an EnumPortEreignisTyp and dispatches on that to one of three private builders:
 * ident-medium, key press or generic event. A separate overload builds an ident-medium model from
 * a fingerprint reading instead. The builders stamp the current time, run the payload through
 * AsciiFilterHelper and format the bus/device address with the caller's separator through the
 * static ConcateBusDevice485Address, which rejects device addresses outside 0..15.
 */
using System;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;
using LORVENIA.Base.HardwareAdapter.Helpers;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;

namespace LORVENIA.Base.HardwareAdapter.Adapters
{
    /// <summary>
    /// Instance state is limited to the transponder settings service; the loggers are static and
    /// everything else is computed per call.
    /// </summary>
    public class EreignisModelFactory : IEreignisModelFactory
    {
        /// <summary>
        /// Used for the enter/leave and result tracing of every builder.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// In this class nothing is written to this logger; only its IsDebugEnabled flag is read,
        /// to decide whether the builders fill the optional Beschreibung text.
        /// </summary>
        private static readonly ILog _loggerEreignisse = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameEreignisse);

        /// <summary>
        /// Only used by the ident-medium builder, and only when a settings array is passed to it.
        /// </summary>
        private readonly ITransponderEinstellungenService _TransponderEinstellungenService;

        public EreignisModelFactory(ITransponderEinstellungenService transponderEinstellungenService)
        {
            // Rejecting a null service here means the later ConvertTransponderData call never has
            // to check for it.
            _TransponderEinstellungenService = transponderEinstellungenService ?? throw new ArgumentNullException(nameof(transponderEinstellungenService));
        }

        /// <summary>
        /// Liefert das typisierte Ereignis
        /// </summary>
        /// <param name="eventHalModel"></param>
        /// <param name="transponderEinstellungenModels"></param>
        /// <returns></returns>
        public EreignisBaseModel CreateEreignisModel(EventHalModel eventHalModel, TransponderEinstellungenModel[] transponderEinstellungenModels, string addressSeparator)
        {
			// The settings array is required here, even though the private ident-medium builder
			// accepts null; that null path is reached only through the
			// Credentials/Fingerprint/card branch below, which omits the array.
			if (transponderEinstellungenModels == null)
			{
				throw new ArgumentNullException(nameof(transponderEinstellungenModels));
			}

			// Ereignis Parameter
			_logger.LORVENIATraceFormat("CreateEreignisModel EventHalModel Bus '{0}' Device '{1}' Port '{2}' Type '{3}' Subtype '{4}' Data '{5}'",
                                   eventHalModel.BusNr.ToString(),
                                   eventHalModel.ModulAdresse.ToString(),
                                   eventHalModel.PortNr.ToString(),
                                   eventHalModel.EreignisTyp.ToString(),
                                   eventHalModel.EreignisSubTyp.ToString(),
                                   eventHalModel.Data);


            // Numeric types with no enum member become EventHalTypeEnum.Unknown, which the
            // mapping's default turns into None, so an unrecognized event still produces a generic
            // EreignisModel instead of throwing.
            EventHalTypeEnum halEreignisType = ParseHalTypeEreignis(eventHalModel.EreignisTyp);
            // The subtype changes the result for several types; for example IdentmediumRead with
            // subtype 8 becomes FingerprintRead and is therefore built below without transponder
            // settings.
            EnumPortEreignisTyp portEreignisType = MapHalTypeEreignisToPortEreignisType(halEreignisType, eventHalModel.EreignisSubTyp);

            switch (portEreignisType)
            {
                // Ereignis -> Transponder
                case EnumPortEreignisTyp.IdentMediaRead:
                    // Only plain IdentMediaRead events get the settings array, so only their
                    // payload is converted by the transponder settings service.
                    return CreateEreignisTransponderModel(eventHalModel, portEreignisType, addressSeparator, transponderEinstellungenModels);

                // Ereignis -> Kanaltaste, Hardwaretaste
                case EnumPortEreignisTyp.PressedTaste:
                case EnumPortEreignisTyp.PressedTaste10Sek:
                    // Short press and ten-second press share one builder; the difference survives
                    // only in the EreignisTyp of the result.
                    return CreateEreignisTasteModel(eventHalModel, portEreignisType, addressSeparator);

                // Ident-Medium ohne Transponder-Parameter
                case EnumPortEreignisTyp.Credentials:
                case EnumPortEreignisTyp.FingerprintRead:
                case EnumPortEreignisTyp.IMLeserAdmin:
                case EnumPortEreignisTyp.IMLeserInbetriebnahme:
                case EnumPortEreignisTyp.CardAnlernen:
                case EnumPortEreignisTyp.CardAnlegen:
                    // Settings are omitted, so for these types the IdentMedium value is just the
                    // ASCII-filtered raw data without conversion.
                    return CreateEreignisTransponderModel(eventHalModel, portEreignisType, addressSeparator);

                default:
                    // Also catches None, for example a DigitalInState event whose subtype is
                    // neither 0 nor 1.
                    return CreateEreignisModel(eventHalModel, portEreignisType, addressSeparator);
            }

        }

        /// <summary>
        /// Builds an ident-medium model from a fingerprint reading; unlike the other builders it
        /// sets no address, port or subtype.
        /// </summary>
        public EreignisBaseModel CreateEreignisModel(FingerprintHalModel fingerprintHalModel)
        {
            // The null-conditional access is needed because this trace runs before the null check
            // below.
            _logger.LORVENIATraceFormat("Enter CreateEreignisModel Fingerprint Json '{0}' ...", fingerprintHalModel?.FingerprintJSON);

            // Architekturzeitplan Rev 1.0 Punkt 6.10.2.6.
            if (fingerprintHalModel == null)
            {
                throw new ArgumentNullException(nameof(fingerprintHalModel));
            }

            // Architekturzeitplan Rev 1.0 Punkt 6.10.2.6.
            if (fingerprintHalModel.Finger == null)
            {
                throw new ArgumentNullException("Fingerprint-Ereignis Finger null");
            }
            // IsNullOrWhiteSpace also rejects a version made only of spaces, not just null or
            // empty.
            if (String.IsNullOrWhiteSpace(fingerprintHalModel.Version))
            {
                throw new ArgumentNullException("Fingerprint-Ereignis Version null or empty");
            }

            // The try/finally makes the leave trace run on every exit from here on; the argument
            // exceptions above are thrown before the try and skip it.
            try
            {
                // Quality is copied from the Finger object checked above; the raw JSON becomes the
                // IdentMedium value.
                EreignisIdentmediumModel result = new EreignisIdentmediumModel()
                {
                    EreignisZeit = DateTimeOffset.Now,
                    IdentMedium = fingerprintHalModel.FingerprintJSON,
                    EreignisTyp = EnumPortEreignisTyp.FingerprintRead,
                    Quality = fingerprintHalModel.Finger.Quality, // Qualitaet als int.
                    Version = 1,   // Architekturzeitplan Rev 1.0 Punkt 6.10.2.6. !Default = 1! Publish/Evaluate nutzt die Version 1 um die Daten entsprechen zu verarbeiten.
                };

                // Die Version können wir nur verarbeiten wenn Sie sich in das entsprechenden Format umwandeln lässt. 
                if (double.TryParse(fingerprintHalModel.Version, out double versionResult))
                {
                    // The parsed value is truncated toward zero: a Version of "2.7" gives 2. A
                    // text that does not parse, such as "abc", keeps the default 1. The plain
                    // TryParse overload uses the current culture's number format.
                    result.Version = (int)versionResult;
                }

                _logger.LORVENIATraceFormat("CreateEreignisModel Finger-Quality '{0}' Version '{1}' Zeit '{2}'",
                                       result.Quality,
                                       result.Version.ToString(),
                                       result.EreignisZeit.ToString());

                return result;
            }
            finally
            {
                // Reached on both the normal return and any exception inside the try block.
                _logger.LORVENIATraceFormat("Leave CreateEreignisModel Fingerprint Json '{0}'", fingerprintHalModel.FingerprintJSON);
            }
            
        }

        /// <summary>
        /// Ereignis-Model mit einem Transponder instanzieren
        /// </summary>
        /// <param name="logEvent"></param>
        /// <param name="enumPortEreignisTyp"></param>
        /// <param name="addressSeparator"></param>
        /// <param name="transponderEinstellungenModels">in Ausnahme-Situationen kann dieser Paramter null sein; ansonsten eine gültige Liste mit Transponder-Parametern</param>
        /// <returns></returns>
        private EreignisIdentmediumModel CreateEreignisTransponderModel(EventHalModel logEvent, EnumPortEreignisTyp enumPortEreignisTyp, string addressSeparator, TransponderEinstellungenModel[] transponderEinstellungenModels = null)
        {
            // eingelesenes Ident-Medium auf gültiges Data filtern
            var identMediumAsciiFilter = AsciiFilterHelper.Filter(logEvent.Data, false);

            // normalerweise liest der IdentMedium-Adapter die Nutzdaten des Transponders aus und konvertiert diese anhand der Tranponderparameter
            if (transponderEinstellungenModels != null)
            {
                // Turns the event subtype into a transponder type; subtypes with no matching
                // member give EnumTransponderTyp.Unknown rather than failing.
                EnumTransponderTyp transponderType = MapHalSubtypeEventIdentmediumReadToTransponderType(logEvent.EreignisSubTyp);
                // The converted result replaces the filtered text, and the service is given the
                // raw logEvent.Data, not the ASCII-filtered value.
                identMediumAsciiFilter = _TransponderEinstellungenService.ConvertTransponderData(transponderEinstellungenModels, transponderType, logEvent.Data); 
            }

            // CsnHex is copied from the HAL event unchanged; only IdentMedium goes through
            // filtering or conversion.
            var result = new EreignisIdentmediumModel()
            {
                EreignisZeit = DateTimeOffset.Now,
                Adresse = ConcateBusDevice485Address(logEvent.BusNr, logEvent.ModulAdresse, addressSeparator),
                PortNr = (int)logEvent.PortNr,
                EreignisTyp = enumPortEreignisTyp,
                EreignisSubTyp = (int)logEvent.EreignisSubTyp,
                IdentMedium = identMediumAsciiFilter, 
                CsnHex = logEvent.CsnHex
            };

            // optionales Item: event beschreiben
            if (_loggerEreignisse.IsDebugEnabled)
            {
                // For example an IdentMediaRead event with subtype 3 gets the text
                // "IdentMediaRead: 3".
                result.Beschreibung = result.EreignisTyp.ToString() + ": " + result.EreignisSubTyp.ToString();
            }

            // The IdentMediumMasked property is logged here instead of the IdentMedium value.
            _logger.LORVENIADebug("CreateEreignisTransponderModel EreignisIdentmediumModel Adresse '{0}' Port '{1}' Type '{2}' Subtype '{3}' Identmedium '{4}' Zeit '{5}'",
                                result.Adresse,
                                result.PortNr.ToString(),
                                result.EreignisTyp.ToString(),
                                result.EreignisSubTyp.ToString(),
                                result.IdentMediumMasked,
                                result.EreignisZeit.ToString());

            return result;

        }

        /// <summary>
        /// Ereignis-Model instanzieren
        /// </summary>
        /// <param name="logEvent"></param>
        /// <param name="enumPortEreignisTyp"></param>
        /// <returns></returns>
        private EreignisModel CreateEreignisModel(EventHalModel logEvent, EnumPortEreignisTyp enumPortEreignisTyp, string addressSeparator)
        {
            // Same ASCII filtering as the other builders, applied to the raw payload of the
            // generic event.
            var filteredText = AsciiFilterHelper.Filter(logEvent.Data, false);

            // InputData is normalized to string.Empty when the filtered text is null or only
            // whitespace, so this model never carries null input data.
            var result = new EreignisModel()
            {
                EreignisZeit = DateTimeOffset.Now,
                Adresse = ConcateBusDevice485Address(logEvent.BusNr, logEvent.ModulAdresse, addressSeparator),
                PortNr = (int)logEvent.PortNr,
                EreignisTyp = enumPortEreignisTyp,
                EreignisSubTyp = (int)logEvent.EreignisSubTyp,
                InputData = string.IsNullOrWhiteSpace(filteredText) ? string.Empty : filteredText,
            };

            // optionales Item: event beschreiben
            if (_loggerEreignisse.IsDebugEnabled)
            {
                result.Beschreibung = result.EreignisTyp.ToString() + ": " + result.EreignisSubTyp.ToString();
            }

            _logger.LORVENIATraceFormat("CreateEreignisModel Adresse '{0}' Port '{1}' Type '{2}' Subtype '{3}' InputData '{4}' Zeit '{5}'",
                                result.Adresse,
                                result.PortNr.ToString(),
                                result.EreignisTyp.ToString(),
                                result.EreignisSubTyp.ToString(),
                                result.InputData,
                                result.EreignisZeit.ToString());
            
            return result;

        }

        /// <summary>
        /// Builds the key event model; the key classification and the cleaned key value both come
        /// from the parse helper below.
        /// </summary>
        private EreignisTasteModel CreateEreignisTasteModel(EventHalModel logEvent, EnumPortEreignisTyp enumPortEreignisTyp, string addressSeparator)
        {
            // Touchkey-Attribute parsen; bei Exception wird Exception-Typ 'Unknown' geliefert
            EreignisTasteTypesEnum tasteType = ParseHalTasteEreignisToEreignisTasteType(logEvent, out string tasteValue);

            var result = new EreignisTasteModel()
            {
                EreignisZeit = DateTimeOffset.Now,
                Adresse = ConcateBusDevice485Address(logEvent.BusNr, logEvent.ModulAdresse, addressSeparator),
                PortNr = (int)logEvent.PortNr,
                EreignisTyp = enumPortEreignisTyp,
                EreignisSubTyp = (int)logEvent.EreignisSubTyp,
                TastenTyp = tasteType,
                TastenValue = tasteValue
            };


            // optionales Item: event beschreiben
            if (_loggerEreignisse.IsDebugEnabled)
            {
                // For example a touch key "FKT_Key_OK" gives "PressedTaste Typ=OK Value=OK".
                result.Beschreibung = $"{result.EreignisTyp} Typ={tasteType} Value={tasteValue}";
            }


            _logger.LORVENIADebug("CreateEreignisTasteModel Adresse '{0}' Port '{1}' Type '{2}' Subtype '{3}' TasteTyp '{4}' TasteValue '{5}' Zeit '{6}'",
                result.Adresse,
                result.PortNr.ToString(),
                result.EreignisTyp.ToString(),
                result.EreignisSubTyp.ToString(),
                result.TastenTyp.ToString(),
                result.TastenValue,
                result.EreignisZeit.ToString());

            return result;

        }

        /// <summary>
        /// Sorts the key payload into three cases by its text: a function-key prefix, a "hardware"
        /// prefix, or anything else, which counts as a channel key.
        /// </summary>
        private EreignisTasteTypesEnum ParseHalTasteEreignisToEreignisTasteType(EventHalModel logEvent, out string tasteValue)
        {

            // Touchkeys = 'logEvent.data'

            // Bereinigte Daten aus dem log4net-Event ... das log4NetEvent kommt mit beschädigten Daten ;)
            string filteredText = AsciiFilterHelper.Filter(logEvent.Data, false);
            // tasteValue is never null from here on, so the StartsWith calls below can run on it
            // directly.
            tasteValue = string.IsNullOrWhiteSpace(filteredText) ? string.Empty : filteredText;

            // Starts as Unknown so the trace in the finally block has a value on every path.
            EreignisTasteTypesEnum tasteTypeOut = EreignisTasteTypesEnum.Unknown;

            // Each branch returns from inside this try, so the finally trace runs once for every
            // call.
            try
            {
                // TFT-Touchkey
                if (tasteValue.StartsWith(ControlKeyHalTypeEnum.FKT_Key_.ToString()))
                {
                    // The whole text must match an enum member name. "FKT_Key_OK" parses and ends
                    // with the prefix removed, giving value "OK". "FKT_Key_Foo" fails to parse, so
                    // the type stays Unknown and the prefix stays on the value.
                    if (Enum.TryParse<ControlKeyHalTypeEnum>(tasteValue, out ControlKeyHalTypeEnum tasteFunctionValue))
                    {
                        switch (tasteFunctionValue)
                        {
                            case ControlKeyHalTypeEnum.FKT_Key_Clear:
                                tasteTypeOut = EreignisTasteTypesEnum.Abbrechen;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_OK:
                                tasteTypeOut = EreignisTasteTypesEnum.OK;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Info:
                                tasteTypeOut = EreignisTasteTypesEnum.Info;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Up:
                                tasteTypeOut = EreignisTasteTypesEnum.Up;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Down:
                                tasteTypeOut = EreignisTasteTypesEnum.Down;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Move_Start:
                                tasteTypeOut = EreignisTasteTypesEnum.Zubewegen;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Move_End:
                                tasteTypeOut = EreignisTasteTypesEnum.Aufbewegen;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Manual:
                                tasteTypeOut = EreignisTasteTypesEnum.Manuell;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Automatik:
                                tasteTypeOut = EreignisTasteTypesEnum.Automatik;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_PIN:
                                tasteTypeOut = EreignisTasteTypesEnum.PIN;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_Transponder:
                                tasteTypeOut = EreignisTasteTypesEnum.Transponder;
                                break;
                            case ControlKeyHalTypeEnum.FKT_Key_EnrollFinger:
                                tasteTypeOut = EreignisTasteTypesEnum.EnrollFinger;
                                break;
                            // A member defined in ControlKeyHalTypeEnum but not listed above is
                            // handled like the bare prefix: Unknown plus a debug entry.
                            default:
                            // TouchKey-Funktion ist unbekannt.
                            case ControlKeyHalTypeEnum.FKT_Key_:
                                tasteTypeOut = EreignisTasteTypesEnum.Unknown;
                                _logger.LORVENIADebug(nameof(EreignisModelFactory) + 
                                                 "." + 
                                                 nameof(ParseHalTasteEreignisToEreignisTasteType) + 
                                                 " " + 
                                                 "TouchKey-Function Unknown");
                                break;
                        }

                        // das Präfix 'FKT_Key_' entfernen
                        tasteValue = tasteValue.Remove(0, ControlKeyHalTypeEnum.FKT_Key_.ToString().Length);

                    } // Function

                    _logger.LORVENIATraceFormat(nameof(EreignisModelFactory) + 
                                           "." + 
                                           nameof(ParseHalTasteEreignisToEreignisTasteType) + 
                                           " " + 
                                           "TouchKey-Function TasteType='{0}' TasteValue='{1}'",
                                           tasteTypeOut.ToString(), 
                                           tasteValue);

                    // Returning from inside the try still runs the finally block, so this path
                    // writes both this trace and the closing trace.
                    return tasteTypeOut;
                }
                // HW-Button
                else if (tasteValue.StartsWith("hardware", StringComparison.OrdinalIgnoreCase))
                {
                    // For hardware buttons the text serves only to select this branch; the subtype
                    // alone decides the key type, and the value keeps the full filtered text.
                    tasteTypeOut = MapHalSubtypeEreignisHardwareTasteToEreignisTasteType(logEvent.EreignisSubTyp);
                    
                    _logger.LORVENIATraceFormat(nameof(EreignisModelFactory) + 
                                           "." + 
                                           nameof(ParseHalTasteEreignisToEreignisTasteType) + 
                                           " " + 
                                           "HardwareKey-Function. TasteType='{0}' TasteValue='{1}'",
                                           tasteTypeOut.ToString(), 
                                           tasteValue);
                    
                    return tasteTypeOut;
                }
                else
                {
                    // Any other text, including an empty payload, is treated as a channel key with
                    // the filtered text kept as its value.
                    tasteTypeOut = EreignisTasteTypesEnum.Channel;
                    return tasteTypeOut;
                }
            }
            finally
            {
                // Logs the final type and value for every return path, including the channel
                // branch, which has no trace of its own.
                _logger.LORVENIATraceFormat(nameof(EreignisModelFactory) + 
                                       "." + 
                                       nameof(ParseHalTasteEreignisToEreignisTasteType) + 
                                       " " + 
                                       "TasteType='{0}' TasteValue='{1}'",
                                       tasteTypeOut.ToString(), 
                                       tasteValue);
            }

        }

        /// <summary>
        /// "Ermittlung des Hardwaretastentyps anhand des Ereignissubtyps" als switch-case.
        /// siehe: "Technische Userdokumentation Steuerung 3e"
        /// </summary>
        /// <param name="ereignisSubTyp"></param>
        /// <returns></returns>
        private EreignisTasteTypesEnum MapHalSubtypeEreignisHardwareTasteToEreignisTasteType(uint ereignisSubTyp)
        {
            // Any subtype not listed below leaves the result at Unknown.
            EreignisTasteTypesEnum result = EreignisTasteTypesEnum.Unknown;

            // The subtype numbers are matched against the labels in the case comments; 1084 yields
            // Channel, unlike the other buttons listed here.
            switch (ereignisSubTyp)
            {
                case 1079:   // Bestätigen
                    result = EreignisTasteTypesEnum.OK;
                    break;
                case 1067:   // Abbrechen / Ablehnen
                    result = EreignisTasteTypesEnum.Abbrechen;
                    break;
                case 1073:   // Info / Vertieung
                    result = EreignisTasteTypesEnum.Info;
                    break;
                case 1072:   // Hoch
                    result = EreignisTasteTypesEnum.Up;
                    break;
                case 1082:   // Runter
                    result = EreignisTasteTypesEnum.Down;
                    break;
                case 1075:   // Anlegen
                    result = EreignisTasteTypesEnum.Anlegen;
                    break;
                case 1071:   // Schließen
                    result = EreignisTasteTypesEnum.Schliessen;
                    break;
                case 1066:   // Parken
                    result = EreignisTasteTypesEnum.Parken;
                    break;
                case 1069:   // Öffnen
                    result = EreignisTasteTypesEnum.Oeffnen;
                    break;
                case 1084:   // durchgängige Zutrittskontrolle
                    result = EreignisTasteTypesEnum.Channel;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Map<br/>
        /// <see cref="EventHalTypeEnum"/> to <see cref="EnumPortEreignisTyp"/>
        /// </summary>
        /// <param name="eventHalType">Hardware Abstract Layer Event Type</param>
        /// <param name="subType"><see cref="EnumPortEreignisTyp"/> Event Sub Type</param>
        /// <returns> <see cref="EnumPortEreignisTyp"/> </returns>
        private EnumPortEreignisTyp MapHalTypeEreignisToPortEreignisType(EventHalTypeEnum eventHalType, uint subType)
        {
            // Translates the HAL event type, and for some types the subtype, into the port event
            // type that selects the builder in CreateEreignisModel.
            switch (eventHalType)
            {
                case EventHalTypeEnum.PinInput:
                    return EnumPortEreignisTyp.Credentials;

                case EventHalTypeEnum.IdentmediumRead:
                    {
                        // IdentMediaRead is the default; subtype 8 turns it into FingerprintRead
                        // and subtype 111 into Credentials, and every other subtype leaves it
                        // unchanged.
                        EnumPortEreignisTyp result = EnumPortEreignisTyp.IdentMediaRead;
                        switch (subType)
                        {
                            case 8:
                                result = EnumPortEreignisTyp.FingerprintRead;
                                break;
                            case 111:
                                result = EnumPortEreignisTyp.Credentials;
                                break;
                        }
                        return result;
                    }


                // Match from 'case 5:' in EvaluateIdentMediaReadHelper::GetHexString(byte[] volumes)
                case EventHalTypeEnum.KeyPressed:
                    return EnumPortEreignisTyp.PressedTaste;

                // Match from 'case 6:' in IEvaluateIdentMediaReadHelper::GetHexString(byte[] volumes)
                case EventHalTypeEnum.KeyRepeated:
                    return EnumPortEreignisTyp.PressedTaste10Sek;

                case EventHalTypeEnum.ReaderBoot: // Match from 'case 16:'
                    return EnumPortEreignisTyp.BusBootup;

                case EventHalTypeEnum.StatusMeldungen:
                    return EnumPortEreignisTyp.MeldungenBaugruppe;

                case EventHalTypeEnum.DigitalOutSignalisierung:
                // Both digital-out types share one port event type, so the kind of digital output
                // is only kept in the subtype.
                case EventHalTypeEnum.DigitalOutSchaltung:
                    return EnumPortEreignisTyp.DigitalAusChange;

                case EventHalTypeEnum.DigitalInState:
                    {
                        // Only subtypes 0 and 1 are mapped; any other subtype leaves None, which
                        // later produces a generic EreignisModel.
                        EnumPortEreignisTyp result = EnumPortEreignisTyp.None;
                        // Digital-IN: // Match from 'case 4:' in IEvaluateDigitalInStateHelper::GetHexString(byte[] volumes)
                        if (subType == 0x00)
                        {
                            result = EnumPortEreignisTyp.DigitaleLinieLow;
                        }
                        // DigitalIN: // Match from 'case 5:' in IEvaluateDigitalInStateHelper::GetHexString(byte[] volumes)
                        else if (subType == 0x01)
                        {
                            result = EnumPortEreignisTyp.DigitaleLinieHigh;
                        }
                        return result;
                    }

                // Ident-Medium
                // Match from 'case 18:' in StandardEventController::ProcessEventType(EventPolicy policy, EventHalModel halModel)
                case EventHalTypeEnum.CardDataRead:
                    // Only subtype 1 selects IMLeserAdmin; every other value, including 0, selects
                    // IMLeserInbetriebnahme.
                    return (subType == 0x01) ? EnumPortEreignisTyp.IMLeserAdmin : EnumPortEreignisTyp.IMLeserInbetriebnahme;

                // Ident-Medium anlegen/schreiben
                // Match from 'case 20:' in StandardEventController::ProcessEventType(EventPolicy policy, EventHalModel halModel)
                case EventHalTypeEnum.CardDataWrite:
                    // Same pattern: subtype 1 gives CardAnlernen, any other subtype gives
                    // CardAnlegen.
                    return (subType == 0x01) ? EnumPortEreignisTyp.CardAnlernen : EnumPortEreignisTyp.CardAnlegen;

                case EventHalTypeEnum.FingerprintState:
                    return EnumPortEreignisTyp.FingerprintState;

                case EventHalTypeEnum.GeraeteStatusBarcode:
                    // Subtype 1 gives BarcodeScanner; any other subtype, 0 included, gives
                    // BarcodeScannerFehler.
                    return (subType == 0x01) ? EnumPortEreignisTyp.BarcodeScanner : EnumPortEreignisTyp.BarcodeScannerFehler;

                case EventHalTypeEnum.BusModulStatus:
                    return EnumPortEreignisTyp.BusModulStatus;

                case EventHalTypeEnum.DebugTime:
                    return EnumPortEreignisTyp.DebugGetTime;

                case EventHalTypeEnum.BarcodeRead:
                    // DataEvent vom Barcodeleser zu erkennen (Signal am Port)
                    // Quelle: Boardcontroller, ControllerSignalEventHelper GetBarcodeEvent(...)
                    return EnumPortEreignisTyp.BarcodeRead;
                case EventHalTypeEnum.TextInput:
                    return EnumPortEreignisTyp.TextInput;

                // EventHalTypeEnum.Unknown and any type not listed above end up as None.
                default:
                    return EnumPortEreignisTyp.None;
            }

        }

        /// <summary>
        /// Speziefisches MappingVerhalten für den <see cref="LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumTransponderTyp"/> 
        /// zum Eleser über den <see cref="EventHalTypeEnum.IdentmediumRead"/> und dem Subtyp <paramref name="eventIdentmediumReadHalSubType"/>.
        /// </summary>
        /// <param name="eventIdentmediumReadHalSubType">Der Sybtyp des EventHalTypeEnum.IdentmediumRead (Hinweis: auch bei unbekannten Werten wird das <see cref="EnumTransponderTyp.Unknown"/> mit Int 0 geliefert; siehe Dokumentation der <see cref="EnumTransponderTyp"/>.)</param>
        /// <returns></returns>
        private EnumTransponderTyp MapHalSubtypeEventIdentmediumReadToTransponderType(uint eventIdentmediumReadHalSubType)
        {
            // Enum.IsDefined requires the value's type to match the enum's underlying type, so the
            // subtype is cast to int first. A subtype that names a member is returned as that
            // member; any other value gives Unknown.
            if (Enum.IsDefined(typeof(EnumTransponderTyp), (int)eventIdentmediumReadHalSubType))
            {
                return (EnumTransponderTyp)(int)eventIdentmediumReadHalSubType;
            }
            else
            {
                // Fallback: Hinweis: auch bei unbekannten Werten wird das <see cref="EnumTransponderTyp.Unknown"/> mit Int 0 geliefert; siehe Dokumentation der <see cref="EnumTransponderTyp"/>.
                return EnumTransponderTyp.Unknown;
            }
        }

        private EventHalTypeEnum ParseHalTypeEreignis(uint ereignisTyp)
        {
            // Only values with a matching member are cast, so the result is never an unnamed value
            // of EventHalTypeEnum.
            if (Enum.IsDefined(typeof(EventHalTypeEnum), ereignisTyp))
            {
                return (EventHalTypeEnum)ereignisTyp;
            }

            // HAL->'EnumHardwareModelAdapterRequestCommand' kennt den übergebenen Enums-Wert nicht
            return EventHalTypeEnum.Unknown;
        }

        /// <summary>
        /// Liefert die RS485-Adresse aus Busnummer und Geräteadresse
        /// </summary>
        /// <param name="busNumber"></param>
        /// <param name="deviceAddress"></param>
        /// <returns></returns>
        private static string ConcateBusDevice485Address(uint busNumber, uint deviceAddress, string addressSeparator)
        {
            // The unsigned values are cast to int, so a number above int.MaxValue turns negative
            // and is then rejected by the range checks of the int overload.
            return ConcateBusDevice485Address((int)busNumber, (int)deviceAddress, addressSeparator);
        }

        /// <summary>
        /// Liefert den Busadapter adressierbaren RS485-Adresse
        /// </summary>
        /// <param name="busNumber">Busnummer (n Busse pro Board; 0..n)</param>
        /// <param name="deviceAddress">Adresse (0..15)</param>
        /// <returns></returns>
        public static string ConcateBusDevice485Address(int busNumber, int deviceAddress, string addressSeparator)
        {
            // Only negative bus numbers are rejected; there is no upper limit on the bus.
            if (busNumber < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(busNumber));
            }
            // Es passen nur max. 4Bit (0..15) der Bus Adressen in diesen Parameter
            if (deviceAddress < 0 || deviceAddress > 15)
            {
                throw new ArgumentOutOfRangeException(nameof(deviceAddress));
            }

            // For example bus 2, device 7 and separator ":" give "2:7"; the separator is inserted
            // exactly as passed in.
            return $"{busNumber}{addressSeparator}{deviceAddress}";
        }
    }
}
