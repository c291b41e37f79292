/*
 * Binds one entrance to a concrete device and to one of that device's module port actions, filling
 * one port action slot declared for the entrance's definition. Four required foreign keys tie the
 * row to the entrance, the device, the module port action definition and the entrance port action
 * definition.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Eingang-Portaktion-Datensätze in DB.
/// </summary>
[Table("TAB_EINGANGPORTAKTION")]
public class DBEingangPortaktionModel : DBDefaultModel {
    #region DB-Properties

    [Required]
    public Guid RefIdEingang { get; set; }
    [ForeignKey("RefIdEingang")]
    public DBEingangModel? DBEingangModel { get; set; }

    [Required]
    public Guid RefIdGeraet { get; set; }
    [ForeignKey("RefIdGeraet")]
    public DBGeraetModel? DBGeraetModel { get; set; }

    [Required]
    public Guid RefIdModulPortaktionDefinition { get; set; }
    [ForeignKey("RefIdModulPortaktionDefinition")]
    public DBModulPortaktionDefinitionModel? DBModulPortaktionDefinitionModel { get; set; }

    /// <summary>
    /// This key is indexed once together with RefIdEingang and once with RefIdGeraet, for lookups
    /// of a slot's assignments per entrance or per device.
    /// </summary>
    [Required]
    public Guid RefIdEingangPortaktionDefinition { get; set; }
    [ForeignKey("RefIdEingangPortaktionDefinition")]
    public DBEingangPortaktionDefinitionModel? DBEingangPortaktionDefinitionModel { get; set; }

    /// <summary>
    /// Dauer defaults to 0 when unset. DBModulPortaktionDefinitionModel holds DauerStandard,
    /// DauerMin and DauerMax for the referenced action.
    /// </summary>
    public int Dauer { get; set; }

    #endregion DB-Properties
}
