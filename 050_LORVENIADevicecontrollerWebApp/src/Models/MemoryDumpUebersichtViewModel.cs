/*
 * Holds the list of memory dump entries to show, together with a required IsAllowedSecret field
 * that the form posts back.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class MemoryDumpUebersichtViewModel {
    public MemoryDumpFileViewModel[] MemoryDumpFiles { get; set; }
    
    [Required]
    [Display(Name = nameof(WebAppText.MemoryDumpUebersichtViewModel_IsAllowedSecret_Display), ResourceType = typeof(WebAppText))]
    public string IsAllowedSecret { get; set; }

    /// <summary>
    /// Starts with an empty array rather than null, so code iterating MemoryDumpFiles needs no null
    /// check.
    /// </summary>
    public static MemoryDumpUebersichtViewModel Create() {
      return new MemoryDumpUebersichtViewModel {
        MemoryDumpFiles = Array.Empty<MemoryDumpFileViewModel>()
      };
    }

    /// <summary>
    /// Maps the whole array in one call through the MapConfigWebApp mapper.
    /// </summary>
    public static MemoryDumpUebersichtViewModel Create(MemoryDumpModel[] memoryDumpModels) {
      return new MemoryDumpUebersichtViewModel {
        MemoryDumpFiles = MapConfigWebApp.GetMapper().Map<MemoryDumpModel[], MemoryDumpFileViewModel[]>(memoryDumpModels) 
      };
    }
  }
}
