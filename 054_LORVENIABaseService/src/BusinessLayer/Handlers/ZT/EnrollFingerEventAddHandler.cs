/*
 * Stores an enroll-finger event in the events database and returns the same model with a new Id.
 * Add rejects a null model or blank FingerprintData before any work, then calls InternalAdd inside
 * trace logging and turns failures into a BusinessLayerException. InternalAdd maps the model to an
 * EventEnrollFingerEntity and passes it to UpdateLastChangeAndModifier. It then adds the entity to
 * TAB_EVENTS_ENROLLFINGER and saves it, holding the shared EventDbLockModel.Lock throughout.
 */
using System.Reflection;

using AutoMapper;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
    public class EnrollFingerEventAddHandler : IEnrollFingerEventAddHandler
    {
        private readonly LORVENIA.Base.Service.BusinessLayer.Interfaces.IDevicecontrollerEventsDBContextFactory _DBContextFactory;
        private readonly IMapper _Mapper;

        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly()!, LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);

        public EnrollFingerEventAddHandler(
            LORVENIA.Base.Service.BusinessLayer.Interfaces.IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory,
            IMapper mapper)
        {
            this._DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
            this._Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }
        
        public EnrollFingerEventModel Add(EnrollFingerEventModel eventModel)
        {
            _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(EnrollFingerEventAddHandler), nameof(Add));
            // Both checks sit outside the try, so callers get an ArgumentNullException directly
            // rather than a BusinessLayerException; whitespace-only FingerprintData counts as
            // missing.
            if (eventModel == null)
            {
                throw new ArgumentNullException(nameof(eventModel));
            }
            if(string.IsNullOrWhiteSpace(eventModel.FingerprintData))
            {
                throw new ArgumentNullException(nameof(eventModel.FingerprintData));
            }            
            try
            {
                return this.InternalAdd(eventModel);
            }
            catch (Exception ex)
            {
                var message = $"Error while executing.";
                _Logger.LORVENIAFatal(message, ex);
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(EnrollFingerEventAddHandler), nameof(Add));
            }
        }

        private EnrollFingerEventModel InternalAdd(EnrollFingerEventModel eventModel)
        {            
            // The Id is set on the caller's model before mapping, so the stored entity and the
            // returned model share the same key. Any Id passed in is overwritten.
            eventModel.Id = Guid.NewGuid();

            // Writes are serialised with every other user of the same static lock object. A
            // database context is created and disposed inside the lock on each call.
            lock (LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.EventDbLockModel.Lock)
            {
                using (var dbContext = this._DBContextFactory.CreateDbContext())
                {
                    var orgEntry = this._Mapper.Map<EventEnrollFingerEntity>(eventModel);
                    // Called before Add so that whatever it sets on the entity is part of the
                    // insert that SaveChanges writes.
                    dbContext.UpdateLastChangeAndModifier(orgEntry);

                    dbContext.TAB_EVENTS_ENROLLFINGER.Add(orgEntry);
                    dbContext.SaveChanges();
                }
            }
            // The caller's own instance is returned, not a model mapped back from the saved
            // entity.
            return eventModel;
        }

    }

}
