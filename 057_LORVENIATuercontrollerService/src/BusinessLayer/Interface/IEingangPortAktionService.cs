namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Port actions link an entrance to device outputs and watched inputs.
    /// </summary>
    public interface IEingangPortAktionService
    {
        EingangPortAktionModel Add(EingangPortAktionModel newEingangPortAktionModel);
        EingangPortAktionModel Edit(EingangPortAktionModel editEingangPortAktionModel);
        void Delete(Guid idEingangPortAktionModel);
        void DeleteAllForEingang(Guid refIdEingang);
        EingangPortAktionModel Get(Guid idEingangPortAktionModel);
        EingangPortAktionModel[] GetAllForEingang(Guid idEingangModel);

        /// <summary>
        /// Überprüft einen gegebenen Dauerwert für eine Eingangsausgabe.
        /// </summary>
        /// <param name="idModulPortAktionDefinition">Id der modulaktion.</param>
        /// <param name="dauer">Die zu prüfende Dauer.</param>
        /// <returns>TRUE wenn die Dauer für die Aktion gültig ist.</returns>
        bool ValidateEingangPortAktionDauer(Guid idModulPortAktionDefinition, int? dauer);

        /// <summary>
        /// Gibt alle Adapter-Aktionen zurück an denen Geräte beteiligt sind.
        /// </summary>
        /// <param name="idGeraet">Die Id des Geräts.</param>
        /// <returns>EingangPortAktionen zurück hängen mit einem bestimmten Gerät zusammen.</returns>
        EingangPortAktionModel[] GetAllForGeraet(Guid idGeraet);

        /// <summary>
        /// Gibt alle EingangPort-Aktionen des gewünschten Types für Eingang zurück. 
        /// </summary>
        /// <param name="idEingang">Eingang Id</param>
        /// <param name="portAktion">Type der PortAktion</param>
        EingangPortAktionModel[] GetAllForEingangPortAktionTyp(Guid idEingang, EnumPortAktionTyp portAktion);

        /// <summary>
        /// Gibt alle EingangPortAktionen zurück welche den Umstand erfüllen der Alarmsignalisierung von anderen PortAktionen zu unterscheiden.
        /// </summary>
        /// <param name="refIdProfilTuerController">Profil welches die PortAktionen besitzt.</param>
        EingangPortAktionErweitertModel[] GetAllErweitertForProfilTuerController(Guid refIdProfilTuerController);
    }
}
