/*
 * Base for configuration models; with opt-in, Json.NET writes only JsonProperty members.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

[JsonObject(MemberSerialization.OptIn)]
public abstract class KonfigurationModel : StandardModel
{
}
