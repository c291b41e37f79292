/*
 * Defines the start types a service can have, as an enum nested in an otherwise empty class.
 */
namespace DaldeLix.Interfaces
{
    public class ServiceInfo
    {
        public ServiceInfo()
        {
        }

        /// <summary>
        /// Service start type
        /// </summary>
        public enum ServiceStartType
        {
            /// <summary>
            /// Zero makes Unknown the default value; later members count upward from one in the
            /// order listed.
            /// </summary>
            Unknown = 0,
            NotAService,
            Manual,
            Auto,
            Delayed,
            Trigger,
            Recovery,
        }
    }
}
