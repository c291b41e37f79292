/*
 * Holds version strings that describe the running system, such as its release, kernel, CA
 * certificate, platform, architecture, operating system and system API version.
 */
namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class SystemversionEntry
    {
        public string Version { get; set; }
        public string Info { get; set; }
        public string Kernel { get; set; }
        public string Qt { get; set; }
        public string CA_Cert { get; set; }
        public string Plattform { get; set; }
        public string Arch { get; set; }
        public string OS { get; set; }
        public string SysApiVersion { get; set; }
    }
}
