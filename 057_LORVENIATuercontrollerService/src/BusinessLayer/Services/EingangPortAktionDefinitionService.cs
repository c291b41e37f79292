/*
 * Reads input-port-action definitions from the configuration database and returns them as business
 * objects. Each public method opens its own context through the factory, builds a query by id, for
 * one input definition or over the whole table, and hands it to GetQueryableSelect. That method
 * joins in the referenced port action definition's number and name. The result is materialised
 * before the context is disposed.
 */
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services
{
    using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
    using LORVENIA.Tuercontroller.Service.DBContext.Configuration;
    using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class EingangPortAktionDefinitionService : IEingangPortAktionDefinitionService
    {
        private readonly ITuercontrollerConfigurationDBContextFactory _TCConfigDBContextFactory;

        public EingangPortAktionDefinitionService(ITuercontrollerConfigurationDBContextFactory tuercontrollerConfigurationDBContextFactory)
        {
            // A missing factory is rejected here, so the query methods never meet a null factory.
            this._TCConfigDBContextFactory = tuercontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextFactory));
        }

        public EingangPortAktionDefinition Get(Guid idEingangPortAktionDefinition)
        {
            using (TuercontrollerConfigurationDBContext tuercontrollerConfigurationDBContext = this._TCConfigDBContextFactory.CreateDbContext())
            {
                System.Linq.IQueryable<DBEingangPortaktionDefinitionModel> query = tuercontrollerConfigurationDBContext.TAB_EINGANGPORTAKTIONDEFINITION.Where<DBEingangPortaktionDefinitionModel>((System.Linq.Expressions.Expression<Func<DBEingangPortaktionDefinitionModel, bool>>)(p => p.Id == idEingangPortAktionDefinition));
                // Yields null when no row has this id, and also when the row's referenced port
                // action definition does not exist, because the join drops it.
                return this.GetQueryableSelect(query, tuercontrollerConfigurationDBContext).FirstOrDefault();
            }
        }

        public EingangPortAktionDefinition[] GetAll()
        {
            using (TuercontrollerConfigurationDBContext tcDbContext = _TCConfigDBContextFactory.CreateDbContext())
            {
                var query = tcDbContext.TAB_EINGANGPORTAKTIONDEFINITION;

                // ToArray runs the query while the context is still open; returning the
                // unevaluated query would leave it bound to a disposed context.
                return GetQueryableSelect(query, tcDbContext).ToArray();
            }
        }

        public EingangPortAktionDefinition[] GetAllForEingangDefinition(Guid refIdEingangDefinition)
        {
            // An empty Guid counts as a missing argument and is reported as ArgumentNullException,
            // not as an empty result.
            if (refIdEingangDefinition == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(refIdEingangDefinition));
            }

            using (TuercontrollerConfigurationDBContext tuercontrollerConfigurationDBContext = this._TCConfigDBContextFactory.CreateDbContext())
            {
                System.Linq.IQueryable<DBEingangPortaktionDefinitionModel> query = tuercontrollerConfigurationDBContext.TAB_EINGANGPORTAKTIONDEFINITION.Where<DBEingangPortaktionDefinitionModel>((System.Linq.Expressions.Expression<Func<DBEingangPortaktionDefinitionModel, bool>>)(p => p.RefIdEingangDefinition == refIdEingangDefinition));
                return this.GetQueryableSelect(query, tuercontrollerConfigurationDBContext).ToArray();
            }
        }

        /// <summary>
        /// Inner join on RefIdPortaktionDefinition = Id, so rows without a matching port action
        /// definition are left out. The result stays an IQueryable, so filter, join and projection
        /// become one database query. Callers must enumerate it before dbContext is disposed.
        /// </summary>
        private System.Linq.IQueryable<EingangPortAktionDefinition> GetQueryableSelect(System.Linq.IQueryable<DBEingangPortaktionDefinitionModel> query, TuercontrollerConfigurationDBContext dbContext)
        {
            return query.Join(dbContext.TAB_PORTAKTIONDEFINITION, eadp => eadp.RefIdPortaktionDefinition, pa => pa.Id, (eadp, pa) => new EingangPortAktionDefinition()
            {
                Id = eadp.Id,
                AutomappingAnzahl = eadp.AutomappingAnzahl,
                MaxAnzahl = eadp.MaxAnzahl,
                MinAnzahl = eadp.MinAnzahl,
                RefIdEingangDefinition = eadp.RefIdEingangDefinition,
                RefIdPortAktionDefinition = eadp.RefIdPortaktionDefinition,
                Sortierung = eadp.Sortierung,
                Comment = eadp.Comment,
                LastChange = eadp.LastChange,
                LastModifier = eadp.LastModifier,
                MandantToken = eadp.MandantToken,
                RefNrPortAktionDefinition = pa.Nr,
                RefNamePortAktionDefinition = pa.Name,
            });

        }
    }
}
