namespace Authentication.Client.Models
{
    /// <summary>
    /// These values match AuthenticationType for 0 and 2 but define no Unknown or OAuth member.
    /// </summary>
    public enum AuthPrincipalTypeEnum
    {
        /// <summary>
        /// Application 
        /// </summary>
        Application = 0,
        /// <summary>
        /// User
        /// </summary>
        User = 1,
        /// <summary>
        /// Magic Access Token
        /// </summary>
        MAT = 2,

    }
}
