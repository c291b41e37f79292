/*
 * Declares TC system queries: system info for a given firmware string, type constraints, a system
 * check, and a parameterless Deinit.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.TC
{
    public interface ITCSystemInfoService
    {
        TCSystemInfoModel GetSystemInfo(string firmware);
        TCTypConstraintModel GetTCTypConstraint();

        TCSystemCheckModel GetSystemCheck();

        void Deinit();


    }
}
