/*
 * Abstract base for the three stored event kinds. It adds to DefaultEntity an event time kept both
 * as a DateTimeOffset and as a separate DateTime, a nullable port event type, person,
 * identification-medium and card references, a deletion flag with its time, and two data hub
 * strings.
 */
using LORVENIA.Base.Service.DBContext.Events.Entities;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Base.Service.DBContext.Events.DBModels;

public abstract class EventEntity : DefaultEntity
{
	public DateTimeOffset EventTime { get; set; }
	
	public DateTime SortEventTimeUtc { get; set; }
	
	public EnumPortEreignisTyp? PortEventType { get; set; }
	
	public string? PersonToken { get; set; }
	
	public string? IdentmediumToken { get; set; }
	
	public string? CardSerialNumber { get; set; }
	
	public bool IsDeleted { get; set; }
	
	public DateTimeOffset? DeletedTime { get; set; }

	public DateTime? SortDeletedTimeUtc { get; set; }
	
	public string? DataHubToken { get; set; }

	public string? DataHubUrl { get; set; }
}
