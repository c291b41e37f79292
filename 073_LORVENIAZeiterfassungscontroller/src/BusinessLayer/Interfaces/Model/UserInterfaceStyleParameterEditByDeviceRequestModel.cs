/*
 * Request for editing a device's user interface style. Most settings arrive as pairs of a current
 * value and a matching Default value, alongside an Id, a comment and the device identity scope.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class UserInterfaceStyleParameterEditByDeviceRequestModel
{
	#region Public Properties.
	public Guid Id { get; set; }
	public string Comment { get; set; }
	public string TextColor { get; set; }
	public string TextColorDefault { get; set; }
	public string ActiveColor { get; set; }
	public string ActiveColorDefault { get; set; }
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
	/// <summary>
	/// The icon collection and the device scope use enums from the shared interfaces library, while
	/// the colours are untyped strings whose format is not enforced here.
	/// </summary>
	public EnumIconCollectionTypes IconCollection { get; set; }
	public EnumIconCollectionTypes IconCollectionDefault { get; set; }
	public EnumDeviceIdentityDeviceTypes DeviceIdentityScope { get; set; }
	public bool AnalogClockEnabled { get; set; }
	public bool AnalogClockEnabledDefault { get; set; }
	#endregion
}
