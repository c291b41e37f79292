/*
 * Simple pair of an entrance token and its global name; both strings stay null until set, since
 * the empty constructor assigns nothing.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models
{
    public class GlobalEingangModel
    {
        private string _Token;
        private string _GlobalName;

        /// <summary>
        /// ctor
        /// </summary>
        public GlobalEingangModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~GlobalEingangModel() { }
    
        public string Token { get => _Token; set => _Token = value; }

        public string GlobalName { get => _GlobalName; set => _GlobalName = value; }
    }
}
