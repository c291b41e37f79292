/*
 * Event record adding a required FingerprintDataBase64 string and an optional Version.
 */
namespace LORVENIA.Base.Service.DBContext.Events.DBModels;

public class EventEnrollFingerEntity : EventEntity
{
	public required string FingerprintDataBase64 { get; set; }
	
	public string? Version { get; set; }
}
