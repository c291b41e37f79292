/*
 * Stores a new booking event in the events database and returns it. The public Add method checks
 * its input, then InternalAdd gives the model a fresh Guid and takes its location from the system
 * service. It then maps the model to an entity and saves it while holding the lock shared by the
 * event handlers. Any failure inside is logged as fatal and rethrown as a BusinessLayerException
 * carrying the full exception text.
 */
using System;
using System.Reflection;
using AutoMapper;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LogManager = log4net.LogManager;


namespace LORVENIA.Base.Service.BusinessLayer.Handlers.ZT
{
    public class ZTEventAddHandler: IZTEventAddHandler
    {
        /// <summary>
        /// One logger shared by all instances. It is taken from the entry assembly under the
        /// service logger name.
        /// </summary>
        private static readonly log4net.ILog _Logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), global::LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
        
        #region Functions and Procedures in alphabetical order
        public ZTEventAddHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory, IMapper mapper,
            ISystemService systemService)
        {
            // All three dependencies are required, so a null argument fails at construction rather
            // than later inside Add.
            _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
            _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _SystemService = systemService ?? throw new ArgumentNullException(nameof(systemService));
        }
        
        public ZTEventModel Add(ZTEventModel eventModel)
        {
            _Logger.LORVENIATraceFormat(Resources.MessageTextBaseServices.Begin_FORMAT, nameof(ZTEventAddHandler), nameof(Add));
            // This check sits outside the try, so a null model surfaces as a plain
            // ArgumentNullException rather than being wrapped.
            if (eventModel == null)
            {
                throw new ArgumentNullException(nameof(eventModel));
            }

            try
            {
                // Returns the same instance that was passed in, now carrying the new Id and the
                // location.
                return InternalAdd(eventModel);
            }
            catch (Exception e)
            {
                string errorMessage = "Error while executing.";
                _Logger.LORVENIAFatal(errorMessage, e);
                // Callers get the complete exception text, stack included, as the message of the
                // business-layer exception.
                throw new BusinessLayerException(e.ToString());
            }
            finally
            {
                _Logger.LORVENIATraceFormat(Resources.MessageTextBaseServices.End_FORMAT, nameof(ZTEventAddHandler), nameof(Add));
            }
        }
        #endregion Functions and Procedures in alphabetical order
        
        #region Privates

        #region Read Order by

        private ZTEventModel InternalAdd(ZTEventModel eventModel)
        {
            // Any Id already on the model is overwritten, so every call inserts a new row.
            Guid id = Guid.NewGuid();
            eventModel.Id = id;
            
            SystemModel systemModel = _SystemService.Get();
            // If the system service returns null, the location is stored as null instead of
            // causing a failure.
            eventModel.Standort = systemModel?.StandortZT;
            

            // EventDbLockModel.Lock is also taken by every database method of
            // ZTEventDeleteHandler, so adds and deletes on the events table never overlap within
            // this process.
            lock (EventDbLockModel.Lock)
            {
                using DevicecontrollerEventsDBContext devicecontrollerEventsDbContext = _DBContextFactory.CreateDbContext();
                // Mapping happens after Id and Standort are set, so the entity receives both
                // values.
                EventBuchungEntity eventEntity = _Mapper.Map<EventBuchungEntity>(eventModel);
                
                // Called on the entity before it is added and saved, following the same order as
                // the soft delete in ZTEventDeleteHandler.
                devicecontrollerEventsDbContext.UpdateLastChangeAndModifier(eventEntity);
                devicecontrollerEventsDbContext.TAB_EVENTS_BUCHUNG.Add(eventEntity);
                devicecontrollerEventsDbContext.SaveChanges();
            }
            
            return eventModel;
        }

        #endregion Read Order by

        private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;
        private readonly IMapper _Mapper;
        private readonly ISystemService _SystemService;

        #endregion Privates
    }
}
