/*
 * Holds the 32-character client nonce cap shared by nonce generation and AAD building.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver
{
    public static class MEDriverConstants
    {
        public const int MaximumClientNonceLength = 32;
    }
}
