namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Outcome of one entrance check. A freshly built instance denies access because IsBerechtigt
    /// starts false.
    /// </summary>
    public class BerechtigungsPruefungResult
    {
        //	Felder

        private bool _IsBerechtigt;
        /// <summary>
        /// Null until set, so callers cannot rely on a message being present.
        /// </summary>
        private string _Message;
        /// <summary>
        /// Zero means no error. A value above zero gives the reason the check failed.
        /// </summary>
        private int _Code;
        /// <summary>
        /// Null until set. No setter here validates the id.
        /// </summary>
        private string _RefId_GlobalPerson;

        //	Construktor | Destruktor

        public BerechtigungsPruefungResult()
        {
            //	setze initialwert
            //	IsBerechtigt	== false;
            //	Message			== null;
            //	Code			== 0;
        }
        ~BerechtigungsPruefungResult()
        {
        }


        //	Eigenschaften


        /// <summary>
        /// Zeigt an ob eine Person den Eingang passieren darf.
        /// </summary>
        public bool IsBerechtigt {
            get { return _IsBerechtigt; }
            set { _IsBerechtigt = value; }
        }
        /// <summary>
        /// Die Meldung, wenn die Prüfung fehl schlägt.
        /// </summary>
        public string Message {
            get { return _Message; }
            set { _Message = value; }
        }
        /// <summary>
        /// Der Fehlercode. Der zeigt den Grund warum die 
        /// Zutrittsprüfung fehlschlug. Bei einem wert
        /// Größer 0 bedeutet das ein Fehler vorliegt.
        /// </summary>
        public int Code {
            get { return _Code; }
            set { _Code = value; }
        }


        /// <summary>
        /// Die GlobalPersonId von der Gerade 
        /// zutritt angefragt wird.
        /// </summary>
        public string RefId_GlobalPerson {
            get { return _RefId_GlobalPerson; }
            set { _RefId_GlobalPerson = value; }
        }
    }
}
