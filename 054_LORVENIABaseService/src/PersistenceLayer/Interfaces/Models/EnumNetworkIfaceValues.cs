namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
  /// <summary>
  /// IPv4 setup mode of an interface. Manual applies only to the cellular interface.
  /// </summary>
  public enum EnumNetworkIfaceValues
  {
    /// <summary>
    /// Diese Netzwerk-Interface besitzt keinerlei Konfiguration. 
    /// </summary>
    None,

    /// <summary>
    /// Bezieht seine IPv4-Netzwerkdaten immer Statisch
    /// </summary>
    Static,

    /// <summary>
    /// Bezieht seine IPv4-Netzwerkdaten immer vom DHCP-Server.
    /// </summary>
    Dhcp,

    /// <summary>
    /// Nur SYS-Mobilfunk:
    ///
    /// Bezieht seine IPv4-Netzwerkdaten vom Mobilfunk-GSM-Modul (in der Regel im Rahmen der PPP-Initialisierung)
    /// </summary>
    Manual
  }
}
