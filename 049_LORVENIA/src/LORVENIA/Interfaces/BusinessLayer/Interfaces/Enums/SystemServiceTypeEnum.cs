/*
 * Services are numbered 0 to 4 in order. SSH and FTP are aliases, so Ftp still follows Ssh as 1
 * and NetworkMonitor ends at 4.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum SystemServiceTypeEnum
    {
        Ssh = 0,
        SSH = Ssh,

        Ftp,
        FTP = Ftp,

        Ping,

        NodeRED,

        NetworkMonitor,
    }
}
