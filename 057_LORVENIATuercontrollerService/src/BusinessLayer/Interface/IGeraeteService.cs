namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Devices belong to a controller profile.
    /// </summary>
    public interface IGeraeteService
    {
        GeraeteModel Add(GeraeteModel newGeraetModel);
        void Delete(Guid idGeraetModel);
        GeraeteModel Edit(GeraeteModel editGeraetModel);
        GeraeteModel Get(Guid idGeraetModel);
        GeraeteModel[] GetAll(Guid idProfilTuerControllerModel);

        /// <summary>
        /// Gibt alle verfügbaren aller Geräte für den Eingang und der Portaktion zurück.
        /// Ungenutzte und benötigte von Eingang genutzte Geräte.
        /// </summary>
        /// <param name="eingangModel">Der zu prüfende Eingang.</param>
        /// <param name="gewaehlteRefIdPortAktionDefinition">Die gewünschte Portaktion.</param>
        /// <returns>Alle verfügbaren Geräte für den gewünschten Eingang.</returns>
        GeraeteModel[] GetVerfuegbareGeraete(EingangModel eingangModel, Guid gewaehlteRefIdPortAktionDefinition);

        /// <summary>
        /// Holt alle Geräte für eine bestimmte EingangDefinition wo der Eingang nicht existiert basierend auf die angegebene ProfilTuerController.
        /// </summary>
        /// <param name="idProfilTuerControllerModel">Id des ProfilTuerControllers.</param>
        /// <param name="idEingangDefinition">Id der EingangDefinition.</param>
        /// <returns>Alle nicht-genutzten Geräte die der ProfilTuerController und EingangDefinition übereinstimmen.</returns>
        GeraeteModel[] GetAllUngenutzteGeraeteLeser(Guid idProfilTuerControllerModel, Guid idEingangDefinition);

        /// <summary>
        /// Holt alle Geräte für ProfilTuerController und EingangDefinition welcher Typ IO haben 
        /// </summary>
        GeraeteModel[] GetAllGeraeteIo(Guid idProfilTuerControllerModel, Guid idEingangDefinition);
        /// <summary>
        /// Reader counterpart of GetAllGeraeteIo; devices in use are included.
        /// </summary>
        GeraeteModel[] GetAllGeraeteLeser(Guid idProfilTuerControllerModel, Guid idEingangDefinition);

        /// <summary>
        /// Holt alle nicht-angenommenen IO-Geäte für eine gewünschte EingangDefinition basierend auf die angegebene ProfilTuerController.
        /// </summary>
        /// <param name="idProfilTuerControllerModel">Id des ProfilTuerControllers.</param>
        /// <param name="idEingangDefinition">Id der EingangDefinition.</param>
        /// <returns>Alle nicht-genutzten IO-Geräte die der ProfilTuerController und EingangDefinition übereinstimmen.</returns>
        GeraeteModel[] GetAllUngenutzteGeraeteIo(Guid idProfilTuerControllerModel, Guid idEingangDefinition);
    }
}
