using System;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Summary of one access profile. The setters do no validation, so counts may be negative and
    /// are not tied to IsLoaded.
    /// </summary>
    public class BerechtigungsProfilInfoModel
    {
        //	Felder

        private int _PersonCount;
        private int _EingangCount;
        /// <summary>
        /// Holds default(DateTimeOffset) until assigned, so a fresh instance has no real change
        /// time.
        /// </summary>
        private DateTimeOffset _LastChange;
        /// <summary>
        /// False until set. Counts read while it is false may not cover the whole profile.
        /// </summary>
        private bool _IsLoaded;


        //	Construktor | Destruktor

        public BerechtigungsProfilInfoModel()
        {
            //	setze initialwert
            //	PersonCount			== 0
            //	EingangCount		== 0
            //	IsLoaded			== false
        }
        ~BerechtigungsProfilInfoModel()
        {
        }


        //	Eigenschaften


        /// <summary>
        /// Zeigt die Anzahl der Personen, die im Berechtigungsprofil enthalten sind.
        /// </summary>
        public int PersonCount
        {
            get { return _PersonCount; }
            set { _PersonCount = value; }
        }
        /// <summary>
        /// Zeigt die Anzahl der Eingänge an, die im Berechtigungsprofil enthalten sind.
        /// </summary>
        public int EingangCount
        {
            get { return _EingangCount; }
            set { _EingangCount = value; }
        }

        /// <summary>
        /// Zeigt an ob das BerechtigungsProfil vollständig abgearbeitet wurde.
        /// </summary>
        public bool IsLoaded {
            get { return _IsLoaded; }
            set { _IsLoaded = value; }
        }
        /// <summary>
        /// Zeigt an wann das Berechtigungsprofil zuletzt bearbeitet wurde.
        /// </summary>
        public DateTimeOffset LastChange
        {
            get { return _LastChange; }
            set { _LastChange = value; }
        }
    }
}
