/*
 * Authorization failure with a fixed title and three optional flags. Each flag stays null when the
 * caller does not pass it, so null means not supplied rather than false. ToString lists the flags
 * first, then the base text with title, error code and any inner exception.
 */
using System;
using System.Text;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class MATUnauthorizedAccessException : ComponentException
    {
        /// <summary>
        /// Static readonly rather than const, but it serves the same purpose: every instance gets
        /// this title.
        /// </summary>
        private static readonly string _Title = "MAT is not Authorized";
        public bool? MATExists { get; }
        public bool? MATIsActive { get; }
        public bool? IsMaintenance { get; }

        public MATUnauthorizedAccessException(string message, bool? matExists = null, bool? matIsActive = null,
            bool? isMaintenance = null)
            : base(_Title, message)
        {
            MATExists = matExists;
            MATIsActive = matIsActive;
            IsMaintenance = isMaintenance;
        }

        public MATUnauthorizedAccessException(Exception innerException, string message, bool? matExists = null,
            bool? matIsActive = null, bool? isMaintenance = null)
            : base(innerException, _Title, message)
        {
            MATExists = matExists;
            MATIsActive = matIsActive;
            IsMaintenance = isMaintenance;
        }


        #region Object's Methods

        /// <summary>
        /// A null flag prints as an empty value, for example "MATExists: " when matExists was
        /// omitted.
        /// </summary>
        public override string ToString()
        {
            var retVal = new StringBuilder();
            retVal.AppendLine($"MATExists: {MATExists}");
            retVal.AppendLine($"MATIsActive: {MATIsActive}");
            retVal.AppendLine($"IsMaintenance: {IsMaintenance}");
            retVal.AppendLine(base.ToString());

            return retVal.ToString();
        }

        #endregion Object's Methods
    }
}
