/*
 * Turns one instant into the values the permission filters compare against: the instant itself,
 * its string form for date-window checks, its time of day, its weekday flag, and the special day
 * that the given calendar assigns to it, if any.
 */
namespace LORVENIA.Berechtigung.Abstractions.Berechtigung
{
    using RENBETIX.Core.Common.Ext.DateTime;
    using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
    using RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas;
    using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
    using System;
    using System.Collections.Generic;

    public class TimeInfoModel
    {
        public DateTimeOffset actualDateTime { get; private set; }
        public string aktDateTimeString { get; private set; }
        public TimeSpan aktUhrzeit { get; private set; }

        public EnumWochentage aktWochentag { get; private set; }

        public Sondertag aktSondertag { get; private set; }

        public TimeInfoModel(DateTimeOffset actualDateTime, List<Sondertag> kalender)
        {
            this.actualDateTime = actualDateTime;
            this.aktDateTimeString = actualDateTime.ToLocalIso8601String();
            // TimeOfDay reads the offset's own clock time without converting it, so 14:30+02:00
            // gives 14:30 whatever the host's time zone is.
            this.aktUhrzeit = actualDateTime.TimeOfDay;
            this.aktWochentag = RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.PruefeBerechtigungHelper.GetAktWochentag(actualDateTime.DayOfWeek);
            this.aktSondertag = RENBETIX.Extensions.BerechtigungsProfil.XmlSchemas.PruefeBerechtigungHelper.GetAktuellenSondertag(actualDateTime, kalender);
        }
    }
}
