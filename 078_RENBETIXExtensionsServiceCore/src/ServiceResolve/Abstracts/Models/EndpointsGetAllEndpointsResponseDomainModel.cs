/*
 * Carries a string-keyed dictionary of ServiceModel entries as a response model.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models
{
    public class EndpointsGetAllEndpointsResponseDomainModel
    {
        /// <summary>
        /// Stays null until set; keys are matched case-sensitively by default.
        /// </summary>
        public Dictionary<string,ServiceModel> Services { get; set; }
    }
}
