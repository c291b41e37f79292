namespace ZK.Client.Models.Application
{
    /// <summary>
    /// The Response to for the request of a Applications Grid Model
    /// </summary>
    public class ApplicationGetAllForGridResponseApiClientModel
    {
        /// <summary>
        /// All applications in the Database for the given project code
        /// </summary>
        public ApplicationGetGridResponseApiClientModel[] Applications { get; set; }
    }
}
