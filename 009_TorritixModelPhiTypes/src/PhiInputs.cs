using Torritix.ModelManagement.Framework.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.Model.Phi.Types
{
    /// <summary>
    /// Represents the inputs for model inference using the Phi model.
    /// </summary>
    /// <param name="History">History of user, system, and assistant messages.</param>
    /// <param name="Config">Configuration settings for user's response generation.</param>
    public record PhiInputs(
        Chat[] History,
        GenerationConfig? Config) : IInput
    {
        /// <summary>
        /// History is compared element by element with Chat value equality, not by array reference.
        /// </summary>
        public virtual bool Equals(PhiInputs? other) => other is not null
            && History.SequenceEqual(other.History)
            && Equals(Config, other.Config);

        public override int GetHashCode() => HashCode.Combine(History.Aggregate(0, (h, c) => HashCode.Combine(h, c)), Config);

        /// <summary>
        /// The ! only silences the nullable warning; a null Config is still stored under its key.
        /// </summary>
        public Dictionary<string, object> ToDictionary() => new()
        {
            ["History"] = History,
            ["Config"] = Config!,
        };
    }
}
