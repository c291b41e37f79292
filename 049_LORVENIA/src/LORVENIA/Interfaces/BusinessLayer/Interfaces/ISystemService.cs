/*
 * Declares the device's system record: Init and Deinit, get and delete it, and set or clear its
 * comment and its ZT and TC names. Each name can take an optional location, and the edits return a
 * SystemModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemService
    {
        void Init();
        void Deinit();
        SystemModel Get();
        void Delete();

        SystemModel AddComment(string comment);
        void DeleteComment();

        SystemModel EditZT(string deviceName, string? standort = null);
        void DeleteZT();

        SystemModel EditTC(string deviceName, string? standort = null);
        void DeleteTC();
    }
}
