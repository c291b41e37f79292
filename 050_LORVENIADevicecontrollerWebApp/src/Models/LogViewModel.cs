/*
 * Backs the log viewer's filter form: Create fills the date, log file and log level drop-downs and
 * preselects today's date and the Information level, while the three Selected properties are
 * required and carry the user's choices back on post. The date list and the preselected date share
 * _DATE_FORMAT, so the default selection is written in the same format as the listed dates.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class LogViewModel {
    private const string _DATE_FORMAT = "yyyy-MM-dd";

    public IEnumerable<SelectListItem> Dates { get; set; }
    public IEnumerable<SelectListItem> ConfiguredLogfiles { get; set; }
    public IEnumerable<SelectListItem> LogLevels { get; set; }

    [Required]
    [Display(Name = nameof(WebAppText.LogViewModel_DateFilter_Display), ResourceType = typeof(WebAppText))]
    [DataType("Text")]
    public string SelectedDate { get; set; }

    [Required]
    [Display(Name = nameof(WebAppText.LogViewModel_LogLevelFilter_Display), ResourceType = typeof(WebAppText))]
    [DataType("Text")]
    public string SelectedLogLevel { get; set; }

    [Required]
    [Display(Name = nameof(WebAppText.LogViewModel_LogfileFilter_Display), ResourceType = typeof(WebAppText))]
    [DataType("Text")]
    public string SelectedLogfile { get; set; }

    public static LogViewModel Create(ConfiguredLogfileModel[] configuredLogfileModels,
      AuthPrincipal authPrincipal) {
      // SelectedLogfile is not set here and stays null, so a form posted without choosing a file
      // fails its Required check; SelectedDate comes from DateTime.Now and so follows the server's
      // local clock.
      return new LogViewModel {
        ConfiguredLogfiles = CreateDropDownItems.GetLogFilesDropDownItems(configuredLogfileModels, authPrincipal),
        Dates = CreateDropDownItems.GetDatumDropDownItems(dateFormat: _DATE_FORMAT, lastDayCount: 30),
        SelectedDate = DateTime.Now.ToString(_DATE_FORMAT),
        LogLevels = EnumHelper.ConvertEnumToSelectListItems<EnumLogLevel>(),
        SelectedLogLevel = EnumLogLevel.Information.ToString()
      };
    }

    public struct LogFileInfo {
      public string DisplayName;
      public string LogFileKey;
      public string LogLevel;
    }
  }
}
