namespace RENBETIX.Extensions.ZEProfil.Abstracts.Enums
{
	/// <summary>
	/// How a booking value is asked for; the terminal stores the name.
	/// </summary>
	public enum ZEBuchungValueUseEnum
	{
		Ignore,
		Optional,
		Required,
		DefaultPersonValue,
		_DefaultValue
	}

	/// <summary>
	/// The input control the terminal shows for a booking value; stored by name.
	/// </summary>
	public enum ZEBuchungValueInputControlEnum
	{
		Text,
		TextareaInput,
		Number,
		Code,
		List,
		SelectList,
		SelectionInputControl,
		Confirmation,
		EnrollFingerPrint
	}

	/// <summary>
	/// Whether a booking value may or must be scanned; stored by name.
	/// </summary>
	public enum ZEScanOptionEnum
	{
		None,
		Disabled,
		Enforced,
		Barcode,
		Booking
	}
}
