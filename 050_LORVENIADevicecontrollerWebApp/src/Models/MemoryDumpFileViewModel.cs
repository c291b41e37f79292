/*
 * Describes one memory dump file for display, with its name, size, last write time and
 * Base64-encoded path; CreateFromModel fills it from a MemoryDumpModel through the mapper from
 * MapConfigWebApp, while Create returns a blank instance with null strings and a zero length.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class MemoryDumpFileViewModel : StandardViewModel {
    /// <summary>
    /// NICHT editierbar
    /// </summary>
    [Required]
    [Display(Name = nameof(WebAppText.MemoryDumpFileViewModel_FileName_Display), ResourceType = typeof(WebAppText))]
    [DataType(DataType.Text)]
    public string FileName { get; set; }

    [Display(Name = nameof(WebAppText.MemoryDumpFileViewModel_FileLength_Display), ResourceType = typeof(WebAppText))]
    public long FileLength { get; set; }

    /// <summary>
    /// Derived, not stored: integer division truncates, so 1500 bytes shows as 1 and anything under
    /// 1024 bytes shows as 0.
    /// </summary>
    [Display(Name = nameof(WebAppText.MemoryDumpFileViewModel_FileLengthKb_Display), ResourceType = typeof(WebAppText))]
    public long FileLengthKb => FileLength / 1024;

    [Display(Name = nameof(WebAppText.MemoryDumpFileViewModel_FileLastWriteTime_Display), ResourceType = typeof(WebAppText))]
    public DateTimeOffset FileLastWriteTime { get; set; }

    /// <summary>
    /// Base64
    /// NICHT editierbar
    /// </summary>
    [Required]
    public string FilePathBase64 { get; set; }

    /// <summary>
    /// A public parameterless constructor lets MVC model binding create the instance when the form
    /// is posted.
    /// </summary>
    public MemoryDumpFileViewModel() {
    }

    public static MemoryDumpFileViewModel Create() {
      return new MemoryDumpFileViewModel();
    }

    public static MemoryDumpFileViewModel CreateFromModel(MemoryDumpModel memoryDumpModel) {
      return MapConfigWebApp.GetMapper().Map<MemoryDumpModel, MemoryDumpFileViewModel>(memoryDumpModel);
    }
  }
}
