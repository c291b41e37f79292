/*
 * Declares reading the system info and checking the system image against a required
 * System.Version, answered as a bool.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemInfoService
    {
        SystemInfoModel GetSystemInfo();

        bool CheckSystemImageVersion(Version requiredSystemImageVersion);
    }
}
