namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification
{
    using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Data;

    /// <summary>
    /// The verification itself: asks the BIOS server for the advisories affecting the installed BIOS.
    /// </summary>
    public partial class CveVerificationLogic
    {
        private CveVerificationResult InternalPerformVerification()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                return SetCancellationResult();
            }

            return ProcessGetBiosCveInformation();
        }
    }
}
