/*
 * Defines resolution results: one model per service and a category result wrapping an array of
 * them; token and category are plain strings, not enums.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models
{
	public class ServiceResolveByCategoryResponseModel
	{
		public ServiceResolveResponseModel[] Services { get; set; }
	}

	public class ServiceResolveResponseModel
	{
		public bool IsWebApp { get; set; }
		public bool IsMandatory { get; set; }
		public string ServiceToken { get; set; }
		public string Name { get; set; }
		public string ConnectionUrl { get; set; }
		public bool IsActive { get; set; }
		public string Category { get;  set; }
	}
}
