using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;
using ZK.Client.Enums.Application;

namespace ZK.Client.Models.Application
{
    /// <summary>
    /// Response Model to get a given Application
    /// </summary>
    public class ApplicationGetResponseApiClientModel : BaseApiClientModel
    {
        /// <summary>
        /// The AES Key to communicate with the given Application
        /// </summary>
        public string AESKey { get; set; }

        /// <summary>
        /// The ID of the given Application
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
