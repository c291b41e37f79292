using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
  /// <summary>
  /// Named system environment variables kept in a file. AddOrEdit adds a new entry or changes an
  /// existing one.
  /// </summary>
  public interface ISystemenvironmentVariableRepository
  {
    /// <summary>
    /// Stellt die Werkseinstellungen wieder her
    /// </summary>
    bool FactoryReset();

    /// <summary>
    /// Liest den Eintrage aus der Datei für die angegebene VariableModel
    /// </summary>
    SystemenvironmentVariableModel Get(string name);

    /// <summary>
    /// Liest alle Einträge aus der Datei
    /// </summary>
    SystemenvironmentVariableModel[] GetAll();

    /// <summary>
    /// Erstellt einen neuen oder ändert den Eintrag in der Systemenvironmentvariable-Datei. 
    /// </summary>
    SystemenvironmentVariableModel AddOrEdit(SystemenvironmentVariableModel variableModel);

    /// <summary>
    /// Löscht einen Eintrag aus der Systemenvironmentvariable-Datei 
    /// </summary>
    void Delete(SystemenvironmentVariableModel variableModel);
  }
}
