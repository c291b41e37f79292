using System;

namespace LORVENIA.Base.Service.DBContext.Events.Entities;

/// <summary>
/// Shared base for bookkeeping columns present in every event table.
/// </summary>
public class DefaultEntity
{
	public Guid Id { get; set; }
	
	public DateTime LastChange { get; set; }
	
	/// <summary>
	/// Non-nullable with a null! initializer, so it must be assigned before saving or the NOT NULL
	/// insert fails.
	/// </summary>
	public string LastModifier { get; set; } = null!;
	
	public string? Comment { get; set; }

	/// <summary>
	/// Beschreibt das Mandanten-Token, dem der Datensatz zugeordnet ist.
	/// </summary>
	public string? MandantToken { get; set; }
}
