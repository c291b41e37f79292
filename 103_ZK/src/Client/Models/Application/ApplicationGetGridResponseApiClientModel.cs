using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;
using ZK.Client.Enums.Application;


namespace ZK.Client.Models.Application
{
    /// <summary>
    /// The Model for a Application Grid
    /// </summary>
    public class ApplicationGetGridResponseApiClientModel : BaseApiClientModel
    {
        /// <summary>
        /// The Application ID
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// The ProjectCode of the application
        /// </summary>
        public string ProjectCode { get; set; }

        /// <summary>
        /// The Security Type of this Application
        /// </summary>
        public ApplicationTypeApiClientEnum ApplicationType { get; set; }
    }
}
