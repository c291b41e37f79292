namespace RENBETIX.Extensions.ZK.Abstracts.Enums
{
	/// <summary>
	/// Events of writing access data onto a card; stored as the event type number of the door
	/// controller's event log (WriteCardDataFailed 50, WriteCardDataSuccess 51).
	/// </summary>
	public enum EreignisTypeEnum
	{
		WRITE_CARD_ERROR = 50,
		WRITE_CARD_SUCCESSFUL = 51
	}
}
