namespace Torritix.TrustedDevice.Common.Enums
{
    /// <summary>
    /// Result codes the servers report, numbered like VerificationResult.
    /// </summary>
    public static class WinEvents
    {
        public enum EventResultCode
        {
            /// <summary>
            /// The ME server reported an internal error.
            /// </summary>
            MEServerA04 = VerificationResult.ServerError
        }
    }
}
