namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    /// <summary>
    /// Module port actions, looked up by entrance or device definition.
    /// </summary>
    public interface IModulPortAktionDefinitionService
    {
        ModulPortAktionDefinition[] GetAllForEingangDefinition(Guid idEingangDefinition);
        ModulPortAktionDefinition[] GetAllForGeraeteDefinition(Guid idGeraeteDefintion);

        /// <summary>
        /// Holt alle verfügbaren Modulportaktions die der gewünschten Portaktion definition und des Gerätes passen.
        /// </summary>
        /// <param name="modelGeraet">Das zu prüfende Gerät.</param>
        /// <param name="refIdPortAktionDefinition">Gewünschte Portaktion.</param>
        /// <returns>Alle verfügbare Modulportaktions die der gewünschten Portaktion definition und des Gerätes passen.</returns>
        ModulPortAktionDefinition[] GetVerfuegbareModulPortAktionDefinitionen(GeraeteModel modelGeraet, Guid refIdPortAktionDefinition);

        ModulPortAktionDefinition Get(Guid idModulPortAktionDefinition);
    }
}
