/*
 * Exception for a schedule that cannot be started. It adds no data of its own and relies on the
 * inherited fixed-title message and ToString.
 */
using System;

namespace RENBETIX.Extensions.DomainCore.Abstracts.Exceptions
{
    public class ScheduleStartException : ComponentException
    {
        private const string _Title = "Unable to start schedule";

        public ScheduleStartException(string message)
            : base(_Title, message)
        {
        }

        public ScheduleStartException(Exception innerException, string message)
            : base(innerException, _Title, message)
        {
        }
    }
}
