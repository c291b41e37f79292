/*
 * Holds a firmware version string and its file name, both null until assigned.
 */
using System;

namespace RENBETIX.Extensions.LORVENIA.Abstracts.Models
{
    public class FirmwareVersionInfoModel
    {
        public string Version { get; set; } = null;
        public string FileName { get; set; } = null;
    }
}
