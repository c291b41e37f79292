/*
 * Carries only the ZE profile schema version string.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
    public class ZTSystemInfoModel
    {
        public string ZEProfilSchemaVersion { get; set; }
    }
}
