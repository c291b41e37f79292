namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Describes one global entrance. Both fields stay null until set, since the constructor
    /// assigns nothing.
    /// </summary>
    public class GlobalEingangModel
    {
        //	Felder

        private string _Token;
        private string _GlobalName;

        //	Construktor | Destruktor

        public GlobalEingangModel()
        {
        }
        ~GlobalEingangModel()
        {
        }


        //	Eigenschaften


        /// <summary>
        /// Der Eingangstoken, wie ihn das IdM system bereitstellt.
        /// </summary>
        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        /// <summary>
        /// Der Name, den der Gloablen Eingang trägt.
        /// </summary>
        public string GlobalName {
            get { return _GlobalName; }
            set { _GlobalName = value; }
        }
    }
}
