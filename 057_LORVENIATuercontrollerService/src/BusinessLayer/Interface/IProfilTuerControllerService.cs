namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Profiles group the devices and entrances of one controller setup.
    /// </summary>
    public interface IProfilTuerControllerService
    {
        /// <summary>
        /// Fügt ein neues Profil hinzu.
        /// </summary>
        /// <param name="newProfilTuerControllerModel">Zu speicherndes Profil.</param>
        /// <returns>Gespeicherte Modell.</returns>
        ProfilTuerControllerModel Add(ProfilTuerControllerModel newProfilTuerControllerModel);

        /// <summary>
        /// Löscht einen bestimmten ProfiltuerController.
        /// </summary>
        /// <param name="idProfilTuerControllerModel">Id des zu löschenden Profils.</param>
        void Delete(Guid idProfilTuerControllerModel);

        /// <summary>
        /// Ändert der bestimmten ProfiltuerController.
        /// </summary>
        /// <param name="editProfilTuerControllerModel">Zu ändernder Profil.</param>
        /// <returns>Geänderder Profil.</returns>
        ProfilTuerControllerModel Edit(ProfilTuerControllerModel editProfilTuerControllerModel);

        /// <summary>
        /// Gibt den gewünschten ProfilTuerController.
        /// </summary>
        /// <param name="idProfilTuerControllerModel">Id des gewünschten ProfilTuerControllers.</param>
        /// <returns>Gewünschten ProfilTuerController.</returns>
        ProfilTuerControllerModel Get(Guid idProfilTuerControllerModel);

        /// <summary>
        /// Gibt alle Profile der ProfilTueControllers zurück.
        /// </summary>
        /// <returns>Eine Liste aller Profile der ProfilTuerControllers.</returns>
        ProfilTuerControllerModel[] GetAll();

        /// <summary>
        /// Gibt den ProfilTuerController welcher Standart ist zurück.
        /// </summary>
        /// <returns>Den Standart ProfilTueController.</returns>
        /// <exception cref="InvalidOperationException">Wird geworfen wenn keinen StandartProfilTuerController existiert.</exception>
        ProfilTuerControllerModel GetStandardProfil();
    }
}
