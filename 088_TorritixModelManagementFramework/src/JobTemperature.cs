/*
 * Data-contract-serializable job temperature levels, with None as the zero default.
 */
using System.Runtime.Serialization;

namespace Torritix.ModelManagement.Framework.Middleware;

public enum JobTemperature
{
    [EnumMember]

    None = 0,

    [EnumMember]

    Cold = 1,

    /// <summary>
    /// Hot has the highest numeric value, 2.
    /// </summary>
    [EnumMember]

    Hot = 2,
}
