using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Reads and edits settings by ID, by name or by scope.
    /// </summary>
    public interface IEinstellungService
    {
        EinstellungModel Get(Guid einstellungId);

        EinstellungModel GetByName(string einstellungName);

        /// <summary>
        /// Returns the stored model.
        /// </summary>
        EinstellungModel Edit(EinstellungModel einstellungModel);

        /// <summary>
        /// Returns the models that were stored.
        /// </summary>
        EinstellungModel[] EditRange(IEnumerable<EinstellungModel> einstellungModels);

        /// <summary>
        /// Returns the current settings for the given scope.
        /// </summary>
        EinstellungModel[] GetAllCurrent(EnumEinstellungScope scope);

        /// <summary>
        /// Init is expected before use, and Deinit afterwards.
        /// </summary>
        void Init();

        /// <summary>
        /// Deinit
        /// </summary>
        void Deinit();

        /// <summary>
        /// Setzt die systemrelevanten Einstelllungen auf die aktuell gespeicherten Werte.
        /// Theoretisch könnten die Einstellungen direkt ausgeführt werden,
        /// jedoch definieren die Einstellungen das Systemverhalten,
        /// somit ist eine Restrukturierung eigentlich sehr sinnvoll.
        /// z.B. Funktionalitäten die im Kontext zusammenhängen durch Vererbung (BasisKonfig; SpeziellKonfig).
        /// </summary>
        void ApplySystemServiceSettings();
    }
}
