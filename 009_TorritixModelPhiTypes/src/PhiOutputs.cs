using Torritix.ModelManagement.Framework.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Represents the outputs generated during model inference using the Phi model.
    /// </summary>
    /// <param name="Message">User's assistant response message.</param>
    public record PhiOutputs(
        Chat Message) : IOutput
    {
        /// <summary>
        /// The value is the Chat record itself, so consumers get both the message text and its
        /// role.
        /// </summary>
        public Dictionary<string, object> ToDictionary() => new()
        {
            ["Message"] = Message,
        };
    }
}
