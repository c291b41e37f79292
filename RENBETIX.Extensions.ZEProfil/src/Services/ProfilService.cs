using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using RENBETIX.Extensions.ZEProfil.XmlSchemas;

namespace RENBETIX.Extensions.ZEProfil.Services
{
    /// <summary>
    /// The result of loading a profile: the profile when no error was found, and every message.
    /// </summary>
    public class ProfilLoadResult
    {
        public ProfilLoadResult(ZEProfilModel zeProfil, List<ZEValidationMessageModel> messages)
        {
            Messages = messages ?? new List<ZEValidationMessageModel>();
            ZEProfil = Messages.Any(m => m.Level == ZEValidationMessageLevelEnum.Error) ? null : zeProfil;
        }

        public bool IsSuccess => ZEProfil != null;

        public ZEProfilModel ZEProfil { get; }

        public IReadOnlyList<ZEValidationMessageModel> Messages { get; }
    }

    /// <summary>
    /// Reads the XML document of a time-recording profile (root element ZEProfil, see
    /// <see cref="ZEProfilModel"/>) and checks it.
    /// </summary>
    public static class ProfilService
    {
        private static readonly XmlSerializer _Serializer = new XmlSerializer(typeof(ZEProfilModel));

        /// <summary>
        /// Parses the profile. Malformed XML, a time of day not in <see cref="Consts.TimeFormatString"/>
        /// and an identification medium without data are errors; with schema validation an element or
        /// attribute the document type does not know is one too (without, it is ignored).
        /// </summary>
        public static ProfilLoadResult Load(byte[] xmlDoc, bool isEnabledSchemaValidation = false)
        {
            if (xmlDoc == null)
                throw new ArgumentNullException(nameof(xmlDoc));

            var messages = new List<ZEValidationMessageModel>();
            ZEProfilModel profil;
            try
            {
                var events = new XmlDeserializationEvents();
                if (isEnabledSchemaValidation)
                {
                    events.OnUnknownElement = (_, e) => messages.Add(Error($"Unknown element '{e.Element.Name}' (line {e.LineNumber})"));
                    events.OnUnknownAttribute = (_, e) => messages.Add(Error($"Unknown attribute '{e.Attr.Name}' (line {e.LineNumber})"));
                }

                using var reader = XmlReader.Create(new MemoryStream(xmlDoc), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
                profil = (ZEProfilModel)_Serializer.Deserialize(reader, events);
            }
            catch (Exception e)
            {
                messages.Add(Error(e.InnerException == null ? e.Message : $"{e.Message} {e.InnerException.Message}"));
                return new ProfilLoadResult(null, messages);
            }

            foreach (var modus in profil.ZEAutomatikmodusList ?? new List<ZEAutomatikmodusModel>())
            {
                foreach (var zeit in new[] { modus.ZeitVon, modus.ZeitBis })
                {
                    if (!DateTime.TryParseExact(zeit, Consts.TimeFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                        messages.Add(Error($"Automatikmodus '{modus.Automatikmodus}': time '{zeit}' is not in format {Consts.TimeFormatString}"));
                }
            }

            foreach (var mitarbeiter in profil.ZEMitarbeiterProfil?.ZEMitarbeiter ?? new List<ZEMitarbeiterModel>())
            {
                if (mitarbeiter.ZEIdentmediumList.Any(i => string.IsNullOrWhiteSpace(i.Data)))
                    messages.Add(Error($"Mitarbeiter '{mitarbeiter.PersonToken}': identification medium without data"));
            }

            messages.Add(new ZEValidationMessageModel
            {
                Level = ZEValidationMessageLevelEnum.Info,
                Message = $"ZEProfil '{profil.Name}': {profil.ZEMitarbeiterProfil?.ZEMitarbeiter?.Count ?? 0} Mitarbeiter, {profil.ZEBuchungAktionList?.Count ?? 0} Buchungaktionen"
            });

            return new ProfilLoadResult(profil, messages);
        }

        private static ZEValidationMessageModel Error(string message)
            => new ZEValidationMessageModel { Level = ZEValidationMessageLevelEnum.Error, Message = message };
    }
}
