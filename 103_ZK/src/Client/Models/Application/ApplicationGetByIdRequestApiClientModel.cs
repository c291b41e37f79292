using System;

namespace ZK.Client.Models.Application
{
    /// <summary>
    /// Request Model to get the model with the given Id
    /// </summary>
    public class ApplicationGetByIdRequestApiClientModel
    {
        /// <summary>
        /// The Id as <see cref="Guid" /> of the Application
        /// </summary>
        public Guid Id { get; set; }
    }
}
