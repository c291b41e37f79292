/*
 * Stores user interface styling for a device and pairs most settings with a Default counterpart;
 * the table name, the required columns and the uniqueness of DeviceIdentityScope are set in
 * TabUserInterfaceParameterEntityTypeConfiguration.
 */
namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels
{
    public class DBUserInterfaceStyleParameterModel : DBDefaultModel
    {
        public string TextColor { get; set; }
        public string TextColorDefault { get; set; }
        public string ActiveColor { get; set; }
        public string ActiveColorDefault { get; set; }
        /// <summary>
        /// ActiveColorCorporateDesign and ThirdColorCorporateDesign have no Default counterpart
        /// and, unlike the other color columns, are not marked required in the configuration class.
        /// </summary>
        public string ActiveColorCorporateDesign { get; set; }
        public string DisplayBackgroundColor { get; set; }
        public string DisplayBackgroundColorDefault { get; set; }
        public string TextStatusColor { get; set; }
        public string TextStatusColorDefault { get; set; }
        public string ListButtonFillColor { get; set; }
        public string ListButtonFillColorDefault { get; set; }
        public string ListButtonTextColor { get; set; }
        public string ListButtonTextColorDefault { get; set; }
        public string ClockLargeColor { get; set; }
        public string ClockLargeColorDefault { get; set; }
        public string ThirdColor { get; set; }
        public string ThirdColorDefault { get; set; }
        public string ThirdColorCorporateDesign { get; set; }
        public string IconCollection { get; set; }
        public string IconCollectionDefault { get; set; }
        /// <summary>
        /// A unique index in the configuration class is on this column, so each value may occur in
        /// only one row.
        /// </summary>
        public string DeviceIdentityScope { get; set; }
        public bool AnalogClockEnabled { get; set; }
        public bool AnalogClockEnabledDefault { get; set; }
    }
}
