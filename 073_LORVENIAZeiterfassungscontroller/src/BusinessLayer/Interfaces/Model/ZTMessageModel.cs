/*
 * Message record linked through RefIdMitarbeiter, with a free-text type, a permanence flag and a
 * send time stored as DateTime rather than DateTimeOffset.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

public class ZTMessageModel : StandardModel
{
	#region Public Properties.
	public string Message { get; set; }
	public Guid RefIdMitarbeiter { get; set; }
	public string Type { get; set; }
	public bool IsPermanent { get; set; }
	public DateTime Sended { get; set; }
	#endregion
}
