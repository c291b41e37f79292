namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Parameters are stored per entrance and checked against their definition.
    /// </summary>
    public interface IEingangParameterService
    {
        /// <summary>
        /// Überprüft den gegebenen Wert der Eingangsparameterdefinition.
        /// </summary>
        /// <param name="refIdParameterDefinition">ID der Parameterdefinition.</param>
        /// <param name="validateValue">Zu prüfender Wert.</param>
        /// <returns>TRUE wenn der Wert gültig ist.</returns>
        bool ValidateValue(Guid refIdParameterDefinition, int validateValue);

        /// <summary>
        /// Gibt alle verfügbaren Parameter der Eingangsdefinition zurück.
        /// </summary>
        EingangParameterModel[] GetAllForEingangDefinition(Guid refIdEingangDefinition);

        /// <summary>
        /// Liefert alle Parameter für den gewünschten Eingang zurück.
        /// </summary>
        /// <param name="refIdEingang">ID des Eingangs.</param>
        /// <returns>Liste voll mit Parametern</returns>
        EingangParameterModel[] GetAllForEingang(Guid refIdEingang);

        /// <summary>
        /// Fügt alle fehlenden Parameter für Eingang mit Standardwerte dazu und änderte gesetzte Werte.
        /// </summary>
        /// <param name="editModel">Der zu ändernde Parameter.</param>
        /// <returns>Änderungsmodell</returns>
        EingangParameterModel Edit(EingangParameterModel editModel);

        /// <summary>
        /// Löscht alle Parameter für den gewünschten Eingang.
        /// </summary>
        /// <param name="refIdEingang">ID des Eingang.</param>
        void DeleteAllForEingang(Guid refIdEingang);

        /// <summary>
        /// Es wird keine Änderung durchgeführt da diese Funktion noch nicht benötigt wird.
        /// </summary>
        EingangParameterModel Add(EingangParameterModel addModel);
    }
}
