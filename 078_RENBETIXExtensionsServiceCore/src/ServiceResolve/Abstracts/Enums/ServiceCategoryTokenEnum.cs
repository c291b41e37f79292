/*
 * Names service categories; its one member, DataHubCategory, is 0, the enum default.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Enums
{
	public enum ServiceCategoryTokenEnum
	{
		DataHubCategory,
	}
}
