/*
 * Describes one identification medium: its raw data string, its medium type and the employee it
 * belongs to; lookups by medium compare against data and type together.
 */
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model
{
  public class IdentmediumModel : StandardModel
  {
    /// <summary>
    /// Zeit-Identmedium-Daten wie Zahlencode, Barcode-String oder Fingerprint
    /// </summary>
    public string Data { get; set; }
    public Guid RefIdMitarbeiter { get; set; }
    public ZEIdentmediumTypeEnum Type { get; set; }
  }
}
