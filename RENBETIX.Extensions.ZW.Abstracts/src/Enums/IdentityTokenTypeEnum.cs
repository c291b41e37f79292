namespace RENBETIX.Extensions.ZW.Abstracts.Enums
{
	/// <summary>
	/// What the identity token of a booking is: the person token or the token of the identification
	/// medium (transponder) that was presented.
	/// </summary>
	public enum IdentityTokenTypeEnum
	{
		Unknown = 0,
		PersonToken = 1,
		IdentmediumTokenTransponder = 2
	}
}
