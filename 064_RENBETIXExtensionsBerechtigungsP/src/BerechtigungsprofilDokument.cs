/*
 * Converts access profiles between XML bytes and a Berechtigungsprofil object model, and maps
 * firmware versions to XSD schema versions. Load parses the bytes, can check them against an XSD
 * embedded in the assembly, maps the elements to model objects and then runs model checks. Save
 * runs the model checks, builds an XDocument whose attributes depend on the schema version, checks
 * it against the XSD and serialises it. Both report problems as ValidationMessage lists, and any
 * Error-level message means they return no profile or no bytes. Schema messages are collected in a
 * static list that is shared under a lock.
 */
using System;
using log4net;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Reflection;
using System.Collections.Generic;
using RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas;


namespace RENBETIX.Extensions.BerechtigungsProfil;

public static class BerechtigungsprofilDokument
{
    /// <summary>
    /// Logs elements that the loader skips and failures in AddUpBerechtigungsprofile; validation
    /// results never go through it.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(typeof(BerechtigungsprofilDokument));
    /// <summary>
    /// Collects the messages that ValidationEventHandler receives during one XDocument.Validate
    /// call. It gets a new list before each validation, and ValidateXDocument returns that list, so
    /// it is only meaningful while the lock is held.
    /// </summary>
    private static List<ValidationMessage>? _SchemaValidationErrorMsgList;
    /// <summary>
    /// Lock object that makes resetting, filling and reading _SchemaValidationErrorMsgList one step
    /// across threads.
    /// </summary>
    private static readonly Object _SchemaValidationErrorMsgListLock = new Object();

    /// <summary>
    /// Each key is the lowest firmware version that needs the schema version in its value. A
    /// firmware gets the value of the highest key that is not above it, so 3.20.5 falls in the 3.19
    /// range and gets "5.0".
    /// </summary>
    private static readonly Dictionary<Version, String> _FirmwareSchema = new()
    {
        { new Version(1, 0, 0, 0), "1.0" },
        { new Version(1, 4, 0, 0), "2.0" },
        { new Version(1, 10, 0, 0), "3.0" },
        { new Version(3, 18, 0, 0), "4.0" },
        { new Version(3, 19, 0, 0), "5.0" },
        { new Version(3, 38, 0, 0), "6.0" },
        { new Version(6, 2, 0, 0), "7.0" },
        { new Version(8, 6, 0, 0), "8.0" }
    };

    /// <summary>
    /// Returns the schema version string for a firmware version such as "3.38.1". Only Major, Minor
    /// and Build take part in the lookup. The result always feeds GetXsdFileNameForSchemaVersion
    /// and the version-dependent attribute helpers.
    /// </summary>
    public static String GetXsdSchemaVersionForFirmwareVersion(String firmwareVersion)
    {
        // With no firmware given, the oldest schema "1.0" is used.
        if (string.IsNullOrWhiteSpace(firmwareVersion))
        {
            return "1.0";
        }

        // A string that System.Version cannot parse, such as "abc" or a single number like "3",
        // ends the call with an ArgumentException instead of a default.
        if (!Version.TryParse(firmwareVersion, out Version? fwVersion))
        {
            throw new ArgumentException("Version.TryParse failed");
        }
        else
        {
            //Revision ignorieren
            fwVersion = new Version(fwVersion.Major, fwVersion.Minor, Math.Max(fwVersion.Build, 0), 0);

            foreach (KeyValuePair<Version, String> v in _FirmwareSchema.OrderByDescending(v => v.Key))
            {
                if (v.Key.CompareTo(fwVersion) <= 0)
                {
                    return (v.Value);
                }
            }

            // This is reached only when the firmware sorts below every key, for example "0.9", and
            // then the newest schema is returned.
            return ("8.0");
        }
    }

    /// <summary>
    /// Maps a schema version string to the manifest resource name of its XSD. The names must match
    /// the embedded resources exactly, because ValidateXDocument opens them with
    /// GetManifestResourceStream. Any other value, including null, throws.
    /// </summary>
    public static string GetXsdFileNameForSchemaVersion(String version)
    {
        switch (version)
        {
            case ("1.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV1.xsd";
            case ("2.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV2.xsd";
            case ("3.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV3.xsd";
            case ("4.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV4.xsd";
            case ("5.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV5.xsd";
            case ("6.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV6.xsd";
            case ("7.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV7.xsd";
            case ("8.0"):
                return "RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.TC.BerechtigungsprofilV8.xsd";
            default:
                throw new Exception("Schema version: \"" + version + "\" is not supported");
        }
    }

    #region public Methods

    /// <summary>
    /// Returns each firmware key as a three-part string such as "1.4.0" or "8.6.0", in the order
    /// the dictionary enumerates its keys.
    /// </summary>
    public static string[] GetAllFirmwareVersionen()
    {
        return _FirmwareSchema.Keys.Select(f => f.ToString(3)).ToList().ToArray();
    }

    /// <summary>
    /// Keeps the firmware strings whose comparison with the given firmware, through the
    /// CompareToIgnoreRevision extension, returns zero or less. A blank input gives an empty array.
    /// A non-blank input that Version.Parse rejects throws.
    /// </summary>
    public static string[] GetAllSelectableFirwareVersionen(string actualFirmeware)
    {
        if (string.IsNullOrWhiteSpace(actualFirmeware))
            return (new string[0]);
        else
            return (GetAllFirmwareVersionen().Where(f => Version.Parse(f).CompareToIgnoreRevision(Version.Parse(actualFirmeware)) <= 0).ToArray());
    }

    /// <summary>
    /// Returns the schema strings "1.0" to "8.0" in the dictionary's enumeration order. Each value
    /// occurs once because every firmware range maps to a different schema.
    /// </summary>
    public static string[] GetAllXsdSchemaVersionen()
    {
        return _FirmwareSchema.Values.ToList().ToArray();
    }

    /// <summary>
    /// Works like GetAllSelectableFirwareVersionen but on the schema strings. "1.0" style values
    /// parse as two-part Versions, so a given "5.0" is compared against "1.0" to "8.0".
    /// </summary>
    public static string[] GetAllSelectableSchemaVersionen(string actualSchema)
    {
        if (string.IsNullOrWhiteSpace(actualSchema))
            return (new string[0]);
        else
            return (GetAllXsdSchemaVersionen().Where(f => Version.Parse(f).CompareToIgnoreRevision(Version.Parse(actualSchema)) <= 0).ToArray());
    }

    /// <summary>
    /// Turns XML bytes into a profile. Problems come back as messages rather than exceptions,
    /// except for null input and failures inside the optional schema check. The returned LoadResult
    /// holds a profile only when no Error-level message was collected, and warnings are passed on
    /// either way.
    /// </summary>
    public static LoadResult Load(byte[] xmlDoc, bool isEnabledSchemaValidation = false)
    {
        // Null input is a programming error and throws, while unreadable bytes are reported as a
        // message.
        if (xmlDoc == null)
            throw new ArgumentNullException("Berechtigungsprofil Load");

        List<ValidationMessage> ValidationMsgList = new();

        XDocument xDocument;
        // Malformed XML or a wrong encoding makes XDocument.Load throw. The exception text becomes
        // one Error message with code 1, and the method returns without a profile.
        try
        {
            using (var ms = new MemoryStream(xmlDoc))
            {
                xDocument = XDocument.Load(ms);
            }
        }
        catch (Exception e)
        {
            ValidationMsgList.Add(new ValidationMessage()
                {Code = 1, Message = e.Message, Level = EnumValidationMessageLevel.Error});
            return new LoadResult(null, ValidationMsgList);
        }

        // The XSD check is optional on load. It runs outside a try block, so an unknown or missing
        // Version attribute, which makes GetXsdFileNameForSchemaVersion throw, reaches the caller
        // as an exception.
        if (isEnabledSchemaValidation)
        {
            ValidationMsgList.AddRange(ValidateXDocument(xDocument));
            // Schema errors stop the load before any mapping, so the model conversion never sees a
            // document that breaks the XSD when the check is on.
            if (ValidationMsgList.Count(vm => vm.Level == EnumValidationMessageLevel.Error) > 0)
                return new LoadResult(null, ValidationMsgList);
        }

        Berechtigungsprofil? profil = null;
        // Mapping and model checks share one try block. A mapping exception, such as an unparsable
        // enum or number, becomes a single code 1 Error, and the model checks for that profile are
        // then skipped.
        try
        {
            profil = GetBerechtigungsprofilFromXBerechtigungsprofil(xDocument);
            ValidationMsgList.AddRange(ValidateProfil(profil));
        }
        catch (Exception e)
        {
            ValidationMsgList.Add(new ValidationMessage()
            {
                Code = 1,
                Message = e.Message,
                Level = EnumValidationMessageLevel.Error
            });
        }


        // Final gate: an Error from the model checks also drops the profile, while Warning-level
        // messages alone still let it through.
        if (ValidationMsgList.Count(vm => vm.Level == EnumValidationMessageLevel.Error) > 0)
            return new LoadResult(null, ValidationMsgList);

        return new LoadResult(profil, ValidationMsgList);
    }

    /// <summary>
    /// Turns a profile into UTF-8 XML bytes. It checks the model first and then the generated XML
    /// against the XSD for its version. On any Error-level message the SaveResult holds no bytes,
    /// but it still holds all messages collected so far.
    /// </summary>
    public static SaveResult Save(Berechtigungsprofil profil)
    {
        if (profil == null)
            throw new ArgumentNullException("Save Berechtigungsprofil");

        // Model errors stop the save before XML is built. The list is reused so that model
        // warnings are returned together with the schema messages.
        List<ValidationMessage> ValidationMsgList = ValidateProfil(profil);
        if (ValidationMsgList.Count(vm => vm.Level == EnumValidationMessageLevel.Error) > 0)
            return new SaveResult(null, ValidationMsgList);

        // The XML uses the profile's Version, or "8.0" when it is blank, and that value selects
        // which attributes and elements are written.
        var xDocument = CreateXDocument(profil);
        // On save the XSD check always runs. It catches combinations the model checks do not
        // cover, such as content that the chosen schema version does not allow.
        ValidationMsgList.AddRange(ValidateXDocument(xDocument));
        if (ValidationMsgList.Count(vm => vm.Level == EnumValidationMessageLevel.Error) > 0)
            return new SaveResult(null, ValidationMsgList);

        byte[]? schema = null;
        using (var ms = new MemoryStream())
        {
            // DisableFormatting writes the XML without indentation, so the bytes contain no extra
            // whitespace text.
            xDocument.Save(ms, SaveOptions.DisableFormatting);
            schema = ms.ToArray();
        }

        return new SaveResult(schema, ValidationMsgList);
    }

    /// <summary>
    /// Merges addProfil into sourceProfil under a new region name and saves the result. All
    /// entrances, groups, persons and special days of addProfil are tagged with addRegion and
    /// appended to sourceProfil. Any exception, including a schema version below "5.0", is caught,
    /// logged and returned as one code 0 Error message.
    /// </summary>
    public static SaveResult AddUpBerechtigungsprofile(Berechtigungsprofil sourceProfil,
        Berechtigungsprofil addProfil, String addRegion)
    {
        try
        {
            // Schema versions are compared as strings here and in the version helpers. For the
            // values "1.0" to "8.0" this gives the same order as their numbers. Versions "1.0" to
            // "4.0" have no regions and are rejected, and a null Version is rejected as well,
            // because any string compares greater than null.
            if ("5.0".CompareTo(sourceProfil.Version) > 0)
            {
                throw new ArgumentException(
                    $"{nameof(AddUpBerechtigungsprofile)} function is supported since schema version 5.0. Excisting version: {sourceProfil.Version}");
            }

            // List.Add appends the region as given. GetAvailableRegionsAttribute later joins this
            // list with semicolons.
            sourceProfil.AvailableRegions.Add(addRegion);

            // The objects are moved by reference and their Region is overwritten, so addProfil's
            // own items now carry addRegion too. Tokens that also exist in the source are accepted
            // because uniqueness is checked per region.
            foreach (var eingang in addProfil.Eingaenge)
            {
                eingang.Region = addRegion;
                sourceProfil.Eingaenge.Add(eingang);
            }

            foreach (var eingangGruppe in addProfil.EingangGruppen)
            {
                eingangGruppe.Region = addRegion;
                sourceProfil.EingangGruppen.Add(eingangGruppe);
            }

            foreach (var person in addProfil.Personen)
            {
                person.Region = addRegion;
                sourceProfil.Personen.Add(person);
            }

            foreach (var sondertag in addProfil.Kalender)
            {
                sondertag.Region = addRegion;
                sourceProfil.Kalender.Add(sondertag);
            }

            // Save checks the combined profile. sourceProfil stays merged even when Save reports
            // errors and returns no bytes.
            return Save(sourceProfil);
        }
        catch (Exception ex)
        {
            // Code 0 marks failures from the merge path. Load uses code 1 for parse and mapping
            // failures, and all model check messages use 0.
            ValidationMessage msg = new ValidationMessage()
            {
                Code = 0,
                Message = ex.Message,
                Level = EnumValidationMessageLevel.Error
            };
            _logger.Error("Error while adding up profiles", ex);
            return new SaveResult(null, new List<ValidationMessage>() { msg });
        }
    }

    #endregion

    #region Validate Profil

        /// <summary>
        /// Runs every model check and concatenates their messages in this order: entrances,
        /// persons, calendar, groups. None of them throws on ordinary bad data; each reports it as
        /// Error or Warning.
        /// </summary>
        private static List<ValidationMessage> ValidateProfil(Berechtigungsprofil profil)
        {
            List<ValidationMessage> result = new();
            result.AddRange(ValidateEingaenge(profil.Eingaenge));
            // Persons get the entrance list as a second argument, although the person checks do
            // not look at it.
            result.AddRange(ValidatePersonen(profil.Personen, profil.Eingaenge));
            result.AddRange(ValidateKalender(profil.Kalender));
            result.AddRange(ValidateEingangGruppen(profil.EingangGruppen));

            return result;
        }

        #region Schema
        /// <summary>
        /// Checks a document against the XSD that its root Version attribute selects and returns
        /// the collected Error and Warning messages. It throws instead of reporting when the
        /// document is null, when the version has no XSD, or when the resource cannot be opened.
        /// </summary>
        private static List<ValidationMessage> ValidateXDocument(XDocument xDocument)
        {
            if (xDocument == null)
                throw new ArgumentNullException("ValidateXMLSchema");

            // The list is reset here and again inside the later lock before validation; the list
            // that Validate fills comes from the second reset.
            lock (_SchemaValidationErrorMsgListLock)
            {
                _SchemaValidationErrorMsgList = null;
                _SchemaValidationErrorMsgList = new List<ValidationMessage>();
            }

            var assembly = Assembly.GetExecutingAssembly();
            // The root Version attribute picks the XSD, so a document that declares "5.0" is
            // checked against the V5 schema even if its content was meant for another version.
            var xsdResource = GetXsdFileNameForSchemaVersion(GetXDocumentsVersion(xDocument));

            string[] names = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            using (Stream xsdStream = assembly.GetManifestResourceStream(xsdResource))
            {
                // A null stream means no embedded resource has that name. This is reported as a
                // NullReferenceException rather than as a validation message.
                if (xsdStream == null)
                    throw new NullReferenceException(nameof(xsdStream));

                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // Passing null as the namespace makes XmlSchemaSet use the targetNamespace
                // declared in the XSD itself.
                schemaSet.Add(null, XmlReader.Create(xsdStream));

                // With a handler attached, XDocument.Validate reports each problem to the handler
                // instead of throwing on the first one, so all of them are collected.
                ValidationEventHandler validationHandeler = new ValidationEventHandler(ValidationEventHandler);

                // The lock covers the reset, Validate and the read, so concurrent calls never
                // add messages to the same list.
                lock (_SchemaValidationErrorMsgListLock)
                {
                    _SchemaValidationErrorMsgList = null;
                    _SchemaValidationErrorMsgList = new List<ValidationMessage>();

                    // Validate calls ValidationEventHandler on this thread, so every message lands
                    // in the list created just before while the lock is held.
                    xDocument.Validate(schemaSet, validationHandeler);

                    return (_SchemaValidationErrorMsgList);
                }
            }
        }

        /// <summary>
        /// Returns the Version attribute of the root element named "Berechtigungsprofil", or null
        /// when the root has another name or no such attribute. The element lookup does not use a
        /// namespace, so a root in an XML namespace also yields null.
        /// </summary>
        private static string GetXDocumentsVersion(XDocument xDocument)
        {
            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            string? version = null;
            if (xBerechtigungsprofil != null)
            {
                version = xBerechtigungsprofil.Attribute("Version")?.Value;
            }
            return version;
        }

        /// <summary>
        /// Reads the semicolon-separated AvailableRegions attribute. Documents with a version below
        /// "5.0", or with no version, always give an empty list, whatever the attribute holds.
        /// </summary>
        private static List<string> GetXAvailableRegions(XDocument xDocument, string version)
        {
            if ("5.0".CompareTo(version) > 0)
            {
                return new List<string>();
            }

            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            string? availableRegion = null;
            if (xBerechtigungsprofil != null)
            {
                availableRegion = xBerechtigungsprofil.Attribute("AvailableRegions")?.Value;
            }
            if (!string.IsNullOrWhiteSpace(availableRegion))
            {
                // Example: "Nord;Sued" becomes ["Nord", "Sued"]. Split keeps empty parts, so
                // "A;;B" gives three entries, one of them empty.
                return availableRegion.Split(';').ToList();
            }
            else
                return new List<string>();
        }

        /// <summary>
        /// Returns the root's Standort attribute or null. It is read for every version, although it
        /// is written only from "6.0" on.
        /// </summary>
        private static string? GetXStandortAttribute(XDocument xDocument)
        {
            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            string? standort = null;
            if (xBerechtigungsprofil != null)
            {
                standort = xBerechtigungsprofil.Attribute("Standort")?.Value;
            }
            return standort;
        }

        /// <summary>
        /// Returns the root's ServerZeitzone attribute or null. It is read for every version,
        /// although it is written only from "7.0" on.
        /// </summary>
        private static string? GetXServerZeitzoneAttribute(XDocument xDocument)
        {
            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            string? serverZeitzone = null;
            if (xBerechtigungsprofil != null)
            {
                serverZeitzone = xBerechtigungsprofil.Attribute("ServerZeitzone")?.Value;
            }
            return serverZeitzone;
        }

        /// <summary>
        /// Returns the root's Name attribute or null. On save this value goes through
        /// GetDeviceNameAttribute, which writes it only from "6.0" on.
        /// </summary>
        private static string? GetXNameAttribute(XDocument xDocument)
        {
            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            string? name = null;
            if (xBerechtigungsprofil != null)
            {
                name = xBerechtigungsprofil.Attribute("Name")?.Value;
            }
            return name;
        }

        /// <summary>
        /// Turns XSD errors and warnings into ValidationMessage entries without a code. It must
        /// only run inside the locked block of ValidateXDocument, because it writes to the shared
        /// list without locking and assumes the list exists.
        /// </summary>
        private static void ValidationEventHandler(object? sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    _SchemaValidationErrorMsgList!.Add(new ValidationMessage()
                        { Level = EnumValidationMessageLevel.Error, Message = e.Message });
                        break;
                case XmlSeverityType.Warning:
                    _SchemaValidationErrorMsgList!.Add(new ValidationMessage()
                        { Level = EnumValidationMessageLevel.Warning, Message = e.Message });
                        break;
            }
        }
        #endregion

        /// <summary>
        /// Builds the full document from the profile. Every helper gets the written version value
        /// rather than profil.Version, so a blank version produces consistent "8.0" output. Helpers
        /// return null for content that the version does not support or that equals its default,
        /// and XElement leaves null content out.
        /// </summary>
        private static XDocument CreateXDocument(Berechtigungsprofil profil)
        {
            var attrVersion = GetVersionAttribute("Version", profil.Version);
            var attrAvailableRegions = GetAvailableRegionsAttribute("AvailableRegions", profil.AvailableRegions, attrVersion.Value);
            var attrDeviceName = GetDeviceNameAttribute("Name", profil.Name, attrVersion.Value);
            var attrStandort = GetStandortAttribute("Standort", profil.Standort, attrVersion.Value);
            var attrServerZeitzone = GetServerZeitzoneAttribute("ServerZeitzone", profil.ServerZeitzone, attrVersion.Value);
            
            // Element order is fixed as Eingaenge, EingangGruppen, Personen, Kalender. The three
            // trailing attributes are still stored as attributes of the root, not as content after
            // the elements.
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("Berechtigungsprofil",
                        attrVersion,
                        attrAvailableRegions,
                        CreateXEingaenge(profil.Eingaenge, attrVersion.Value),
                        CreateXEingangGruppen(profil.EingangGruppen, attrVersion.Value),
                        CreateXPersonen(profil.Personen, attrVersion.Value),
                        CreateXKalender(profil.Kalender, attrVersion.Value),
                        attrDeviceName,
                        attrStandort,
                        attrServerZeitzone
                    )
                );
        }

        /// <summary>
        /// Writes entrances sorted by Token, each with its time rules de-duplicated and sorted.
        /// This gives the same output for the same data whatever order the lists have in memory.
        /// </summary>
        private static XElement? CreateXEingaenge(List<Eingang> eingaenge, string version)
        {
            // With no entrances the whole Eingaenge element is left out. Kalender, by contrast, is
            // always written, even when empty.
            if (eingaenge.Count <= 0)
                return null;

            var orderedEingaenge = eingaenge.OrderBy(e => e.Token);

            return new XElement("Eingaenge",
                                    (from eingang in orderedEingaenge
                                     select new XElement("Eingang",
                                                    new XAttribute("GlobalName", eingang.GlobalName),
                                                    GetEingangTokenAttribute(eingang.Token, version),
                                                    GetDordalixIdAttribute("DordalixId", eingang.DordalixId, version),
                                                    GetRegionAttribute(eingang.Region, version),
                                                    new XElement("EingangZeitRegeln",
                                                        (from ezr in Optimize(eingang.EingangZeitRegeln).OrderBy(ez => ez.Betriebsmodus).ThenBy(ez => ez.ZeitVon).ThenBy(ez => ez.ZeitBis)
                                                         select CreateEingangZeitRegel(ezr, version))
                                                    )
                                                )
                                     )
                                  );
        }

        /// <summary>
        /// Writes one entrance time rule. ZeitVon, ZeitBis, GueltigVon, GueltigBis, Wochentage,
        /// Sondertage and RegelPrio are left out when they equal their defaults. The reader then
        /// yields null for them, and validation treats null as the open default.
        /// </summary>
        private static XElement CreateEingangZeitRegel(EingangZeitRegel ezr, string version)
        {
            return new XElement("EingangZeitRegel",
                                new XAttribute("Betriebsmodus", (int)ezr.Betriebsmodus),
                                GetZeitAttribute("ZeitVon", ezr.ZeitVon),
                                GetZeitAttribute("ZeitBis", ezr.ZeitBis),
                                GetRegelPrioEingangAttribute("RegelPrio", ezr.RegelPrio, ezr.Betriebsmodus),
                                GetGueltigAttribute("GueltigVon", ezr.GueltigVon),
                                GetGueltigAttribute("GueltigBis", ezr.GueltigBis),
                                GetEnumTageAttribute("Wochentage", (int?)ezr.Wochentage),
                                GetEnumTageAttribute("Sondertage", (int?)ezr.Sondertage),
                                GetQuelleAttribute("Quelle", ezr.Quelle, version)
                               );
        }

        /// <summary>
        /// Writes persons sorted by Token, or nothing when the list is empty.
        /// </summary>
        private static XElement? CreateXPersonen(List<Person> personen, string version)
        {
            if (personen.Count <= 0)
                return null;

            var orderedPersonen = personen.OrderBy(p => p.Token);

            return new XElement("Personen",
                                (from person in orderedPersonen
                                 select CreateXPerson(person, version))
                                );
        }

        /// <summary>
        /// Writes one person with media and rules in a fixed order. The Berechtigungsgueltigkeit
        /// child is added only for schema "8.0" and later.
        /// </summary>
        private static XElement CreateXPerson(Person person, string version)
        {
            var result = new XElement("Person",
                            GetPersonTokenAttribute(person.Token, version),
                            GetGueltigAttribute("GueltigVon", person.GueltigVon),
                            GetGueltigAttribute("GueltigBis", person.GueltigBis),
                            GetNameAttribute("Name", person.Name, version),
                            GetRegionAttribute(person.Region, version),
                            new XElement("IdentMedien",
                                (from im in person.IdentMedien.OrderBy(im => im.Key).ThenBy(im => im.Typ)
                                 select CreateXIdentMedium(im, version))
                                ),
                            new XElement("PersonZeitRegeln",
                                (from pzr in Optimize(person.PersonenZeitRegeln).OrderBy(pz => pz.RefToken).ThenBy(pz => pz.RegelPrio).ThenBy(pz => pz.ZeitVon).ThenBy(pz => pz.ZeitBis)
                                 select CreateXPersonZeitRegel(pzr, version))
                                )
                        );

            // Older schemas have no Berechtigungsgueltigkeit element, so it is left out for
            // versions below "8.0" even when the person has one.
            if ("8.0".CompareTo(version) <= 0
                && person.Berechtigungsgueltigkeit != null)
            {
                var berechtigungsGueltigkeit = new XElement("Berechtigungsgueltigkeit",
                    GetBerechtigungsgueltigkeitDauerAttribute("Dauer", person.Berechtigungsgueltigkeit?.Dauer),
                    GetBerechtigungsgueltigkeitDauertypAttribute("DauerTyp", (int?)(person.Berechtigungsgueltigkeit?.DauerTyp))
                );
                result.Add(berechtigungsGueltigkeit);
            }
            
            return result;
        }

        /// <summary>
        /// Writes one person time rule. The name of the reference attribute, whether TypToken
        /// appears, and whether Quelle appears all depend on the version. The default for RegelPrio
        /// depends on IstVerbot, as GetRegelPrioPersonAttribute shows.
        /// </summary>
        private static XElement CreateXPersonZeitRegel(PersonZeitRegel pzr, string version)
        {
            return new XElement("PersonZeitRegel",
                                   GetPersonZeitRegelRefTokenAttribute(pzr.RefToken, version),
                                   GetPersonZeitRegelTypRefTokenAttribute("TypToken", (int?)pzr.TypToken, version),
                                   GetZeitAttribute("ZeitVon", pzr.ZeitVon),
                                   GetZeitAttribute("ZeitBis", pzr.ZeitBis),
                                   GetIstVerbotAttribute("IstVerbot", pzr.IstVerbot),
                                   GetRegelPrioPersonAttribute("RegelPrio", pzr.RegelPrio, pzr.IstVerbot),
                                   GetGueltigAttribute("GueltigVon", pzr.GueltigVon),
                                   GetGueltigAttribute("GueltigBis", pzr.GueltigBis),
                                   GetEnumTageAttribute("Wochentage", (int?)pzr.Wochentage),
                                   GetEnumTageAttribute("Sondertage", (int?)pzr.Sondertage),
                                   GetQuelleAttribute("Quelle", pzr.Quelle, version)
                               );
        }

        /// <summary>
        /// Writes one identification medium. Key is always written, while Typ, Label and the ignore
        /// flag appear only when they differ from their defaults and, for the flag, when the
        /// version allows it.
        /// </summary>
        private static XElement CreateXIdentMedium(IdentMedium im, string version)
        {
            return new XElement("IdentMedium",
                                    GetIdentMediumTypAttribute("Typ", (int?)im.Typ),
                                    new XAttribute("Key", im.Key),
                                    GetLabelAttribute("Label", im.Label),
                                    GetIgnoreZutrittsWiederholverzoegerungAttribute("IgnoreZutrittsWiederholverzoegerung", im.IgnoreZutrittsWiederholverzoegerung, version)
                               );
        }

        /// <summary>
        /// Kalender is always written, even as an empty element. Special days are sorted by Datum
        /// as text and then by type.
        /// </summary>
        private static XElement CreateXKalender(List<Sondertag> kalender, string version)
        {
            if (kalender.Count <= 0)
                return new XElement("Kalender");

            var orderedKalender = kalender.OrderBy(k => k.Datum).ThenBy(k => k.SondertagesTyp);

            return new XElement("Kalender",
                                    (from sondertag in orderedKalender
                                     select new XElement("Sondertag",
                                                        new XAttribute("SondertagTyp", (int)sondertag.SondertagesTyp),
                                                        new XAttribute("Datum", sondertag.Datum),
                                                        GetRegionAttribute(sondertag.Region, version)
                                                        )
                                     )
                                  );
        }

        /// <summary>
        /// Schemas below "3.0" have no groups, so nothing is written for them. From "3.0" on an
        /// EingangGruppen element is always present, even when the list is empty.
        /// </summary>
        private static XElement? CreateXEingangGruppen(List<EingangGruppe> eingangGruppen, string version)
        {
            if ("3.0".CompareTo(version) > 0)
                return null;

            if (eingangGruppen.Count <= 0)
                return new XElement("EingangGruppen", null);

            var orderedEingangGruppen = eingangGruppen.OrderBy(eg => eg.Token);

            return new XElement("EingangGruppen",
                                    (from eingangGruppe in orderedEingangGruppen
                                     select (eingangGruppe.RefEingangTokens.Count > 0)
                                                        ? new XElement("EingangGruppe",
                                                                new XAttribute("Token", eingangGruppe.Token),
                                                                new XAttribute("GlobalName", eingangGruppe.GlobalName),
                                                                GetDordalixIdAttribute("DordalixId", eingangGruppe.DordalixId, version),
                                                                GetRegionAttribute(eingangGruppe.Region, version),
                                                                GetEingangGruppeRefTokenEingangXElementList("RefTokenEingang", eingangGruppe.RefEingangTokens)
                                                              )
                                                        : null
                                     )
                                  );
        }

            #region validate Eingaenge

                /// <summary>
                /// Checks the entrances. Token and DordalixId must be unique within the same region, so
                /// the same token is allowed in two different regions.
                /// </summary>
                private static List<ValidationMessage> ValidateEingaenge(List<Eingang> eingaenge)
                {
                    // Each entrance is compared against the whole list. When two entrances share a
                    // token and region, both of them get a message, so one duplicate pair produces
                    // two identical errors.
                    List<ValidationMessage> result = new();

                    foreach (Eingang eingang in eingaenge)
                    {
                    #region Token eindeutig in einem Region
                        // Region is part of the key, and a null Region counts as one region of its
                        // own, so two entrances without a region and with the same token conflict.
                        if (eingaenge.FindAll(e => e.Token == eingang.Token && e.Region == eingang.Region).Count() > 1)
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangIdNotUnique, eingang.Token)));
                        }
                        #endregion

                        #region DordalixId eindeutig in einem Region
                        // A null DordalixId is allowed and skips both the uniqueness check and the
                        // range check.
                        if (eingang.DordalixId != null)
                        {
                            if (eingaenge.FindAll(e => e.DordalixId == eingang.DordalixId && e.Region == eingang.Region).Count() > 1)
                            {
                                result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangDordalixIdNotUnique, eingang.DordalixId.Value, eingang.Token)));
                            }

                            #region Eingang DordalixId umfasst Wertebereich 16383
                            // Entrance DordalixId must lie in 0..16383. Groups use the narrower range
                            // 0..255.
                            if (eingang.DordalixId.Value > 16383 || eingang.DordalixId.Value < 0)
                            {
                                result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangDordalixIdNotInRange, eingang.DordalixId.Value, eingang.Token)));
                            }
                            #endregion
                        }
                        #endregion

                        // The time rules of each entrance are checked here, and their messages
                        // name the entrance token.
                        result.AddRange(ValidateEingangZeitRegeln(eingang.EingangZeitRegeln, eingang));
                    }
                    return result;
                }

                /// <summary>
                /// Checks each entrance time rule for a defined mode, time and date formats, and
                /// day flags. Malformed values give errors. A start after its end gives only a
                /// warning, so such a rule still loads and saves.
                /// </summary>
                private static List<ValidationMessage> ValidateEingangZeitRegeln(List<EingangZeitRegel> eingangZeitRegeln, Eingang eingang)
                {
                    List<ValidationMessage> result = new();

                    foreach (var ezr in eingangZeitRegeln)
                    {
                        #region Enum Betriebsmodus
                        // The loader's Enum.TryParse also accepts numbers that match no member, so
                        // IsDefined is what rejects values like 99 here.
                        if (!Enum.IsDefined(typeof(EnumBetriebsmodus), ezr.Betriebsmodus))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumBetriebsmodus, ezr.Betriebsmodus.ToString(), eingang.Token)));
                        }
                        #endregion

                        #region Zeit
                        // Missing times are allowed and only non-blank values must parse as
                        // "HH:mm" or equal "24:00".
                        if (!string.IsNullOrWhiteSpace(ezr.ZeitVon) && !IsValidZeitFormat(ezr.ZeitVon))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_ZeitVonEingangZeitRegel, ezr.ZeitVon, eingang.Token)));
                        }

                        if (!string.IsNullOrWhiteSpace(ezr.ZeitBis) && !IsValidZeitFormat(ezr.ZeitBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_ZeitBisEingangZeitRegel, ezr.ZeitBis, eingang.Token)));
                        }

                        // The order check runs even when a format check above failed, so a bad
                        // value can produce both an error and a warning.
                        if (!IsValidVonBisZeitFormat(ezr.ZeitVon, ezr.ZeitBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_ZeitVonGroesserZeitBisEingangZeitRegel, ezr.ZeitVon, ezr.ZeitBis, eingang.Token)));
                        }
                        #endregion

                        #region Gueltig
                        // Dates are checked with the length-based formats of IsValidGueltigFormat.
                        // Blank means open and is allowed.
                        if (!string.IsNullOrWhiteSpace(ezr.GueltigVon) && !IsValidGueltigFormat(ezr.GueltigVon))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigVonEingangZeitRegel, ezr.GueltigVon, eingang.Token)));
                        }

                        if (!string.IsNullOrWhiteSpace(ezr.GueltigBis) && !IsValidGueltigFormat(ezr.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigBisEingangZeitRegel, ezr.GueltigBis, eingang.Token)));
                        }

                        if (!IsValidVonBisGueltigFormat(ezr.GueltigVon, ezr.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_GueltigVonGroesserGueltigBisEingangZeitRegel, ezr.GueltigVon, ezr.GueltigBis, eingang.Token)));
                        }
                        #endregion

                        #region Tage
                        // HasFlag on FullAccess is true only when every bit set in the value is
                        // also set in FullAccess, so any bit outside that mask makes the value an
                        // error.
                        if (ezr.Wochentage != null && !EnumWochentage.FullAccess.HasFlag(ezr.Wochentage))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumWochentageEingangZeitRegel, ezr.Wochentage.ToString(), eingang.Token)));
                        }

                        if (ezr.Sondertage != null && !EnumSondertage.FullAccess.HasFlag(ezr.Sondertage))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumSondertageEingangZeitRegel, ezr.Sondertage.ToString(), eingang.Token)));
                        }
                        #endregion
                    }
                    return result;
                }
            #endregion

            #region validate Personen

                /// <summary>
                /// Checks persons for unique tokens per region, valid validity dates, and medium
                /// keys that are unique per region across all persons, then checks their media,
                /// rules and Berechtigungsgueltigkeit.
                /// </summary>
                private static List<ValidationMessage> ValidatePersonen(List<Person> personen, List<Eingang> eingaenge)
                {
                    List<ValidationMessage> result = new();
                    // Holds "Key@Region" of every medium seen so far and the token of the person
                    // who owns it. The key is shared by all persons, so a key used twice in one
                    // region is reported against the person seen first.
                    Dictionary<string, string> IdentMediumKeyDict = new Dictionary<string, string>();
                    foreach (Person person in personen)
                    {
                    #region Token eindeutig in einem Region
                        // As with entrances, every member of a duplicate group gets its own error.
                        if (personen.FindAll(e => e.Token == person.Token && e.Region == person.Region).Count() > 1)
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_PersonIdNotUnique, person.Token)));
                        }
                    #endregion

                        #region GueltigVon
                        if (!string.IsNullOrWhiteSpace(person.GueltigVon) && !IsValidGueltigFormat(person.GueltigVon))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigVonPerson, person.GueltigVon, person.Token)));
                        }
                        #endregion

                        #region GueltigBis
                        if (!string.IsNullOrWhiteSpace(person.GueltigBis) && !IsValidGueltigFormat(person.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigBisPerson, person.GueltigBis, person.Token)));
                        }

                        // A start date after the end date is only a warning. It reuses the
                        // entrance rule's message text, filled with the person's values.
                        if (!IsValidVonBisGueltigFormat(person.GueltigVon, person.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_GueltigVonGroesserGueltigBisEingangZeitRegel, person.GueltigVon, person.GueltigBis, person.Token)));
                        }

                        #endregion

                        #region Identmedium Key eindeutig anhand von "Key"

                        // Media keys are checked in list order. The first occurrence is
                        // registered, and each later one with the same key in the same region
                        // gives a warning naming the first owner. A null key is only a warning
                        // too.
                        foreach (var im in person.IdentMedien)
                        {
                            if (im.Key == null)
                            {
                                result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_IdentMediumKeyNull, person.Token)));
                            }
                            else if (IdentMediumKeyDict.ContainsKey(im.Key + "@" + person.Region))
                            {
                                result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_IdentMediumKeyNotUnique, person.Token, IdentMediumKeyDict[im.Key + "@" + person.Region], im.Key)));
                            }
                            else
                            {
                                // The region is appended to the key, so "ABC" used in regions
                                // "Nord" and "Sued" gives two distinct entries and no warning.
                                IdentMediumKeyDict.Add(im.Key + "@" + person.Region, person.Token);
                            }
                        }
                        #endregion

                        result.AddRange(ValidateIdentMedien(person.IdentMedien, person));
                        result.AddRange(ValidatePersonZeitRegeln(person.PersonenZeitRegeln, person));
                        result.AddRange(ValidatePersonBerechtigungsgueltigkeit(person.Berechtigungsgueltigkeit, person));
                    }

                    return result;
                }

                /// <summary>
                /// Checks that every set medium type is a defined EnumIdentMediumTyp member. A null
                /// Typ passes and is treated as the default type when saving.
                /// </summary>
                private static List<ValidationMessage> ValidateIdentMedien(List<IdentMedium> identMedien, Person person)
                {
                    List<ValidationMessage> result = new List<ValidationMessage>();
                    foreach (var im in person.IdentMedien)
                    {
                        if (im.Typ != null && !Enum.IsDefined(typeof(EnumIdentMediumTyp), im.Typ))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumIdentMediumTyp, im.Typ.ToString(), person.Token)));
                        }
                        
                    }
                    return result;
                }

                /// <summary>
                /// Checks each person time rule in the same way as entrance rules. The only
                /// difference is the TypToken check in place of the mode check. A start after its
                /// end again gives only a warning.
                /// </summary>
                private static List<ValidationMessage> ValidatePersonZeitRegeln(List<PersonZeitRegel> personZeitRegeln, Person person)
                {
                    List<ValidationMessage> result = new();

                    foreach (var pzr in personZeitRegeln)
                    {
                        #region TypToken
                        // TypToken is optional, so null passes. A parsed number with no matching
                        // member is an error.
                        if (pzr.TypToken != null && !Enum.IsDefined(typeof(EnumTypToken), pzr.TypToken))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumTypGlobalIdPersonZeitRegel, pzr.TypToken.ToString(), person.Token)));
                        }
                        #endregion

                        #region Zeit
                        if (!string.IsNullOrWhiteSpace(pzr.ZeitVon) && !IsValidZeitFormat(pzr.ZeitVon))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_ZeitVonPersonZeitRegel, pzr.ZeitVon, person.Token)));
                        }

                        if (!string.IsNullOrWhiteSpace(pzr.ZeitBis) && !IsValidZeitFormat(pzr.ZeitBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_ZeitBisPersonZeitRegel, pzr.ZeitBis, person.Token)));
                        }

                        if (!IsValidVonBisZeitFormat(pzr.ZeitVon, pzr.ZeitBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_ZeitVonGroesserZeitBisPersonZeitRegel, pzr.ZeitVon, pzr.ZeitBis, person.Token)));
                        }
                        #endregion

                        #region Gueltig
                        if (!string.IsNullOrWhiteSpace(pzr.GueltigVon) && !IsValidGueltigFormat(pzr.GueltigVon))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigVonPersonZeitRegel, pzr.GueltigVon, person.Token)));
                        }

                        if (!string.IsNullOrWhiteSpace(pzr.GueltigBis) && !IsValidGueltigFormat(pzr.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_GueltigBisPersonZeitRegel, pzr.GueltigBis, person.Token)));
                        }

                        if (!IsValidVonBisGueltigFormat(pzr.GueltigVon, pzr.GueltigBis))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Warning, string.Format(Resources.ContractText.Msg_GueltigVonGroesserGueltigBisPersonZeitRegel, pzr.GueltigVon, pzr.GueltigBis, person.Token)));
                        }
                        #endregion

                        #region Tage
                        if (pzr.Wochentage != null && !EnumWochentage.FullAccess.HasFlag(pzr.Wochentage))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumWochentageEingangZeitRegel, pzr.Wochentage.ToString(), person.Token)));
                        }

                        if (pzr.Sondertage != null && !EnumSondertage.FullAccess.HasFlag(pzr.Sondertage))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumSondertageEingangZeitRegel, pzr.Sondertage.ToString(), person.Token)));
                        }
                        #endregion
                    }
                    return result;
                }

                /// <summary>
                /// Checks only that a set DauerTyp is a defined member. A person without
                /// Berechtigungsgueltigkeit gives no messages, and Dauer is not checked here
                /// because the loader already parsed it.
                /// </summary>
                private static List<ValidationMessage> ValidatePersonBerechtigungsgueltigkeit(Berechtigungsgueltigkeit berechtigungsgueltigkeit, Person person)
                {
                    List<ValidationMessage> result = new();

                    if (berechtigungsgueltigkeit == null)
                        return result;

                    if (berechtigungsgueltigkeit.DauerTyp.HasValue && !Enum.IsDefined(typeof(EnumBerechtigungsgueltigkeitDauerTyp), berechtigungsgueltigkeit.DauerTyp))
                    {
                        result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_BerechtigungsgueltigkeitDauerTypPersonBerechtigungsgueltigkeit, berechtigungsgueltigkeit.DauerTyp.ToString(), person.Token)));
                    }

                    return result;
                }
            #endregion
            
            #region validate Kalender

                /// <summary>
                /// Checks that each special day has a date unique within its region, in
                /// "yyyy-MM-dd" or another accepted date format, and with a defined type.
                /// </summary>
                private static List<ValidationMessage> ValidateKalender(List<Sondertag> kalender)
                {
                    List<ValidationMessage> result = new();

                    foreach (var sondertag in kalender)
                    {
                    #region Datum eindeutig durch eine Liste. 
                        // Dates are compared as text, so "2024-01-01" and "2024-01-01T00:00:00"
                        // count as different days here.
                        if (kalender.FindAll(k => string.Compare(k.Datum, sondertag.Datum) == 0 && k.Region == sondertag.Region).Count() > 1)
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_SondertagDatumNotUnique, sondertag.Datum)));
                        }
                    #endregion

                        #region Datum
                        // Datum must pass IsValidGueltigFormat. The loader already skips special
                        // days with an empty date, so this catches the malformed ones.
                        if (!IsValidGueltigFormat(sondertag.Datum))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_DatumSondertagKalender, sondertag.Datum)));
                        }
                        #endregion

                        #region SondertagesTyp
                        // IsDefined accepts only single named members, so a combined flag value of
                        // EnumSondertage is an error for a special day even though rules may use
                        // combinations.
                        if (!Enum.IsDefined(typeof(EnumSondertage), sondertag.SondertagesTyp))
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EnumSondertagKalender, sondertag.SondertagesTyp.ToString(), sondertag.Datum)));
                        }
                        #endregion
                    }
                    return result;
                }
            #endregion

            #region validate Eingangsgruppen
            /// <summary>
            /// Checks the entrance groups: Token and DordalixId must be unique per region, and DordalixId
            /// must lie in 0..255.
            /// </summary>
            private static List<ValidationMessage> ValidateEingangGruppen(List<EingangGruppe> eingangGruppen)
            {
                List<ValidationMessage> result = new();

                foreach (EingangGruppe eingangGruppe in eingangGruppen)
                {
                    #region GruppeToken eindeutig
                    // Group tokens are unique per region, and every member of a duplicate group is
                    // reported.
                    if (eingangGruppen.FindAll(eg => eg.Token == eingangGruppe.Token && eg.Region == eingangGruppe.Region).Count() > 1)
                    {
                        result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangGruppeIdNotUnique, eingangGruppe.Token)));
                    }
                    #endregion

                    #region DordalixId eindeutig
                        // Both DordalixId checks run only when an id is set; a group without one
                        // is valid.
                        if (eingangGruppe.DordalixId != null)
                        {
                        if (eingangGruppen.FindAll(e => e.DordalixId == eingangGruppe.DordalixId && e.Region == eingangGruppe.Region).Count() > 1)
                        {
                            result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangGruppeDordalixIdNotUnique, eingangGruppe.DordalixId.Value, eingangGruppe.Token)));
                        }
                        #endregion

                        #region DordalixId im Wertebereich 
                        if (eingangGruppe.DordalixId.Value > 255 || eingangGruppe.DordalixId.Value < 0)
                            {
                                result.Add(GetValidationMsg(0, EnumValidationMessageLevel.Error, string.Format(Resources.ContractText.Msg_EingangGruppeDordalixIdNotInRange, eingangGruppe.DordalixId.Value, eingangGruppe.Token)));
                            }
                        }
                    #endregion
                }

                return result;
            }
        #endregion
    #endregion

    #region Validations

    #region Time & Dates Format
    /// <summary>
    /// Accepts "HH:mm" times with two-digit hours and minutes, such as "09:30", plus the special
    /// end-of-day value "24:00". "9:30" and "25:00" are rejected.
    /// </summary>
    private static bool IsValidZeitFormat(string zeit)
    {
        // "24:00" is not a valid hour for the "HH" parser, so it is accepted explicitly. It is
        // also the default end used by GetZeitAttribute and IsValidVonBisZeitFormat.
        if (zeit == "24:00")
            return true;
        return DateTime.TryParseExact(zeit, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dummy);
    }

    /// <summary>
    /// The format is chosen by string length. Length 10 or less is "yyyy-MM-dd", 17 is a date with
    /// an offset such as "2020-01-01 +01:00", 26 is "yyyy-MM-ddTHH:mm:ss zzz", and any other length
    /// is tried as "yyyy-MM-ddTHH:mm:ss", with or without milliseconds.
    /// </summary>
    private static bool IsValidGueltigFormat(string gueltig)
    {
        DateTime result;

        // Blank is invalid here, so callers that allow open dates check for blank before calling,
        // as all rule and person checks do.
        if (string.IsNullOrWhiteSpace(gueltig))
            return false;

        if (gueltig.Length <= "yyyy-MM-dd".Length)
            return DateTime.TryParseExact(gueltig, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
        if (gueltig.Length == 17)
            return DateTime.TryParseExact(gueltig, "yyyy-MM-dd zzz", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
        if (gueltig.Length == 26)
            return DateTime.TryParseExact(gueltig, "yyyy-MM-ddTHH:mm:ss zzz", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);

        // The open end default "9999-12-31T23:59:59.999" has 23 characters and falls through to
        // these formats.
        return DateTime.TryParseExact(gueltig, new[] { "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
    }

    /// <summary>
    /// Returns false when the start time sorts after the end time. A missing start counts as
    /// "00:00" and a missing end as "24:00", the same defaults that GetZeitAttribute leaves out.
    /// </summary>
    private static bool IsValidVonBisZeitFormat(string von, string bis)
    {
        if (von == null && bis == null)
            return true;

        if (von == null)
            von = "00:00";

        if (bis == null)
            bis = "24:00";

        // Text order matches time order because both values are zero-padded "HH:mm". Example:
        // "22:00" to "06:00" compares greater and returns false, which gives a warning; "06:00" to
        // "24:00" is fine.
        if (string.Compare(von, bis) > 0)
            return false;

        return true;
    }

    /// <summary>
    /// Returns false when the start date sorts after the end date. Missing ends take the same
    /// defaults that GetGueltigAttribute leaves out.
    /// </summary>
    private static bool IsValidVonBisGueltigFormat(string von, string bis)
    {
        if (von == null && bis == null)
            return true;

        if (von == null)
            von = "0001-01-01T00:00:00";

        if (bis == null)
            bis = "9999-12-31T23:59:59.999";

        // ISO-style dates order correctly as text. Example: "2021-05-01" against
        // "2021-04-30T10:00:00" differs at the month and returns false. A date with no time sorts
        // before the same date with a time.
        if (string.Compare(von, bis) > 0)
            return false;

        return true;
    }
        #endregion

    /// <summary>
    /// Builds a message; the callers in this file pass code 0 for every model check.
    /// </summary>
    private static ValidationMessage GetValidationMsg(int code, EnumValidationMessageLevel level, string msg)
    {
        return new ValidationMessage() { Code = code, Level = level, Message = msg };
    }

    #endregion

    #region Load Berechtigungsprofil from xDoc and make validation on Berechtigungsprofil
        #region Load

        /// <summary>
        /// Maps the root element into a new profile. The version is read first because it decides
        /// the token attribute names used for entrances, persons and person rules. Any exception
        /// from the helpers goes to Load, which turns it into a code 1 error.
        /// </summary>
        private static Berechtigungsprofil GetBerechtigungsprofilFromXBerechtigungsprofil(XDocument xDocument)
        {
            XElement? xBerechtigungsprofil = xDocument.Element("Berechtigungsprofil");
            try
            {
                Berechtigungsprofil profil = new Berechtigungsprofil();
                // A missing Version attribute gives null here. The profile then keeps a null
                // Version, and the helpers use the older "GlobalId" style names because null sorts
                // below "3.0".
                var version = GetXDocumentsVersion(xDocument);
                
                profil.Version = version;
                profil.AvailableRegions = GetXAvailableRegions(xDocument, version);

                profil.Eingaenge.AddRange(GetEingaengeFromXEingaenge(xBerechtigungsprofil, version));
                profil.Personen.AddRange(GetPersonenFromXPersonen(xBerechtigungsprofil, version));
                // Calendar and groups are read the same way for every version, and groups simply
                // come out empty when the element is absent.
                profil.Kalender.AddRange(GetKalenderFromXKalender(xBerechtigungsprofil));
                profil.EingangGruppen.AddRange(GetEingangGruppenFromXEingangGruppen(xBerechtigungsprofil));
                profil.Name = GetXNameAttribute(xDocument);
                profil.Standort = GetXStandortAttribute(xDocument);
                profil.ServerZeitzone = GetXServerZeitzoneAttribute(xDocument);
                
                return profil;
            }
            finally
            {
                xBerechtigungsprofil = null;
            }
        }

        /// <summary>
        /// Reads Eingaenge/Eingang children. An entry without the version's token attribute or
        /// without GlobalName is logged and skipped rather than reported, so it silently disappears
        /// from the profile.
        /// </summary>
        private static List<Eingang> GetEingaengeFromXEingaenge(XElement xBerechtigungsprofil, string version)
        {
            List<Eingang> eingaenge = new();
            var xEingaenge = xBerechtigungsprofil.XPathSelectElements("./Eingaenge/Eingang");
            // For "3.0" and later the token attribute is "Token", for older or missing versions it
            // is "GlobalId".
            string eingangTokeAttributename = GetEingangTokenAttributeName(version);
            foreach (var xEingang in xEingaenge)
            {
                if (xEingang.Attribute(eingangTokeAttributename) == null || xEingang.Attribute("GlobalName") == null)
                {
                     _logger.WarnFormat("Eingang.Attribute '{0}' or 'GlobalName' is null. Ignoriere Eingang", eingangTokeAttributename);
                    continue;
                }
                else
                {
                    Eingang eingang = new Eingang()
                        { Token = xEingang.Attribute(eingangTokeAttributename).Value.ToString(), GlobalName = xEingang.Attribute("GlobalName").Value.ToString() };
                    XAttribute? attr = xEingang.Attribute("DordalixId");
                    eingang.DordalixId = null;
                    if (attr != null)
                    {
                        // A non-numeric DordalixId aborts the whole load through an exception, which
                        // Load turns into an ERROR message.
                        if (!int.TryParse(attr.Value.ToString(), out int DordalixId))
                        {
                            throw new Exception(string.Format(Resources.ContractText.Msg_DordalixIdEingang, attr.Value));
                        }
                        eingang.DordalixId = DordalixId;
                    }
                    
                    // Region is read whatever the version, although it is only written from "5.0"
                    // on.
                    var attribute = xEingang.Attribute("Region");
                    eingang.Region = null;
                    if (attribute != null)
                    {
                        eingang.Region = attribute.Value.ToString();
                    }

                    eingang.EingangZeitRegeln.AddRange(GetEingangZeitRegelnFromXEingang(xEingang));

                    eingaenge.Add(eingang);
                }
            }
            return eingaenge;
        }

        /// <summary>
        /// Reads every EingangZeitRegel under the entrance. Missing optional attributes become
        /// null, and any unparsable enum or number throws. A single bad rule therefore fails the
        /// whole load rather than being skipped.
        /// </summary>
        private static List<EingangZeitRegel> GetEingangZeitRegelnFromXEingang(XElement xEingang)
        {
            List<EingangZeitRegel> eingangzeitRegeln = new();
            var xEingangZeitRegeln = xEingang.Elements("EingangZeitRegeln").Elements("EingangZeitRegel");
            foreach (var xEzr in xEingangZeitRegeln)
            {
                // Betriebsmodus is required. If the attribute is missing, reading Value throws
                // before TryParse runs, and Load reports the exception text.
                if (!Enum.TryParse<EnumBetriebsmodus>(xEzr.Attribute("Betriebsmodus").Value.ToString(), out var betriebsmodus))
                {
                    throw new Exception(string.Format(Resources.ContractText.Msg_EnumBetriebsmodusEingangzeitRegel, xEzr.Attribute("Betriebsmodus")?.Value));
                }
                EingangZeitRegel eingangzeitRegel = new EingangZeitRegel()
                    { Betriebsmodus = betriebsmodus };

                var attribute = xEzr.Attribute("Wochentage");
                eingangzeitRegel.Wochentage = null;
                if (attribute != null)
                {
                    // Enum.TryParse accepts member names, comma-separated names and plain numbers,
                    // including numbers with no member. Range checks are therefore left to the
                    // validation methods.
                    if (!Enum.TryParse<EnumWochentage>(attribute.Value.ToString(), out var wochentag))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumWochentageEingangzeitRegel2, attribute.Value));
                    }
                    eingangzeitRegel.Wochentage = wochentag;
                }

                attribute = null;
                attribute = xEzr.Attribute("Sondertage");
                eingangzeitRegel.Sondertage = null;
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumSondertage>(attribute.Value.ToString(), out var sonderTage))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumSondertageEingangzeitRegel2, attribute.Value));
                    }
                    eingangzeitRegel.Sondertage = sonderTage;
                }

                attribute = null;
                attribute = xEzr.Attribute("GueltigVon");
                // Date and time strings are copied as they are, and their format is checked
                // afterwards by ValidateEingangZeitRegeln.
                eingangzeitRegel.GueltigVon = attribute?.Value.ToString();

                attribute = null;
                attribute = xEzr.Attribute("GueltigBis");
                eingangzeitRegel.GueltigBis = attribute?.Value.ToString();

                attribute = null;
                attribute = xEzr.Attribute("ZeitVon");
                eingangzeitRegel.ZeitVon = attribute?.Value.ToString();

                attribute = null;
                attribute = xEzr.Attribute("ZeitBis");
                eingangzeitRegel.ZeitBis = attribute?.Value.ToString();

                attribute = null;
                // RegelPrio stays null when absent. The writer leaves out the mode's default
                // priority, so a saved default reloads as null.
                attribute = xEzr.Attribute("RegelPrio");
                eingangzeitRegel.RegelPrio = null;
                if (attribute != null)
                {
                    if (!int.TryParse(attribute.Value.ToString(), out var RegelPrio))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_RegelPrioEingangzeitRegel, attribute.Value));
                    }
                    eingangzeitRegel.RegelPrio = RegelPrio;
                }

                eingangzeitRegeln.Add(eingangzeitRegel);
            }

            return eingangzeitRegeln;
        }

        /// <summary>
        /// Reads Personen/Person children. A person without the version's token attribute is logged
        /// with its Name attribute and skipped. Parse failures in rules, media or
        /// Berechtigungsgueltigkeit throw and end the load.
        /// </summary>
        private static List<Person> GetPersonenFromXPersonen(XElement xBerechtigungsprofil, string version)
        {
            List<Person> personen = new();
            var xPersonen = xBerechtigungsprofil.XPathSelectElements("./Personen/Person").ToArray();
            // As for entrances, the attribute is "Token" from "3.0" on and "GlobalId" before.
            string personTokenAttributename = GetPersonTokenAttributeName(version);
            for (int i = 0; i < xPersonen.Count(); i++)
            {
                if (xPersonen[i].Attribute(personTokenAttributename) == null  )
                {
                    _logger.WarnFormat("Person.Attribute '{0}' is null. Ignoriere Person {1}", personTokenAttributename, xPersonen[i].Attribute("Name"));
                    continue;
                }
                else
                {
                    Person person = new Person()
                        { Token = xPersonen[i].Attribute(personTokenAttributename).Value.ToString() };

                    var attribute = xPersonen[i].Attribute("GueltigVon");
                    person.GueltigVon = attribute?.Value.ToString();
                    attribute = xPersonen[i].Attribute("GueltigBis");
                    person.GueltigBis = attribute?.Value.ToString();
                    attribute = xPersonen[i].Attribute("Name");
                    person.Name = attribute?.Value.ToString();

                    var attrRegion = xPersonen[i].Attribute("Region");
                    person.Region = null;
                    if (attrRegion != null)
                    {
                        person.Region = attrRegion.Value.ToString();
                    }
                    // Rules, media and Berechtigungsgueltigkeit are read for every version, even
                    // though some of them are written only for newer schemas.
                    person.PersonenZeitRegeln.AddRange(GetPersonZeitRegelnFromXPerson(xPersonen[i], version));
                    person.IdentMedien.AddRange(GetIdentMedienFromXPerson(xPersonen[i]));
                    person.Berechtigungsgueltigkeit = GetBerechtigungsgueltigkeitFromXPerson(xPersonen[i]);

                    personen.Add(person);
                }
            }

            return personen;
        }

        /// <summary>
        /// Reads each PersonZeitRegel. The reference attribute name depends on the version, and a
        /// missing reference leaves RefToken null without skipping the rule.
        /// </summary>
        private static List<PersonZeitRegel> GetPersonZeitRegelnFromXPerson(XElement xPerson, string version)
        {
            List<PersonZeitRegel> personZeitRegeln = new();
            var xPersonZeitRegeln = xPerson.Elements("PersonZeitRegeln").Elements("PersonZeitRegel");
            string personZeitRegelRefTokenAttributename = GetPersonZeitRegelRefTokenAttributeName(version);
            foreach (var xPzr in xPersonZeitRegeln)
            {
                PersonZeitRegel personZeitRegel = new PersonZeitRegel();

                var attribute = xPzr.Attribute(personZeitRegelRefTokenAttributename);
                personZeitRegel.RefToken = attribute?.Value.ToString();

                // TypToken stays at the new object's initial value when the attribute is absent.
                // When present, it must parse as an EnumTypToken.
                attribute = xPzr.Attribute("TypToken");
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumTypToken>(attribute.Value.ToString(), out var TypToken))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumTypTokenPersonzeitRegel, attribute.Value));
                    }
                    personZeitRegel.TypToken = TypToken;
                }

                attribute = null;
                attribute = xPzr.Attribute("Wochentage");
                personZeitRegel.Wochentage = null;
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumWochentage>(attribute.Value.ToString(), out var wochentag))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumWochentagePersonzeitRegel2, attribute.Value));
                    }
                    personZeitRegel.Wochentage = wochentag;
                }

                attribute = null;
                attribute = xPzr.Attribute("Sondertage");
                personZeitRegel.Sondertage = null;
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumSondertage>(attribute.Value.ToString(), out var sonderTag))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumSondertagePersonzeitRegel2, attribute.Value));
                    }
                    personZeitRegel.Sondertage = sonderTag;
                }

                attribute = null;
                attribute = xPzr.Attribute("GueltigVon");
                personZeitRegel.GueltigVon = attribute?.Value.ToString();

                attribute = null;
                attribute = xPzr.Attribute("GueltigBis");
                personZeitRegel.GueltigBis = attribute?.Value.ToString();

                attribute = null;
                attribute = xPzr.Attribute("ZeitVon");
                personZeitRegel.ZeitVon = attribute?.Value.ToString();

                attribute = null;
                attribute = xPzr.Attribute("ZeitBis");
                personZeitRegel.ZeitBis = attribute?.Value.ToString();

                attribute = null;
                // IstVerbot must be exactly 0 or 1. For example, "2" or "yes" throws, and an
                // absent attribute leaves the object's initial value, which pairs with
                // GetIstVerbotAttribute writing only true.
                attribute = xPzr.Attribute("IstVerbot");
                if (attribute != null)
                {
                    if (!int.TryParse(attribute.Value.ToString(), out int IstVerbot))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_IstVerbotPersonzeitRegel, attribute.Value));
                    }
                    else
                    {
                        if (IstVerbot < 0 || IstVerbot > 1)
                        {
                            throw new Exception(string.Format(Resources.ContractText.Msg_IstVerbotPersonzeitRegel, IstVerbot));
                        }
                        personZeitRegel.IstVerbot = (IstVerbot == 1);
                    }
                }

                attribute = null;
                attribute = xPzr.Attribute("RegelPrio");
                // RegelPrio is null when absent. Its default on save depends on IstVerbot, so a
                // rule written with the default priority reloads with null.
                personZeitRegel.RegelPrio = null;
                if (attribute != null)
                {
                    if (!int.TryParse(attribute.Value.ToString(), out int RegelPrio))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_RegelprioPersonzeitRegel, attribute.Value));
                    }
                    personZeitRegel.RegelPrio = RegelPrio;
                }

                personZeitRegeln.Add(personZeitRegel);
            }

            return personZeitRegeln;
        }

        /// <summary>
        /// Reads IdentMedium children. A medium without Key is logged with its Label and skipped.
        /// Typ and the ignore flag must parse, otherwise the whole load fails.
        /// </summary>
        private static List<IdentMedium> GetIdentMedienFromXPerson(XElement xPerson)
        {
            List<IdentMedium> identmedium = new();
            var xIdentMedien = xPerson.Elements("IdentMedien").Elements("IdentMedium");
            foreach (var xIm in xIdentMedien)
            {
                if(xIm.Attribute("Key") == null)
                {
                    _logger.WarnFormat("Identmedium.Attribute 'Key' is null. Ignoriere Identmedium '{0}'",
                             xIm.Attribute("Label"));
                   continue;
                }
                else
                {
                    IdentMedium im = new IdentMedium()
                    {
                        Key = xIm.Attribute("Key").Value.ToString()
                    };

                    var attribute = xIm.Attribute("Label");
                    im.Label = attribute?.Value.ToString();
                    attribute = null;

                    // The ignore flag accepts only 0 or 1; any other integer or text throws.
                    attribute = xIm.Attribute("IgnoreZutrittsWiederholverzoegerung");
                    if (attribute != null)
                    {
                        if (!int.TryParse(attribute.Value.ToString(), out int ignoreValue))
                        {
                            throw new Exception(string.Format(
                                Resources.ContractText.Msg_IgnoreZutrittsWiederholverzoegerungIdentmedium,
                                attribute.Value));
                        }
                        else
                        {
                            if (ignoreValue < 0 || ignoreValue > 1)
                            {
                                throw new Exception(string.Format(
                                    Resources.ContractText.Msg_IgnoreZutrittsWiederholverzoegerungIdentmedium,
                                    ignoreValue));
                            }

                            im.IgnoreZutrittsWiederholverzoegerung = (ignoreValue == 1);
                        }
                    }

                    attribute = null;
                    // An absent Typ stays null. The writer leaves out the Transponder type, so
                    // such media come back with a null Typ.
                    attribute = xIm.Attribute("Typ");
                    im.Typ = null;
                    if (attribute != null)
                    {
                        if (!Enum.TryParse<EnumIdentMediumTyp>(attribute.Value.ToString(), out var Typ))
                        {
                            throw new Exception(string.Format(Resources.ContractText.Msg_EnumIdentMediumTypIdentmedium, attribute.Value));
                        }

                        im.Typ = Typ;
                    }

                    identmedium.Add(im);
                }
               
                
            }

            return identmedium;
        }

        /// <summary>
        /// Returns null when the person has no Berechtigungsgueltigkeit element, which
        /// ValidatePersonBerechtigungsgueltigkeit and CreateXPerson both accept. Otherwise it
        /// parses DauerTyp and Dauer, each of which may be absent.
        /// </summary>
        private static Berechtigungsgueltigkeit GetBerechtigungsgueltigkeitFromXPerson(XElement xPerson)
        {
            var xBerechtigungsGueltigkeit = xPerson.Element("Berechtigungsgueltigkeit");
            if (xBerechtigungsGueltigkeit == null)
            {
                return null;
            }
            else
            {
                var berechtigungsGueltigkeit = new Berechtigungsgueltigkeit();
                var attribute = xBerechtigungsGueltigkeit.Attribute("DauerTyp");
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumBerechtigungsgueltigkeitDauerTyp>(attribute.Value.ToString(), out var typ))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumBerechtigungsgueltigkeitDauerTypPersonBerechtigungsgueltigkeit, attribute.Value));
                    }
                    else
                    {
                        berechtigungsGueltigkeit.DauerTyp = typ;
                    }
                }

                attribute = null;
                attribute = xBerechtigungsGueltigkeit.Attribute("Dauer");
                if (attribute != null)
                {
                    // Dauer must be in TimeSpan's "G" format under
                    // Consts.TimeSpanFormatStringCulture, the same format and culture
                    // GetBerechtigungsgueltigkeitDauerAttribute writes. Text in any other layout
                    // throws.
                    if (!TimeSpan.TryParseExact(attribute.Value, "G",
                            Consts.TimeSpanFormatStringCulture, out var dauer))
                    {
                        throw new Exception(
                            string.Format(Resources.ContractText.Msg_BerechtigungsgueltigkeitDauerInvalidValue,
                                attribute.Value));
                    }
                    else
                    {
                        berechtigungsGueltigkeit.Dauer = dauer;
                    }
                }

                return berechtigungsGueltigkeit;
            }
        }

        /// <summary>
        /// Reads Kalender/Sondertag children. A missing SondertagTyp keeps the default value of the
        /// new Sondertag. A bad type throws, and an entry without a date is skipped.
        /// </summary>
        private static List<Sondertag> GetKalenderFromXKalender(XElement xBerechtigungsprofil)
        {
            List<Sondertag> kalender = new();
            var xKalenderTage = xBerechtigungsprofil.XPathSelectElements("./Kalender/Sondertag");
            foreach (var xSondertag in xKalenderTage)
            {
                Sondertag sondertag = new Sondertag();

                var attribute = xSondertag.Attribute("SondertagTyp");
                if (attribute != null)
                {
                    if (!Enum.TryParse<EnumSondertage>(attribute.Value.ToString(), out var sondertagestyp))
                    {
                        throw new Exception(string.Format(Resources.ContractText.Msg_EnumSondertageKalender, attribute.Value));
                    }
                    else
                    {
                        sondertag.SondertagesTyp = sondertagestyp;
                    }
                }

                attribute = xSondertag.Attribute("Region");
                sondertag.Region = null;
                if (attribute != null)
                {
                    sondertag.Region = attribute.Value.ToString();
                }

                attribute = xSondertag.Attribute("Datum");
                if (attribute != null)
                {
                    sondertag.Datum = attribute.Value.ToString();
                }

                // Entries without Datum are logged and dropped before validation, so
                // ValidateKalender only sees special days that have some date text.
                if (string.IsNullOrEmpty( sondertag.Datum ) )
                {
                    _logger.WarnFormat("Sondertag.Attribute 'Datum' is null or empty. Ignoriere Sondertag");
                    continue;
                }
                else
                {
                    kalender.Add(sondertag);
                }
            }

            return kalender;
        }

        /// <summary>
        /// Groups without Token or GlobalName are skipped. Convert.ToInt32 throws on a non-numeric
        /// DordalixId, which aborts the load.
        /// </summary>
        private static List<EingangGruppe> GetEingangGruppenFromXEingangGruppen(XElement xBerechtigungsprofil)
        {
            // Groups are read for every version, even though CreateXEingangGruppen writes them
            // only from "3.0" on.
            List<EingangGruppe> eingangGruppen = new();
            var xEingangGruppen = xBerechtigungsprofil.XPathSelectElements("./EingangGruppen/EingangGruppe");
            foreach (var xEingangGruppe in xEingangGruppen)
            {
                if(xEingangGruppe.Attribute("Token") == null || xEingangGruppe.Attribute("GlobalName") == null)
                {
                    _logger.WarnFormat("Einganggruppe.Attribute 'Token' or 'GlobalName' is null. Ignoriere Einganggruppe");
                    continue;
                }
                else
                {
                    EingangGruppe eingangGruppe = new EingangGruppe()
                    { Token = xEingangGruppe.Attribute("Token").Value.ToString(), GlobalName = xEingangGruppe.Attribute("GlobalName").Value.ToString() };

                    var attribute = xEingangGruppe.Attribute("DordalixId");
                    eingangGruppe.DordalixId = null;
                    if (attribute != null)
                    {
                        // Convert.ToInt32 parses with the current culture and throws
                        // FormatException on text such as "x1". Unlike the entrance loader, no
                        // resource message is built for that case.
                        eingangGruppe.DordalixId = Convert.ToInt32(attribute.Value.ToString());
                    }

                    attribute = xEingangGruppe.Attribute("Region");
                    eingangGruppe.Region = null;
                    if (attribute != null)
                    {
                        eingangGruppe.Region = attribute.Value.ToString();
                    }

                    // Each RefTokenEingang child adds its text content as one referenced entrance
                    // token, in document order.
                    foreach (var xEingangRefToken in xEingangGruppe.Elements("RefTokenEingang").ToArray())
                    {
                        eingangGruppe.RefEingangTokens.Add(xEingangRefToken.Value);
                    }

                    eingangGruppen.Add(eingangGruppe);
                }

                
            }

            return eingangGruppen;
        }

        #endregion

        #region Create & Save
            #region XPerson
                /// <summary>
                /// Writes the person rule's entrance reference under the version's attribute name,
                /// or nothing when it is blank.
                /// </summary>
                private static XAttribute? GetPersonZeitRegelRefTokenAttribute(String value, String version)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        return null;
                    
                    return new XAttribute(GetPersonZeitRegelRefTokenAttributeName(version), value);
                }

                /// <summary>
                /// TypToken exists only from "3.0" on, and a value of 0 or null is left out.
                /// </summary>
                private static XAttribute? GetPersonZeitRegelTypRefTokenAttribute(XName name, int? value, String version)
                {
                    if("3.0".CompareTo(version) > 0 )
                        return null;

                    if (value == null || value == 0)
                        return null;
                    
                    return new XAttribute(name, value);
                }

                private static XAttribute? GetLabelAttribute(XName name, String value)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// Leaves out blank values and the open-end defaults "0001-01-01T00:00:00" and
                /// "9999-12-31T23:59:59.999". These are the same defaults
                /// IsValidVonBisGueltigFormat uses when a value is missing, so the omission does
                /// not change the order check.
                /// </summary>
                private static XAttribute? GetGueltigAttribute(XName name, String value)
                {
                    string defaultvalue = "";
                    if (name.ToString() == "GueltigVon")
                    {
                        defaultvalue = "0001-01-01T00:00:00";
                    }

                    if (name.ToString() == "GueltigBis")
                    {
                        defaultvalue = "9999-12-31T23:59:59.999";
                    }

                    if (string.IsNullOrWhiteSpace(value) || (value == defaultvalue))
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// Leaves out blank values and the defaults "00:00" for ZeitVon and "24:00" for
                /// ZeitBis, mirroring the defaults in IsValidVonBisZeitFormat.
                /// </summary>
                private static XAttribute? GetZeitAttribute(XName name, String value)
                {
                    string defaultvalue = "";
                    if (name.ToString() == "ZeitVon")
                    {
                        defaultvalue = "00:00";
                    }

                    if (name.ToString() == "ZeitBis")
                    {
                        defaultvalue = "24:00";
                    }

                    if (string.IsNullOrWhiteSpace(value) || (value == defaultvalue))
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// A blank version is written as "8.0", the newest schema, and CreateXDocument
                /// passes this written value to every other helper.
                /// </summary>
                private static XAttribute GetVersionAttribute(XName name, String value)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        return new XAttribute(name, "8.0");

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// Regions are written only from "5.0" on and only when there is at least one. They
                /// are joined with ";" so that GetXAvailableRegions can split them back; ["Nord",
                /// "Sued"] becomes "Nord;Sued".
                /// </summary>
                private static XAttribute? GetAvailableRegionsAttribute(XName name, List<string> value, String version)
                {
                    if ("5.0".CompareTo(version) > 0)
                    {
                        return null;
                    }

                    if (value == null || value.Count() == 0)
                        return null;
                    else
                    {
                        string attr = string.Join(";", value);
                        return new XAttribute(name, attr);
                    }
                }

                /// <summary>
                /// Standort is written only from "6.0" on and only when it is not blank.
                /// </summary>
                private static XAttribute? GetStandortAttribute(XName name, string? value, String version)
                {
                    if ("6.0".CompareTo(version) > 0)
                    {
                        return null;
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return null;
                    }
                    return new XAttribute(name, value);
                }
                
                /// <summary>
                /// ServerZeitzone is written only from "7.0" on and only when it is not blank.
                /// </summary>
                private static XAttribute? GetServerZeitzoneAttribute(XName name, string? value, String version)
                {
                    if ("7.0".CompareTo(version) > 0)
                    {
                        return null;
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return null;
                    }
                    return new XAttribute(name, value);
                }
                
                /// <summary>
                /// The profile's Name is written as the root "Name" attribute, from "6.0" on and
                /// only when it is not blank.
                /// </summary>
                private static XAttribute? GetDeviceNameAttribute(XName name, string? value, String version)
                {
                    if ("6.0".CompareTo(version) > 0)
                    {
                        return null;
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return null;
                    }
                    return new XAttribute(name, value);
                }

                /// <summary>
                /// Leaves out the day flags when they are null or equal to the default for their
                /// attribute name: 127 for Wochentage and 255 for Sondertage. Other names use 0 as
                /// the default.
                /// </summary>
                private static XAttribute? GetEnumTageAttribute(XName name, int? value)
                {
                    int defaultvalue = 0;
                    if (name.ToString() == "Wochentage")
                    {
                        defaultvalue = 127;
                    }

                    if (name.ToString() == "Sondertage")
                    {
                        defaultvalue = 255;
                    }

                    if (value == null || value == defaultvalue)
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// DordalixId is written only from schema "3.0" on.
                /// </summary>
                private static XAttribute? GetDordalixIdAttribute(XName name, int? value, String version)
                {
                    if (value != null)
                    {
                        // Below "3.0" the id is dropped even when it is set.
                        if ("3.0".CompareTo(version) <= 0)
                        {
                            return new XAttribute(name, value);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else 
                        return null;
                }

                /// <summary>
                /// Returns one element per referenced token, sorted by text, or null for an empty
                /// list. In practice it is never null, because CreateXEingangGruppen leaves out
                /// groups without tokens before calling it.
                /// </summary>
                private static List<XElement>? GetEingangGruppeRefTokenEingangXElementList(XName name, List<String> refEingangTokens)
                {
                    if (refEingangTokens.Count() <= 0)
                    {
                        return null;
                    }

                    var orderedTokenList = refEingangTokens.OrderBy(et => et);
                    List<XElement> result = new List<XElement>();
                    foreach (var token in orderedTokenList)
                    {
                        result.Add(new XElement(name, token));
                    }

                    return result;
                }

                /// <summary>
                /// The default priority depends on the mode: 1000 for Dauerfreigabe, 10000 for
                /// Dauersperrung, and 0 for other modes. A value equal to the default is omitted.
                /// </summary>
                private static XAttribute? GetRegelPrioEingangAttribute(XName name, int? value, EnumBetriebsmodus betriebsModus)
                {
                    int defaultvalue = 0;
                    if (betriebsModus == EnumBetriebsmodus.Dauerfreigabe)
                    {
                        defaultvalue = 1000;
                    }
                    if (betriebsModus == EnumBetriebsmodus.Dauersperrung)
                    {
                        defaultvalue = 10000;
                    }

                    if (value == null || value == defaultvalue)
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// The default priority is 100 for a ban rule and 10 otherwise. For example, a
                /// non-ban rule with priority 10 gets no attribute, while 20 is written. On reload
                /// the left-out value comes back as null.
                /// </summary>
                private static XAttribute? GetRegelPrioPersonAttribute(XName name, int? value, bool IstVerbot)
                {
                    int defaultvalue;
                    if (IstVerbot)
                    {
                        defaultvalue = 100;
                    }
                    else
                    {
                        defaultvalue = 10;
                    }

                    if (value == null || value == defaultvalue)
                        return null;

                    return new XAttribute(name, value);
                }

                /// <summary>
                /// Only true is written, as 1; false is left out and the loader then keeps the
                /// object's initial value.
                /// </summary>
                private static XAttribute? GetIstVerbotAttribute(XName name, bool value)
                {
                    if (value == true)
                        return new XAttribute(name, 1);
                    else
                        return null;
                }

                /// <summary>
                /// The flag is written as 1 only when it is true and the version is "2.0" or later;
                /// in every other case it is left out.
                /// </summary>
                private static XAttribute? GetIgnoreZutrittsWiederholverzoegerungAttribute(XName name, bool value, String version)
                {
                    if (value == true)
                    {
                        if ("2.0".CompareTo(version) <= 0) // first version that supports this attribute
                        {
                            return new XAttribute(name, 1);
                        }
                        else
                        {
                            // not supported ... do nothing
                            return null;
                        }
                    }

                    return null;
                }

                /// <summary>
                /// Quelle is written when it is not blank and the version is "2.0" or later.
                /// </summary>
                private static XAttribute? GetQuelleAttribute(XName name, String value, String version)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        return null;
                    
                    if ("2.0".CompareTo(version)  <= 0) // first version that supports this attribute
                    {
                        return new XAttribute(name, value);
                    }
                    else
                    {
                        return null;
                    }
                }

                /// <summary>
                /// A person's Name is written when it is not blank and the version is "2.0" or
                /// later.
                /// </summary>
                private static XAttribute? GetNameAttribute(XName name, String value, String version)
                {
                    if (string.IsNullOrWhiteSpace(value))
                        return null;
                    
                    if ("2.0".CompareTo(version)  <= 0) // first version that supports this attribute
                    {
                        return new XAttribute(name, value);
                    }
                    else
                    {
                        return null;
                    }
                }

                /// <summary>
                /// The Transponder type is the default and is omitted, so a medium that is read back with
                /// no Typ attribute has a null Typ, not Transponder.
                /// </summary>
                private static XAttribute? GetIdentMediumTypAttribute(XName name, int? value)
                {
                    if (value == null || value == (int)EnumIdentMediumTyp.Transponder)
                        return null;

                    return new XAttribute(name, value);
                }
            #endregion

            /// <summary>
            /// Removes duplicate entries using the element type's Equals and GetHashCode, and
            /// passes null through. The callers then sort the result with OrderBy.
            /// </summary>
            private static IEnumerable<T>? Optimize<T>(IEnumerable<T>? values)
            {
                if (values == null)
                    return values;
                return values.Distinct();
            }

            /// <summary>
            /// Versions "3.0" and later use "RefToken". Older or missing versions use the other
            /// name, and the loader reads with the same helper, so both sides agree.
            /// </summary>
            private static string GetPersonZeitRegelRefTokenAttributeName(string version)
            {
                if ("3.0".CompareTo(version) <= 0)
                {
                    return "RefToken";
                }
                else
                {
                    // Version V4 Reader benötigen RefGlobalIdEingang anstatt RefToken
                    return "RefGlobalIdEingang";
                }
            }

            /// <summary>
            /// Writes the person token under the version's attribute name. The value is always
            /// written, because a person without a token would be skipped on reload.
            /// </summary>
            private static XAttribute GetPersonTokenAttribute(string value, string version)
            {
                return new XAttribute(GetPersonTokenAttributeName(version), value);
            }

            /// <summary>
            /// Returns "Token" for "3.0" and later, and "GlobalId" otherwise;
            /// GetPersonenFromXPersonen uses the same name to read.
            /// </summary>
            private static string GetPersonTokenAttributeName(string version)
            {
                if ("3.0".CompareTo(version) <= 0)
                {
                    return "Token";
                }
                else
                {
                    // Version V4 Reader benötigen GlobalId anstatt PersonToken
                    return "GlobalId";
                }
            }
            /// <summary>
            /// Writes the entrance token under the name from GetEingangTokenAttributeName, which
            /// the loader also uses.
            /// </summary>
            private static XAttribute GetEingangTokenAttribute(string value, string version)
            {
                return new XAttribute(GetEingangTokenAttributeName(version), value);
            }
        
            /// <summary>
            /// Region is written from "5.0" on when it is set. Older schemas lose it, so entries
            /// from several regions merge into one on reload.
            /// </summary>
            private static XAttribute? GetRegionAttribute(string? value, string version)
            {
                if("5.0".CompareTo(version) <= 0)
                {
                 return value == null ? null : new XAttribute("Region", value );
                }
                else
                {

                    return null;
                }
            }

            /// <summary>
            /// Returns "Token" for "3.0" and later, and "GlobalId" otherwise, matching the person
            /// token naming.
            /// </summary>
            private static string GetEingangTokenAttributeName(string version)
            {
                if ("3.0".CompareTo(version) <= 0)
                {
                    return "Token";
                }
                else
                {
                    // Version V4 Reader benötigen GlobalId anstatt EingangToken
                    return "GlobalId";
                }
            }

            /// <summary>
            /// Writes Dauer in the "G" format with the same culture that
            /// GetBerechtigungsgueltigkeitFromXPerson parses with, so a saved duration reads back
            /// to the same TimeSpan.
            /// </summary>
            private static XAttribute? GetBerechtigungsgueltigkeitDauerAttribute(XName name, TimeSpan? value)
            {
                if (!value.HasValue)
                    return null;
                string dauerStrValue = value.Value.ToString("G", Consts.TimeSpanFormatStringCulture);
                return new XAttribute(name, dauerStrValue);
            }

            /// <summary>
            /// Writes DauerTyp as its integer value and leaves it out when unset; the reader parses
            /// that number back with Enum.TryParse.
            /// </summary>
            private static XAttribute? GetBerechtigungsgueltigkeitDauertypAttribute(XName name, int? value)
            {
                if (!value.HasValue)
                    return null;
                return new XAttribute(name, value);
            }
        #endregion
    #endregion
}
