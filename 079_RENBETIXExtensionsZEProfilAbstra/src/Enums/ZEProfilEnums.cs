namespace RENBETIX.Extensions.ZEProfil.Abstracts.Enums
{
	/// <summary>
	/// Kind of an identification medium of an employee; the terminal stores the number.
	/// CARD is a transponder, FGR a fingerprint template, FINGER a finger presented at the sensor.
	/// </summary>
	public enum ZEIdentmediumTypeEnum
	{
		Unknown = 0,
		CARD = 1,
		PIN = 2,
		FINGER = 3,
		FGR = 4,
		QRCode = 5,
		HID = 6,
		Legic = 7,
		Mifare = 8,
		FabrikVisuellCode128 = 9
	}

	/// <summary>
	/// How the terminal chooses the booking action within a time window; stored as its number.
	/// </summary>
	public enum ZEAutomatikmodusEnum
	{
		None = 0,
		Kommen_und_Gehen = 1,
		Voreinstellung = 2,
		Buchungslogik = 3,
		remaining = 4
	}

	/// <summary>
	/// The standard role of a booking action in the booking logic; stored as its number.
	/// </summary>
	public enum ZEBuchungslogikDefaultAktionEnum
	{
		KommenGehen = 0,
		Kommen = 1,
		Gehen = 2
	}

	/// <summary>
	/// Whether a booking may use the actions of the whole profile (WholeDay) or only those of the
	/// employee's categories.
	/// </summary>
	public enum ZEBookingWildCardModeEnum
	{
		None = 0,
		WholeDay = 1
	}

	/// <summary>
	/// Kind of an employee message; the terminal stores the name.
	/// </summary>
	public enum ZEMessageTypeEnum
	{
		Message = 0,
		AccountInfo = 1,
		AccountTime = 2
	}

	/// <summary>
	/// Level of a message found while loading a profile.
	/// </summary>
	public enum ZEValidationMessageLevelEnum
	{
		Info = 0,
		Warn = 1,
		Error = 2
	}
}
