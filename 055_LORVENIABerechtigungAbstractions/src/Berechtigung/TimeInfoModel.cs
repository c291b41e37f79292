/*
 * Captures one point in time as a timestamp string, a date, a clock time, a weekday flag and any
 * matching calendar day. All values are fixed at construction and exposed through read-only
 * properties.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;

namespace LORVENIA.Berechtigung.Abstractions.Berechtigung {
    public class TimeInfoModel {

        private readonly string _aktDateTimeString;
        private readonly string _aktUhrzeit;
        private readonly string _aktDatum;
        private readonly EnumWochentage _aktWochentag;
        private readonly Sondertag? _aktSondertag;

        public TimeInfoModel (DateTimeOffset actualDateTime, List<Sondertag> kalender) {
            // Formats the offset's own clock time without the offset, so splitting at 'T' yields
            // the date and time parts.
            this._aktDateTimeString = actualDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
            var dateTimeParts = this._aktDateTimeString.Split('T');
            this._aktUhrzeit = dateTimeParts[1];
            this._aktDatum = dateTimeParts[0];

            
            int aktuellerWochenTag = (int)actualDateTime.DayOfWeek;
            // Maps DayOfWeek to a single bit: Sunday 0 gives 1, Wednesday 3 gives 8, Saturday 6
            // gives 64.
            double aktuellerWochenTagWert = Math.Pow(2, aktuellerWochenTag);
            this._aktWochentag = (EnumWochentage)aktuellerWochenTagWert;
            // Picks the first entry whose Datum equals the yyyy-MM-dd part, or null when none
            // matches.
            this._aktSondertag = kalender.Find(s => s.Datum == this._aktDatum);
            
        }

        public string aktDateTimeString {
            get { return this._aktDateTimeString; }
        }
        public string aktUhrzeit {
            get { return this._aktUhrzeit; }
        }

        public string aktDatum {
            get { return this._aktDatum; }
        }
        public EnumWochentage aktWochentag {
            get { return this._aktWochentag; }
        }
        public Sondertag aktSondertag {
            get { return this._aktSondertag; }
        }
    }
}
