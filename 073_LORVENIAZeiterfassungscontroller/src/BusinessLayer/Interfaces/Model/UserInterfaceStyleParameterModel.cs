/*
 * Holds a full user interface style record: current and default values for each setting, plus
 * corporate design overrides for the active and third colours. The two computed properties choose
 * the override when it has text and fall back to the device value otherwise.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class UserInterfaceStyleParameterModel : StandardModel
{
	#region Public Members.
	public string TextColor { get; set; }
	public string TextColorDefault { get; set; }
	public string ActiveColor { get; set; }
	public string ActiveColorDefault { get; set; }
	public string ActiveColorCorporateDesign { get; set; }
	public string DisplayBackgroundColor { get; set; }
	public string DisplayBackgroundColorDefault { get; set; }
	public string TextStatusColor { get; set; }
	public string TextStatusColorDefault { get; set; }
	public string ListButtonFillColor { get; set; }
	public string ListButtonFillColorDefault { get; set; }
	public string ClockLargeColor { get; set; }
	public string ClockLargeColorDefault { get; set; }
	public string ListButtonTextColor { get; set; }
	public string ListButtonTextColorDefault { get; set; }
	public string ThirdColor { get; set; }
	public string ThirdColorDefault { get; set; }
	public string ThirdColorCorporateDesign { get; set; }
	public EnumIconCollectionTypes IconCollection { get; set; }
	public EnumIconCollectionTypes IconCollectionDefault { get; set; }
	public EnumDeviceIdentityDeviceTypes DeviceIdentityScope { get; set; }
	public bool AnalogClockEnabled { get; set; }
	public bool AnalogClockEnabledDefault { get; set; }
	#endregion

	#region Public Members computed.
	/// <summary>
	/// Example: an ActiveColorCorporateDesign that is null, empty or only spaces returns
	/// ActiveColor, and any other text returns the override unchanged.
	/// </summary>
	public string ActiveColorComputed => string.IsNullOrWhiteSpace(ActiveColorCorporateDesign) ? ActiveColor : ActiveColorCorporateDesign;
	/// <summary>
	/// Draws from the ThirdColor pair, using the same whitespace test as ActiveColorComputed.
	/// </summary>
	public string SecondaryColorComputed => string.IsNullOrWhiteSpace(ThirdColorCorporateDesign) ? ThirdColor : ThirdColorCorporateDesign;
	#endregion

	#region Public Members (Ergebnis).
	/// <summary>
	/// Neither computed property above reads this value.
	/// </summary>
	public string ColorSourceDescription { get; set; }
	#endregion
}
