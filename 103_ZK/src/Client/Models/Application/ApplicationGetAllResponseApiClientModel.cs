namespace ZK.Client.Models.Application
{
    /// <summary>
    /// Response Model to get all applications
    /// </summary>
    public class ApplicationGetAllResponseApiClientModel
    {
        /// <summary>
        /// All applications in the Database
        /// </summary>
        public ApplicationGetResponseApiClientModel[] Applications { get; set; }
    }
}
