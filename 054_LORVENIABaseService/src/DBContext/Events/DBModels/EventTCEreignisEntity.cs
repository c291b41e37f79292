/*
 * Event record that adds an integer EventType and optional EingangToken, EventDeviceAddress and
 * Details strings to EventEntity.
 */
namespace LORVENIA.Base.Service.DBContext.Events.DBModels;

public class EventTCEreignisEntity : EventEntity
{
	public int EventType { get; set; }
	
	public string? EingangToken { get; set; }
	
	public string? EventDeviceAddress { get; set; }
	
	public string? Details { get; set; }
}
