namespace DaldeLix.Common.Services
{
    /// <summary>
    /// Types of binding requested.
    /// </summary>
    public enum BindingTypeRequested
    {
        /// <summary>
        /// One of the standard WCF bindings.
        /// </summary>
        NetNamedPipeBinding = 0,

        /// <summary>
        /// A dynamically loaded validated binding.
        /// </summary>
        ValidatedNamedPipeBinding = 1,

        /// <summary>
        /// No preference: the factory's default binding.
        /// </summary>
        None = 2,

        /// <summary>
        /// Same as NetNamedPipeBinding.
        /// </summary>
        NamedPipe = NetNamedPipeBinding
    }
}
