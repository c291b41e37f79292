/*
 * Plain result holder for an authorization check: a yes/no outcome plus a message, a numeric code
 * and a person reference, each backed by a private field with a pass-through property.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models
{
    public class BerechtigungsPruefungResult
    {
        private bool _IsBerechtigt;
        private string _Message;
        private int _Code;
        private string _RefId_GlobalPerson;

        /// <summary>
        /// ctor
        /// </summary>
        public BerechtigungsPruefungResult() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~BerechtigungsPruefungResult() { }
    
        public bool IsBerechtigt { get => _IsBerechtigt; set => _IsBerechtigt = value; }

        public string Message { get => _Message; set => _Message = value; }

        /// <summary>
        /// Code stays 0 and Message stays null until a caller sets them, because the empty
        /// constructor assigns nothing.
        /// </summary>
        public int Code { get => _Code; set => _Code = value; }

        public string RefId_GlobalPerson { get => _RefId_GlobalPerson; set => _RefId_GlobalPerson = value; }
    }
}
