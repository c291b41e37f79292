/*
 * Holds a user's login name, password hash and role as plain strings; the properties only read and
 * write private fields, and neither the empty constructor nor the empty finalizer does any work.
 */
namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class UserEntry
    {
        private string _LoginName;
        private string _PasswordHash;
        private string _Role;

        public UserEntry()
        {
        }
        ~UserEntry()
        {
        }


        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }

        public string PasswordHash
        {
            get { return _PasswordHash; }
            set { _PasswordHash = value; }
        }

        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
    }
}
