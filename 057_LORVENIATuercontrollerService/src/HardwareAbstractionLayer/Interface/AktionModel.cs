/*
 * Mutable data holder for one hardware-layer action: target address, port number, action type,
 * duration and hardware type, plus a loosely typed Body whose kind is given by BodyType.
 */
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;

public class AktionModel
{
  // buffer and access variables
  private string _Adresse;

  private int _PortNr;
  private EnumPortAktionTyp _PortAktionsTyp;
  private int _Dauer;
  private string _HardwareTyp;

  /// <summary>
  /// A new action defaults to executing a port action and carries no body until one is set.
  /// </summary>
  public AktionModel()
  {
    BodyType = EnumBodyType.ExecPortAction;
    Body = null;
  }

  /// <summary>
  /// Typed as object, so readers must check BodyType before casting it.
  /// </summary>
  public object Body { get; set; }
  public EnumBodyType BodyType { get; set; }

  ~AktionModel()
  {
  }

  public string Adresse
  {
    get => _Adresse;
    set => _Adresse = value;
  }

  public int PortNr
  {
    get => _PortNr;
    set => _PortNr = value;
  }


  public EnumPortAktionTyp PortAktionsTyp
  {
    get => _PortAktionsTyp;
    set => _PortAktionsTyp = value;
  }

  public int Dauer
  {
    get => _Dauer;
    set => _Dauer = value;
  }

  public string HardwareTyp
  {
    get => _HardwareTyp;
    set => _HardwareTyp = value;
  }
}
