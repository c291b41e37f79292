namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Entrances belong to a controller profile.
    /// </summary>
    public interface IEingangService
    {
        EingangModel Add(EingangModel newEingangModel);
        void Delete(Guid idEingangModel);
        /// <summary>
        /// With parameterOnly set, only the parameters are to be changed.
        /// </summary>
        EingangModel Edit(EingangModel editEingangModel, bool parameterOnly = false);
        EingangModel Get(Guid idEingangModel);
        /// <summary>
        /// Loading the details is the default; pass false for a lighter list.
        /// </summary>
        EingangModel[] GetAllForProfilTuerController(Guid idProfilTuerControllerModel, bool completeEingangModelWithDetails = true);

        /// <summary>
        /// Prüft den vorhandenen FreigabeZeitSet für ungleiche Werte.
        /// </summary>
        /// <param name="eingangModel">Modell mit zu prüfende Parameter.</param>
        /// <returns>TRUE wenn es mehr als einen Wert gibt und sie unterschiedlich sind. </returns>
        bool WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues(EingangModel eingangModel);

        /// <summary>
        /// Überprüft ob Eingang als globalEingangId schon existiert.
        /// </summary>
        /// <returns>TRUE wenn es schon existiert.</returns>
        bool ExistsGlobalEingang(string globalEingangId, Guid profilTuerControllerId, Guid? excludeId);

        /// <summary>
        /// Überprüft ob der Eingang als Name existiert.
        /// </summary>
        /// <returns>TRUE wenn es schon existiert.</returns>
        bool ExistsName(string eingangName, Guid profilTuerControllerId, Guid? excludeId);

        /// <summary>
        /// Port action definitions still open for the given entrance.
        /// </summary>
        EingangPortAktionDefinition[] GetVerfuegbareEingangPortAktionDefinitionen(EingangModel eingang);
    }
}
