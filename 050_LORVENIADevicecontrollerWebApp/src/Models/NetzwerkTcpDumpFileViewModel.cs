/*
 * Describes one packet-capture file: its name, its size in bytes and in whole kilobytes, and its
 * last write time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class NetzwerkTcpDumpFileViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.NetzwerkTcpDumpFileViewModel_FileName_Display), ResourceType = typeof(WebAppText))]
        public string FileName { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkTcpDumpFileViewModel_FileLength_Display), ResourceType = typeof(WebAppText))]
        public long FileLength { get; set; }

        /// <summary>
        /// Integer division truncates, so 1023 bytes show as 0 KB, 2047 bytes as 1 KB and 2048
        /// bytes as 2 KB.
        /// </summary>
        [Display(Name = nameof(WebAppText.NetzwerkTcpDumpFileViewModel_FileLengthKb_Display), ResourceType = typeof(WebAppText))]
        public long FileLengthKb => FileLength / 1024;

        [Display(Name = nameof(WebAppText.NetzwerkTcpDumpFileViewModel_FileLastWriteTime_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset FileLastWriteTime { get; set; }
    }
}
