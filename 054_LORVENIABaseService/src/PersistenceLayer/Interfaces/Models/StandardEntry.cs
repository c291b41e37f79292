/*
 * Common base for persisted entries, giving each an identifier, a free-text comment, the time of
 * its last change and who made it; every property is a plain getter and setter over a private
 * field, with no checks.
 */
using System;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class StandardEntry
    {
        public StandardEntry()
        {
        }
        ~StandardEntry()
        {

        }


        private Guid _Id;

        public Guid Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        private string _Comment;

        public string Comment
        {
            get { return this._Comment; }
            set { this._Comment = value; }
        }

        private DateTime _LastChange;

        public DateTime LastChange
        {
            get { return this._LastChange; }
            set { this._LastChange = value; }
        }

        private string _LastModifier;

        public string LastModifier
        {
            get { return this._LastModifier; }
            set { this._LastModifier = value; }
        }
    }
}
