/*
 * Event record that adds a BuchungsTypeEnum value and five optional strings to the shared
 * EventEntity fields.
 */
using RENBETIX.Extensions.ZW.Abstracts.Enums;

namespace LORVENIA.Base.Service.DBContext.Events.DBModels;

public class EventBuchungEntity : EventEntity
{
	public BuchungsTypeEnum BuchungType { get; set; }

	public string? IconId { get; set; }

	public string? AnzeigeName { get; set; }

	public string? BuchungaktionName { get; set; }

	public string? Eingabeschritte { get; set; }

	public string? Standort { get; set; }
}
