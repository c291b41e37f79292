namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// Container class which defines paths for the registration and challenge flow for private registration.
    /// </summary>
    public class EnhancedRegistrationResourcePaths
    {
        /// <summary>
        /// Default path for the registration request. This will be appended to the base server URL.
        /// </summary>
        public const string DefaultRegisterResourcePath = "devreg/api/v1/register";

        /// <summary>
        /// Default path for the challenge request. This will be appended to the base server URL.
        /// </summary>
        public const string DefaultChallengeResourcePath = "devreg/api/v1/challenge";

        /// <summary>
        /// Set and get the registration path.
        /// </summary>
        public string Register { get; set; } = DefaultRegisterResourcePath;

        /// <summary>
        /// Set and get the challenge path.
        /// </summary>
        public string Challenge { get; set; } = DefaultChallengeResourcePath;
    }
}
