/*
 * Holds an employee's master data, with two derived display values that never return null.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.Collections.Generic;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model {
  public class MitarbeiterModel : StandardModel {
    public string PersonToken { get; set; }
    public bool IsActive { get; set; }
    public string Nachname { get; set; }
    public string Vorname { get; set; }
    public string Personalnummer { get; set; }

    private string _Anzeigename;

    public string Anzeigename {
      get
      {
        // An unset or null display name reads as an empty string.
        if (_Anzeigename == null)
        {
          return string.Empty;
        }

        return _Anzeigename;
      }
      set { _Anzeigename = value; }
    }

    public string Titel { get; set; }
    public string Anrede { get; set; }
    public List<string> Kategorien { get; set; }
    /// <summary>
    /// Joins first and last name with one space, and drops the space when the first name is blank,
    /// so a blank first name yields the last name alone.
    /// </summary>
    public string VornameNachname => (string.IsNullOrWhiteSpace(Vorname) ? string.Empty : Vorname + " ") + Nachname;
  }
}
