/*
 * Builds the mobile configuration form: CreateFromModel maps a MobilfunkKonfigurationModel, then
 * adds the connection mode list, the country/network drop-down with a default selection, and the
 * log level drop-down; Create runs the same path on a fresh model. The two private helpers sort
 * their lists before they are shown. Range attributes allow only non-negative seconds and counts,
 * and ConnectionMode and DnsServer are required.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  // ReSharper disable once ClassNeverInstantiated.Global
  public class MobilfunkKonfigurationViewModel : StandardViewModel {
    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_IsEnabled_Display), ResourceType = typeof(WebAppText))]
    public bool IsEnabled { get; set; }

    public bool IsHardwareAvailable { get; set; }

    [Required]
    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_ConnectionMode_Display), ResourceType = typeof(WebAppText))]
    public MobilfunkConnectionModeEnum ConnectionMode { get; set; }

    public MobilfunkConnectionModeDropdownViewModel[] ConnectionModeItems { get; set; }

    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_RefIdMobilfunkMccMnc_Display), ResourceType = typeof(WebAppText))]
    [DataType(DataType.Text)]
    public Guid? RefIdMobilfunkMccMnc { get; set; }

    public IEnumerable<SelectListItem> MobilfunkMccMncDropDownItems { get; set; }

    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_CheckConnectionSeconds_Display), ResourceType = typeof(WebAppText))]
    [Range(0, int.MaxValue,
      ErrorMessageResourceName = nameof(WebAppText.MobilfunkKonfigurationViewModel_Error_Range_CheckConnectionSeconds),
      ErrorMessageResourceType = typeof(WebAppText))]
    public int CheckConnectionSeconds { get; set; }

    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_NetworkCodeErrorCount_Display), ResourceType = typeof(WebAppText))]
    [Range(0, int.MaxValue,
      ErrorMessageResourceName = nameof(WebAppText.MobilfunkKonfigurationViewModel_Error_Range_NetworkCodeErrorCount),
      ErrorMessageResourceType = typeof(WebAppText))]
    public int NetworkCodeErrorCount { get; set; }

    [Required]
    [Display(Name = nameof(WebAppText.MobilfunkKonfigurationViewModel_DnsServer_Display), ResourceType = typeof(WebAppText))]
    public string DnsServer { get; set; }
    
    /// <summary>
    /// Nullable, so the form can hold no log level; LoglevelDropDownItems is built separately from
    /// the source model's value.
    /// </summary>
    public EnumLogLevel? Loglevel { get; set; }
    
    public IEnumerable<SelectListItem> LoglevelDropDownItems { get; set; }

    public static MobilfunkKonfigurationViewModel Create(MobilfunkMccMncModel[] mccMncModels = null) {
      return CreateFromModel(new MobilfunkKonfigurationModel(), mccMncModels);
    }

    public static MobilfunkKonfigurationViewModel CreateFromModel(MobilfunkKonfigurationModel konfigurationModel,
      MobilfunkMccMncModel[] mccMncModels = null) {
      if (konfigurationModel == null)
        throw new ArgumentNullException(nameof(konfigurationModel));

      MobilfunkKonfigurationViewModel konfigurationViewModel = MapConfigWebApp.GetMapper().Map<MobilfunkKonfigurationModel, MobilfunkKonfigurationViewModel>(konfigurationModel);

      // Set after mapping, so any mapped value is replaced by the freshly built and sorted list.
      konfigurationViewModel.ConnectionModeItems = CreateSortedConnectionModeItems();

      if (mccMncModels != null) {
        // A missing selection, null or Guid.Empty, defaults to the entry with country code "262"
        // and network code "02"; if the list holds no such entry, FirstOrDefault gives null and
        // RefIdMobilfunkMccMnc ends up null, so a Guid.Empty input becomes null.
        if (konfigurationViewModel.RefIdMobilfunkMccMnc is null || konfigurationViewModel.RefIdMobilfunkMccMnc == Guid.Empty) {
          konfigurationViewModel.RefIdMobilfunkMccMnc = mccMncModels
            .FirstOrDefault(m => m.MobileCountryCode == "262" && m.MobileNetworkCode == "02")?.Id;
        }

        konfigurationViewModel.MobilfunkMccMncDropDownItems = GetMobilfunkMccMncDropDownItems(mccMncModels, konfigurationViewModel.RefIdMobilfunkMccMnc);
      } else {
        // Without a code list the drop-down is empty but not null, and any stored selection is
        // kept unchanged.
        konfigurationViewModel.MobilfunkMccMncDropDownItems = new List<SelectListItem>();
      }

      // Reads Loglevel from the source model, not from the mapped view model.
      konfigurationViewModel.LoglevelDropDownItems =
        CreateDropDownItems.GetMobilfunkLoglevelDropDownItems(konfigurationModel.Loglevel);

      return konfigurationViewModel;
    }

    private static List<SelectListItem> GetMobilfunkMccMncDropDownItems(MobilfunkMccMncModel[] mccMncModels,
      Guid? selectedId) {
      // Sorts by Country, then Network; ToArray makes a new array, so the caller's array keeps its
      // order.
      mccMncModels = mccMncModels.OrderBy(m => m.Country).ThenBy(m => m.Network).ToArray();

      var items = new List<SelectListItem>();

      foreach (MobilfunkMccMncModel model in mccMncModels) {
        // Text example: Country "A", Network "B", codes "123"/"45" gives "A/B (123/45)". An item
        // is selected only when selectedId has a value equal to its Id, so a null selection leaves
        // every item unselected.
        items.Add(new SelectListItem {
          Value = model.Id.ToString(),
          Text = $"{model.Country}/{model.Network} ({model.MobileCountryCode}/{model.MobileNetworkCode})",
          Selected = selectedId.HasValue && model.Id == selectedId.GetValueOrDefault()
        });
      }

      return items;
    }

    private static MobilfunkConnectionModeDropdownViewModel[] CreateSortedConnectionModeItems() {
      var items = new List<MobilfunkConnectionModeDropdownViewModel>();

      // Covers every member of MobilfunkConnectionModeEnum; only Auto and Manual get texts, so any
      // other member would keep a null DisplayValue and DisplayInfo.
      foreach (MobilfunkConnectionModeEnum connectionMode in Enum.GetValues(typeof(MobilfunkConnectionModeEnum))) {
        var item = new MobilfunkConnectionModeDropdownViewModel {
          ConnectionMode = connectionMode
        };

        switch (connectionMode) {
          case MobilfunkConnectionModeEnum.Auto:
            item.DisplayValue = WebAppText.MobilfunkKonfigurationViewModel_ConnectionMode_Auto_Display;
            item.DisplayInfo = WebAppText
              .MobilfunkKonfigurationViewModel_Index_ConnectionMode_Auto_InfoText;
            break;
          case MobilfunkConnectionModeEnum.Manual:
            item.DisplayValue = WebAppText.MobilfunkKonfigurationViewModel_ConnectionMode_Manual_Display;
            item.DisplayInfo = WebAppText
              .MobilfunkKonfigurationViewModel_Index_ConnectionMode_Manual_InfoText;
            break;
        }

        items.Add(item);
      }

      // Ordered by the localized display text, so the order follows the resource language; an item
      // with a null DisplayValue would come first.
      return items.OrderBy(c => c.DisplayValue).ToArray();
    }
  }
}
