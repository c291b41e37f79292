/*
 * Defines a shared category string comparable with ServiceModel.Category values.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Consts
{
    public static class ServiceCategory
    {
        public static readonly string DataHubServiceCategory = "DataHub.Default.Category";
    }
}
