namespace Authentication.Client
{
    /// <summary>
    /// Unknown is -1, so the default value of 0 is Application, not Unknown.
    /// </summary>
    public enum AuthenticationType
    {
        /// <summary>
        /// Unbekannt
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Service auth
        /// </summary>
        Application = 0,
        /// <summary>
        /// User auth
        /// </summary>
        Windows = 1,
        MAT = 2,
        OAuth = 3
    }
}
