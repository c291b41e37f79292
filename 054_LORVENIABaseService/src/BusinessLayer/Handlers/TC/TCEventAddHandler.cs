/*
 * Stores a new TC event and hands the same model back with a freshly assigned Id. Add checks its
 * argument, writes trace lines on entry and exit, and delegates to InternalAdd. InternalAdd maps
 * the model to an EventTCEreignisEntity and saves it through a new context while holding
 * EventDbLockModel.Lock, the same lock the ZT get handler takes around its queries. Any failure
 * inside is logged as fatal and rethrown as a BusinessLayerException.
 */
using System;
using System.Reflection;

using AutoMapper;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;

using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.TC
{
  public class TCEventAddHandler : ITCEventAddHandler
  {
    #region Construction
    public TCEventAddHandler(IDevicecontrollerEventsDBContextFactory devicecontrollerEventsDBContextFactory, IMapper mapper)
    {
      _DBContextFactory = devicecontrollerEventsDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerEventsDBContextFactory));
      _Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }
    #endregion

    #region Methods

    public TCEventModel Add(TCEventModel eventModel)
    {
      ILogExtension.LORVENIATraceFormat(_Logger, "Enter {0}.{1} ...", nameof(TCEventAddHandler), nameof(Add));
      // The null check sits outside the try, so callers get a plain ArgumentNullException rather
      // than the wrapped BusinessLayerException.
      if (eventModel == null) throw new ArgumentNullException(nameof(eventModel));
      try
      {
        return InternalAdd(eventModel);
      }
      catch (Exception ex)
      {
        String errMsg = "Error while executing.";
        ILogExtension.LORVENIAFatal(_Logger, errMsg, ex);
        // The original exception type is lost; only its full ToString() text, stack trace
        // included, survives as the message.
        throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(ex.ToString());
      }
      finally
      {
        ILogExtension.LORVENIATraceFormat(_Logger, "Leave {0}.{1}", nameof(TCEventAddHandler), nameof(Add));
      }
    }
    #endregion

    #region Helpers

    private TCEventModel InternalAdd(TCEventModel eventModel)
    {
      // Any Id the caller set is overwritten, and it is set before mapping so the caller's model
      // and the saved row share this value.
      eventModel.Id = Guid.NewGuid();

      // The lock covers context creation, the save and disposal, so no query guarded by the same
      // lock runs while the row is being written.
      lock (EventDbLockModel.Lock)
      {
        using (var ctx = _DBContextFactory.CreateDbContext())
        {
          var addItem = _Mapper.Map<EventTCEreignisEntity>(eventModel);
          // Runs on the entity before it is added and saved, so whatever it sets is part of the
          // same SaveChanges.
          ctx.UpdateLastChangeAndModifier(addItem);
          ctx.TAB_EVENTS_TCEREIGNIS.Add(addItem);
          ctx.SaveChanges();
        }
      }
      // This is the caller's own instance with the new Id, not a copy re-read from the database.
      return eventModel;
    }
    #endregion

    #region Fields

    private readonly static ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IDevicecontrollerEventsDBContextFactory _DBContextFactory;
    private readonly IMapper _Mapper;
    #endregion
  }
}
