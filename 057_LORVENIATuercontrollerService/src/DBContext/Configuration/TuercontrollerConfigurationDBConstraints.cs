using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using Microsoft.EntityFrameworkCore;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration;

/// <summary>
/// Collects the indexes and alternate keys that attributes cannot express; it must be called from
/// model building, or none of these constraints reach the schema or migrations.
/// </summary>
public static class TuercontrollerConfigurationDBConstraints {
    /// <summary>
    /// HasAlternateKey creates a unique constraint as HasIndex().IsUnique() does, but it also makes
    /// the columns a principal key that cannot be changed after insert; changing one kind into the
    /// other changes the generated migration.
    /// </summary>
    public static void CompleteDBConstraints(ModelBuilder modelBuilder) {
        // Eindeutigkeit von Eingang-Namen, RefIdProfilTuercontroller
        modelBuilder.Entity<DBEingangModel>()
            .HasIndex(e => new { e.Name, e.RefIdProfilTuercontroller }).IsUnique();
        // Schneller Zugriff für Suche nach RefIdEingangDefinition, RefIdProfilTuercontroller
        modelBuilder.Entity<DBEingangModel>()
            .HasIndex(e => new { e.RefIdEingangDefinition, e.RefIdProfilTuercontroller });
        // Eindeutigkeit von EingangDefinition-Namen
        modelBuilder.Entity<DBEingangDefinitionModel>()
            .HasIndex(ed => ed.Name).IsUnique();
        // Eindeutigkeit von Eingangs-Parameter
        modelBuilder.Entity<DBEingangParameterModel>()
            .HasIndex(ep => new { ep.RefIdEingang, ep.RefIdParameterDefinition }).IsUnique();
        // Eindeutigkeit von EingangParameter-Definition
        modelBuilder.Entity<DBEingangParameterDefinitionModel>()
            .HasAlternateKey(epd => new { epd.RefIdEingangDefinition, epd.RefIdParameterDefinition });
        // Eindeutigkeit von EingangPortaktion-Definition
        modelBuilder.Entity<DBEingangPortaktionDefinitionModel>()
            .HasAlternateKey(epd => new { epd.RefIdEingangDefinition, epd.RefIdPortaktionDefinition });
        // Schneller Zugriff für Suche nach EingangPortaktionDefinition, Eingang
        modelBuilder.Entity<DBEingangPortaktionModel>()
            .HasIndex(ep => new { ep.RefIdEingangPortaktionDefinition, ep.RefIdEingang });
        // Schneller Zugriff für Suche nach EingangPortaktionDefinition, Geraet
        modelBuilder.Entity<DBEingangPortaktionModel>()
            .HasIndex(ep => new { ep.RefIdEingangPortaktionDefinition, ep.RefIdGeraet });
        // Eindeutigkeit von Adresse, RefIdProfilTuercontroller
        modelBuilder.Entity<DBGeraetModel>()
            .HasIndex(g => new { g.Adresse, g.RefIdProfilTuercontroller }).IsUnique();
        // Eindeutigkeit von Geraet-Namen, RefIdProfilTuercontroller
        modelBuilder.Entity<DBGeraetModel>()
            .HasIndex(g => new { g.Name, g.RefIdProfilTuercontroller }).IsUnique();
        // Eindeutigkeit von Geraet-Definition-Namen
        modelBuilder.Entity<DBGeraeteDefinitionModel>()
            .HasIndex(gd => gd.Name).IsUnique();
        // Eindeutigkeit von Hardware-Definition-Namen
        modelBuilder.Entity<DBHardwareDefinitionModel>()
            .HasIndex(hd => hd.Name).IsUnique();
        // Eindeutigkeit von ModulPortDefinition, PortaktionDefinition
        modelBuilder.Entity<DBModulPortaktionDefinitionModel>()
            .HasAlternateKey(mpd => new { mpd.RefIdModulPortDefinition, mpd.RefIdPortaktionDefinition });
        // Eindeutigkeit von Parameter-Definition-Namen
        modelBuilder.Entity<DBParameterDefinitionModel>()
            .HasIndex(pd => pd.Name).IsUnique();
        // Eindeutigkeit von Parameter-Definition-Nummern
        modelBuilder.Entity<DBParameterDefinitionModel>()
            .HasIndex(pd => pd.Nr).IsUnique();
        // Eindeutigkeit von Portaktion-Definition-Nummern
        modelBuilder.Entity<DBPortaktionDefinitionModel>()
           .HasIndex(pd => pd.Nr).IsUnique();
        // Eindeutigkeit von Portaktionset-Definition-Nummern, RefIdEingangDefinition
        modelBuilder.Entity<DBPortaktionsetDefinitionModel>()
            .HasAlternateKey(psd => new { psd.Nr, psd.RefIdEingangDefinition });
        // Eindeutigkeit von PortaktionsetDefinition, EingangPortaktionDefinition
        modelBuilder.Entity<DBPortaktionsetDefinitionEingangPortaktionDefinitionModel>()
            .HasAlternateKey(ppd => new { ppd.RefIdEingangPortaktionDefinition, ppd.RefIdPortaktionsetDefinition });
        // Eindeutigkeit von Profil-Tuercontroller-Bezeichnungen
        modelBuilder.Entity<DBProfilTuercontrollerModel>()
            .HasIndex(pt => pt.Bezeichnung).IsUnique();  
        // Eindeutigkeit von Transponder-Codierungen
        modelBuilder.Entity<DBBMLPersonModel>()
            .HasIndex(p => p.TransponderCodierung).IsUnique();
    }
}
