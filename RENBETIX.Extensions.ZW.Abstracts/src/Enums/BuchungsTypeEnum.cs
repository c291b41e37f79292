namespace RENBETIX.Extensions.ZW.Abstracts.Enums
{
	/// <summary>
	/// Kind of a time booking or door event. The events database stores the number, so the values
	/// are fixed.
	/// </summary>
	public enum BuchungsTypeEnum
	{
		CHECK_IN = 0,
		CHECK_OUT = 1,
		DOORSTATE_OPEN = 2,
		DOORSTATE_CLOSE = 3,
		TuerFreigabeBeginn = 4,
		Time = 5,
		NonTerminal = 6
	}
}
