/*
 * States that a port of a device definition can perform a given port action. It gives the
 * duration's default, minimum and maximum as ints, plus an EnumDauerTyp and an integer
 * ModulAktionTyp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

/// <summary>
/// POCO-Model-Klasse für Modul-Portaktion-Datensätze in DB.
/// </summary>
[Table("TAB_MODULPORTAKTIONDEFINITION")]
public class DBModulPortaktionDefinitionModel : DBDefaultModel {
    #region DB-Properties
    /// <summary>
    /// RefIdModulPortDefinition and RefIdPortaktionDefinition form an alternate key, so each action
    /// is defined at most once per port. DBEingangPortaktionModel references these rows by Id.
    /// </summary>
    [Required]
    public Guid RefIdModulPortDefinition { get; set; }
    [ForeignKey("RefIdModulPortDefinition")]
    public DBModulPortDefinitionModel? DBModulPortDefinitionModel { get; set; }  
    
    [Required]
    public Guid RefIdPortaktionDefinition { get; set; }
    [ForeignKey("RefIdPortaktionDefinition")]
    public DBPortaktionDefinitionModel? DBPortaktionDefinitionModel { get; set; }    
    
    public int DauerStandard { get; set; }

    public int DauerMin { get; set; }

    public int DauerMax { get; set; }
    
    public EnumDauerTyp DauerTyp { get; set; }

    public int ModulAktionTyp { get; set; }

    #endregion DB-Properties
}
