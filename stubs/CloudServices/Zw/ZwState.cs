// Stand-in ZW (time management) service: the in-memory state, the time terminals of the setting
// Zw:Zeiterfassungsgeraete with the MAT and external token of the device linked to them.

using System.Collections.Concurrent;
using CloudServices.Common;

namespace CloudServices.Zw
{
    public class ZwState : IStandInState
    {
        public class Zeiterfassungsgeraet
        {
            public string ZeiterfassungsgeraetToken { get; set; }
            public string Name { get; set; }
            public string RefTokenMAT { get; set; }
            public string MandantAccessToken { get; set; }
            public string ExternalToken { get; set; }
            public string Variant { get; set; }
        }

        public ZwState(IConfiguration configuration)
        {
            foreach (var g in configuration.GetSection("Zw:Zeiterfassungsgeraete").Get<Zeiterfassungsgeraet[]>() ?? [])
                Geraete[g.ZeiterfassungsgeraetToken] = g;
        }

        public ConcurrentDictionary<string, Zeiterfassungsgeraet> Geraete { get; } = new();
    }
}
