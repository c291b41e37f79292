// Stand-in ZK (access control) service: the in-memory state (the door controllers of the setting
// Zk:Tuercontroller with the MAT and external token of the device linked to them) and the RSA key pair generated
// at start. Its public half is what GetRsaPublicKey hands out; the private half (Rsa) signs test profiles.

using System.Collections.Concurrent;
using System.Security.Cryptography;
using CloudServices.Common;

namespace CloudServices.Zk
{
    public class ZkState : IStandInState
    {
        public class Tuercontroller
        {
            public string TuercontrollerToken { get; set; }
            public string Name { get; set; }
            public string RefTokenMAT { get; set; }
            public string MandantAccessToken { get; set; }
            public string ExternalToken { get; set; }
        }

        public ZkState(IConfiguration configuration)
        {
            foreach (var tc in configuration.GetSection("Zk:Tuercontroller").Get<Tuercontroller[]>() ?? [])
                Tuercontrollers[tc.TuercontrollerToken] = tc;
        }

        public ConcurrentDictionary<string, Tuercontroller> Tuercontrollers { get; } = new();

        public RSA Rsa { get; } = RSA.Create(2048);

        /// <summary>The public key as RSAKeyValue XML (Modulus, Exponent), the form the devices store.</summary>
        public string PublicKeyXml => Rsa.ToXmlString(false);
    }
}
