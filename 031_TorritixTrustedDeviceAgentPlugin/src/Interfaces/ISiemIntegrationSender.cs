/*
 * Builds a REST provider from a repository policy, uploads a payload through a provider under that
 * policy, and re-registers against a policy.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
	public interface ISiemIntegrationSender
	{
		ISiemIntegrationRestProvider BuildRestProvider(SiemIntegrationRepositoryPolicy policy);

		/// <summary>
		/// The provider comes in as an argument, so a caller can build it once with
		/// BuildRestProvider and reuse it across uploads.
		/// </summary>
		SiemIntegrationUploadResult UploadData(ISiemIntegrationDataPayload dataPayload, SiemIntegrationRepositoryPolicy policy, ISiemIntegrationRestProvider restProvider);

		void Reregister(SiemIntegrationRepositoryPolicy policy);

	}
}
