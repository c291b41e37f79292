/*
 * Pairs a resolved service description with the DateTime at which the entry expires.
 */
using System;

namespace RENBETIX.Extensions.ServiceCore.Abstracts.Models
{
    public class ServiceCacheModel
    {
        public ServiceCacheResolveModel ServiceModel { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
