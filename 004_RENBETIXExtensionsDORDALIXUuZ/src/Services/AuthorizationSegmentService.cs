/*
 * Builds the data models written to access cards and door locking units: per-card authorization
 * segments for lock cards, no-access cards and user cards, and per-door project segments. Each
 * builder first checks the project code and, where one is given, the key generation against the
 * GlobalUuZConsts ranges, and throws ArgumentOutOfRangeException when a value is outside them. A
 * user card starts from a default segment. The person's time rules without a RefToken then fill at
 * most two day and time windows and set either AlwaysValid or an end date. The person's door and
 * door-group rules are resolved against the passed Eingang and EingangGruppe arrays to Dordalix
 * ids. The obsolete members work on DateTime and the V1 models, while the V2 path works on
 * DateTimeOffset and derives the end date from an EnumCardValidity mode, capped by GueltigBis and
 * a global maximum. The class holds no instance state; the only shared data are static readonly
 * constants.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Interfaces;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using RENBETIX.Extensions.DORDALIX.UuZ.Resources;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Services
{
    /// <summary>
    /// The instance methods and the static internal methods build the same V2 models through the
    /// same private static helpers, so the V2 segments can be built with or without a service
    /// instance.
    /// </summary>
    public class AuthorizationSegmentService : IAuthorizationSegmentService
    {
        #region ...Private Fields...

        /// <summary>
        /// Holds the seven weekdays plus the holiday flag. It is the day mask of the single
        /// full-day window given to a person without time rules. ConvertEnumWochentageToEnumDayMask
        /// yields the same set when both its weekday and special-day inputs are null.
        /// </summary>
        private static readonly EnumDayMask _AllDays = (EnumDayMask)(
            EnumDayMask.Monday
            | EnumDayMask.Tuesday
            | EnumDayMask.Wednesday
            | EnumDayMask.Thursday
            | EnumDayMask.Friday
            | EnumDayMask.Saturday
            | EnumDayMask.Sunday
            | EnumDayMask.Holyday);

        /// <summary>
        /// End time of full-day windows, and the fallback when a time rule leaves ZeitBis blank.
        /// Paired with _ZeitVon0Uhr, it spans each selected day from 00:00 to 23:50.
        /// </summary>
        private static readonly string _ZeitBisImmer = "23:50";
        /// <summary>
        /// End time of unused or no-access windows. Paired with the 00:00 start, it gives a window
        /// of zero length.
        /// </summary>
        private static readonly string _ZeitBisNie = "00:00";
        /// <summary>
        /// Start time of every default window, and the fallback when a time rule leaves ZeitVon
        /// blank.
        /// </summary>
        private static readonly string _ZeitVon0Uhr = "00:00";

        #endregion ...Private Fields...

        #region ...Lockcard...

        #region ...V1...

        /// <summary>
        /// Builds a V1 lock card from the V1 no-access model, replacing only the key id and the
        /// generation. The card therefore carries no door ids or groups, None day masks and the
        /// no-access end date. A project code or generation out of range throws
        /// ArgumentOutOfRangeException. A null, empty or whitespace key id throws
        /// ArgumentNullException.
        /// </summary>
        [Obsolete]
        public AuthorizationSegmentUuZModel GetLockCardAuthorizationSegmentModel(
            int projectCode,
            string keyIdHexString,
            int keyGeneration)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateIdentmediumGeneration(keyGeneration))
            {
                return null;
            }

            #endregion ...Validation...

            // The no-access model sets KeyID to the maximum key id and KeyGeneration to 0. Both
            // are overwritten below, so only the remaining default fields reach the caller.
            AuthorizationSegmentUuZModel authSegmentModel = GetNoAccsessAuthorizationSegmentModel(projectCode);

            authSegmentModel.KeyID = keyIdHexString;
            authSegmentModel.KeyGeneration = keyGeneration;

            return authSegmentModel;
        }

        /// <summary>
        /// Forwards its arguments unchanged to the shared static implementation that
        /// GetLockCardAuthorizationSegmentModelV3 also calls, so both methods return identical
        /// models for identical arguments.
        /// </summary>
        [Obsolete("Use GetLockCardAuthorizationSegmentModelV3")]
        public AuthorizationSegmentUuZModelV2 GetLockCardAuthorizationSegmentModelV2(
            int projectCode,
            string identmediumHex,
            int identmediumGeneration)
        {
            return InternalGetLockCardAuthorizationSegmentModelV2(projectCode, identmediumHex, identmediumGeneration);
        }

        /// <summary>
        /// Static entry point that needs no service instance. It runs the same validation and
        /// returns the same model as the instance V2 method.
        /// </summary>
        internal static AuthorizationSegmentUuZModelV2 GetLockCardAuthorizationSegmentModelV3(
            int projectCode,
            string identmediumHex,
            int identmediumGeneration)
        {
            return InternalGetLockCardAuthorizationSegmentModelV2(projectCode, identmediumHex, identmediumGeneration);
        }

        /// <summary>
        /// Follows the same rules as the V1 lock card, but starts from the V2 no-access model. That
        /// model's ValidyEnd is GlobalUuZConsts.ValidityEndMinvalue, and its KeyID and
        /// KeyGeneration are replaced here.
        /// </summary>
        private static AuthorizationSegmentUuZModelV2 InternalGetLockCardAuthorizationSegmentModelV2(
            int projectCode,
            string keyIdHexString,
            int keyGeneration)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            // Whitespace counts as missing and throws here. The no-access builder instead replaces
            // a blank key id with the maximum key id.
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateIdentmediumGeneration(keyGeneration))
            {
                return null;
            }

            #endregion ...Validation...

            // Called with the project code only, so the maximum key id and generation 0 pass
            // validation first and are then overwritten with the caller's values.
            AuthorizationSegmentUuZModelV2 authSegmentModel = InternalGetNoAccsessAuthorizationSegmentModelV2(projectCode);

            authSegmentModel.KeyID = keyIdHexString;
            authSegmentModel.KeyGeneration = keyGeneration;

            return authSegmentModel;
        }

        #endregion ...V1...

        #endregion ...Lockcard...

        #region ...NoAccsess...

        #region ...V1...

        /// <summary>
        /// Returns a V1 segment that carries no access data. It has zero door elements, empty door
        /// and group arrays, AlwaysValid false, an end date fixed in the past, and both day masks
        /// None with both windows running from 00:00 to 00:00.
        /// </summary>
        [Obsolete]
        public AuthorizationSegmentUuZModel GetNoAccsessAuthorizationSegmentModel(int projectCode)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            #endregion ...Validation...

            AuthorizationSegmentUuZModel authSegmentModel = new AuthorizationSegmentUuZModel();

            // X2 formats the integer as uppercase hexadecimal with at least two digits. The
            // default key id therefore has the same hex string form as the ids callers pass in.
            authSegmentModel.KeyID = GlobalUuZConsts.KeyIdMaxValue.ToString("X2");
            authSegmentModel.KeyGeneration = 0;
            authSegmentModel.ProjectCode = projectCode;
            authSegmentModel.DoorElements = 0;
            authSegmentModel.DoorIds = new int[] { };
            authSegmentModel.DoorGroups = new int[] { };
            authSegmentModel.AlwaysValid = false;
            authSegmentModel.ValidyEnd = new DateTime(1970, 01, 02);
            authSegmentModel.DayMask_1 = EnumDayMask.None;
            authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_1 = _ZeitBisNie;
            authSegmentModel.DayMask_2 = EnumDayMask.None;
            authSegmentModel.ZeitVon_2 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_2 = _ZeitBisNie;

            return authSegmentModel;
        }

        /// <summary>
        /// Forwards with no key id and no generation, so the result holds the maximum key id in hex
        /// and generation 0.
        /// </summary>
        [Obsolete("Use GetNoAccsessAuthorizationSegmentModelV3")]
        public AuthorizationSegmentUuZModelV2 GetNoAccsessAuthorizationSegmentModelV2(int projectCode)
        {
            return InternalGetNoAccsessAuthorizationSegmentModelV2(projectCode);
        }

        /// <summary>
        /// Unlike the public V2 method, this accepts an optional key id and an optional generation.
        /// Omitted values fall back to the maximum key id and generation 0; all other fields are
        /// the no-access defaults.
        /// </summary>
        internal static AuthorizationSegmentUuZModelV2 GetNoAccsessAuthorizationSegmentModelV3(
            int projectCode,
            string keyIdHexString = null!,
            int? keyGeneration = null)
        {
            return InternalGetNoAccsessAuthorizationSegmentModelV2(projectCode, keyIdHexString, keyGeneration);
        }

        private static AuthorizationSegmentUuZModelV2 InternalGetNoAccsessAuthorizationSegmentModelV2(
            int projectCode,
            string keyIdHexString = null!,
            int? keyGeneration = null)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            // A null, empty or whitespace key id is replaced here, never rejected. The lock card
            // path throws for the same input.
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                keyIdHexString = GlobalUuZConsts.KeyIdMaxValue.ToString("X2");
            }

            // A missing generation becomes 0 before it is validated, so this call throws
            // ArgumentOutOfRangeException if 0 lies outside the generation range.
            if (!keyGeneration.HasValue)
            {
                keyGeneration = 0;
            }

            if (!ValidateIdentmediumGeneration(keyGeneration.Value))
            {
                return null;
            }

            #endregion ...Validation...

            AuthorizationSegmentUuZModelV2 authSegmentModel = new AuthorizationSegmentUuZModelV2();

            authSegmentModel.KeyID = keyIdHexString;
            authSegmentModel.KeyGeneration = keyGeneration.Value;
            authSegmentModel.ProjectCode = projectCode;
            authSegmentModel.DoorElements = 0;
            authSegmentModel.DoorIds = new int[] { };
            authSegmentModel.DoorGroups = new int[] { };
            authSegmentModel.AlwaysValid = false;
            // The V2 model takes the shared minimum end date from GlobalUuZConsts rather than the
            // fixed date set in the V1 no-access model.
            authSegmentModel.ValidyEnd = GlobalUuZConsts.ValidityEndMinvalue;
            authSegmentModel.DayMask_1 = EnumDayMask.None;
            authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_1 = _ZeitBisNie;
            authSegmentModel.DayMask_2 = EnumDayMask.None;
            authSegmentModel.ZeitVon_2 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_2 = _ZeitBisNie;

            return authSegmentModel;
        }

        #endregion ...V1...

        #endregion ...NoAccsess...

        #region ...UserCardV1...

        /// <summary>
        /// Builds a V1 user card in a fixed order. It creates a default segment for the key id and
        /// project, sets the time windows and validity from the person's rules, then adds the door
        /// ids, their count, the generation and the door groups. A null isTimeRestrictionActive
        /// counts as false, and a null hoursOfTimeRestriction counts as 24. A blank uId or key id,
        /// or a null person, throws ArgumentNullException. A null einganggruppen throws only in the
        /// last step.
        /// </summary>
        [Obsolete]
        public AuthorizationSegmentUuZModel GetAuthorizationSegmentModel(
            int projectCode,
            string uId,
            string keyIdHexString,
            int keyGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            bool? isTimeRestrictionActive = false,
            int? hoursOfTimeRestriction = null)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(uId))
            {
                throw new ArgumentNullException(nameof(uId));
            }

            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateIdentmediumGeneration(keyGeneration))
            {
                return null;
            }

            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            #endregion ...Validation...

            AuthorizationSegmentUuZModel authsegmentModel = CreateDefaultAuthorizationSegmentModel(keyIdHexString, projectCode);
            // Example: isTimeRestrictionActive true with a null hour count caps the end at now
            // plus 24 hours, unless the person's GueltigBis is earlier.
            authsegmentModel = CreateTimeRestrictionsFromPersonZeitRegeln(authsegmentModel, person, isTimeRestrictionActive.GetValueOrDefault(), hoursOfTimeRestriction.GetValueOrDefault(24));
            authsegmentModel.DoorIds = CreateDoorIdsFromPersonZeitRegeln(person, eingaenge);
            // DoorElements is derived from the door id count. Any later change to DoorIds has to
            // update it as well, or the two fields disagree.
            authsegmentModel.DoorElements = authsegmentModel.DoorIds.Length;
            // KeyGeneration is set only here, because CreateDefaultAuthorizationSegmentModel
            // leaves it unset.
            authsegmentModel.KeyGeneration = keyGeneration;
            authsegmentModel.DoorGroups = CreateDoorGroupsFromEinganggruppenForUserCard(einganggruppen, person);

            return authsegmentModel;
        }

        /// <summary>
        /// returns the validyEnd of the person or sets it to the hoursOfTimeRestriction if the
        /// time restriction is set and the hoursOfTimeRestriction is smaller than the valitityEnd of
        /// the person
        /// </summary>
        /// <param name="person"></param>
        /// <param name="isTimeRestrictionActive"></param>
        /// <param name="hoursOfTimeRestriction"></param>
        /// <returns></returns>
        [Obsolete]
        private DateTime CreateValidyEnd(Person person, bool isTimeRestrictionActive, int hoursOfTimeRestriction)
        {
            // Starts from the global maximum and can only move earlier. It moves first to
            // GueltigBis when that parses to a value not after the maximum, then to now plus
            // hoursOfTimeRestriction when that is earlier still. Example: an active restriction of
            // 24 hours with GueltigBis a week ahead gives now plus 24 hours.
            DateTime validityEnd = GlobalUuZConsts.ValidityEndMaxvalue.DateTime;

            if (!string.IsNullOrWhiteSpace(person.GueltigBis))
            {
                // The V1 parser does not check whether parsing succeeded. An unparsable GueltigBis
                // therefore comes back as DateTime.MinValue, passes the comparison below and
                // becomes the end date.
                DateTime validityEndPerson = ParseDateTimeStringToDateTime(person.GueltigBis);
                if (DateTime.Compare(validityEndPerson, GlobalUuZConsts.ValidityEndMaxvalue.DateTime) <= 0)
                {
                    validityEnd = validityEndPerson;
                }
            }

            if (isTimeRestrictionActive)
            {
                // DateTime.Now is local time, so the restricted end is local time, as are the
                // GueltigBis values parsed without an offset.
                DateTime hoursIntoTheFuture = DateTime.Now.AddHours(hoursOfTimeRestriction);
                if (DateTime.Compare(hoursIntoTheFuture, validityEnd) < 0)
                {
                    validityEnd = hoursIntoTheFuture;
                }
            }

            return validityEnd;
        }

        /// <summary>
        /// set the prperties of Authsegment for time restriction. If there is no set timeregel if the person then true is set for AlwaysValid 
        /// </summary>
        /// <param name="authSegmentModel"></param>
        /// <param name="person"></param>
        /// <param name="isTimeRestrictionActive"></param>
        /// <param name="hoursOfTimeRestriction"></param>
        /// <returns></returns>
        [Obsolete]
        private AuthorizationSegmentUuZModel CreateTimeRestrictionsFromPersonZeitRegeln(
            AuthorizationSegmentUuZModel authSegmentModel,
            Person person,
            bool isTimeRestrictionActive,
            int hoursOfTimeRestriction = 24)
        {
            // Rules without a RefToken are the person's time lines and fill the windows here.
            // Rules that have one feed the door id and door group lookups, which select rules by
            // TypToken and read their RefToken.
            PersonZeitRegel[] personZeitRegelnWithoutRefToken = person.PersonenZeitRegeln.Where(
                w => string.IsNullOrWhiteSpace(w.RefToken)).ToArray();

            // The segment has exactly two window slots. A third time line throws with the resource
            // message instead of being dropped silently.
            if (personZeitRegelnWithoutRefToken.Length > 2)
            {
                throw new Exception(Resource._Error_Msg_MoreThanTwoTimelinesNotSupported);
            }

            if (personZeitRegelnWithoutRefToken.Length != 0)
            {
                authSegmentModel = ConvertPersonZeitRegelnToTimeZones(authSegmentModel, personZeitRegelnWithoutRefToken);
            }
            else
            {
                // When there are no time lines, slot 1 covers every day including holidays from
                // 00:00 to 23:50. Slot 2 keeps its None, 00:00 to 00:00 default.
                authSegmentModel.DayMask_1 = _AllDays;
                authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
                authSegmentModel.ZeitBis_1 = _ZeitBisImmer;
            }

            // AlwaysValid requires all three conditions: no GueltigBis, no time restriction and no
            // time lines. When it is set, ValidyEnd keeps the value from
            // CreateDefaultAuthorizationSegmentModel. In every other case the end is computed.
            if (string.IsNullOrWhiteSpace(person.GueltigBis)
                && isTimeRestrictionActive == false
                && personZeitRegelnWithoutRefToken.Length == 0)
            {
                authSegmentModel.AlwaysValid = true;
            }
            else
            {
                authSegmentModel.ValidyEnd = CreateValidyEnd(person, isTimeRestrictionActive, hoursOfTimeRestriction);
            }

                return authSegmentModel;
        }

        /// <summary>
        /// set the prperties of Authsegment for time restriction. If there is no set timeregel if the person then true is set for AlwaysValid
        /// </summary>
        /// <param name="authSegmentModel"></param>
        /// <param name="person"></param>
        /// <param name="cardValidity"></param>
        /// <param name="validityDuration"></param>
        /// <returns></returns>
        private static AuthorizationSegmentUuZModelV2 CreateTimeRestrictionsFromPersonZeitRegeln(
            AuthorizationSegmentUuZModelV2 authSegmentModel,
            Person person,
            EnumCardValidity cardValidity,
            TimeSpan? validityDuration)
        {
            // Splits the rules in the same way as the V1 method and applies the same two-slot
            // limit. Only the validity decision below differs.
            PersonZeitRegel[] personZeitRegelnWithoutRefToken = person.PersonenZeitRegeln.Where(
                w => string.IsNullOrWhiteSpace(w.RefToken)).ToArray();

            if (personZeitRegelnWithoutRefToken.Length > 2)
            {
                throw new Exception(Resource._Error_Msg_MoreThanTwoTimelinesNotSupported);
            }

            if (personZeitRegelnWithoutRefToken.Length != 0)
            {
                authSegmentModel = ConvertPersonZeitRegelnToTimeZonesV2(authSegmentModel, personZeitRegelnWithoutRefToken);
            }
            else
            {
                authSegmentModel.DayMask_1 = _AllDays;
                authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
                authSegmentModel.ZeitBis_1 = _ZeitBisImmer;
            }

            // AlwaysValid is set only for the AlwaysValid mode with no time lines. A person in
            // AlwaysValid mode who has time lines falls through to CreateValidityEnd. That mode
            // has no case there, so the end stays at the maximum, capped by GueltigBis.
            if (cardValidity == EnumCardValidity.AlwaysValid
                && personZeitRegelnWithoutRefToken.Length == 0)
            {
                authSegmentModel.AlwaysValid = true;
            }
            else
            {
                authSegmentModel.ValidyEnd = CreateValidityEnd(person, cardValidity, validityDuration);
            }

            return authSegmentModel;
        }

        /// <summary>
        /// set timezone properties of authsegment
        /// </summary>
        /// <param name="authSegmentModel"></param>
        /// <param name="personZeitRegelnWithoutRefToken"></param>
        /// <returns></returns>
        [Obsolete]
        private AuthorizationSegmentUuZModel ConvertPersonZeitRegelnToTimeZones(
            AuthorizationSegmentUuZModel authSegmentModel,
            PersonZeitRegel[] personZeitRegelnWithoutRefToken)
        {
            // Index 0 fills slot 1 and index 1 fills slot 2. With a single rule, slot 2 keeps its
            // None, 00:00 to 00:00 default. The caller throws for more than two rules, so no index
            // goes past case 1. Example: a rule with ZeitVon "08:00" and a blank ZeitBis becomes
            // 08:00 to 23:50.
            for (int i = 0; i < personZeitRegelnWithoutRefToken.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        authSegmentModel.DayMask_1 = ConvertEnumWochentageToEnumDayMask(personZeitRegelnWithoutRefToken[i].Wochentage, personZeitRegelnWithoutRefToken[i].Sondertage);
                        authSegmentModel.ZeitVon_1 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitVon) ? _ZeitVon0Uhr : personZeitRegelnWithoutRefToken[i].ZeitVon;
                        authSegmentModel.ZeitBis_1 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitBis) ? _ZeitBisImmer : personZeitRegelnWithoutRefToken[i].ZeitBis;
                        break;
                    case 1:
                        authSegmentModel.DayMask_2 = ConvertEnumWochentageToEnumDayMask(personZeitRegelnWithoutRefToken[i].Wochentage, personZeitRegelnWithoutRefToken[i].Sondertage);
                        authSegmentModel.ZeitVon_2 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitVon) ? _ZeitVon0Uhr : personZeitRegelnWithoutRefToken[i].ZeitVon;
                        authSegmentModel.ZeitBis_2 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitBis) ? _ZeitBisImmer : personZeitRegelnWithoutRefToken[i].ZeitBis;
                        break;
                }
            }

            return authSegmentModel;
        }

        /// <summary>
        /// set timezone properties of authsegment
        /// </summary>
        /// <param name="authSegmentModel"></param>
        /// <param name="personZeitRegelnWithoutRefToken"></param>
        /// <returns></returns>
        private static AuthorizationSegmentUuZModelV2 ConvertPersonZeitRegelnToTimeZonesV2(
            AuthorizationSegmentUuZModelV2 authSegmentModel,
            PersonZeitRegel[] personZeitRegelnWithoutRefToken)
        {
            // Uses the same slot mapping and per-field blank fallbacks as the V1 version, writing
            // into the V2 model. A blank ZeitVon and a blank ZeitBis are each replaced
            // independently.
            for (int i = 0; i < personZeitRegelnWithoutRefToken.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        authSegmentModel.DayMask_1 = ConvertEnumWochentageToEnumDayMask(personZeitRegelnWithoutRefToken[i].Wochentage, personZeitRegelnWithoutRefToken[i].Sondertage);
                        authSegmentModel.ZeitVon_1 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitVon) ? _ZeitVon0Uhr : personZeitRegelnWithoutRefToken[i].ZeitVon;
                        authSegmentModel.ZeitBis_1 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitBis) ? _ZeitBisImmer : personZeitRegelnWithoutRefToken[i].ZeitBis;
                        break;
                    case 1:
                        authSegmentModel.DayMask_2 = ConvertEnumWochentageToEnumDayMask(personZeitRegelnWithoutRefToken[i].Wochentage, personZeitRegelnWithoutRefToken[i].Sondertage);
                        authSegmentModel.ZeitVon_2 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitVon) ? _ZeitVon0Uhr : personZeitRegelnWithoutRefToken[i].ZeitVon;
                        authSegmentModel.ZeitBis_2 = string.IsNullOrWhiteSpace(personZeitRegelnWithoutRefToken[i].ZeitBis) ? _ZeitBisImmer : personZeitRegelnWithoutRefToken[i].ZeitBis;
                        break;
                }
            }

            return authSegmentModel;
        }

        /// <summary>
        /// Converts EnumWochentage and EnumSondertage to the corresponding Flags of Enum
        /// </summary>
        /// <param name="enumWochentage"></param>
        /// <param name="enumSondertage"></param>
        /// <returns></returns>
        private static EnumDayMask ConvertEnumWochentageToEnumDayMask(
            EnumWochentage? enumWochentage,
            EnumSondertage? enumSondertage)
        {
            // Builds the mask flag by flag. Each German weekday flag maps to its English
            // counterpart whatever bit values the two enums use.
            EnumDayMask enumDayMask = EnumDayMask.None;

            // A null weekday set means all seven weekdays, while a value with no weekday flags
            // yields no weekdays. Example: Montag|Freitag with null Sondertage gives
            // Monday|Friday|Holyday.
            if (!enumWochentage.HasValue)
            {
                enumDayMask = EnumDayMask.Monday | EnumDayMask.Tuesday | EnumDayMask.Wednesday | EnumDayMask.Thursday | EnumDayMask.Friday | EnumDayMask.Saturday | EnumDayMask.Sunday;
            }
            else
            {
                if (enumWochentage.Value.HasFlag(EnumWochentage.Montag))
                {
                    enumDayMask |= EnumDayMask.Monday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Dienstag))
                {
                    enumDayMask |= EnumDayMask.Tuesday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Mittwoch))
                {
                    enumDayMask |= EnumDayMask.Wednesday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Donnerstag))
                {
                    enumDayMask |= EnumDayMask.Thursday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Freitag))
                {
                    enumDayMask |= EnumDayMask.Friday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Samstag))
                {
                    enumDayMask |= EnumDayMask.Saturday;
                }

                if (enumWochentage.Value.HasFlag(EnumWochentage.Sonntag))
                {
                    enumDayMask |= EnumDayMask.Sunday;
                }
            }

            // Missing special-day info counts as holidays allowed. Only an explicit Keiner
            // leaves the Holiday bit clear.
            if (!enumSondertage.HasValue)
            {
                enumDayMask |= EnumDayMask.Holyday;
            }
            else
            {
                if (enumSondertage != EnumSondertage.Keiner)
                {
                    enumDayMask |= EnumDayMask.Holyday;
                }
            }

            return enumDayMask;
        }

        /// <summary>
        /// Parses DateTimeStrings and returns a DateTime
        /// </summary>
        /// <param name="dateTimeString"></param>
        /// <returns></returns>
        [Obsolete]
        private DateTime ParseDateTimeStringToDateTime(string dateTimeString)
        {
            // Strings of up to ten characters are read as a date at midnight, and longer ones as a
            // date and time without an offset, both with the invariant culture. Because the
            // TryParseExact result is ignored, a string that matches neither format returns
            // DateTime.MinValue instead of throwing. A null string throws at the Length check, so
            // callers test for blank values first.
            DateTime dateTime;
            if (dateTimeString.Length <= 10)
            {
                DateTime.TryParseExact(dateTimeString, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
            }
            else
            {
                DateTime.TryParseExact(dateTimeString, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
            }

            return dateTime;
        }

        /// <summary>
        /// Parses DateTimeStrings and returns a DateTime
        /// </summary>
        /// <param name="dateTimeString"></param>
        /// <param name="dateTimeStyles"></param>
        /// <returns></returns>
        /// <exception cref="FormatException"></exception>
        private static DateTimeOffset ParseDateTimeStringToDateTimeV2(string dateTimeString, DateTimeStyles dateTimeStyles)
        {
            // Chooses the exact format from the string length. Up to 10 characters is a date, 17
            // is a date with a space and a six-character offset such as +02:00, and 26 is the same
            // with a time. 19 is a date and time without an offset; any other length goes to the
            // general invariant-culture parser. Unlike the V1 parser, a failed parse throws
            // FormatException. Every call here passes AssumeLocal, so strings without an offset
            // get the local offset.
            bool parsed;
            DateTimeOffset result;

            // A string shorter than ten characters also reaches this branch. It fails the exact
            // format and ends in the FormatException below.
            if (dateTimeString.Length <= "yyyy-MM-dd".Length)
            {
                parsed = DateTimeOffset.TryParseExact(
                    dateTimeString,
                    "yyyy-MM-dd",
                    CultureInfo.InvariantCulture,
                    dateTimeStyles,
                    out result);
            }
            else if (dateTimeString.Length == 17)
            {
                parsed = DateTimeOffset.TryParseExact(
                    dateTimeString,
                    "yyyy-MM-dd zzz",
                    CultureInfo.InvariantCulture,
                    dateTimeStyles,
                    out result);
            }
            else if (dateTimeString.Length == 26)
            {
                parsed = DateTimeOffset.TryParseExact(
                    dateTimeString,
                    "yyyy-MM-ddTHH:mm:ss zzz",
                    CultureInfo.InvariantCulture,
                    dateTimeStyles,
                    out result);
            }
            else if (dateTimeString.Length == "yyyy-MM-ddTHH:mm:ss".Length)
            {
                parsed = DateTimeOffset.TryParseExact(
                    dateTimeString,
                    "yyyy-MM-ddTHH:mm:ss",
                    CultureInfo.InvariantCulture,
                    dateTimeStyles,
                    out result);
            }
            else
            {
                parsed = DateTimeOffset.TryParse(dateTimeString, CultureInfo.InvariantCulture, dateTimeStyles, out result);
            }

            if (!parsed)
            {
                throw new FormatException("Invalid DateTimeString '" + dateTimeString + "'");
            }

            return result;
        }


        /// <summary>
        /// add default values for lockcard authsegment
        /// </summary>
        /// <param name="keyIdHexString"></param>
        /// <param name="projectCode"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        [Obsolete]
        private AuthorizationSegmentUuZModel CreateDefaultAuthorizationSegmentModel(string keyIdHexString, int projectCode)
        {
            // Produces the same field values as the V1 no-access model, except that the key id is
            // the caller's and KeyGeneration is left for the caller to set. The key id is checked
            // before the project code, so a blank key id throws even when the project code is also
            // invalid.
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            AuthorizationSegmentUuZModel authSegmentModel = new AuthorizationSegmentUuZModel();

            authSegmentModel.KeyID = keyIdHexString;
            authSegmentModel.ProjectCode = projectCode;
            authSegmentModel.DoorElements = 0;
            authSegmentModel.DoorIds = new int[] { };
            authSegmentModel.DoorGroups = new int[] { };
            authSegmentModel.AlwaysValid = false;
            authSegmentModel.ValidyEnd = new DateTime(1970, 01, 02);
            authSegmentModel.DayMask_1 = EnumDayMask.None;
            authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_1 = _ZeitBisNie;
            authSegmentModel.DayMask_2 = EnumDayMask.None;
            authSegmentModel.ZeitVon_2 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_2 = _ZeitBisNie;

            return authSegmentModel;
        }

        /// <summary>
        /// add default values for lockcard authsegment
        /// </summary>
        /// <param name="keyIdHexString"></param>
        /// <param name="projectCode"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private static AuthorizationSegmentUuZModelV2 CreateDefaultAuthorizationSegmentModelV2(string keyIdHexString, int projectCode)
        {
            // V2 counterpart. Its end date is GlobalUuZConsts.ValidityEndMinvalue, which
            // CreateTimeRestrictionsFromPersonZeitRegeln replaces unless it sets AlwaysValid.
            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateProjectCode(projectCode))
            {
                return null!;
            }

            AuthorizationSegmentUuZModelV2 authSegmentModel = new AuthorizationSegmentUuZModelV2();

            authSegmentModel.KeyID = keyIdHexString;
            authSegmentModel.ProjectCode = projectCode;
            authSegmentModel.DoorElements = 0;
            authSegmentModel.DoorIds = new int[] { };
            authSegmentModel.DoorGroups = new int[] { };
            authSegmentModel.AlwaysValid = false;
            authSegmentModel.ValidyEnd = GlobalUuZConsts.ValidityEndMinvalue;
            authSegmentModel.DayMask_1 = EnumDayMask.None;
            authSegmentModel.ZeitVon_1 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_1 = _ZeitBisNie;
            authSegmentModel.DayMask_2 = EnumDayMask.None;
            authSegmentModel.ZeitVon_2 = _ZeitVon0Uhr;
            authSegmentModel.ZeitBis_2 = _ZeitBisNie;

            return authSegmentModel;
        }


        /// <summary>
        /// Creates DoorIds from PersonZeitregelnEingaenge
        /// </summary>
        /// <param name="person"></param>
        /// <param name="eingaenge"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private static int[] CreateDoorIdsFromPersonZeitRegeln(Person person, Eingang[] eingaenge)
        {
            // Resolves door rules to Dordalix ids. Rules whose TypToken is Eingang give distinct
            // RefTokens; a null TypToken counts as the enum's default value. Each token is looked
            // up by Token in eingaenge, and the first matching door's DordalixId is added when it
            // has one. A token with no matching door, or a door without an id, adds nothing.
            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            List<int> usedIds = new List<int>();

            // When the person has no door rules, DefaultIfEmpty leaves a single null token. The
            // loop still runs once, and that token matches only a door whose Token is null.
            var usedDoorTokens = person.PersonenZeitRegeln.Where(w => w.TypToken.GetValueOrDefault() == EnumTypToken.Eingang)
                                                            .Select(p => p.RefToken)
                                                            .Distinct()
                                                            .DefaultIfEmpty()
                                                            .ToArray();

            // A null door list gives no door ids. Doors without a DordalixId are skipped.
            if (usedDoorTokens != null && eingaenge != null)
            {
                foreach (var refIdGlobalEingang in usedDoorTokens)
                {
                    var eingang = eingaenge.FirstOrDefault(e => e.Token == refIdGlobalEingang);
                    if (eingang != null)
                    {
                        if (eingang.DordalixId.HasValue)
                        {
                            usedIds.Add(eingang.DordalixId.Value);
                        }
                    }
                }
            }

            // Ids follow the order of the person's rules. A repeated id appears only when
            // different tokens resolve to doors that share a DordalixId.
            return usedIds.ToArray();
        }

        /// <summary>
        /// creates Doorgroup from person add check for allowed values
        /// </summary>
        /// <param name="einganggruppen"></param>
        /// <param name="person"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Exception"></exception>
        private static int[] CreateDoorGroupsFromEinganggruppenForUserCard(EingangGruppe[] einganggruppen, Person person)
        {
            // Unlike the door id builder, a null group array throws here instead of producing an
            // empty result.
            if (einganggruppen == null)
            {
                throw new ArgumentNullException(nameof(einganggruppen));
            }

            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            List<int> usedGroups = new List<int>();

            // Selects tokens in the same way as for doors, but with TypToken EingangGruppe. The
            // null token from DefaultIfEmpty matches only a group whose Token is null.
            var usedGroupTokens = person.PersonenZeitRegeln.Where(w => w.TypToken.GetValueOrDefault() == EnumTypToken.EingangGruppe)
                                                           .Select(p => p.RefToken)
                                                           .Distinct()
                                                           .DefaultIfEmpty()
                                                           .ToArray();

            for (int i = 0; i < usedGroupTokens.Length; i++)
            {
                var globalIdEingangGruppe = usedGroupTokens[i];

                var gruppe = einganggruppen.FirstOrDefault(w => w.Token == globalIdEingangGruppe);

                if (gruppe != null)
                {
                    if (gruppe.DordalixId.HasValue)
                    {
                        usedGroups.Add(gruppe.DordalixId.Value);
                    }
                }
            }

            // Group id 0 is rejected on a user card with the resource message, and no model is
            // returned. The project segment builders, by contrast, add 0 to every door's group
            // list.
            if (usedGroups.Contains(0))
            {
                throw new Exception(Resource.BerechtigungsService_GroupIDNullNotAllowedOnUserCard);
            }

            return usedGroups.ToArray();
        }

        /// <summary>
        /// Creates a DateTime[] from a list of Sondertage
        /// </summary>
        /// <param name="kalender"></param>
        /// <returns></returns>
        [Obsolete]
        private DateTime[] ConvertDateStringToDateTimeArrayOfFirst16EntriesOrderByDate(List<Sondertag> kalender)
        {
            // Its caller has already kept only Typ1 days from today onward. This method orders
            // them by the Datum text, which matches date order for yyyy-MM-dd strings, keeps the
            // first 16 and parses each. A Datum in any other format makes ParseExact throw
            // FormatException.
            List<DateTime> holidays = new List<DateTime>();

            kalender = kalender.OrderBy(k => k.Datum).Take(16).ToList();

            foreach (Sondertag s in kalender)
            {
                DateTime d = DateTime.ParseExact(s.Datum, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                holidays.Add(d);
            }

            return holidays.ToArray();
        }

        /// <summary>
        /// Creates a DateTime[] from a list of Sondertage
        /// </summary>
        /// <param name="sondertage"></param>
        /// <returns></returns>
        private DateTimeOffset[] ConvertDateStringToDateTimeArrayOfFirst16EntriesOrderByDateV2(Sondertag[] sondertage)
        {
            // A null array yields no holidays instead of throwing.
            if (sondertage == null)
            {
                return new DateTimeOffset[0];
            }

            // Local midnight of today. A holiday dated today parses to the same local midnight and
            // is kept, because the comparison below includes equality.
            var today = new DateTimeOffset(DateTimeOffset.Now.Date);

            // Filters before taking, so the 16 results are the earliest upcoming Typ1 dates in
            // ascending order. Distinct compares instants, so two entries for the same local day
            // collapse into one. An unparsable Datum on a Typ1 entry throws FormatException, while
            // other types are never parsed.
            return sondertage.Where(s => s.SondertagesTyp == EnumSondertage.Typ1)
                             .Select(s => ParseDateTimeStringToDateTimeV2(s.Datum, DateTimeStyles.AssumeLocal))
                             .Where(d => today.CompareTo(d) <= 0)
                             .Distinct()
                             .ToArray()
                             .OrderBy(d => d)
                             .Take(16).ToArray();
        }

        /// <summary>
        /// validates projectcode
        /// </summary>
        /// <param name="projectCode"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private static bool ValidateProjectCode(int projectCode)
        {
            // The range from GlobalUuZConsts is inclusive at both ends. An out-of-range value
            // throws ArgumentOutOfRangeException naming projectCode; otherwise the method returns
            // true.
            if (projectCode < GlobalUuZConsts.ProjectCodeMinValue || projectCode > GlobalUuZConsts.ProjectCodeMaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(projectCode));
            }

            return true;
        }

        /// <summary>
        /// validates keyGeneration
        /// </summary>
        /// <param name="keyGeneration"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private static bool ValidateIdentmediumGeneration(int keyGeneration)
        {
            // Checks the inclusive generation range from GlobalUuZConsts in the same way. An
            // out-of-range value throws ArgumentOutOfRangeException naming keyGeneration.
            if (keyGeneration < GlobalUuZConsts.KeyGenerationMinValue || keyGeneration > GlobalUuZConsts.KeyGenerationMaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(keyGeneration));
            }

            return true;
        }

        /// <summary>
        /// A person without Berechtigungsgueltigkeit gets DaysWithTime and no duration. The
        /// duration then defaults to 24 hours inside CreateValidityEnd.
        /// </summary>
        private static (EnumCardValidity, TimeSpan?) GetValidityFromPerson(Person person)
        {
            // A null person is tolerated here: the null-conditional chain gives no validity and
            // DaysWithTime. The builder that later receives the person rejects it with
            // ArgumentNullException.
            var validity = person?.Berechtigungsgueltigkeit;
            var cardValidity = MapBerechtigungsgueltigkeitToCardValidity(validity?.DauerTyp);

            if (validity is null)
            {
                return (cardValidity, default(TimeSpan?));
            }

            var validityDuration = default(TimeSpan?);

            // A validity without a Dauer also returns a null duration. CreateValidityEnd treats
            // that as 24 hours for the two duration-based modes.
            if (validity?.Dauer.HasValue ?? false)
            {
                validityDuration = validity.Dauer.Value;
            }

            return (cardValidity, validityDuration);
        }

        /// <summary>
        /// Maps each duration type to the card validity mode of the same name, so adding a member
        /// to either enum needs a matching case here.
        /// </summary>
        private static EnumCardValidity MapBerechtigungsgueltigkeitToCardValidity(
            EnumBerechtigungsgueltigkeitDauerTyp? berechtigungsgueltigkeitDauerTyp)
        {
            // A missing type and any unmapped type both map to DaysWithTime. That mode has
            // no case in CreateValidityEnd, so it keeps the maximum end, capped only by the
            // person's end date.
            if (!berechtigungsgueltigkeitDauerTyp.HasValue)
            {
                return EnumCardValidity.DaysWithTime;
            }

            if (berechtigungsgueltigkeitDauerTyp.HasValue)
            {
                switch (berechtigungsgueltigkeitDauerTyp.Value)
                {
                    case EnumBerechtigungsgueltigkeitDauerTyp.DaysWithTime:
                        return EnumCardValidity.DaysWithTime;
                    case EnumBerechtigungsgueltigkeitDauerTyp.HoursFromNow:
                        return EnumCardValidity.HoursFromNow;
                    case EnumBerechtigungsgueltigkeitDauerTyp.TodayWithTime:
                        return EnumCardValidity.TodayWithTime;
                    case EnumBerechtigungsgueltigkeitDauerTyp.PersonValidity:
                        return EnumCardValidity.PersonValidity;
                    case EnumBerechtigungsgueltigkeitDauerTyp.AlwaysValid:
                        return EnumCardValidity.AlwaysValid;
                }
            }

            return EnumCardValidity.DaysWithTime; // Safe fallback
        }
        #region ...V2...

        /// <summary>
        /// Takes the validity mode and duration from the caller instead of deriving them from the
        /// person's Berechtigungsgueltigkeit. In every other respect it builds the same model as
        /// the overload below.
        /// </summary>
        public AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModelV2(
            int projectCode,
            string csnHex,
            string keyIdHexString,
            int keyGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality,
            EnumCardValidity enumCardValidity,
            TimeSpan? validityDuration)
        {
            return GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGeneration, person, einganggruppen, eingaenge,
                userCardFunctionality, enumCardValidity, validityDuration);
        }

        /// <summary>
        /// Derives the mode and duration from the person before any validation, which copes with a
        /// null person. The shared builder then rejects that person with ArgumentNullException
        /// after the project code, key id and generation checks.
        /// </summary>
        public AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModelV2(
            int projectCode,
            string csnHex,
            string keyIdHexString,
            int keyGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality)
        {
            var (enumCardValidity, validityDuration) = GetValidityFromPerson(person);

            return GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGeneration, person, einganggruppen, eingaenge,
                userCardFunctionality, enumCardValidity, validityDuration);
        }

        /// <summary>
        /// Rejects a null person before any other check, ahead of the project code, and then
        /// derives the validity from the person's Berechtigungsgueltigkeit.
        /// </summary>
        internal static AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModel(
            int projectCode,
            string keyIdHexString,
            int keyGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality)
        {
            #region ...Validation...

            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            #endregion ...Validation...

            var (enumCardValidity, validityDuration) = GetValidityFromPerson(person);

            return GetAuthorizationSegmentModel(projectCode, keyIdHexString, keyGeneration, person, einganggruppen, eingaenge,
                userCardFunctionality, enumCardValidity, validityDuration);
        }

        /// <summary>
        /// Validates in this order: project code, key id, generation, person; the first failing
        /// check decides the exception. It then builds the default, the time windows and validity,
        /// the functionality, the door ids and their count, the generation and the door groups. The
        /// door-group step runs last and can still throw for a null group array or a group id 0, in
        /// which case no model is returned.
        /// </summary>
        internal static AuthorizationSegmentUuZModelV2 GetAuthorizationSegmentModel(
            int projectCode,
            string keyIdHexString,
            int keyGeneration,
            Person person,
            EingangGruppe[] einganggruppen,
            Eingang[] eingaenge,
            EnumUserCardFunctionality userCardFunctionality,
            EnumCardValidity enumCardValidity,
            TimeSpan? validityDuration)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(keyIdHexString))
            {
                throw new ArgumentNullException(nameof(keyIdHexString));
            }

            if (!ValidateIdentmediumGeneration(keyGeneration))
            {
                return null;
            }

            if (person == null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            #endregion ...Validation...

            // The default is created inside this call, so the time-restriction step always starts
            // from the minimum end date and the None masks it may overwrite.
            AuthorizationSegmentUuZModelV2 authsegmentModel = CreateTimeRestrictionsFromPersonZeitRegeln(
                CreateDefaultAuthorizationSegmentModelV2(keyIdHexString, projectCode),
                person,
                enumCardValidity,
                validityDuration);

            authsegmentModel.Functionality = userCardFunctionality;
            authsegmentModel.DoorIds = CreateDoorIdsFromPersonZeitRegeln(person, eingaenge);
            // Counted after the lookup, so doors without a DordalixId and tokens with no matching
            // door do not raise DoorElements.
            authsegmentModel.DoorElements = authsegmentModel.DoorIds.Length;
            authsegmentModel.KeyGeneration = keyGeneration;
            authsegmentModel.DoorGroups = CreateDoorGroupsFromEinganggruppenForUserCard(einganggruppen, person);

            return authsegmentModel;
        }

        /// <summary>
        /// returns the validyEnd depending on the valitityType of the card, the end of the validity of the person and the set validity duration 
        /// </summary>
        /// <param name="person"></param>
        /// <param name="cardValidity"></param>
        /// <param name="validityDuration"></param>
        /// <returns></returns>
        private static DateTimeOffset CreateValidityEnd(
            Person person, 
            EnumCardValidity cardValidity,
            TimeSpan? validityDuration)
        {
            // Starts at the global maximum. DaysWithTime and AlwaysValid have no case below, so
            // they keep this value, subject to the GueltigBis cap.
            DateTimeOffset validityEnd = GlobalUuZConsts.ValidityEndMaxvalue;

            // A null duration means 24 hours for TodayWithTime and HoursFromNow. PersonValidity
            // ignores the duration entirely.
            if (!validityDuration.HasValue)
            {
                validityDuration = TimeSpan.FromHours(24);
            }

            switch (cardValidity)
            {
                case EnumCardValidity.TodayWithTime:
                    // TodayWithTime counts from local midnight today, not
                    // from now. With the default of 24 hours, the card expires at the next
                    // midnight, whatever time it is written.
                    var today = new DateTimeOffset(DateTimeOffset.Now.Date);
                    validityEnd = today.Add(validityDuration.Value);
                    break;
                case EnumCardValidity.HoursFromNow:
                    // HoursFromNow counts from the current instant instead. For example,
                    // writing at 14:30 with the default 24 hours gives 14:30 tomorrow.
                    validityEnd = DateTimeOffset.Now.Add(validityDuration.Value);
                    break;
                // PersonValidity uses GueltigBis itself, and without one the maximum stays. A
                // date-only value in yyyy-MM-dd form becomes local midnight at the start of that
                // day.
                case EnumCardValidity.PersonValidity:
                    if (!string.IsNullOrWhiteSpace(person?.GueltigBis))
                    {
                        // Consider the value to be local time because no offset is transmitted
                        validityEnd = ParseDateTimeStringToDateTimeV2(person.GueltigBis, DateTimeStyles.AssumeLocal);
                    }
                    break;
            }

            // The person's end date caps every validity mode, so a TodayWithTime card never
            // outlives the person. For example, with GueltigBis "2024-05-10" and a duration that
            // lands on the 12th, the result becomes the 10th at local midnight.
            if (!string.IsNullOrWhiteSpace(person?.GueltigBis))
            {
                // Consider the value to be local time because no offset is transmitted
                var valitityEndPerson = ParseDateTimeStringToDateTimeV2(person.GueltigBis, DateTimeStyles.AssumeLocal);

                if (DateTimeOffset.Compare(validityEnd, valitityEndPerson) > 0)
                {
                    validityEnd = valitityEndPerson;
                }
            }

            // Final ceiling: a long duration, or a GueltigBis beyond the maximum, is cut back to
            // GlobalUuZConsts.ValidityEndMaxvalue. Example: HoursFromNow with a duration reaching
            // far past the maximum returns exactly the maximum.
            if (DateTimeOffset.Compare(validityEnd, GlobalUuZConsts.ValidityEndMaxvalue) > 0)
            {
                validityEnd = GlobalUuZConsts.ValidityEndMaxvalue;
            }

            return validityEnd;
        }
        #endregion ...V2...

        #endregion ...UserCardV1...

        #region ...ProjectSegment...

        #region ...V1...

        /// <summary>
        /// Builds a door's V1 project segment. It holds the project code and the door's Dordalix
        /// id, passes the locking unit time through, and adds up to 16 upcoming Typ1 holidays. It
        /// also holds the groups that list this door plus group 0, and a four-byte Serno of zeros.
        /// Null inputs or a door without a DordalixId throw ArgumentNullException; a bad project
        /// code throws ArgumentOutOfRangeException.
        /// </summary>
        [Obsolete]
        public ProjectSegmentUuZModel GetProjectSegmentModel(
            int projectCode,
            Eingang eingang,
            EingangGruppe[] eingangGruppen,
            Sondertag[] sondertage,
            DateTime? dateTimeOfLockingUnit)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            if (eingang == null)
            {
                throw new ArgumentNullException(nameof(eingang));
            }

            if (eingangGruppen == null)
            {
                throw new ArgumentNullException(nameof(eingangGruppen));
            }

            if (sondertage == null)
            {
                throw new ArgumentNullException(nameof(sondertage));
            }

            if (!eingang.DordalixId.HasValue)
            {
                throw new ArgumentNullException(nameof(eingang.DordalixId));
            }

            #endregion ...Validation...

            // Today is formatted from local time as yyyy-MM-dd and compared as text. This orders
            // the same way as the dates when Datum uses that format, and a holiday dated today is
            // kept.
            string actDateAsString = DateTime.Now.ToString("yyyy-MM-dd");
            List<Sondertag> actualSondertage = sondertage
                .Where(k => string.Compare(k.Datum, actDateAsString) >= 0
                    && k.SondertagesTyp == EnumSondertage.Typ1)
                .ToList();

            ProjectSegmentUuZModel model = new ProjectSegmentUuZModel
            {
                CouplePeriod = 5,
                ProjectCode = projectCode,
                DateTimeOfLockingUnit = dateTimeOfLockingUnit,
                DoorId = eingang.DordalixId.Value,
                Holidays = ConvertDateStringToDateTimeArrayOfFirst16EntriesOrderByDate(actualSondertage),
            };

            // A group belongs to this door when its RefEingangTokens contain the door's Token.
            // Groups without a DordalixId are left out.
            List<int> dordalixIdsEingangGruppen = eingangGruppen
                .Where(eg => eg.RefEingangTokens.Contains(eingang.Token)
                    && eg.DordalixId.HasValue)
                .Select(eg => eg.DordalixId.Value)
                .ToList();

            // 0 is appended unless it is already present, so the list is never empty. Example:
            // groups 3 and 7 list the door, giving [3, 7, 0]; if one of those groups already has
            // id 0, nothing is added.
            if (!dordalixIdsEingangGruppen.Contains(0))
            {
                dordalixIdsEingangGruppen.Add(0);
            }

            model.DoorGroups = dordalixIdsEingangGruppen.ToArray();
            model.Serno = new byte[4];

            return model;
        }

        #endregion ...V1...

        #endregion ...ProjectSegment...

        #region ...ProjectSegmentV2...

        #region ...ProjectSegmentV2...

        /// <summary>
        /// Builds the same segment as the V1 project builder, but the locking unit time is a
        /// DateTimeOffset. Holiday filtering happens in
        /// ConvertDateStringToDateTimeArrayOfFirst16EntriesOrderByDateV2, which parses each Typ1
        /// date as local time and compares it with local midnight instead of comparing text.
        /// </summary>
        public ProjectSegmentUuZModelV2 GetProjectSegmentModelV2(
            int projectCode,
            Eingang eingang,
            EingangGruppe[] eingangGruppen,
            Sondertag[] sondertage,
            DateTimeOffset? dateTimeOfLockingUnit)
        {
            #region ...Validation...

            if (!ValidateProjectCode(projectCode))
            {
                return null;
            }

            if (eingang == null)
            {
                throw new ArgumentNullException(nameof(eingang));
            }

            if (eingangGruppen == null)
            {
                throw new ArgumentNullException(nameof(eingangGruppen));
            }

            if (sondertage == null)
            {
                throw new ArgumentNullException(nameof(sondertage));
            }

            if (!eingang.DordalixId.HasValue)
            {
                throw new ArgumentNullException(nameof(eingang.DordalixId));
            }

            #endregion ...Validation...


            ProjectSegmentUuZModelV2 model = new ProjectSegmentUuZModelV2
            {
                CouplePeriod = 5,
                ProjectCode = projectCode,
                DateTimeOfLockingUnit = dateTimeOfLockingUnit,
                DoorId = eingang.DordalixId.Value,
                Holidays = ConvertDateStringToDateTimeArrayOfFirst16EntriesOrderByDateV2(sondertage),
            };

            // Group membership and the added group 0 follow the same rule as in the V1 builder, so
            // each door's group list holds 0.
            List<int> dordalixIdsEingangGruppen = eingangGruppen
                .Where(eg => eg.RefEingangTokens.Contains(eingang.Token)
                    && eg.DordalixId.HasValue)
                .Select(eg => eg.DordalixId.Value)
                .ToList();

            if (!dordalixIdsEingangGruppen.Contains(0))
            {
                dordalixIdsEingangGruppen.Add(0);
            }

            model.DoorGroups = dordalixIdsEingangGruppen.ToArray();
            model.Serno = new byte[4];

            return model;
        }

        #endregion ...ProjectSegmentV2...

        #endregion ...ProjectSegmentV2...

    }
}
