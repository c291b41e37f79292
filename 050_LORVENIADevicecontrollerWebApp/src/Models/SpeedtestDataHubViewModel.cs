/*
 * Holds one DataHub entry for the speed test page: its service token, display name and connection
 * URL.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One DataHub the speed test can measure.
    /// </summary>
    public class SpeedtestDataHubViewModel
    {
        /// <summary>
        /// SpeedtestServiceResultViewModel carries a ServiceToken of the same kind next to its
        /// results.
        /// </summary>
        public string ServiceToken { get; set; }

        [Display(Name = nameof(WebAppText.SpeedtestDataHubViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.SpeedtestDataHubViewModel_ConnectionUrl_Display), ResourceType = typeof(WebAppText))]
        public string ConnectionUrl { get; set; }
    }
}
