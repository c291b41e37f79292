/*
 * Declares a call that returns a ZTSystemInfoModel for a given firmware string.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT
{
    public interface IZTSystemInfoService
    {
        ZTSystemInfoModel GetSystemInfo(string firmware);
    }
}
